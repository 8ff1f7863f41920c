using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 寻路与传送的终点;场景配置(ConfigManager "scene")
/// </summary>
public class WorldMapUtil
{
	// 寻路的终点
	public static AutoRouteVO endPoint;
	// 传送的终点
	public static BaseVo endVo;

	public static Dictionary<string, object> config
	{
		get { return ConfigManager.getInstance().getMiniJson("scene") as Dictionary<string, object>; }
	}

	/// <summary>
	/// 走向终点:终点是物件时走到物件处,到达后做终点的动作
	/// </summary>
	public static void moveTo(AutoRouteVO point, bool isExit = false)
	{
		endPoint = point;
		ThingPlayer thing = point.thingId != 0 ? ThingUtil.getThingById(point.thingId) : null;
		if (thing != null)
		{
			GlobalVar.player.moveToObject(thing, point.action);
		}
		else
		{
			GlobalVar.player.moveToObject(point.absolute, point.action);
		}
	}

	/// <summary>
	/// 传送到endVo
	/// </summary>
	public static void transferPlayer()
	{
		AppFacade.getInstance().SendNotification("sTransferToSpecialPosition", endVo);
	}
}
