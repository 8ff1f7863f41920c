/*
 * Lazily created bottom-left panel that keeps at most one icon per type. Each sprite is named icon
 * plus its type, and a dictionary maps that type to its IconVo.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 主界面左下的提示图标(如交易请求):sShowIcon 加一个,点一下处理它,isRemove 的点过后去掉;sRemoveIcon 去掉一个
/// </summary>
public class IconPanel : MonoBehaviour
{
	public const int ICON_TRADE = 1;	//有人请求交易

	private static IconPanel instance;
	private Dictionary<int, IconVo> icons = new Dictionary<int, IconVo>();

	public static IconPanel getInstance()
	{
		if (instance == null)
		{
			instance = UICreate.create<IconPanel>(MainPanel.bottomLeft, 300, 200, 0);
			instance.gameObject.name = "IconPanel";
		}
		return instance;
	}

	public void showIcon(IconVo vo)
	{
		// Showing a type again first removes the old sprite, so the new icon replaces it instead
		// of stacking.
		removeIcon(vo.type);
		UISprite icon = UICreate.createUISprite(gameObject, "icon_" + vo.type, 0, 0, onIconClick, null);
		icon.name = "icon" + vo.type;
		icons[vo.type] = vo;
		layout();
	}

	public void removeIcon(int type)
	{
		Transform icon = transform.Find("icon" + type);
		if (icon != null)
		{
			// Detaching before Destroy takes the child out of the hierarchy at once, so layout
			// does not count it. Destroy alone only takes effect at the end of the frame.
			icon.parent = null;
			Destroy(icon.gameObject);
		}
		icons.Remove(type);
		layout();
	}

	private void onIconClick(GameObject go)
	{
		// The type is recovered by dropping the four-letter prefix from the sprite name: icon1
		// gives 1.
		IconVo vo = icons[int.Parse(go.name.Substring(4))];
		if (vo.isRemove)
			removeIcon(vo.type);
		switch (vo.type)
		{
		case ICON_TRADE:
			TradeRespondWindow.getInstance().showWindow(vo.data as string);
			break;
		}
	}

	// 图标从左往右排
	private void layout()
	{
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).localPosition = new Vector3(i * 80, 0, 0);
	}
}
