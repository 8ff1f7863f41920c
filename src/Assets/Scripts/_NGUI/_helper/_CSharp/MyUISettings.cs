/*
 * Static fields load once, when the class is first used. Each one loads a prefab from Resources
 * under UI/ and returns the atlas or font component on it.
 */
using UnityEngine;

// 界面共用的图集与字体, 取自 Resources/UI 下的预设
public class MyUISettings
{
	public static UIAtlas atlas = loadAtlas("atlas");
	public static UIAtlas atlas2 = loadAtlas("atlas2");
	public static UIAtlas atlas3 = loadAtlas("atlas3");
	public static UIAtlas atlasAutoUpdate = loadAtlas("atlasAutoUpdate");
	public static UIAtlas number = loadAtlas("number");

	public static UIFont font = loadFont("font");
	public static UIFont HeitiFont = loadFont("HeitiFont");
	public static UIFont assetFont = loadFont("assetFont");

	private static UIAtlas loadAtlas(string name)
	{
		GameObject go = Resources.Load("UI/" + name) as GameObject;
		// A missing prefab gives null for that field.
		if (go == null)
			return null;
		UIAtlas a = go.GetComponent<UIAtlas>();
		// If the prefab lacks the component, a new one is added to the loaded object, so a present
		// prefab never gives null.
		return a != null ? a : go.AddComponent<UIAtlas>();
	}

	private static UIFont loadFont(string name)
	{
		GameObject go = Resources.Load("UI/" + name) as GameObject;
		if (go == null)
			return null;
		UIFont f = go.GetComponent<UIFont>();
		return f != null ? f : go.AddComponent<UIFont>();
	}
}
