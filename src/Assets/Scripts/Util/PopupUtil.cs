/*
 * Tracks popup windows in an ordered opened list and a window-to-container map. show builds a
 * container the first time a window appears, or again if that container was destroyed. It then
 * gives the container a fresh depth from getNewDepth, so the latest window draws on top, and moves
 * the window to the end of opened. close removes the window from opened and destroys or hides its
 * container, falling back to the window itself when it has none.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 弹出窗口的打开与关闭:每个窗口放在自己的UIPanel容器里,每次打开容器深度取新的最大值
/// </summary>
public class PopupUtil
{
	// 最后分配的深度
	public static int z = 15;
	// 打开中的窗口数
	public static int openNum = 0;

	private static List<GameObject> opened = new List<GameObject>();
	// 窗口 -> 它的容器
	private static Dictionary<GameObject, GameObject> boxes = new Dictionary<GameObject, GameObject>();

	// 下一个窗口后面半透明遮罩的不透明度（不绘制，只记下）
	public static float transparentBgAlpha = 0.5f;

	public static void SetTransparentBgAlpha(float alpha)
	{
		transparentBgAlpha = alpha;
	}

	private static GameObject transparentBg;

	/// <summary>
	/// 全屏半透明遮罩(挡住下面的点击),放在深度 depth 的面板上
	/// </summary>
	public static void showTransparentBg(int depth, bool isShow)
	{
		if (transparentBg == null)
		{
			transparentBg = new GameObject("transparentBg");
			transparentBg.transform.parent = DataUtils.getWindowUIGo.transform;
			transparentBg.transform.localScale = Vector3.one;
			transparentBg.AddComponent<UIPanel>();
			UISprite bg = UICreate.createUISprite(transparentBg, "black_bg");
			bg.SetDimensions(Screen.width, Screen.height);
			// transparentBgAlpha is read only here, when the mask is first built; later
			// SetTransparentBgAlpha calls leave an existing mask's colour as it is.
			bg.color = new Color(0, 0, 0, transparentBgAlpha);
			transparentBg.AddComponent<BoxCollider>().size = new Vector3(Screen.width, Screen.height, 0);
		}
		transparentBg.GetComponent<UIPanel>().depth = depth;
		transparentBg.SetActive(isShow);
	}

	// 隐藏半透明遮罩(全屏窗口自己有底图)
	public static void hideBg()
	{
		if (transparentBg != null)
			transparentBg.SetActive(false);
	}

	// 半透明遮罩前后的位置
	public static void SetTransparentBgZ(int z)
	{
		if (transparentBg != null)
			transparentBg.transform.localPosition = new Vector3(0, 0, z);
	}

	public static int getNewDepth()
	{
		// Depths rise by 10 per call and never fall here: the first call gives 25, the next 35.
		z += 10;
		return z;
	}

	/// <summary>
	/// 打开窗口:第一次打开时在它原来的父对象(没有时为窗口层)下建它的UIPanel容器(带模态遮罩的BoxCollider)
	/// </summary>
	public static void show(GameObject go)
	{
		GameObject box;
		if (!boxes.TryGetValue(go, out box) || box == null)
		{
			Transform parent = go.transform.parent != null ? go.transform.parent : DataUtils.getWindowUIGo.transform;
			box = new GameObject(go.name + "Panel");
			box.layer = parent.gameObject.layer;
			box.transform.parent = parent;
			box.transform.localPosition = Vector3.zero;
			box.transform.localScale = Vector3.one;
			box.AddComponent<UIPanel>();
			// 模态遮罩:挡住窗口下面的点击,窗口可关掉或改大小
			box.AddComponent<BoxCollider>().size = new Vector3(Screen.width, Screen.height, 0);
			go.layer = box.layer;
			go.transform.parent = box.transform;
			boxes[go] = box;
		}
		box.GetComponent<UIPanel>().depth = getNewDepth();
		box.SetActive(true);
		go.SetActive(true);
		// Removing before adding keeps each window in the list once and moves a re-shown window to
		// the end.
		opened.Remove(go);
		opened.Add(go);
		openNum = opened.Count;
	}

	/// <summary>
	/// 关闭窗口:isDispose时销毁容器和窗口,否则隐藏
	/// </summary>
	public static void close(GameObject go, bool isDispose)
	{
		opened.Remove(go);
		openNum = opened.Count;
		GameObject box;
		if (!boxes.TryGetValue(go, out box) || box == null) box = go;
		if (isDispose)
		{
			boxes.Remove(go);
			GameObject.Destroy(box);
		}
		else
			box.SetActive(false);
	}

	/// <summary>
	/// 关闭所有打开中的窗口
	/// </summary>
	public static void closeAllWin()
	{
		// Loops over a copy so the loop survives changes that destroy calls make to opened.
		foreach (GameObject go in opened.ToArray())
		{
			Popup popup = go == null ? null : go.GetComponent<Popup>();
			if (popup != null && popup.isShow) popup.destroy();
		}
	}

	/// <summary>
	/// 打开中的窗口最前面的z再往前一点
	/// </summary>
	public static float lastGayZ()
	{
		float front = 0;
		foreach (GameObject go in opened)
		{
			if (go != null && go.transform.parent != null)
				front = Mathf.Min(front, go.transform.parent.localPosition.z);
		}
		// The minimum starts at 0, so with containers at z 0 and -5 the result is -6, and with
		// none open it is -1.
		return front - 1;
	}
}
