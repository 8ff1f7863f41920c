/*
 * Implements the "my auctions" tab as a paged, scrolling list of the player's listings. init
 * builds the UI once, registers the panel with AuctionWindow and requests page 1 through an
 * sMyAuctionInfo notification. Each response arrives through setListData, which either replaces or
 * extends the list. currPage tracks the next page to request, and scrolling to the end either
 * requests that page or shows an alert once totalPage has been passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class MyAuctionPanel : MonoBehaviour,ITabbed
{
	private DragList dragList;

	private UILabel textTips;
	private UILabel titleLabel;
	private UISprite titleBg;

	private int totalPage = 0;

	private bool IsCreated = false;
	
	private void initUI()
	{
		titleBg = UICreate.createUISprite(gameObject,"titleBg4",455,-30);
		titleBg.SetDimensions(900,36);
		titleBg.depth = 1;
		titleBg.name = "titleBg";
		titleLabel = UICreate.createLabel(titleBg.gameObject,LanUtil.getValue("100325"),0,0,100,30,20);
		titleLabel.fontSize = 22;
		titleLabel.pivot = UIWidget.Pivot.Left;
		titleLabel.transform.localPosition = new Vector3(-390,-2,0);
		titleLabel.depth = 2;
		titleLabel.name = "titleLabel";
		titleLabel.effectStyle = UILabel.Effect.Outline;
		titleLabel.effectColor = new Color(147/255f, 45/255f, 205/255f);
		LanUtil.ChangeToLabel(titleLabel,titleBg.gameObject);


		textTips = UICreate.createColorLabel(gameObject,LanUtil.getValue("100320"),295,-230,437,30,20);
		textTips.fontSize = 26;
		textTips.gameObject.SetActive(false);
		textTips.depth = 3;

		dragList = new DragList(gameObject, new Vector4(349,-115,904,342), DragList.Horizontal, "dragList");
		dragList.setCell<MyAuctionListItem>(112, 890, 1, 1, 353);
		dragList.setLocation(105,-110,0);
		dragList.isHorizontalPage = false;
		dragList.setBarVisible(false);
		
		dragList.isNeedToLoadNextData = true;
		dragList.autoRefreshNextPageCallBack = newDataCallBack;
		
		dragList.depth = PopupUtil.getNewDepth();
		IsCreated = true;
	}

	private int currPage = 1;



	private void newDataCallBack()
	{
		// Example with totalPage 2: page 1 arrives and currPage becomes 2; the next scroll
		// requests page 2, its items are appended and currPage becomes 3; the scroll after that
		// shows the end-of-list alert.
		if(currPage > totalPage){
			OperateAlert.getInstance().show(LanUtil.getValue("100382"));
		}else{
			AppFacade.getInstance().SendNotification("sMyAuctionInfo",currPage);
		}
	}

	/**防止滚到底部，然后拉动导致第二页的非顶部数据项显示在第一项*/
	public void setListData(object data)
	{
		Hashtable json = data as Hashtable;
		totalPage = System.Convert.ToInt32(json["totalPage"]);
		currPage = System.Convert.ToInt32(json["currPage"]);
		// Pages after the first are appended; page 1, or a page beyond totalPage, replaces the
		// whole list.
		if(System.Convert.ToInt32(json["totalPage"]) >= currPage && currPage !=1)
		{
			AddNewDatas((List<object>)json["itemList"]);
		}else{
			dragList.setListData(new List<object>());
			dragList.setListData(json["itemList"] as List<object>);
			if((json["itemList"] as List<object>).Count > 0){
				textTips.gameObject.SetActive (false);
				// With fewer than 3 items the drag panel is disabled, so the list cannot be
				// scrolled.
				dragList.uiDPanel.enabled = (json["itemList"] as List<object>).Count < 3? false:true;
			}else{
				textTips.gameObject.SetActive (true);
			}
			currPage ++;
		}
	}

	private void AddNewDatas(List<object> arr)
	{
		if(arr != null && arr.Count > 0)
		{
			// currPage advances only for a non-empty page, so an empty response leaves the same
			// page to be requested again.
			currPage ++;
			dragList.addNewData(arr);
		}
	}

	public void refreshList(){
		currPage = 1;
		AppFacade.getInstance().SendNotification("sMyAuctionInfo",currPage);
	}

	public void init()
	{
		if(!IsCreated) initUI();
		AuctionWindow.instance.myAuctionPanel = this;
		refreshList();
	}

	public void dispose()
	{
		if(dragList!=null)
		{
			dragList.dispose();
			dragList = null;
			// Reset so that the next init rebuilds the UI.
			IsCreated = false;
		}
	}

	public bool isCreated()
	{
		return true;
	}

	public string getTitle()
	{
		return LanUtil.getValue("100302");
	}
	
	public string getEnglishTitle()
	{
		return "MyAuctionPanel";
	}
}
