/*
 * Keeps every object in the current scene in one static dictionary keyed by its roleId as a
 * string; things and playerDic both return that same dictionary. add and removeThing keep at most
 * one object per id and dispose whatever they drop. enterScene rebuilds the set from the scene
 * config and carries only the player's pet across.
 */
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
	public const int PET_DISTANCE = 64;			//出战的宠物站在主角身后的距离（像素）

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
		// Any earlier object with this id is disposed first, so re-adding the very same object
		// disposes its avatar before it is stored again.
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
	/// 活物 an 进入场景（加载模型，站到它的点），thing 为它的物件（没有时为普通活物）
	/// </summary>
	public static AnimalPlayer addAnimal(AnData an, AnimalPlayer thing = null)
	{
		thing = thing ?? new AnimalPlayer();
		// data has to be set before add, because add keys the entry by data.roleId.
		thing.data = an;
		add(thing);
		thing.initBody();
		thing.setTitlePoint(an.px, an.py);
		return thing;
	}

	/// <summary>
	/// 进入场景 sceneId：上个场景的物件离开（出战的宠物跟着主角），场景配置里的出口和 NPC 站进来
	/// </summary>
	public static void enterScene(int sceneId)
	{
		Pet pet = GlobalVar.player.pet;
		// The loop walks a copy because remove changes thingDic while it runs.
		foreach (ThingPlayer thing in new List<ThingPlayer>(thingDic.Values))
			if (thing != pet)
				remove(thing);
		if (pet != null)
		{
			pet.stopMove();
			// The pet is placed PET_DISTANCE pixels to the player's left, so a player at px 500
			// puts it at 436.
			pet.setTitlePoint(GlobalVar.player.data.px - PET_DISTANCE, GlobalVar.player.data.py);
		}
		GlobalVar.player.updateInView();
		object scene = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("scene"), sceneId.ToString());
		// A scene without "exits" (or without "npc" below) yields an empty collection, and the
		// loop does nothing.
		foreach (object exit in JsonUtil.getMiniObject(scene, "exits") as List<object> ?? new List<object>())
		{
			ExitData data = new ExitData();
			data.sceneId = JsonUtil.getInt(exit, "id");
			// An exit is keyed by its target scene id. Two exits leading to the same scene
			// therefore share one key, and add keeps only the later one.
			data.roleId = data.sceneId;
			data.nickname = JsonUtil.getString(exit, "name");
			data.srcCid = "chuansong";
			data.category = "effects";
			data.px = JsonUtil.getInt(exit, "posX");
			data.py = JsonUtil.getInt(exit, "posY");
			ExitEffect effect = new ExitEffect();
			effect.data = data;
			add(effect);
			effect.updateInView();
		}
		foreach (KeyValuePair<string, object> npc in JsonUtil.getMiniObject(scene, "npc") as Dictionary<string, object> ?? new Dictionary<string, object>())
		{
			AnData data = new AnData();
			// NPC keys must be numeric, since long.Parse throws on anything else.
			data.roleId = long.Parse(npc.Key);
			data.cid = data.srcCid = npc.Key;
			data.kind = AnKind.NPC;
			data.nickname = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), npc.Key + ".name");
			data.category = "npc";
			data.px = JsonUtil.getInt(npc.Value, "posX");
			data.py = JsonUtil.getInt(npc.Value, "posY");
			addAnimal(data, new NpcPlayer());
		}
	}

	/// <summary>
	/// 出战的宠物站到主角身边，跟着主角走
	/// </summary>
	public static void addMyPet(PetData data)
	{
		data.px = GlobalVar.player.data.px - PET_DISTANCE;
		data.py = GlobalVar.player.data.py;
		GlobalVar.player.CallOutPet(addAnimal(data, new MyPet()) as MyPet);
	}

	/// <summary>
	/// 宠物休息：收回主角身边的宠物
	/// </summary>
	public static void removeMyPet()
	{
		Pet pet = GlobalVar.player.pet;
		if (pet == null)
			return;
		// The entry is taken out directly, so dispose is not called here.
		thingDic.Remove(pet.data.roleId.ToString());
		GlobalVar.player.callOut_pet_id = 0;
		GlobalVar.player.callBackPet();
	}

	public static UserPlayer getUserPlayerById(long id)
	{
		// Returns null when the id is absent or belongs to another kind of object.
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
		// The same box is returned for every srcCid; its center is half of the 200 height that
		// getBodilySize gives.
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
