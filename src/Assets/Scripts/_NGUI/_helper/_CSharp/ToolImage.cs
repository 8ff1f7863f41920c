/*
 * Extends PackImage with an option to blank the count label, a has/need count, a click that falls
 * back to the item detail window, and a gray display. It also adds a few setters that forward to
 * inherited members.
 */
using UnityEngine;

// 物品图(背包格子图的通用版): 可不显示数量
public class ToolImage : PackImage
{
	private bool _showItemCount = true;

	public bool showItemCount
	{
		get { return _showItemCount; }
		set
		{
			_showItemCount = value;
			showCounts();
		}
	}

	/// <summary>
	/// The base class fills the label first, so blanking it afterwards keeps the count hidden on
	/// every redraw that goes through showCounts.
	/// </summary>
	protected override void showCounts()
	{
		base.showCounts();
		if (!_showItemCount)
			countLabel.text = "";
	}

	// 点物品:有 onClick 时交给它,否则打开物品详情
	public void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
		else
			ItemDetailUtil.openDetail(cellType, Value as ToolVO);
	}

	// showItemCount 的另一个名字
	public bool isCountLabelShow
	{
		get { return showItemCount; }
		set { showItemCount = value; }
	}

	// 图标不跟格子尺寸走(自定义大小的图)
	public bool usePackSize = true;

	// 图标的颜色
	public Color color
	{
		get { return icon.color; }
		set { icon.color = value; }
	}

	/// <summary>
	/// 数量显示为 背包里有的/需要的,不够时标红
	/// </summary>
	public void SetNeedCount(int has, int need)
	{
		// has=3, need=5 gives a red 3/5, and has equal to need is green. The label is written even
		// when showItemCount is false.
		countLabel.text = FontConfig.makeColorStr(has + "/" + need, has >= need ? "00ff00" : "ff0000");
	}

	// 格子底图, ShowSingleGrid 的另一个名字
	public bool isBgImageShow
	{
		get { return ShowSingleGrid; }
		set { ShowSingleGrid = value; }
	}

	// 直接给图标地址(不是物品时)
	public string Url
	{
		get { return icon.Url; }
		set
		{
			icon.Url = value;
			icon.gameObject.SetActive(value != null);
		}
	}

	public void setDepth(int d)
	{
		setPackImageDepth(d);
	}

	// 灰显(如仙羽未达到的阶)
	public bool isGray;

	public void setToGray(bool gray)
	{
		isGray = gray;
		icon.setGray(gray);
	}

	public void setBoxColliderPro(Vector3 center, Vector3 size)
	{
		box.center = center;
		box.size = size;
	}
}
