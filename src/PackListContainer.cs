/*
 * Shows the player's bag as a paged grid of item cells built with NGUI, with a money row and sort
 * or sell-all buttons. Start builds the panels, the money labels and a DragList of six page items.
 * Each page reports back through listItemInitOver, and after the sixth the cells are gathered into
 * cellList and bgArr and page one is filled. Other pages are built on demand by initNextPage, from
 * page scrolls or delayed Invoke calls. setPackItemsData copies the shared data provider onto
 * cells named "cell"+n. lockMap and coolMap keep lock and cooldown state, which is reapplied when
 * a cell gets a new item.
 */
using System;
using AssemblyCSharp;
using UnityEngine;

public class PackListContainer : MonoBehaviour
{
	/// <summary>
	/// Cancels the delayed calls so they cannot run after teardown, and resets the shared PackUtil
	/// page state so the next opening starts on page 1 with no pending jump. If guide step
	/// 201201016 is running, it also ends the guide and restarts the task panel's auto mode after 2
	/// seconds.
	/// </summary>
	public void dispose()
	{
		CancelInvoke("checkOpenEffect");
		CancelInvoke("initSecondPage");
		if (packBg != null)
		{
			packBg = null;
		}
		if (moneyIcon != null)
		{
			moneyIcon = null;
		}
		if (_chooseItem != null)
		{
			_chooseItem.Clean();
		}
		if (tempImg != null)
		{
			tempImg.Clean();
		}
		if (tempBG != null)
		{
			tempBG.Clean();
		}
		if (sortBtn != null)
		{
			sortBtn = null;
		}
		if (dragList != null)
		{
			dragList.dispose();
			dragList = null;
		}
		// Resetting the counter lets listItemInitOver wait for all six pages again if this object
		// is reused.
		listItemIndex = 0;
		PackUtil.getInstance().initPageIndex = 1;
		PackUtil.getInstance().openPackPage = -1;
		if (NewBieUtil.IsGuiding("201201016"))
		{
			TaskPanel.instance.StartAuto = true;
			TaskPanel.instance.startDelay(2f);
			NewBieUtil.GuideOver();
		}
	}

	/// <summary>
	/// 5 columns by 4 rows gives 20 cells per page. Awake runs before Start, so perPageNum is ready
	/// before any data is placed.
	/// </summary>
	private void Awake()
	{
		perColNum = 5;
		perRowNum = 4;
		_perPageNum = perColNum * perRowNum;
	}

	/// <summary>
	/// Before Start runs, bgContain is null and only the value is stored. Start replays it through
	/// setDepth(depth). The item panel and the list sit one level above the background.
	/// </summary>
	public void setDepth(int d)
	{
		depth = d;
		if (bgContain != null)
		{
			bgContain.depth = d;
			imageContain.depth = d + 1;
			dragList.depth = d + 1;
		}
	}

