/*
 * Loads the language table lazily on the first getValue call and keeps it afterwards. Lookups
 * return the stored text, or the id itself when it is absent or null.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 语言表:Resources/lang/language.txt,每行"编号<Tab>文字",文字里的\n是换行
/// </summary>
public class LanUtil
{
	private static Dictionary<string, string> table;

	/// <summary>
	/// 编号对应的文字;表里没有的编号原样返回
	/// </summary>
	public static string getValue(string id)
	{
		if (table == null) load();
		string value;
		return id != null && table.TryGetValue(id, out value) ? value : id;
	}

	public static string getValue(int id)
	{
		return getValue(id.ToString());
	}

	private static void load()
	{
		table = new Dictionary<string, string>();
		TextAsset asset = Resources.Load<TextAsset>("lang/language");
		if (asset == null) return;
		foreach (string line in asset.text.Split('\n'))
		{
			int tab = line.IndexOf('\t');
			// Requiring tab > 0 skips lines with no tab or an empty id. A repeated id keeps its
			// last line, and the trailing carriage return of CRLF files is trimmed.
			if (tab > 0)
				table[line.Substring(0, tab)] = line.Substring(tab + 1).TrimEnd('\r').Replace("\\n", "\n");
		}
	}

	/// <summary>
	/// 拼接字符串
	/// </summary>
	public static string StringProfile(params string[] strs)
	{
		StringBuilder sb = new StringBuilder();
		foreach (string s in strs) sb.Append(s);
		return sb.ToString();
	}

	/// <summary>
	/// 标题文字放到go里所有控件的上面
	/// </summary>
	public static void ChangeToLabel(UILabel label, GameObject go)
	{
		label.depth = NGUITools.CalculateNextDepth(go);
	}
}
