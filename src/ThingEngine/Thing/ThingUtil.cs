using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景里的所有物件，按 id 存取
/// </summary>
public class ThingUtil
{
	private static Dictionary<string, ThingPlayer> thingDic = new Dictionary<string, ThingPlayer>();

	public static bool isWatchStatue = false;	//是否在观战

	/// <summary>
	/// 场景里的所有物件，id -> 物件
	/// </summary>
	public static Dictionary<string, ThingPlayer> things()
	{
		return thingDic;
	}

	/// <summary>
	/// 物件进入场景，同 id 的旧物件先移除
	/// </summary>
	public static void add(ThingPlayer thing)
	{
		removeThing(thing.data.roleId);
		thingDic[thing.data.roleId.ToString()] = thing;
	}

	public static void removeThing(long id)
	{
		ThingPlayer thing;
		if (!thingDic.TryGetValue(id.ToString(), out thing))
			return;
		thingDic.Remove(id.ToString());
		thing.dispose();
	}

	public static ThingPlayer getThingById(long id)
	{
		ThingPlayer thing;
		thingDic.TryGetValue(id.ToString(), out thing);
		return thing;
	}

	/// <summary>
	/// 模型 srcCid 身体碰撞盒的中心（人形：脚下为原点，身高 200）
	/// </summary>
	public static Vector3 getBodilyCenter(string srcCid)
	{
		return new Vector3(0, 100, 0);
	}

	/// <summary>
	/// 模型 srcCid 身体碰撞盒的大小
	/// </summary>
	public static Vector3 getBodilySize(string srcCid)
	{
		return new Vector3(100, 200, 100);
	}
}
