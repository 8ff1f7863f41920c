/*
 * Shows a grid page of fashion items. setListData may arrive before or after Start, so it stores
 * the list, and createChildren replays it once the page is marked created. Cells are only added,
 * never destroyed: extra cells are hidden, and each shown cell gets its cell type from whether the
 * item has mall data.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 时装窗口里一页时装(衣服、武器)的底类:这一种时装的格子(每行 5 个),点格子看物品详情;
/// 子类打开时请求这一种的时装,时装窗口把列表交给 setListData
/// </summary>
public class FashionBasePanel : MonoBehaviour, ITabbed
{
	private const int COLUMNS = 5;
	private const int GAP = 100;
	private List<ToolImage> imageList = new List<ToolImage>();
	private List<object> listData;
	private bool created;

	private void Start()
	{
		createChildren();
	}

	protected virtual void createChildren()
	{
		gameObject.transform.localScale = Vector3.one;
		created = true;
		if (listData != null) setListData(listData);
	}

	public void setListData(List<object> arr)
	{
		listData = arr;
		if (!created) return;
		// The grid grows only from the current cell count. For example, cell 7 lands in column 2,
		// row 1, at x 260, y -160.
		for (int i = imageList.Count; i < arr.Count; i++)
		{
			ToolImage image = UICreate.create<ToolImage>(gameObject, 60 + i % COLUMNS * GAP, -60 - i / COLUMNS * GAP);
			image.name = "fashion" + i;
			image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			image.setPackImageDepth(FashionUtil.depth + 1);
			imageList.Add(image);
		}
		for (int i = 0; i < imageList.Count; i++)
		{
			imageList[i].gameObject.SetActive(i < arr.Count);
			imageList[i].Value = i < arr.Count ? arr[i] as ToolVO : null;
			// 未拥有的时装带商城价格:详情里可购买(16),已拥有的只看(12)
			if (i < arr.Count)
				imageList[i].cellType = (arr[i] as ToolVO).mallData != null ? 16 : 12;
		}
	}

	// 一件时装的数据变了(如刚激活):重画它的格子
	public void updateSingleItem(string id)
	{
		foreach (ToolImage image in imageList)
			if (image.Value != null && image.Value.id == id)
				image.Value = image.Value;
	}

	public virtual void init()
	{
	}

	public virtual void dispose()
	{
	}

	public virtual bool isCreated()
	{
		return created;
	}

	public virtual string getTitle()
	{
		return "";
	}

	public virtual string getEnglishTitle()
	{
		return "";
	}
}
