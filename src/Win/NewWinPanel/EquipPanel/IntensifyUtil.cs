/*
 * Helpers for equipment attributes. They map attribute field keys to display names and list, per
 * equipment part, the attributes that intensifying adds, read from config section
 * "1.refine_result". They also classify parts as attack or defence, compute an equipment force
 * score, and accumulate values into an attribute table.
 */
using AssemblyCSharp;
using System.Collections.Generic;

/// <summary>
/// 强化属性的计算
/// </summary>
public class IntensifyUtil
{
	// 属性字段 -> 属性名
	private static Dictionary<string, string> proNames = new Dictionary<string, string>
	{
		{"attack", "攻击"}, {"health", "生命"}, {"defence", "防御"}, {"crit", "暴击"},
		{"hit", "命中"}, {"dodge", "闪避"}, {"toughness", "韧性"}, {"magic", "法力"}
	};

	public static string switchProStringToName(string key)
	{
		string name;
		// An unknown key is returned unchanged, so the caller always gets printable text.
		return proNames.TryGetValue(key, out name) ? name : key;
	}

	// 洗练属性类型(1起)的名字:按装备属性字段的顺序
	public static string switchProStringToName(int type)
	{
		List<string> pros = getProString();
		// type is a 1-based index into getProString: type 3 gives "health" and then 生命, while 0 or
		// 8 returns "0" or "8".
		return type >= 1 && type <= pros.Count ? switchProStringToName(pros[type - 1]) : type.ToString();
	}

	// 装备的属性字段
	public static List<string> getProString()
	{
		return new List<string> { "attack", "defence", "health", "hit", "dodge", "crit", "toughness" };
	}

	/// <summary>
	/// 各部位(下标为部位-1)强化会加的属性:强化配置 1.refine_result 里这一部位的属性字段
	/// </summary>
	public static List<string>[] intensifyProArray
	{
		get
		{
			// Twelve part slots are fixed; the array is rebuilt from config on every access, so
			// callers in loops should keep the result.
			List<string>[] arr = new List<string>[12];
			for (int i = 0; i < arr.Length; i++)
				arr[i] = new List<string>();
			List<object> results = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "1.refine_result") as List<object>;
			if (results == null)
				return arr;
			foreach (object o in results)
			{
				Dictionary<string, object> result = o as Dictionary<string, object>;
				int part = JsonUtil.getInt(result, "equip_part");
				// A part outside 1..12, including a missing equip_part that getInt reads as 0, is
				// skipped.
				if (part < 1 || part > arr.Length)
					continue;
				foreach (string key in result.Keys)
				{
					// Every key except equip_part counts as an attribute field of that part.
					if (key != "equip_part")
						arr[part - 1].Add(key);
				}
			}
			return arr;
		}
	}

	/// <summary>
	/// 部位的套装属性类别:武器、项链、戒指、护符为攻击,其余为防御
	/// </summary>
	public static string GetPropertyNameByPart(int part)
	{
		// Parts 1, 4, 5 and 9 map to attack; every other value, including 0, maps to defence.
		return part == 1 || part == 4 || part == 5 || part == 9 ? "attack" : "defence";
	}

	/// <summary>
	/// 装备 id 的套装属性类别在 ToolUtil.proType 里的序号
	/// </summary>
	public static int GetPropertyType(string id)
	{
		// Array.IndexOf returns -1 when the category is not in ToolUtil.proType.
		return System.Array.IndexOf(ToolUtil.proType, GetPropertyNameByPart(ToolUtil.getEquipsPart(id)));
	}

	/// <summary>
	/// 装备的战力:各项属性之和(攻防取区间中值,生命按十分之一算)
	/// </summary>
	public static double GetForce(ToolVO tool)
	{
		EquipVO vo = tool as EquipVO;
		if (vo == null)
			return 0;
		// Example: attack 10, hp 100, attack range 20..30, other fields 0 gives 10 + 10 + 25 = 45;
		// a non-EquipVO tool scores 0.
		return vo.attack + vo.defence + vo.hp / 10.0 + vo.hit + vo.dodge + vo.crit + vo.toughness
			+ (vo.attack_min + vo.attack_max) / 2.0 + (vo.defence_min + vo.defence_max) / 2.0;
	}

	/// <summary>
	/// 把一条属性加进属性表
	/// </summary>
	public static void ReCalculatePro(Dictionary<string, int> attribute, string key, int value)
	{
		int old;
		// TryGetValue leaves old at 0 for a new key, so the first add just stores value.
		attribute.TryGetValue(key, out old);
		attribute[key] = old + value;
	}
}
