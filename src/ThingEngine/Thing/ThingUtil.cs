using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 场景里的所有物件，按 id 存取
/// </summary>
public class ThingUtil
{
	private static Dictionary<string, ThingPlayer> thingDic = new Dictionary<string, ThingPlayer>();

	public static bool isWatchStatue = false;	//是否在观战
	public static ArrayList filterList;			//剧情中只显示这些 id 的物件，null 为都显示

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
	/// <summary>
	/// 场景里的玩家(同 things())
	/// </summary>
	public static Dictionary<string, ThingPlayer> playerDic()
	{
		return thingDic;
	}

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

	public static void remove(ThingPlayer thing)
	{
		removeThing(thing.data.roleId);
	}

	/// <summary>
	/// 活物 an 进入场景（加载模型，站到它的点）
	/// </summary>
	public static AnimalPlayer addAnimal(AnData an)
	{
		AnimalPlayer thing = new AnimalPlayer();
		thing.data = an;
		add(thing);
		thing.initBody();
		thing.setTitlePoint(an.px, an.py);
		return thing;
	}

	public static UserPlayer getUserPlayerById(long id)
	{
		return getThingById(id) as UserPlayer;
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
