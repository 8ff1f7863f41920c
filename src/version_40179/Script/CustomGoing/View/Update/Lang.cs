/*
 * Supplies text for screens shown before login. getValue forwards to LanUtil, and msgArr is filled
 * once when Lang is first used; blank lines are dropped and others trimmed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 登录前界面用的文字:取自语言表;加载界面轮换的提示取自Resources/lang/loading_tips.txt(每行一条)
/// </summary>
public class Lang
{
	public static string[] msgArr = loadTips();

	public static string getValue(string id)
	{
		return LanUtil.getValue(id);
	}

	private static string[] loadTips()
	{
		List<string> tips = new List<string>();
		// A missing asset leaves msgArr as an empty array.
		TextAsset asset = Resources.Load<TextAsset>("lang/loading_tips");
		if (asset != null)
		{
			foreach (string line in asset.text.Split('\n'))
			{
				if (line.Trim().Length > 0) tips.Add(line.Trim());
			}
		}
		return tips.ToArray();
	}
}
