using System.Collections.Generic;

/// <summary>
/// 场景里的所有物件，按 id 存取
/// </summary>
public class ThingUtil
{
	private static Dictionary<string, ThingPlayer> thingDic = new Dictionary<string, ThingPlayer>();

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
}
