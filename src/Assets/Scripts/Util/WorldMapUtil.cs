/*
 * Walks the player toward a route end point, crossing scenes through exits read from the "scene"
 * config, and maps scene coordinates onto the minimap. move turns a BaseVo into an AutoRouteVO and
 * hands it to moveTo. moveTo stores the route in endPoint before it picks a target, and
 * getSpecialExitPoint supplies that target when the destination lies in another scene.
 * transferPlayer sends whatever endVo currently holds.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 寻路与传送的终点;场景配置(ConfigManager "scene")
/// </summary>
public class WorldMapUtil
{
	// 寻路的终点
	public static AutoRouteVO endPoint;
	// 传送的终点
	public static BaseVo endVo;
	// 小地图图片的大小
	public static Vector2 miniMap = Vector2.zero;

	public static Dictionary<string, object> config
	{
		// The config is looked up again on every access and is not cached.
		get { return ConfigManager.getInstance().getMiniJson("scene") as Dictionary<string, object>; }
	}

	/// <summary>
	/// 走向终点:终点是物件时走到物件处,到达后做终点的动作;终点在别的场景时先走进通往那里的出口(到了那边再走向终点),isExit 时终点就是出口
	/// </summary>
	public static void moveTo(AutoRouteVO point, bool isExit = false)
	{
		// The route is stored even when the walk below goes to an exit instead of to the point
		// itself.
		endPoint = point;
		ThingPlayer thing = point.thingId != 0 ? ThingUtil.getThingById(point.thingId) : null;
		// A sceneId of 0 counts as the current scene. A different scene takes priority over a
		// target thing.
		if (point.sceneId != 0 && point.sceneId != PlayerData.getInstance().data.sceneId)
		{
			BaseVo exit = getSpecialExitPoint(point.sceneId);
			GlobalVar.player.moveToObject(new Vector2(exit.posX, exit.posY), RolePlayer.EXIT);
		}
		else if (thing != null)
		{
			GlobalVar.player.moveToObject(thing, point.action);
		}
		else
		{
			// isExit replaces point.action with EXIT, so arriving at the point leaves the scene.
			GlobalVar.player.moveToObject(point.absolute, isExit ? RolePlayer.EXIT : point.action);
		}
	}

	/// <summary>
	/// 走向场景里的点（出口点时走到后出场景；场景配置里的 NPC 走到后和它对话，同任务追踪）
	/// </summary>
	public static void move(BaseVo vo)
	{
		AutoRouteVO route = new AutoRouteVO();
		// thingId is set only when srcId is a key in that scene's NPC list. Otherwise the route is
		// a plain position with the SCENE action.
		route.thingId = vo.srcId != null && JsonUtil.getMiniObject(MapUtil.getNpcs(vo.sceneId), vo.srcId) != null ? int.Parse(vo.srcId) : 0;
		route.action = route.thingId != 0 ? RolePlayer.NPC_TALK : RolePlayer.SCENE;
		route.sceneId = vo.sceneId;
		route.absolute = new Vector2(vo.posX, vo.posY);
		moveTo(route, vo.isExit);
	}

	/// <summary>
	/// 当前场景通往 sceneId 的出口（场景配置的 exits 里 id 为 sceneId 的一项）
	/// </summary>
	public static BaseVo getSpecialExitPoint(int sceneId)
	{
		int current = PlayerData.getInstance().data.sceneId;
		BaseVo vo = new BaseVo();
		vo.sceneId = current;
		List<object> exits = JsonUtil.getMiniObject(config, current + ".exits") as List<object>;
		object exit = exits == null ? null : exits.Find(e => JsonUtil.getInt(e, "id") == sceneId);
		vo.posX = JsonUtil.getInt(exit, "posX");
		vo.posY = JsonUtil.getInt(exit, "posY");
		vo.isExit = true;
		return vo;
	}

	/// <summary>
	/// 场景里的点在小地图上的位置(origin:小地图左上角)
	/// </summary>
	public static Vector2 getSmallMapPointByWorldPoint(Vector2 point, Vector2 origin, int sceneId)
	{
		float w = JsonUtil.getInt(config, sceneId + ".size.width");
		float h = JsonUtil.getInt(config, sceneId + ".size.height");
		// A missing or zero scene size would divide by zero, so the origin itself is returned.
		if (w <= 0 || h <= 0)
			return origin;
		// Y is subtracted because minimap points run downward from the top-left origin. Example: a
		// 2000x1000 scene, a 200x100 miniMap, point (500,300) and origin (10,-5) give (60,-35).
		return new Vector2(origin.x + point.x * miniMap.x / w, origin.y - point.y * miniMap.y / h);
	}

	/// <summary>
	/// 传送到endVo
	/// </summary>
	public static void transferPlayer()
	{
		AppFacade.getInstance().SendNotification("sTransferToSpecialPosition", endVo);
	}
}
