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

	protected override void showCounts()
	{
		base.showCounts();
		if (!_showItemCount)
			countLabel.text = "";
	}

	// 点物品:打开物品详情
	public void OnClick()
	{
		ItemDetailUtil.openDetail(cellType, Value as ToolVO);
	}

	public void setDepth(int d)
	{
		setPackImageDepth(d);
	}

	public void setBoxColliderPro(Vector3 center, Vector3 size)
	{
		box.center = center;
		box.size = size;
	}
}