	private void Start()
	{
		bgContain = NGUITools.AddChild<UIPanel>(base.gameObject);
		bgContain.name = "loadImagePanel";
		bgContain.transform.localPosition = new Vector3(0f, 0f, 0.1f);
		bgContain.transform.localScale = Vector3.one;
		// The frame uses v as x, y, width and height: either the default (180, -158, 460, 406) or
		// whatever setPackBg stored before Start.
		packBg = UICreate.creategroupSprite(bgContain.gameObject, "defaultBaseboard7", (int)v.x, (int)v.y, (int)v.z, (int)v.w, 1, 2, 32, 25, null);
		packBg.setSize((int)v.z, (int)v.w);
		packBg.depth = -1;
		moneyGroup = new GameObject();
		moneyGroup.transform.parent = base.transform;
		moneyGroup.transform.localPosition = new Vector2(0f, 0f);
		moneyGroup.transform.localScale = Vector3.one;
		// Builds a 2 by 2 grid of money backgrounds at x 27 or 190 and y -380 or -420.
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 2; j++)
			{
				moneyBg = UICreate.createUISprite(moneyGroup.gameObject, "ComboBox_defaultImage", 27 + j * 163, -380 - i * 40, null, null);
				moneyBg.SetDimensions(150, 25);
				moneyBg.name = "moneyBg_" + i + "_" + j;
			}
		}
		// The same field is reassigned for each of the four icons, so afterwards it holds only the
		// "money_0" sprite.
		moneyIcon = UICreate.createUISprite(moneyGroup.gameObject, "money_3", -30f, -378f, null, null);
		moneyIcon.depth = 1;
		moneyIcon.MakePixelPerfect();
		moneyIcon.name = "money_3";
		moneyIcon = UICreate.createUISprite(moneyGroup.gameObject, "money_2", 132f, -378f, null, null);
		moneyIcon.depth = 1;
		moneyIcon.MakePixelPerfect();
		moneyIcon.name = "money_2";
		moneyIcon = UICreate.createUISprite(moneyGroup.gameObject, "money_1", -30f, -420f, null, null);
		moneyIcon.depth = 1;
		moneyIcon.MakePixelPerfect();
		moneyIcon.name = "money_1";
		moneyIcon = UICreate.createUISprite(moneyGroup.gameObject, "money_0", 132f, -420f, null, null);
		moneyIcon.depth = 1;
		moneyIcon.MakePixelPerfect();
		moneyIcon.name = "money_0";
		base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		lockMap = new System.Collections.Hashtable();
		coolMap = new System.Collections.Hashtable();
		bgArr = new System.Collections.Generic.Dictionary<string, PackCellImage>();
		cellList = new System.Collections.Generic.Dictionary<string, PackImage>();
		imageContain = base.gameObject.AddComponent<UIPanel>();
		// The list is built only once, and the shared packListIndex is reset to 0 before it is
		// created.
		if (dragList == null)
		{
			PackUtil.getInstance().packListIndex = 0;
			dragList = new DragList(base.gameObject, new Vector4(51f, -157f, 446f, 384f), DragList.Vertical, "dragList");
			dragList.isHorizontalPage = true;
			// Each list cell is a whole PackListItem page laid out one per row and column, so
			// paging the list moves a full page of cells.
			dragList.setCell<PackListItem>(350, 448, 1, 1, 55f, -145);
			dragList.setLocation(128, -2, -2);
			dragList.pageScrollCallBack = PageCall;
			dragList.showPageDot(new Vector3(76f, -338f, 0f), 30);
			dragList.depth = 0;
			dragList.setBarVisible(false);
			dragList.addDragStartFunc(onDragStart);
		}
		// Six null entries create six pages, the same as maxPage. Each page later calls
		// listItemInitOver once.
		System.Collections.Generic.List<object> list = new System.Collections.Generic.List<object>();
		for (int i = 0; i < 6; i++)
		{
			list.Add(null);
		}
		dragList.setListData(list);
		goldText = UICreate.createLabel(moneyGroup, string.Empty, 0, 0, 100, 30, 20);
		goldText.name = "goldText";
		goldText.pivot = UIWidget.Pivot.TopLeft;
		goldText.transform.localPosition = new Vector3(-12f, -370f, 0f);
		goldText.effectStyle = UILabel.Effect.None;
		bindGoldText = UICreate.createLabel(moneyGroup, string.Empty, 0, 0, 100, 30, 20);
		bindGoldText.name = "bindGoldText";
		bindGoldText.pivot = UIWidget.Pivot.TopLeft;
		bindGoldText.transform.localPosition = new Vector3(150f, -370f, 0f);
		bindGoldText.effectStyle = UILabel.Effect.None;
		copperText = UICreate.createLabel(moneyGroup, string.Empty, 0, 0, 100, 30, 20);
		copperText.name = "copperText";
		copperText.pivot = UIWidget.Pivot.TopLeft;
		copperText.transform.localPosition = new Vector3(-12f, -410f, 0f);
		copperText.effectStyle = UILabel.Effect.None;
		bindCopperText = UICreate.createLabel(moneyGroup, string.Empty, 0, 0, 100, 30, 20);
		bindCopperText.name = "bindCopperText";
		bindCopperText.pivot = UIWidget.Pivot.TopLeft;
		bindCopperText.transform.localPosition = new Vector3(150f, -410f, 0f);
		bindCopperText.effectStyle = UILabel.Effect.None;
		// Applies any depth set by a setDepth call made before Start.
		setDepth(depth);
		// A setName call made before Start was deferred through isSetName and runs now that
		// bgContain exists.
		if (isSetName)
		{
			isSetName = false;
			setName();
		}
	}

	/// <summary>
	/// Before Start this only stores v for the frame. After Start it also moves and resizes the
	/// existing frame.
	/// </summary>
	public void setPackBg(Vector4 _v)
	{
		v = _v;
		if (packBg != null)
		{
			packBg.transform.localPosition = new Vector3(v.x, v.y);
			packBg.setSize((int)v.z, (int)v.w);
		}
	}

	/// <summary>
	/// Needs bgContain, so a call before Start only raises isSetName. Adds the title text and its
	/// backing, moves the sort button if one exists, and lifts the money group by 4.
	/// </summary>
	public void setName()
	{
		if (bgContain != null)
		{
			UILabel a = UICreate.createLabel(bgContain.gameObject, LanUtil.getValue(110413), 134, 43, 100, 30, 20);
			a.fontSize = 24;
			a.effectStyle = UILabel.Effect.None;
			UISprite uISprite = UICreate.createUISprite(bgContain.gameObject, "titleBg6", 180f, 44f, null, null);
			uISprite.SetDimensions(300, 34);
			if (sortBtn != null)
			{
				sortBtn.transform.localPosition = new Vector3(348f, -390f);
			}
			moneyGroup.transform.localPosition = new Vector3(0f, 4f);
		}
		else
		{
			isSetName = true;
		}
	}

	/// <summary>
	/// Hides the highlight on the first unused slot while the list is dragged. moveCellList and
	/// checkOpenEffect turn it back on.
	/// </summary>
	private void onDragStart()
	{
		if (PackUtil.getInstance().equipCoolDownImage != null)
		{
			PackUtil.getInstance().equipCoolDownImage.hideUnuseEffect();
		}
		PackUtil.getInstance().isEquipeffectShow = false;
	}

	/// <summary>
	/// isDiff marks an actual page change. The first callback for page 1 skips the refill because
	/// listItemInitOver already filled that page. Otherwise, for example on a scroll to page 3, it
	/// builds pages 3 and 4 if needed and refills page 3. moveCellList runs in every case.
	/// </summary>
	private void PageCall(int page, bool isDiff = true)
	{
		if (isDiff)
		{
			currPage = page;
			if (!isFirstTime || page > 1)
			{
				initNextPage(currPage);
				initNextPage(currPage + 1);
				setPackItemsData(cellClickType, currPage);
			}
			isFirstTime = false;
		}
		moveCellList(page);
	}

	/// <summary>
	/// isRemove destroys the sale button. isSale creates the sale button once. Any other call
	/// creates the sort button once.
	/// </summary>
	public void setIsAllSale(bool isSale, bool isRemove = false)
	{
		if (isRemove)
		{
			if (saleBtn != null)
			{
				UnityEngine.Object.Destroy(saleBtn.gameObject);
			}
		}
		else if (isSale)
		{
			if (saleBtn == null)
			{
				saleBtn = UICreate.createButton(base.gameObject, LanUtil.getValue(100223), 350, -400, 125, 54, 22);
				saleBtn.name = "saleBtn";
				saleBtn.onClick = onSaleClick;
			}
		}
		else if (sortBtn == null)
		{
			sortBtn = UICreate.createButton(base.gameObject, LanUtil.getValue(100201), 345, -418, 125, 54, 22);
			sortBtn.name = "sortBtn";
			sortBtn.setSize(125, 54);
			sortBtn.onClick = onBtnClick;
		}
	}

	/// <summary>
	/// The button's text works as a three-state switch. Text 100223 enters sale mode: the text
	/// becomes 100204, the sale flags are shown, and items with sysPrice 0 are locked. Text 100204
	/// leaves sale mode through updateSale(-1). Text 100203, set by updateSale, sends the sell-all
	/// notification.
	/// </summary>
	private void onSaleClick(GameObject gameObject)
	{
		if (saleBtn.getText() == LanUtil.getValue(100223))
		{
			saleBtn.setText(LanUtil.getValue(100204));
			PackUtil.getInstance().isAllSale = true;
			showSaleState(true);
			SetShopCellLock(true);
		}
		else if (saleBtn.getText() == LanUtil.getValue(100204))
		{
			updateSale(-1);
			SetShopCellLock(false);
		}
		if (saleBtn.getText() == LanUtil.getValue(100203))
		{
			AssemblyCSharp.AppFacade.getInstance().SendNotification("sSaleAllItem");
		}
	}

	/// <summary>
	/// Empty cells always get the sale flag turned off. Cells that hold an item follow isSale.
	/// </summary>
	private void showSaleState(bool isSale)
	{
		System.Collections.Generic.Dictionary<string, PackImage>.Enumerator enumerator = cellList.GetEnumerator();
		while (enumerator.MoveNext())
		{
			System.Collections.Generic.KeyValuePair<string, PackImage> current = enumerator.Current;
			if (current.Value == null || current.Value.Value == null || current.Value.isEmpty)
			{
				current.Value.showSaleState(false, false);
			}
			else
			{
				current.Value.showSaleState(isSale, false);
			}
		}
	}

	/// <summary>
	/// Sorting is refused with an alert while any slot index is in lockMap.
	/// </summary>
	private void onBtnClick(GameObject gameObject)
	{
		if (!checkLock())
		{
			AssemblyCSharp.AppFacade.getInstance().SendNotification("sPackSort", 2);
		}
	}

	/// <summary>
	/// count/20+1 is the page holding the first slot after the last item. With 45 items that is
	/// 45/20+1 = 3, so on page 3 the unused-slot effect appears after 1 second, and on any other
	/// page it is hidden at once.
	/// </summary>
	private void moveCellList(int page)
	{
		int count = PackListUtil.getInstance().getDataProvides(0).Count;
		if (count / 20 + 1 == page)
		{
			Invoke("checkOpenEffect", 1f);
		}
		else
		{
			if (PackUtil.getInstance().equipCoolDownImage != null)
			{
				PackUtil.getInstance().equipCoolDownImage.hideUnuseEffect();
			}
			PackUtil.getInstance().isEquipeffectShow = false;
		}
		// Only in sale mode: re-lock items with no shop price and restore each item's sale flag,
		// checked if its index is in allSaleList.
		if (!PackUtil.getInstance().isAllSale)
		{
			return;
		}
		SetShopCellLock(true);
		System.Collections.Generic.Dictionary<string, PackImage>.Enumerator enumerator = cellList.GetEnumerator();
		while (enumerator.MoveNext())
		{
			System.Collections.Generic.KeyValuePair<string, PackImage> current = enumerator.Current;
			if (current.Value == null || current.Value.Value == null || current.Value.isEmpty)
			{
				current.Value.showSaleState(false, false);
			}
			else
			{
				current.Value.showSaleState(true, PackUtil.getInstance().allSaleList.ContainsKey(current.Value.Value.index));
			}
		}
	}

	/// <summary>
	/// Called by name through Invoke after a delay, so renaming it breaks those calls.
	/// </summary>
	private void checkOpenEffect()
	{
		PackUtil.getInstance().isEquipeffectShow = true;
		if (PackUtil.getInstance().equipCoolDownImage != null)
		{
			PackUtil.getInstance().equipCoolDownImage.showEffect();
		}
	}

	/// <summary>
	/// Returns true and shows alert 100202 when at least one slot is locked.
	/// </summary>
	private bool checkLock()
	{
		if (getLockCount() > 0)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100202"));
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only window types 1 and 11 apply locks. Other types leave lockMap as it is.
	/// </summary>
	private void setPackItemLock()
	{
		switch (cellClickType)
		{
		case 1:
			setAuctionSaleLock();
			break;
		case 11:
			SetCellBlack();
			break;
		}
	}

	/// <summary>
	/// An item is locked or unlocked according to isLock only when its sysPrice is 0. Every other
	/// item is always unlocked. Value is cast to ToolVO.
	/// </summary>
	private void SetShopCellLock(bool isLock)
	{
		System.Collections.Generic.Dictionary<string, PackImage>.Enumerator enumerator = cellList.GetEnumerator();
		while (enumerator.MoveNext())
		{
			System.Collections.Generic.KeyValuePair<string, PackImage> current = enumerator.Current;
			if (!current.Value.isEmpty)
			{
				if ((current.Value.Value as ToolVO).sysPrice == 0)
				{
					setCellLock(current.Value.index, isLock);
				}
				else
				{
					setCellLock(current.Value.index, false);
				}
			}
		}
	}

	/// <summary>
	/// Items whose bind value is 2 get a mask and a lock. All other filled cells are unlocked.
	/// </summary>
	private void SetCellBlack()
	{
		System.Collections.Generic.Dictionary<string, PackImage>.Enumerator enumerator = cellList.GetEnumerator();
		while (enumerator.MoveNext())
		{
			System.Collections.Generic.KeyValuePair<string, PackImage> current = enumerator.Current;
			if (!current.Value.isEmpty)
			{
				if (current.Value.Value.bind == 2)
				{
					current.Value.initMasktexture();
					setCellLock(current.Value.index, true);
				}
				else
				{
					setCellLock(current.Value.index, false);
				}
			}
		}
	}

	public void changePackCounts()
	{
	}

	/// <summary>
	/// Each of the six pages calls this once, and the work runs only on the sixth call. Cells and
	/// backgrounds are registered by name, and names already present are skipped. Page 1 is filled,
	/// and then checkNewBie runs. It must run before the openPackPage test, because it may set that
	/// page.
	/// </summary>
	public void listItemInitOver()
	{
		listItemIndex++;
		if (listItemIndex < 6)
		{
			return;
		}
		int count = dragList.getTileList.cellList.Count;
		for (int i = 0; i < count; i++)
		{
			PackListItem packListItem = dragList.getTileList.cellList[i] as PackListItem;
			System.Collections.Generic.List<PackImage> celllist = packListItem.celllist;
			int count2 = celllist.Count;
			for (int j = 0; j < count2; j++)
			{
				if (!cellList.ContainsKey(celllist[j].name))
				{
					cellList.Add(celllist[j].name, celllist[j]);
				}
			}
			System.Collections.Generic.List<PackCellImage> bgarr = packListItem.bgarr;
			int count3 = bgarr.Count;
			for (int k = 0; k < count3; k++)
			{
				if (!bgArr.ContainsKey(bgarr[k].name))
				{
					bgArr.Add(bgarr[k].name, bgarr[k]);
				}
			}
		}
		setPackItemsData(cellClickType, 1);
		checkNewBie();
		// With a target page, the list jumps there at once, shows the effect after 1.5 s and
		// builds the next page after 0.8 s. Otherwise page 2 is built after 0.8 s.
		if (PackUtil.getInstance().openPackPage != -1)
		{
			currPage = PackUtil.getInstance().openPackPage;
			initNextPage(currPage);
			dragList.jumpToPage(currPage, true);
			Invoke("checkOpenEffect", 1.5f);
			Invoke("initJumpNextPage", 0.8f);
		}
		else
		{
			Invoke("initSecondPage", 0.8f);
		}
	}

	/// <summary>
	/// Builds the page after the jump target, then clears openPackPage so later openings do not
	/// jump again.
	/// </summary>
	private void initJumpNextPage()
	{
		initNextPage(PackUtil.getInstance().openPackPage + 1);
		PackUtil.getInstance().openPackPage = -1;
	}

	private void initSecondPage()
	{
		initNextPage(2);
	}

	/// <summary>
	/// pageIndex is 1-based, and values above the page count are ignored. A page is built,
	/// registered and filled only once, the first time isInit is false.
	/// </summary>
	private void initNextPage(int pageIndex)
	{
		if (dragList == null)
		{
			return;
		}
		if (dragList.getTileList == null)
		{
			return;
		}
		if (dragList.getTileList.cellList == null || pageIndex > dragList.getTileList.cellList.Count)
		{
			return;
		}
		PackListItem packListItem = dragList.getTileList.cellList[pageIndex - 1] as PackListItem;
		if (!packListItem.isInit())
		{
			packListItem.initThisPage();
			System.Collections.Generic.List<PackImage> celllist = packListItem.celllist;
			for (int i = 0; i < celllist.Count; i++)
			{
				if (!cellList.ContainsKey(celllist[i].name))
				{
					cellList.Add(celllist[i].name, celllist[i]);
				}
			}
			System.Collections.Generic.List<PackCellImage> bgarr = packListItem.bgarr;
			for (int j = 0; j < bgarr.Count; j++)
			{
				if (!bgArr.ContainsKey(bgarr[j].name))
				{
					bgArr.Add(bgarr[j].name, bgarr[j]);
				}
			}
			setPackItemsData(cellClickType, pageIndex);
		}
	}

	/// <summary>
	/// A windowType of 0 keeps the previous cellClickType. The value passed on to setCellValue is
	/// still the raw argument. dataIndex updates currDataIndex. Nothing happens until cells have
	/// been registered.
	/// </summary>
	public void setPackItemsData(int windowType = 0, int page = 0, int dataIndex = 0)
	{
		if (windowType > 0)
		{
			cellClickType = windowType;
		}
		if (dataIndex != currDataIndex)
		{
			currDataIndex = dataIndex;
		}
		if (cellList == null || cellList.Count == 0)
		{
			return;
		}
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		System.Collections.Hashtable dataProvides = PackListUtil.getInstance().getDataProvides(0);
		if (dataProvides != null)
		{
			int num = 0;
			int num2 = dataProvides.Count;
			int num3 = 0;
			int num4 = cellList.Count;
			// For a page, only that page's range is handled. For example, page 2 with 27 items
			// gives start 20, a count of 7, filled cells 20 to 26 and hidden cells 27 to 39. If
			// the data ends before the page, the count is clamped to 0 and every cell on the page
			// is hidden.
			if (page > 0)
			{
				resetAllBGValue(page);
				num4 = page * perPageNum;
				num = (page - 1) * perPageNum;
				int num5 = dataProvides.Count - num;
				num5 = ((num5 <= perPageNum) ? num5 : perPageNum);
				num2 = num + ((num5 >= 0) ? num5 : 0);
				num3 = num;
			}
			int num6 = 1;
			// Provider entries are read by position i, and a missing entry gives null. Filled
			// cells get background type 1.
			for (int i = num3; i < num2; i++)
			{
				setCellValue("cell" + i, dataProvides[i] as IToolVO, windowType);
				setBgData(num3, num6, i);
				num3++;
			}
			// When showing all items, empty slots below PACK_MAX_CAPACITY get background type 2
			// and slots above it get type 0. The slot whose position equals packCounts is flagged
			// for the unused-slot effect.
			for (int j = num3; j < num4; j++)
			{
				setCellVisible("cell" + j, false);
				if (currDataIndex == 0)
				{
					num6 = ((j <= PackConfig.PACK_MAX_CAPACITY - 1) ? 2 : 0);
				}
				else
				{
					num6 = 1;
				}
				setBgData(j, num6, num3, num3 == PackListUtil.getInstance().packCounts);
				num3++;
			}
			updateMoney();
			setPackItemLock();
		}
	}

	/// <summary>
	/// ADD entries count only when packType is 2. An item already shown at its index is updated in
	/// place. Otherwise a full refill is needed if all items are shown or the item's pack type
	/// matches currDataIndex. Other entries lower the shown count and need a refill only when it
	/// reaches zero. Once flag2 is set, it stays set for the rest of the loop.
	/// </summary>
	public void updateItems(UpdateVO vo)
	{
		if (vo == null)
		{
			return;
		}
		bool flag = currDataIndex == 0;
		bool flag2 = false;
		int num = -1;
		bool flag3 = false;
		if (vo.type == UpdateConfig.ADD)
		{
			foreach (PackUpdateVO u in vo.uList)
			{
				PackUpdateVO packUpdateVO = u;
				num = packUpdateVO.packType;
				if (num != 2)
				{
					continue;
				}
				IToolVO data = PackListUtil.getInstance().getData(packUpdateVO.index);
				if (data == null)
				{
					continue;
				}
				PackImage cellValueByIndex = getCellValueByIndex(packUpdateVO.index);
				if (cellValueByIndex != null)
				{
					cellValueByIndex.Value = data;
					continue;
				}
				flag2 = ((ToolUtil.getItemPackType(packUpdateVO.id) == currDataIndex) ? true : flag2);
				if (flag || flag2)
				{
					flag3 = true;
				}
			}
		}
		else
		{
			foreach (PackUpdateVO u2 in vo.uList)
			{
				PackUpdateVO packUpdateVO = u2;
				PackImage cellValueByIndex2 = getCellValueByIndex(packUpdateVO.index);
				// Removal entries may carry no id. The id is taken from the cell currently showing
				// that slot.
				if (cellValueByIndex2 != null && packUpdateVO.id == null)
				{
					packUpdateVO.id = cellValueByIndex2.Value.id;
				}
				if (packUpdateVO != null && packUpdateVO.id != null)
				{
					flag2 = ((ToolUtil.getItemPackType(packUpdateVO.id) == currDataIndex) ? true : flag2);
					bool deleted = delCellValueByIndex(packUpdateVO.index, packUpdateVO.count);
					if ((flag || flag2) && deleted)
					{
						flag3 = true;
					}
				}
			}
		}
		// Refills with page 0, which covers every registered cell.
		if (flag3)
		{
			setPackItemsData(cellClickType);
		}
	}

	/// <summary>
	/// Scans every cell for the item's slot index, not for the cell key. The shared tempImg is
	/// overwritten, so a caller's earlier tempImg is lost.
	/// </summary>
	public PackImage getCellValueByIndex(int index)
	{
		tempImg = null;
		System.Collections.Generic.Dictionary<string, PackImage>.Enumerator enumerator = cellList.GetEnumerator();
		while (enumerator.MoveNext())
		{
			System.Collections.Generic.KeyValuePair<string, PackImage> current = enumerator.Current;
			if (!(current.Value == null) && current.Value.Value != null && current.Value.Value.index == index)
			{
				tempImg = current.Value;
				break;
			}
		}
		if (tempImg == null || tempImg.Value == null)
		{
			return null;
		}
		return tempImg;
	}

	/// <summary>
	/// Same scan as getCellValueByIndex, but it matches the item id and returns the first hit.
	/// </summary>
	public PackImage getCellValueByID(string id)
	{
		if (cellList == null)
		{
			return null;
		}
		tempImg = null;
		System.Collections.Generic.Dictionary<string, PackImage>.Enumerator enumerator = cellList.GetEnumerator();
		while (enumerator.MoveNext())
		{
			System.Collections.Generic.KeyValuePair<string, PackImage> current = enumerator.Current;
			if (!(current.Value == null) && current.Value.Value != null && current.Value.Value.id == id)
			{
				tempImg = current.Value;
				break;
			}
		}
		if (tempImg == null || tempImg.Value == null)
		{
			return null;
		}
		return tempImg;
	}

	/// <summary>
	/// Direct lookup by key, such as "cell"+n. Returns null when the key is missing.
	/// </summary>
	private PackImage getCellValueByKey(string key)
	{
		tempImg = null;
		if (!cellList.TryGetValue(key, out tempImg))
		{
			tempImg = null;
		}
		return tempImg;
	}

	/// <summary>
	/// A null Value clears the cell but still activates it. Lock and cooldown state are reapplied
	/// only when there is an item.
	/// </summary>
	public void setCellValue(string key, IToolVO Value, int cellType)
	{
		tempImg = getCellValueByKey(key);
		if (tempImg != null)
		{
			tempImg.Value = Value;
			tempImg.cellType = cellType;
			if (Value != null)
			{
				checkCellState(tempImg);
			}
			tempImg.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// lockMap maps an index to itself, so finding the key means the slot is locked. Cooldowns are
	/// looked up by item id, and a missing id gives null, so nothing is shown.
	/// </summary>
	private void checkCellState(PackImage img)
	{
		if (!(img == null) && img.Value != null)
		{
			if (lockMap.Contains(img.Value.index))
			{
				int num = (int)lockMap[img.Value.index];
				if (img.Value.index == num)
				{
					img.lockImg(true);
				}
				else
				{
					img.lockImg(false);
				}
			}
			tempCoolVO = (coolMap[img.Value.id] as CoolDownVO);
			if (tempCoolVO != null && img.Value.id == tempCoolVO.id)
			{
				img.showCool(tempCoolVO.percent, tempCoolVO.elapsedTime, tempCoolVO.totalTime);
			}
		}
	}

	/// <summary>
	/// Only lowers the shown count. It returns true when the count reaches zero or below and leaves
	/// clearing the cell to the caller's refill.
	/// </summary>
	public bool delCellValueByIndex(int index, int count)
	{
		tempImg = getCellValueByIndex(index);
		if (tempImg != null)
		{
			tempImg.counts -= count;
			if (tempImg.counts <= 0)
			{
				return true;
			}
			return false;
		}
		return false;
	}

	public void resetAllCellValue()
	{
		System.Collections.Generic.Dictionary<string, PackImage>.Enumerator enumerator = cellList.GetEnumerator();
		while (enumerator.MoveNext())
		{
			System.Collections.Generic.KeyValuePair<string, PackImage> current = enumerator.Current;
			if (current.Value.Value != null)
			{
				current.Value.Value = null;
			}
		}
		_chooseItem = null;
	}

	/// <summary>
	/// A positive page clears the backgrounds "bg"+i in the range of currPage, bounded by
	/// bgArr.Count. The page value only selects this branch. Zero or less clears every background.
	/// </summary>
	public void resetAllBGValue(int page)
	{
		if (page > 0)
		{
			int num = (currPage - 1) * perPageNum;
			int num2 = currPage * perPageNum;
			for (int i = num; i < num2 && i < bgArr.Count; i++)
			{
				string key = LanUtil.StringProfile("bg", i.ToString());
				if (bgArr.ContainsKey(key))
				{
					bgArr[key].Value = null;
				}
			}
			return;
		}
		System.Collections.Generic.Dictionary<string, PackCellImage>.Enumerator enumerator = bgArr.GetEnumerator();
		while (enumerator.MoveNext())
		{
			System.Collections.Generic.KeyValuePair<string, PackCellImage> current = enumerator.Current;
			current.Value.Value = null;
		}
	}

	public void setCellVisible(string key, bool visible)
	{
		tempImg = getCellValueByKey(key);
		if (tempImg != null)
		{
			tempImg.gameObject.SetActive(visible);
		}
	}

	/// <summary>
	/// The PACKCELLWAITCD id drives the cooldown on the background whose index equals packCounts,
	/// which is the next slot to open. Any other id updates every cell showing that item.
	/// </summary>
	public void setCellCoolDown(string id, int percent, int remainTime = 0, int totalTime = 0)
	{
		if (id == PackConfig.PACKCELLWAITCD && bgArr != null)
		{
			System.Collections.Generic.Dictionary<string, PackCellImage>.Enumerator enumerator = bgArr.GetEnumerator();
			while (enumerator.MoveNext())
			{
				System.Collections.Generic.KeyValuePair<string, PackCellImage> current = enumerator.Current;
				tempBG = current.Value;
				if (tempBG != null && tempBG.index == PackListUtil.getInstance().packCounts)
				{
					tempBG.showCool(percent, remainTime, totalTime);
					break;
				}
			}
		}
		else
		{
			if (cellList == null)
			{
				return;
			}
			System.Collections.Generic.Dictionary<string, PackImage>.Enumerator enumerator2 = cellList.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				System.Collections.Generic.KeyValuePair<string, PackImage> current2 = enumerator2.Current;
				if (!(current2.Value == null) && current2.Value.Value != null && current2.Value.Value.id == id)
				{
					current2.Value.showCool(percent, remainTime, totalTime);
				}
			}
		}
		// Percent from 0 to 99 is stored so that cells filled later can restore the cooldown
		// through checkCellState. 100 or a negative value removes it.
		if (coolMap == null)
		{
			return;
		}
		if (percent >= 0 && percent < 100)
		{
			tempCoolVO = new CoolDownVO();
			tempCoolVO.id = id;
			tempCoolVO.percent = percent;
			tempCoolVO.elapsedTime = remainTime;
			tempCoolVO.totalTime = totalTime;
			coolMap[id] = tempCoolVO;
		}
		else
		{
			coolMap.Remove(id);
		}
	}

	/// <summary>
	/// The index is recorded even when no cell shows it yet, so checkCellState applies the lock
	/// when the item appears. getLockCount counts these entries.
	/// </summary>
	public void setCellLock(int index, bool lockType)
	{
		tempImg = getCellValueByIndex(index);
		if (tempImg != null)
		{
			tempImg.lockImg(lockType);
		}
		if (lockType)
		{
			lockMap[index] = index;
		}
		else
		{
			lockMap.Remove(index);
		}
	}

	/// <summary>
	/// The key is built from bgStr and cellIndex. A flagged background becomes
	/// PackUtil.equipCoolDownImage, which the drag and page code show or hide.
	/// </summary>
	public void setBgData(int cellIndex, int type, int index, bool isShowUnuseEffect = false)
	{
		tempBG = null;
		string key = LanUtil.StringProfile(PackListContainer.bgStr, cellIndex.ToString());
		PackCellImage value;
		if (bgArr.TryGetValue(key, out value))
		{
			tempBG = value;
		}
		if (tempBG != null)
		{
			tempBG.bgType = type;
			tempBG.index = index;
			tempBG.cellType = cellClickType;
			tempBG.showUnuseEffect(isShowUnuseEffect);
			if (isShowUnuseEffect)
			{
				PackUtil.getInstance().equipCoolDownImage = tempBG;
			}
		}
	}

	/// <summary>
	/// Sets the cost and money type on the first background whose slot index matches.
	/// </summary>
	public void setUnUSEBGCoolDown(int index, int cost, int moneyType = 3)
	{
		if (bgArr != null)
		{
			System.Collections.Generic.Dictionary<string, PackCellImage>.Enumerator enumerator = bgArr.GetEnumerator();
			while (enumerator.MoveNext())
			{
				System.Collections.Generic.KeyValuePair<string, PackCellImage> current = enumerator.Current;
				tempBG = current.Value;
				if (tempBG.index == index)
				{
					tempBG.money = cost;
					tempBG.moneyType = moneyType;
					break;
				}
			}
		}
	}

	/// <summary>
	/// 0 shows text 100204 and -1 leaves sale mode. Any other value shows text 100203, so the next
	/// click sends the sell-all notification. Needs saleBtn to exist.
	/// </summary>
	public void updateSale(int s)
	{
		if (s == 0)
		{
			saleBtn.setText(LanUtil.getValue(100204));
			return;
		}
		if (s == -1)
		{
			saleBtn.setText(LanUtil.getValue(100223));
			PackUtil.getInstance().isAllSale = false;
			showSaleState(false);
			SetShopCellLock(false);
			return;
		}
		saleBtn.setText(LanUtil.getValue(100203));
	}

	/// <summary>
	/// Runs at the end of every fill and needs the labels created in Start.
	/// </summary>
	public void updateMoney()
	{
		goldText.text = PlayerData.getInstance().data.moneyData.gold.ToString();
		bindGoldText.text = PlayerData.getInstance().data.moneyData.bind_gold.ToString();
		copperText.text = PlayerData.getInstance().data.moneyData.copper.ToString();
		bindCopperText.text = PlayerData.getInstance().data.moneyData.bind_coppper.ToString();
	}

	public int getLockCount()
	{
		return lockMap.Count;
	}

	public void setAuctionSaleLock()
	{
		System.Collections.Generic.Dictionary<string, PackImage>.Enumerator enumerator = cellList.GetEnumerator();
		while (enumerator.MoveNext())
		{
			System.Collections.Generic.KeyValuePair<string, PackImage> current = enumerator.Current;
			if (!current.Value.isEmpty)
			{
				if (current.Value.Value.bind == 2 || (current.Value.Value as ToolVO).auction == 0)
				{
					current.Value.initMasktexture();
					setCellLock(current.Value.index, true);
				}
				else
				{
					setCellLock(current.Value.index, false);
				}
			}
		}
	}

	/// <summary>
	/// The guide item's page is the ceiling of (index+1)/perPageNum. Index 25 gives 26/20 = 1, plus
	/// 1 because 26%20 = 6, so page 2. listItemInitOver reads that page right after this call. The
	/// guide is shown after 1.4 s, so the jump and page build come first.
	/// </summary>
	public void checkNewBie()
	{
		if (string.IsNullOrEmpty(NewBieUtil.curGuideThingID))
		{
			return;
		}
		ToolVO voInBag = PackListUtil.getInstance().getVoInBag(NewBieUtil.curGuideThingID);
		if (voInBag == null)
		{
			NewBieUtil.GuideOver();
			DebugManager.LogError(LanUtil.getValue(100320));
		}
		else if (voInBag.index + 1 > perPageNum)
		{
			PackUtil.getInstance().openPackPage = (voInBag.index + 1) / perPageNum + (((voInBag.index + 1) % perPageNum > 0) ? 1 : 0);
			Invoke("showNewBie", 1.4f);
		}
		else
		{
			showNewBie();
		}
	}

	/// <summary>
	/// If the item cannot be found, the guide window is closed and the guide ends. Otherwise the
	/// cell is shifted 90 units along z and passed to the guide.
	/// </summary>
	private void showNewBie()
	{
		PackImage cellValueByID = getCellValueByID(NewBieUtil.curGuideThingID);
		if (cellValueByID == null)
		{
			NewBieUtil.GuideCloseWindow();
			NewBieUtil.GuideOver();
			DebugManager.Log(LanUtil.getValue(100320));
		}
		else
		{
			cellValueByID.transform.localPosition += new Vector3(0f, 0f, -90f);
			NewBieUtil.ShowGuiding(cellValueByID, null, 1, 0.01f);
		}
	}

	/// <summary>
	/// Ids whose cooldown is still between 0 and 99 percent.
	/// </summary>
	public System.Collections.ICollection getCoolId()
	{
		return coolMap.Keys;
	}

	/// <summary>
	/// Six pages, matching the six list entries and the count listItemInitOver waits for.
	/// </summary>
	public const int maxPage = 6;

	/// <summary>
	/// Registered cells keyed by object name and looked up as "cell"+n.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, PackImage> cellList;

	private System.Collections.Generic.Dictionary<string, PackCellImage> bgArr;

	/// <summary>
	/// Locked slot indices, each mapped to itself.
	/// </summary>
	private System.Collections.Hashtable lockMap;

	/// <summary>
	/// Active cooldowns keyed by item id.
	/// </summary>
	private System.Collections.Hashtable coolMap;

	private PackImage _chooseItem;

	/// <summary>
	/// Scratch slot shared by all the lookup methods.
	/// </summary>
	private PackImage tempImg;

	private PackCellImage tempBG;

	private UILabel goldText;

	private UILabel bindGoldText;

	private UILabel copperText;

	private UILabel bindCopperText;

	private UIPanel bgContain;

	private UIPanel imageContain;

	private Button sortBtn;

	private Button saleBtn;

	private int depth;

	private UISprite moneyBg;

	private GameObject moneyGroup;

	private DragList dragList;

	private groupSprite packBg;

	private UISprite moneyIcon;

	private CoolDownVO tempCoolVO;

	private bool isSetName = false;

	private int perColNum = 0;

	private int perRowNum = 0;

	private int _perPageNum = 0;

	/// <summary>
	/// Current 1-based page, set by PageCall and by the guide jump.
	/// </summary>
	public int currPage = 1;

	/// <summary>
	/// 0 means every item is shown, which changes empty-slot backgrounds and update refills.
	/// </summary>
	private int _currDataIndex = 0;

	/// <summary>
	/// Frame x, y, width and height.
	/// </summary>
	private Vector4 v = new Vector4(180f, -158f, 460f, 406f);

	private float timeTouchPhaseEnded = 0f;

	private float inertiaDuration = 0.5f;

	/// <summary>
	/// Last positive window type, which chooses the lock rule and is stamped on backgrounds.
	/// </summary>
	private int cellClickType = 0;

	public float StartPositionX = -2f;

	public float EndPositionX = 1.3f;

	public int currDataIndex
	{
		get
		{
			return _currDataIndex;
		}
		set
		{
			_currDataIndex = value;
		}
	}

	public int perPageNum
	{
		get
		{
			return _perPageNum;
		}
	}

	/// <summary>
	/// Lets PageCall skip its first page-1 callback.
	/// </summary>
	private bool isFirstTime = true;

	private static string bgStr = "bg";

	/// <summary>
	/// Number of pages that have reported through listItemInitOver.
	/// </summary>
	private int listItemIndex = 0;
}
