/*
 * Reaches the interface hierarchy from the anchor object: TopCamera is the anchor's parent and the
 * UI root is the camera's parent. Layer getters look children up by name through child, which
 * creates a missing child under its parent. The main, window, bottom and Thing layers are
 * therefore built on first use, and the main layer also gains a UIPanel if it lacks one.
 */
using System;
using UnityEngine;

/// <summary>
/// 界面层级对象(UI Root (2D)/Camera/Anchor下的主界面层、窗口层)与小工具
/// </summary>
public class DataUtils
{
	public const string ANCHOR = "UI Root (2D)/Camera/Anchor";

	// UI摄像机
	public static GameObject TopCamera
	{
		get { return getAnchorUIGo.transform.parent.gameObject; }
	}

	// UI Root
	public static GameObject getUIRootGo
	{
		get { return TopCamera.transform.parent.gameObject; }
	}

	// UI Root 下的摄像机(带 UICamera、Camera)
	public static GameObject getUIRootCamera
	{
		get { return TopCamera; }
	}

	public static GameObject getAnchorUIGo
	{
		get
		{
			GameObject go = GameObject.Find(ANCHOR);
			if (go != null) return go;
			// When the full path is missing, each segment is looked up or created in turn; the
			// first segment has no parent, so child searches the whole scene for it or makes a
			// root object.
			foreach (string name in ANCHOR.Split('/'))
				go = child(go, name);
			return go;
		}
	}

	// 主界面层(一个UIPanel,直接挂在它下面的窗口取它的深度)
	public static GameObject getMainUIGo
	{
		get
		{
			GameObject go = child(getAnchorUIGo, "mainUI");
			if (go.GetComponent<UIPanel>() == null) go.AddComponent<UIPanel>();
			return go;
		}
	}

	// 主界面(MainPanel)的对象
	public static GameObject getMainPanelGo
	{
		get { return MainPanel.instance.gameObject; }
	}

	// 窗口层
	public static GameObject getWindowUIGo
	{
		get { return child(getAnchorUIGo, "windowUI"); }
	}

	// 主界面底部中间
	public static GameObject getBottomMiddleGo
	{
		get { return child(getMainUIGo, "bottomMiddle"); }
	}

	// 场景物件层(游戏世界下的 Thing),玩家、怪物、特效挂在这里
	public static GameObject getThingGo
	{
		// With no game world, child looks for a Thing anywhere in the scene or creates a
		// root-level one.
		get { return child(AssemblyCSharp.GlobalVar.gameWorld == null ? null : AssemblyCSharp.GlobalVar.gameWorld.gameObject, "Thing"); }
	}

	// 任务追踪的指引箭头,没有时为null
	public static GameObject getTaskTraceArrawGo
	{
		get
		{
			Transform t = getMainUIGo.transform.Find("taskTraceArraw");
			return t == null ? null : t.gameObject;
		}
	}

	private static GameObject child(GameObject parent, string name)
	{
		Transform t = parent == null ? null : parent.transform.Find(name);
		if (t != null) return t.gameObject;
		if (parent == null && GameObject.Find(name) != null) return GameObject.Find(name);
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.layer = parent.layer;
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
		}
		return go;
	}

	public static string UrlEncode(string str)
	{
		return Uri.EscapeDataString(str ?? "");
	}

	public static float absFloat(float value)
	{
		return Math.Abs(value);
	}

	public static int absInt(int value)
	{
		return Math.Abs(value);
	}
}
