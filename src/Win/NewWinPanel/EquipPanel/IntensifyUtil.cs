using System.Collections.Generic;

/// <summary>
/// 强化属性的计算
/// </summary>
public class IntensifyUtil
{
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
