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
		return proNames.TryGetValue(key, out name) ? name : key;
	}

	/// <summary>
	/// 把一条属性加进属性表
	/// </summary>
	public static void ReCalculatePro(Dictionary<string, int> attribute, string key, int value)
	{
		int old;
		attribute.TryGetValue(key, out old);
		attribute[key] = old + value;
	}
}
