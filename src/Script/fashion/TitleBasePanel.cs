/*
 * Tab content for titles. On Start it builds a horizontal DragList of TitleListItem cells and two
 * top-left labels, each only if still null. init sends "sGetTitleInfo", and setListData loads the
 * list. clearCheckStatus unchecks every cell and then feeds the cell components themselves back as
 * the new list data.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class TitleBasePanel : MonoBehaviour,ITabbed
{
	private void Start()
	{
		createChildren();
	}
	
	#region 初始化界面
	protected virtual void createChildren()
	{
		this.gameObject.transform.localScale = Vector3.one;
		if (dragList == null)
		{
			// Visible area of 200x380 whose top-left corner is at (100,-190), holding one cell per
			// row and per column at 60x200.
			dragList = new DragList(this.gameObject, new Vector4(100, -190, 200, 380),DragList.Horizontal,"dragList");
            dragList.setCell<TitleListItem>(60, 200, 1, 1, 100, -30);
            dragList.setLocation(25, 0, -2);
            dragList.setBarLocation(225, -190, 0);
            dragList.depth = FashionUtil.depth;
            dragList.refresh();
        }
        if (titleDesc == null)
        {
            titleDesc = UICreate.createLabel(gameObject, "", 270, -50,100,30,20);
            // Each label takes the next free depth under this object, so the second one is drawn
            // above the first.
            titleDesc.depth = NGUITools.CalculateNextDepth(gameObject);
            titleDesc.pivot = UIWidget.Pivot.TopLeft;
		}
        if (titleOutput == null)
        {
            titleOutput = UICreate.createLabel(gameObject, "", 270, -295, 100, 30, 20);
            titleOutput.depth = NGUITools.CalculateNextDepth(gameObject);
            titleOutput.pivot = UIWidget.Pivot.TopLeft;
        }
	}
	#endregion

	public void setListData(List<object> arr)
	{
		dragList.setListData(arr);
	}

	public void init()
	{
        AppFacade.getInstance().SendNotification("sGetTitleInfo");
	}

	public void clearCheckStatus()
	{
		// Every cell is cast to TitleListItem, so a cell of any other type would make the
		// unchecking fail.
		int count = dragList.list.cellList.Count;
		TitleListItem tSi = null;
		List<object> li = new List<object>();
		for (int i = 0; i < count; i++)
		{
			tSi = dragList.list.cellList[i] as TitleListItem;
			tSi.checkBox.Selected = false;
			li.Add(tSi);
		}
		setListData(li);
	}

	private void onCheckBoxClick(GameObject gameObject)
	{
	}

            
    public DragList dragList;

    public UILabel titleDesc;

    public UILabel titleOutput;

	#region ITabbed 成员

	public void dispose()
	{
	}

	public bool isCreated()
	{
		return true;
	}

	public string getTitle()
	{
		return "";
	}

	public string getEnglishTitle()
	{
		return "";
	}
	#endregion
}
