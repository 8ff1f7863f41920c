/*
 * Runs the browse tab of the auction window. initUI builds a category list fed from the config key
 * "root.child", a paged result list of AuctionListItem rows, four filter dropdowns and a sell
 * button, then sends the first search. Every filter change, sub-type click or next-page request
 * rebuilds searchData from the static mainType and subType, the page and the sort fields, and
 * sends it as "sAuctionSearchInfo". Replies come back through setListData, which replaces the list
 * on page 1 and appends later pages. The static fields are shared with other classes and are reset
 * in dispose.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class AuctionPanel : MonoBehaviour, ITabbed
{
	/// <summary>
	/// One-based page index of the last request; it is reset to 1 whenever a filter or type
	/// changes.
	/// </summary>
	private	int currPage 				    = 1;
	/// <summary>
	/// Holds the price dropdown's raw index, not a value mapped through an array like the other
	/// sorts.
	/// </summary>
	private int priceSort 					= 2;
	/// <summary>
	/// Maps the level dropdown's index to the value sent to the server; for example, index 3 sends
	/// 40. The config list under "lvl" must be in the same order.
	/// </summary>
	private int[] lvl = {0, 20, 30, 40, 50, 60, 70, 80, 90, 100};
	/// <summary>
	/// Maps the color dropdown's index to the value sent; the config list under "color" must be in
	/// the same order.
	/// </summary>
	private int[] color = {0, 2, 3, 4, 5};
	/// <summary>
	/// Maps the money dropdown's index to the value sent; the config list under "money" must be in
	/// the same order.
	/// </summary>
	private int[] money = {0, 3, 1};
	
	private UILabel titleLabel;
	private UISprite titleBg;
	
	private DragList mainDragList;
	
	private UISprite mainBg;
	
	/// <summary>
	/// 出售按钮
	/// </summary>
	private Button sellBtn;
	
	/// <summary>
	/// 显示列表
	/// </summary>
	private DragList dragList;
	
	private UILabel popLabel;
	
	private PopupList lvlPop;
	
	private PopupList colorPop;
	
	private PopupList pricePop;
	
	private PopupList moneyPop;
	
	/// <summary>
	/// 大类型
	/// </summary>
	public static int mainType;
	
	/// <summary>
	/// 小类型
	/// </summary>
	public static int subType;
	
	public static AuctionTypeCell selectMainType;
	
	/// <summary>
	/// 拼装协议数据
	/// </summary>
	private Hashtable searchData;
	
	private UILabel textTips;
	
	private int totalPage;
	
	/// <summary>
	/// Set at the end of initUI, so init builds the UI only once.
	/// </summary>
	private bool IsCreated;
	//是否已创建UI
	
	private AuctionTypeCell cell;
	
	/// <summary>
	/// Pixel offset used to shift the category cells when a type expands or collapses.
	/// </summary>
	private int tweenHeight;
	
	private UISprite sortBg;
	
	private int lvlSort;
	
	private int colorSort;
	
	private int moneySort;
	
	/// <summary>
	/// 是否已完成大类型列表索引
	/// </summary>
	public static bool IsMainDragComplete;
	
	public static AuctionSubItem subItem;
	
	/// <summary>
	/// Every call to this method ends with IsCreated set and one search sent with the default
	/// filters.
	/// </summary>
	public void initUI()
	{
		titleBg = UICreate.createUISprite(gameObject, "titleBg4", 560, -30);
		titleBg.SetDimensions(719, 36);
		titleBg.depth = 1;
		titleBg.name = "titleBg";
		
		titleLabel = UICreate.createLabel(titleBg.gameObject, LanUtil.getValue("100327"), 0, 0, 100, 30, 20);
		titleLabel.fontSize = 22;
		titleLabel.pivot = UIWidget.Pivot.Left;
		titleLabel.transform.localPosition = new Vector3(-309, -2, 0);
		titleLabel.depth = 2;
		titleLabel.name = "titleLabel";
		titleLabel.effectStyle = UILabel.Effect.Outline;
		titleLabel.effectColor = new Color((float)147/255, (float)45/255, (float)205/255);
		LanUtil.ChangeToLabel(titleLabel, titleBg.gameObject);
		
		textTips = UICreate.createColorLabel(gameObject,  LanUtil.getValue(100320), 355, -185, 100, 30, 20);
		textTips.fontSize = 30;
		textTips.name = "textTips";
		textTips.gameObject.SetActive(false);
		textTips.depth = 4;
		
		mainBg = UICreate.createUISprite(gameObject, "defaultBaseboard5", 100, -219);
		mainBg.SetDimensions(194, 408);
		mainBg.name = "mainBg";
		mainBg.depth = 2;
		
		mainDragList = new DragList(gameObject, new Vector4(-2, -167, 188, 390), DragList.Horizontal, "mainDragList");
		mainDragList.setCell<AuctionTypeCell>(55, 183, 1, 1, 0);
		mainDragList.setLocation(101, -46);
		mainDragList.isHorizontalPage = false;
		mainDragList.setBarVisible(false);
		mainDragList.depth = PopupUtil.getNewDepth();
		// The category list's completion hook only installs OnPositioned, so the ready flag is set
		// after the tiles are repositioned.
		mainDragList.onComplete = OnDragComplete;
		
		dragList = new DragList(gameObject, new Vector4(323, -100, 724, 358), DragList.Horizontal, "dragList");
		dragList.setCell<AuctionListItem>(110, 718, 1, 1, 325, 0);
		dragList.setListData(new List<object>());
		dragList.setLocation(234, -103);
		dragList.isHorizontalPage = false;
		dragList.setBarVisible(false);
		// Reaching the end of the result list calls newDataCallBack, which asks for the next page.
		dragList.isNeedToLoadNextData = true;
		dragList.autoRefreshNextPageCallBack = newDataCallBack;
		dragList.depth = PopupUtil.getNewDepth();
		
		// One depth is shared, so all four dropdowns sit at the same depth, two above it.
		int depth                = PopupUtil.getNewDepth();
		popLabel 				 = UICreate.createLabel(gameObject, LanUtil.getValue("100328"), 208, -403, 100, 30, 20);
		popLabel.name            = "lvlText";
		popLabel.depth           = 4;
		lvlPop                   = UICreate.CreatePopupList(gameObject, JsonUtil.getMiniObject(AuctionWindow.objData, "lvl") as List<object>, 286, -403, 10);
		lvlPop.SetDepth(depth + 2);
		lvlPop.Index             = lvlSort;
		lvlPop.name              = "lvlPop";
		lvlPop.OnItemSelect     += OnPopSelect;
		lvlPop.SetSize(75, 35);
		
		popLabel 				 = UICreate.createLabel(gameObject, LanUtil.getValue("100329"), 355, -403, 100, 30, 20);
		popLabel.name            = "colorText";
		popLabel.depth           = 4;
		colorPop                 = UICreate.CreatePopupList(gameObject, JsonUtil.getMiniObject(AuctionWindow.objData, "color") as List<object>, 435, -403, 10);
		colorPop.SetDepth(depth + 2);
		colorPop.name            = "colorPop";
		colorPop.OnItemSelect   += OnPopSelect;
		colorPop.Index           = colorSort;
		colorPop.SetSize(75, 35);
		
		popLabel 				 = UICreate.createLabel(gameObject, LanUtil.getValue("100332"), 505, -403, 100, 30, 20);
		popLabel.name            = "priceText";
		popLabel.depth           = 4;
		pricePop                 = UICreate.CreatePopupList(gameObject, JsonUtil.getMiniObject(AuctionWindow.objData, "sort") as List<object>, 585, -403, 10);
		pricePop.SetDepth(depth + 2);
		pricePop.name            = "pricePop";
		pricePop.Index           = priceSort;
		pricePop.OnItemSelect   += OnPopSelect;
		pricePop.SetSize(75, 35);
		// Reads the index back from the popup, so priceSort matches what the dropdown shows.
		priceSort = pricePop.Index;
		
		popLabel 				 = UICreate.createLabel(gameObject, LanUtil.getValue("100331"), 655, -403, 100, 30, 20);
		popLabel.name            = "moneyText";
		popLabel.depth           = 4;
		moneyPop                 = UICreate.CreatePopupList(gameObject, JsonUtil.getMiniObject(AuctionWindow.objData, "money") as List<object>, 735, -403, 10);
		moneyPop.SetDepth(depth + 2);
		moneyPop.name            = "moneyPop";
		moneyPop.Index           = moneySort;
		moneyPop.OnItemSelect   += OnPopSelect;
		moneyPop.SetSize(75, 35);
		
		sellBtn                  = UICreate.createButton(gameObject, LanUtil.getValue("100301"), 863, -400, 108, 54, 22);
		sellBtn.name             = "sellBtn";
		sellBtn.setDepth(2);
		sellBtn.onClick          = onSellClick;
		
		sortBg					 = UICreate.createUISprite(gameObject, "defaultBaseboard5", 505, -403);
		sortBg.SetDimensions(600, 40);
		sortBg.depth = 1;
		sortBg.name = "sortBg";
		
		List<object> arr         = JsonUtil.getMiniObject(AuctionWindow.objData, "root.child") as List<object>;
		mainDragList.setListData(arr);
		
		IsCreated                = true;
		// Sends the first search with page 1 and the default sort fields.
		SendMsg();
	}
	
	private void OnDragComplete(GameObject go)
	{
		mainDragList.getTileList.onReposition = OnPositioned;
	}
	
	/// <summary>
	/// Once layout is done, a category chosen earlier is shown as selected again.
	/// </summary>
	private void OnPositioned()
	{
		IsMainDragComplete       = true;
		if (selectMainType != null)	selectMainType.selected(true);
	}
	
	private void OnPopSelect(GameObject go)
	{
		// Matches on the GameObject names given to the dropdowns in initUI; a rename there must be
		// mirrored here.
		switch (go.name)
		{
		case "lvlPop":
			lvlSort = lvl[lvlPop.Index];
			break;
		case "colorPop":
			colorSort = color[colorPop.Index];
			break;
		case "pricePop":
			priceSort = pricePop.Index;
			break;
		case "moneyPop":
			moneySort = money[moneyPop.Index];
			break;
		}
		// A new filter starts again from page 1 before searching.
		currPage = 1;
		SendMsg();
	}
	
	/// <summary>
	/// A new Hashtable is built on each call, and refreshList resends the latest one. The keys and
	/// boxed int values must match what AuctionProxy.sAuctionSearchInfo unboxes with (int) casts.
	/// </summary>
	private void SendMsg()
	{
		searchData 						 = new Hashtable();
		searchData.Add("main_type", 	 mainType);
		searchData.Add("sub_type", 		 subType);
		searchData.Add("page_index", 	 currPage);
		searchData.Add("sort_lvl", 		 lvlSort);
		searchData.Add("sort_color", 	 colorSort);
		searchData.Add("sort_price", 	 priceSort);
		searchData.Add("sort_money", 	 moneySort);
		
		AppFacade.getInstance().SendNotification("sAuctionSearchInfo", searchData);
	}
	
	/// <summary>
	/// Opens the pack view through the menuOpen notification, then fetches that module and sets its
	/// slide positions and window type 1 if it exists.
	/// </summary>
	private void onSellClick(GameObject gameObject)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("packView", 0, 0));
		PackViewWindow window = ModuleConfig.getInstance().getModule("packView", true) as PackViewWindow;
		if (window != null)
		{
			window.StartPositionX = -0.44f;
			window.EndPositionX   = 1.5f;
			window.setWindowType(1);
		}
	}
	
	/**
	 * 分页事件
	 */
	private void newDataCallBack()
	{
		// For example, with currPage 3 and totalPage 3, an alert is shown and no request is sent.
		if (currPage >= totalPage)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100382"));
		}
		else
		{
			currPage++;
			SendMsg();
		}
	}
	
	/**
	 * 子类型点击
	 */
	public void OnSubTypeClick()
	{
		currPage				 = 1;
		SendMsg();
	}
	
	/**
	 * 拍卖面板数据集
	 */
	public void setListData(object data)
	{
		Hashtable ht 			 = data as Hashtable;
		totalPage                = Convert.ToInt32(ht["totalPage"]);
		currPage                 = Convert.ToInt32(ht["currPage"]);
		
		if (Convert.ToInt32(ht["totalPage"]) >= currPage && currPage != 1)
		{
			AddNewDatas((List<object>)ht["itemList"]);
		}
		else
		{
			// Setting an empty list first clears the old rows before the new page goes in.
			dragList.setListData(new List<object>());
			dragList.setListData(ht["itemList"] as List<object>);
			
			if ((ht["itemList"] as List<object>).Count > 0)
			{
				textTips.gameObject.SetActive(false);
				// With fewer than three rows, the list's uiDPanel is turned off.
				dragList.uiDPanel.enabled = ((ht["itemList"] as List<object>).Count < 3) ? false : true;
			}
			else
			{
				// The empty-result tip appears only on the replace path, that is, on page 1 or
				// when the page is past totalPage.
				textTips.gameObject.SetActive(true);
			}
		}
	}
	
	/**
	 * 添加新数据
	 */
	private void AddNewDatas(List<object> arr)
	{
		// Null or empty pages are ignored, so the rows already shown stay as they are.
		if (arr != null && arr.Count > 0)
		{
			dragList.addNewData(arr);
		}
	}
	
	/// <summary>
	/// Registers this panel on AuctionWindow.instance so the window can forward server replies to
	/// it; that instance must already exist.
	/// </summary>
	public void init()
	{
		if (!IsCreated) initUI();
		AuctionWindow.instance.auctionPanel = this;
	}
	
	/// <summary>
	/// 展开大类型
	/// </summary>
	internal void OnChangeMainType(object obj)
	{
		if (!IsMainDragComplete) return;
		Hashtable ht             = obj as Hashtable;
		if (Convert.ToBoolean(ht["select"]))
		{
			currPage             = 1;
			SendMsg();
		}
		int cellCount            = mainDragList.getTileList.cellList.Count;
		
		int currItermIndex       = 0;
		
		// Finds the selected cell by GameObject name; if no cell matches, the index stays 0.
		for (int i = 0; i < cellCount; i++)
		{
			cell = mainDragList.getTileList.cellList[i] as AuctionTypeCell;
			if (cell.gameObject.name == selectMainType.gameObject.name)
			{
				currItermIndex    = i;
				break;
			}
		}
		
		// For example, if cellHeight is 55 and count is 4, every cell after the selected one moves
		// 220 pixels: down when expanding and up when collapsing.
		tweenHeight              = Convert.ToInt32(ht["count"]) * mainDragList.cellHeight;
		for (int i = currItermIndex + 1; i < cellCount; i++)
		{
			cell = mainDragList.getTileList.cellList[i] as AuctionTypeCell;
			if (Convert.ToBoolean(ht["select"]))
			{
				cell.transform.localPosition = new Vector3(0, cell.transform.localPosition.y - tweenHeight, 0);
			}
			else
			{
				cell.transform.localPosition = new Vector3(0, cell.transform.localPosition.y + tweenHeight, 0);
				// When collapsing, the selection is cleared, but only if at least one cell follows
				// the selected one.
				selectMainType = null;
			}
		}
	}
	
	/// <summary>
	/// 刷新拍卖界面数据
	/// </summary>
	internal void refreshList()
	{
		// Resends the last search unchanged, page included; initUI has always sent one search
		// before this is reached.
		AppFacade.getInstance().SendNotification("sAuctionSearchInfo", searchData);
	}
	
	/// <summary>
	/// Resets the static selection state, so the next time the window opens it starts with no type
	/// chosen and IsMainDragComplete false.
	/// </summary>
	public void dispose()
	{
		mainType                 = 0;
		subType                  = 0;
		IsMainDragComplete       = false;
		subItem                  = null;
		if (textTips != null)
		{
			textTips.text = "";
			textTips             = null;
		}
		
		if (mainDragList != null)
		{
			mainDragList.dispose();
			mainDragList 		 = null;
		}
		
		if (dragList != null)
		{
			dragList.dispose();
			dragList 			 = null;
		}
		
		if (cell != null)
		{
			cell.clean();
			cell                 = null;
		}
		
		if (selectMainType != null)
		{
			selectMainType.clean();
			selectMainType       = null;
		}
	}
	
	public bool isCreated()
	{
		return true;
	}
	
	public string getTitle()
	{
		return LanUtil.getValue("100300");
	}
	
	public string getEnglishTitle()
	{
		return "AuctionPanel";
	}
}
