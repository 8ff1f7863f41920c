/*
 * Runs a paged inventory grid with a money panel, built on NGUI widgets and a DragList that holds
 * six horizontally paged PackListItem pages. Start builds the panels, backgrounds, money labels
 * and pager. listItemInitOver waits for all six pages to report before it gathers their cells into
 * cellList and bgArr, fills page 1 and schedules preloading. After that, PageCall lazily
 * initializes the current and next page as the user swipes, and setPackItemsData copies
 * TradeUtil.packClone entries into the cells named "cell"+n. lockMap and coolMap keep lock and
 * cooldown state by item index and id, so a cell that is filled again later gets that state back
 * through checkCellState.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class PackListContainerClone : MonoBehaviour
{
    // 宽高数量
    private bool isSetName=false;
    private int perColNum = 0;
    private int perRowNum = 0;
    /// <summary>
    /// Items per page, set in Awake to perColNum * perRowNum (5 * 4 = 20); setPackItemsData and
    /// checkNewBie use it for page arithmetic.
    /// </summary>
    private int _perPageNum = 0;
    public int currPage=1;
    // 最大页数
    public const int maxPage=6; 
    /// <summary>
    /// Overwritten by each setPackItemsData call with its dataIndex argument. When it is 0, empty
    /// background slots are typed by pack capacity, and updateItems refreshes on any change.
    /// </summary>
    public int currDataIndex
    {
        get{
            return _currDataIndex;
        }
        set{
            _currDataIndex=value;
        }
    }
    public int perPageNum
    {
        get{
            return _perPageNum;
        }
    }

    // 每个格子的对象集
    private Dictionary<string,PackImage> cellList;
    // 每个格子背景的对象集
    private Dictionary<string, PackCellImage> bgArr;
    /// <summary>
    /// Indexes of locked items (key and value are both the index); a non-zero count blocks sorting
    /// through checkLock.
    /// </summary>
    private Hashtable lockMap;
    /// <summary>
    /// CoolDownVO per item id for cooldowns still running (percent from 0 to 99), reapplied when a
    /// cell is refilled.
    /// </summary>
    private Hashtable coolMap;
    /// <summary>
    /// Background board layout: x and y are the local position, z and w are the width and height;
    /// setPackBg replaces it.
    /// </summary>
    private Vector4 v = new Vector4(180f, -158f, 460f, 390f);

    private float timeTouchPhaseEnded = 0.0f;

    private float inertiaDuration = 0.5f;

    private PackImage _chooseItem;
    private PackImage tempImg;
    private PackCellImage tempBG;
    private int _currDataIndex=0;
    private UILabel goldText;
    private UILabel bindGoldText;
    private UILabel copperText;
    private UILabel bindCopperText;
    private UIPanel bgContain;
    private UIPanel imageContain;

    private Button sortBtn;
    private Button saleBtn;
    private int depth = 0;
    private UISprite moneyBg;
    private GameObject moneyGroup;
    private DragList dragList;
    private CoolDownVO tempCoolVO;
    /// <summary>
    /// Prefix used with LanUtil.StringProfile to build the bgArr key for a background cell number.
    /// </summary>
    private static string bgStr = "bg";
    /// <summary>
    /// Cancels the pending Invoke callbacks so they do not fire after teardown. It resets
    /// listItemIndex and PackUtil's page state so the next opening counts its pages again and
    /// starts on page 1.
    /// </summary>
    public void dispose()
    {
        CancelInvoke("checkOpenEffect");
        CancelInvoke("initSecondPage");
        if (packBg != null)
            packBg = null;
        if (moneyIcon != null)
            moneyIcon = null;
        if (_chooseItem != null)
            _chooseItem.Clean();
        if (tempImg != null)
            tempImg.Clean();
        if (tempBG != null)
            tempBG.Clean();
        if (sortBtn != null)
        {
            sortBtn = null;
        }
        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }
        listItemIndex=0;
        PackUtil.getInstance().initPageIndex = 1;
        PackUtil.getInstance().openPackPage = -1;
    }
    void Awake()
    {
        // Grid of 5 columns by 4 rows, which gives 20 cells per page.
        perColNum = 5;
        perRowNum = 4;
        _perPageNum=perColNum * perRowNum;
    }

    /// <summary>
    /// The depth is stored even before Start has built the panels; Start calls setDepth again so a
    /// value set early still reaches the panels. Images and the drag list sit one layer above the
    /// backgrounds.
    /// </summary>
    public void setDepth(int d)
    {
        depth=d;
        if (bgContain!=null)
        {
            bgContain.depth=d;
            imageContain.depth=d+1;
            dragList.depth=d+1;
        }
    }
    // Use this for initialization
    void Start()
    {
        bgContain = NGUITools.AddChild<UIPanel>(gameObject);
        bgContain.name="loadImagePanel";
        bgContain.transform.localPosition = new Vector3(0, 0, 0.1f);
        bgContain.transform.localScale = Vector3.one;

        // Background board placed and sized from v, which setPackBg may have changed before Start
        // ran.
        packBg = UICreate.createUISprite(bgContain.gameObject , "defaultBaseboard7", v.x, v.y);
        packBg.SetDimensions((int)v.z, (int)v.w);
        packBg.depth = 0;

        // Two corner ornaments: this one is flipped on both axes and placed at the top-left
        // corner, and the next one stays unflipped at the bottom-right. Each offset is half the
        // board size minus half the sprite size.
        UISprite flower = UICreate.createUISprite(packBg.gameObject , "flowerDecorate1", 0, 0);
        flower.transform.localPosition = new Vector2(-packBg.width/2 + flower.width/2, packBg.height/2 - flower.height/2);
        flower.transform.localScale = new Vector2(-1, -1);
        flower.depth = packBg.depth;
        
        flower = UICreate.createUISprite(packBg.gameObject , "flowerDecorate1", 0, 0);
        flower.transform.localPosition = new Vector2(packBg.width/2 - flower.width/2, -packBg.height/2 + flower.height/2);
        flower.depth = packBg.depth;

        moneyGroup = new GameObject();
        moneyGroup.transform.parent = this.transform;
        moneyGroup.transform.localPosition = Vector3.zero;
        moneyGroup.transform.localScale = Vector3.one;

        // Builds a 2 by 2 grid of money backgrounds at x = 27 + j*163 and y = -375 - i*40, so
        // (i=1, j=1) lands at (190, -415).
        for (int i = 0; i < 2; i++) 
        {
            for(int j= 0 ; j< 2 ; j++)
            {
                moneyBg = UICreate.createUISprite(moneyGroup.gameObject , "ComboBox_defaultImage", 27 + j*163, -375 - i*40);
                moneyBg.SetDimensions(150, 30);
                moneyBg.name = "moneyBg_" + i + "_" + j;
            }
        }

        moneyIcon = UICreate.createUISprite(moneyGroup.gameObject , "money_3", -30, -373);
        moneyIcon.depth=1;
        moneyIcon.name = "money_3";

        moneyIcon = UICreate.createUISprite(moneyGroup.gameObject , "money_2", 132, -373);
        moneyIcon.depth=1;
        moneyIcon.name = "money_2";

        moneyIcon = UICreate.createUISprite(moneyGroup.gameObject , "money_1", -30, -415);
        moneyIcon.depth=1;
        moneyIcon.name = "money_1";

        moneyIcon = UICreate.createUISprite(moneyGroup.gameObject , "money_0", 132, -415);
        moneyIcon.depth=1;
        moneyIcon.name = "money_0";

        gameObject.transform.localScale = new Vector3(1, 1, 1);
        lockMap = new Hashtable();
        coolMap = new Hashtable();

        bgArr = new Dictionary<string, PackCellImage>();
        cellList = new Dictionary<string,PackImage>();

        // The UIPanel on this object is the image layer; setDepth keeps it one above bgContain.
        imageContain = gameObject.AddComponent<UIPanel>();

        // The pager holds one PackListItem per page, each sized 350 by 448. pageScrollCallBack
        // routes page changes to PageCall, and dragging hides the unuse effect through
        // onDragStart.
        if (dragList == null)
        {
            PackUtil.getInstance().packListIndex = 0;
            dragList = new DragList(gameObject, new Vector4(51,-157,446,384), DragList.Vertical, "dragList");
            dragList.isHorizontalPage = true;
            dragList.setCell<PackListItem>(350, 448, 1, 1, 55, -145);
            dragList.setLocation(128, -2, -2);
            dragList.pageScrollCallBack = new DragList.PageScrollCallBack(PageCall);
            dragList.showPageDot(new Vector3(76, -338, 0), 30);

            dragList.depth = 0;
            dragList.setBarVisible(false);
            dragList.addDragStartFunc(new UIDraggablePanel.OnDragStart(onDragStart));
        }

        // Six null entries create six pages, matching maxPage. Each page item builds its own
        // cells, and listItemInitOver waits for six reports.
        List<System.Object> pageList = new List<System.Object>();
        for (int i = 0; i < 6; i++)
        {
            pageList.Add(null);
        }
        dragList.setListData(pageList);

        goldText = UICreate.createLabel(moneyGroup, "", 0, 0,100, 30, 20);
        goldText.name = "goldText";
        goldText.pivot = UIWidget.Pivot.TopLeft;
        goldText.transform.localPosition = new Vector3(0, -365, 0);
        goldText.effectStyle = UILabel.Effect.None;
        bindGoldText = UICreate.createLabel(moneyGroup, "", 0, 0, 100, 30, 20);
        bindGoldText.name = "bindGoldText";
        bindGoldText.pivot = UIWidget.Pivot.TopLeft;
        bindGoldText.transform.localPosition = new Vector3(160, -365, 0);
        bindGoldText.effectStyle = UILabel.Effect.None;
        copperText = UICreate.createLabel(moneyGroup, "", 0, 0, 100, 30, 20);
        copperText.name = "copperText";
        copperText.pivot = UIWidget.Pivot.TopLeft;
        copperText.transform.localPosition = new Vector3(0, -405, 0);
        copperText.effectStyle = UILabel.Effect.None;
        bindCopperText = UICreate.createLabel(moneyGroup, "", 0, 0, 100, 30, 20);
        bindCopperText.name = "bindCopperText";
        bindCopperText.pivot = UIWidget.Pivot.TopLeft;
        bindCopperText.transform.localPosition = new Vector3(160, -405, 0);
        bindCopperText.effectStyle = UILabel.Effect.None;
        // Applies a depth stored by an earlier setDepth, now that the panels exist.
        setDepth(depth);
        // Replays a setName call made before the panels existed.
        if (isSetName) {
            isSetName = false;
            setName();
        }
    }

    /// <summary>
    /// Stores the layout so Start uses it if it has not yet run; once the board exists it is moved
    /// and resized at once.
    /// </summary>
    public void setPackBg(Vector4 _v) {
        v = _v;
        if (packBg != null) {
            packBg.transform.localPosition = new Vector3(v.x, v.y);
            packBg.SetDimensions((int)v.z, (int)v.w);
        }

    }
    /// <summary>
    /// Adds the title label and title background, moves the sort button and shifts the money group
    /// down by 4. If Start has not yet run, the call is deferred through isSetName.
    /// </summary>
    public void setName() {
        if (bgContain != null) {
            UILabel nameField = UICreate.createLabel(bgContain.gameObject, LanUtil.getValue(110413), 134, 43, 100, 30, 20);
            nameField.fontSize = 24;
            nameField.effectStyle = UILabel.Effect.Outline;
            nameField.effectColor = new Color(147/255f, 45/255f, 205/255f);

            
            UISprite nameBg = UICreate.createUISprite(bgContain.gameObject , "titleBg6", 180, 44);
            nameBg.SetDimensions(216, 34);

            if (sortBtn != null) {
                sortBtn.transform.localPosition = new Vector3(348 , -390);
            }
            moneyGroup.transform.localPosition = new Vector3(0, -4, 0);
        } else {
            isSetName = true;
        }
   }

    /// <summary>
    /// sortBtn must already exist, which means setIsAllSale was called with both flags false. When
    /// trading is not allowed, the button turns gray and clicking it only shows an alert.
    /// </summary>
    public void setTrade(bool canUse) {
        sortBtn.SetBtnGray(!canUse);
        if (canUse)
            sortBtn.onClick = onBtnClick;
        else
            sortBtn.onClick = delegate {
                OperateAlert.getInstance().show( LanUtil.getValue(110111) );
            };
    }

    private void onDragStart()
    {
        if (PackUtil.getInstance().equipCoolDownImage != null)
            PackUtil.getInstance().equipCoolDownImage.hideUnuseEffect();
        PackUtil.getInstance().isEquipeffectShow = false;
    }
    
    private bool isFirstTime=true;
    private int listItemIndex=0;
    /// <summary>
    /// isDiff is false when the page has not changed; then only moveCellList runs. The first
    /// callback for page 1 skips loading, because listItemInitOver already filled that page. Later,
    /// the current page and the next one are initialized and the current page is refilled.
    /// </summary>
    private void PageCall(int page, bool isDiff = true)
    {
        if (isDiff)
        {
            currPage = page;
            if (!isFirstTime || page > 1)
            {
                initNextPage(currPage);
                initNextPage(currPage+1);
                setPackItemsData(cellClickType, currPage);
            }
            isFirstTime = false;
        }
        moveCellList(page);
    }
    /// <summary>
    /// Window type kept from the last positive windowType passed to setPackItemsData.
    /// setPackItemLock uses it to choose a lock rule: 1 for auction, 11 for bound-item masking.
    /// </summary>
    private int cellClickType=0;
    /// <summary>
    /// Three modes: isRemove destroys the sell-all button, isSale creates it, and otherwise the
    /// sort button is created. Each button is created only once, while its field is null.
    /// </summary>
    public void setIsAllSale(bool isSale,bool isRemove = false)
    {
        if (isRemove)
        {
            if (saleBtn != null)
            {
                Destroy(saleBtn.gameObject);
            }
        }
        else if (isSale)
        {
            if (saleBtn == null)
            {
                saleBtn = UICreate.createButton(
                gameObject,
                LanUtil.getValue(100223),
                350,
                -400,
                125,
                54,
                22);
                saleBtn.name = "saleBtn";
                saleBtn.onClick = onSaleClick;
            }
        }
        else
        {
            if (sortBtn == null)
            {
                sortBtn = UICreate.createButton(
                gameObject,
                LanUtil.getValue(100201),
                345,
                -395,
                125,
                54,
                22);
                sortBtn.labelColor = Color.white;
                sortBtn.name = "sortBtn";
                sortBtn.setSize(125, 54);
                sortBtn.FontSize = 28;
                sortBtn.effectStyle(UILabel.Effect.None, Color.white);
                sortBtn.onClick = onBtnClick;
            }
        }

    }
    /// <summary>
    /// A state machine keyed on the button text. Text 100223 turns sell-all mode on and changes the
    /// text to 100204. Text 100204 leaves the mode through updateSale(-1). The final check sends
    /// the sell notification only when the text is 100203, which only updateSale sets, for any s
    /// other than 0 or -1. A first click leaves the text at 100204, so the check does not fire.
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
        if (saleBtn.getText() ==  LanUtil.getValue(100203))
        {
            AppFacade.getInstance().SendNotification("sSaleAllItem");
        }
        
    }

    /// <summary>
    /// Empty cells always get their sale marker hidden; filled cells show it when isSale is true.
    /// </summary>
    private void showSaleState(bool isSale) {
        foreach (KeyValuePair<string,PackImage> entry in cellList)
        {
            if (entry.Value == null || entry.Value.Value == null || entry.Value.isEmpty)
            {
                entry.Value.showSaleState(false, false);
            }
            else
            {
                entry.Value.showSaleState(isSale, false);
            }
        }
    }

    /// <summary>
    /// Any locked cell cancels the sort and shows an alert instead.
    /// </summary>
    private void onBtnClick(GameObject gameObject)
    {
        if (checkLock())
            return;
        AppFacade.getInstance ().SendNotification("sPackSort" , 2);
    }

    /// <summary>
    /// dataCounts / 20 + 1 is the page that holds the last item (45 items gives 45/20+1 = 3). On
    /// that page the open effect is shown after 1 second; on other pages it is hidden.
    /// </summary>
    private void moveCellList(int page)
    {
        int dataCounts=(PackListUtil.getInstance().getDataProvides(0)).Count;
        if (dataCounts / 20 + 1 == page)
        {
            Invoke("checkOpenEffect", 1f);
        }
        else {
            if (PackUtil.getInstance().equipCoolDownImage != null)
                PackUtil.getInstance().equipCoolDownImage.hideUnuseEffect();
            PackUtil.getInstance().isEquipeffectShow = false;
        }
        // In sell-all mode, newly shown cells are locked again and marked selected when their
        // index is in allSaleList.
        if (PackUtil.getInstance().isAllSale)
        {
            SetShopCellLock(true);
            foreach (KeyValuePair<string,PackImage> entry in cellList)
            {
                if (entry.Value == null || entry.Value.Value == null || entry.Value.isEmpty)
                {
                    entry.Value.showSaleState(false, false);
                }
                else
                    entry.Value.showSaleState(true, PackUtil.getInstance().allSaleList.ContainsKey(entry.Value.Value.index));
            }
        }
    }
    private void checkOpenEffect()
    {
        PackUtil.getInstance().isEquipeffectShow = true;
        if (PackUtil.getInstance().equipCoolDownImage != null)
        {
            PackUtil.getInstance().equipCoolDownImage.showEffect();
        }
    }
    
    /// <summary>
    /// Returns true, after showing an alert, when any cell is locked.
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
    /// Applies the lock rule for the current window type; other types leave the locks as they are.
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
            default:
                break;
        }
    }

    /// <summary>
    /// Only items with sysPrice 0 take isLock; every other filled cell is unlocked. The cast
    /// assumes each filled cell holds a ToolVO.
    /// </summary>
    private void SetShopCellLock(bool isLock)
    {
        foreach (KeyValuePair<string,PackImage> entry in cellList)
        {
            if (!entry.Value.isEmpty)
            {
                if ((entry.Value.Value as ToolVO).sysPrice == 0)
                    setCellLock(entry.Value.index, isLock);
                else
                    setCellLock(entry.Value.index, false);
            }
        }
    }
    /// <summary>
    /// Masks and locks items whose bind value is 2 and unlocks all other filled cells.
    /// </summary>
    private void SetCellBlack()
    {
        foreach (KeyValuePair<string, PackImage> entry in cellList)
        {
            if (!entry.Value.isEmpty)
            {
                if (entry.Value.Value.bind == 2)
                {
                    entry.Value.initMasktexture();
                    setCellLock(entry.Value.index, true);
                }
                else
                    setCellLock(entry.Value.index, false);
            }
        }
    }
    private UISprite packBg;
    private UISprite moneyIcon;
    public void changePackCounts()
    {
    }
    /// <summary>
    /// Each page reports here once; the first five calls only count. On the sixth, the cells and
    /// backgrounds of every page are merged into the dictionaries, skipping names already present,
    /// and page 1 is filled. checkNewBie may then set openPackPage, which makes the next branch
    /// jump to that page.
    /// </summary>
    public void listItemInitOver()
    {
        listItemIndex++;
        if (listItemIndex < 6)
            return;
        for (int i = 0; i < dragList.getTileList.cellList.Count; i++)
        {
            PackListItem item = dragList.getTileList.cellList[i] as PackListItem;
            List<PackImage> temparr = item.celllist;
            int l = temparr.Count;
            for (int j = 0; j < l; j++)
            {
                if (!cellList.ContainsKey(temparr[j].name)) cellList.Add(temparr[j].name, temparr[j]);
            }
            List<PackCellImage> tempBgarr = item.bgarr;
            l = tempBgarr.Count;
            for (int j = 0; j < l; j++)
            {
                if (!bgArr.ContainsKey(tempBgarr[j].name)) bgArr.Add(tempBgarr[j].name, tempBgarr[j]);
            }
        }
        setPackItemsData(cellClickType, 1);
        checkNewBie();
        // A requested page is initialized and jumped to at once. Its open effect is delayed 1.5 s,
        // and the page after it is preloaded after 0.8 s. With no request, page 2 is preloaded
        // after 0.8 s.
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
    /// Preloads the page after the jump target, then clears openPackPage so later openings do not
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
    /// 预加载下一页
    /// </summary>
    /// <param name="pageIndex"></param>
    private void initNextPage(int pageIndex)
    {
        // pageIndex is 1-based; an index past the last page item is ignored (with 6 pages, 7
        // returns).
        if (dragList == null)
            return;
        
        if (dragList.getTileList == null || dragList.getTileList.cellList == null || pageIndex > dragList.getTileList.cellList.Count)
            return;
        PackListItem item= dragList.getTileList.cellList[pageIndex - 1] as PackListItem;
        // A page is built and filled only once. Later calls for an initialized page change
        // nothing; repainting it is left to setPackItemsData.
        if (!item.isInit())
        {
            item.initThisPage();
            List<PackImage> arr = item.celllist;
            int l = arr.Count;
            for (int j = 0; j < l; j++)
            {
                if (!cellList.ContainsKey(arr[j].name)) cellList.Add(arr[j].name, arr[j]);
            }
            List<PackCellImage> bgArray = item.bgarr;
            int k = bgArray.Count;
            for (int m = 0; m < k; m++)
            {
                if (!bgArr.ContainsKey(bgArray[m].name)) bgArr.Add(bgArray[m].name, bgArray[m]);
            }
            setPackItemsData(cellClickType, pageIndex);
        } 
    }

    /// <summary>
    /// With page 0, every entry in TradeUtil.packClone goes into cell0, cell1 and so on, and all
    /// remaining cells are hidden. With page p, only the slots from (p-1)*20 to p*20-1 are touched.
    /// It returns early when no cells are initialized or packClone is null.
    /// </summary>
    public void setPackItemsData(int windowType = 0 ,int page=0,int dataIndex=0)
    {
        if (windowType > 0)
            cellClickType = windowType;
        if(dataIndex!=currDataIndex)
            currDataIndex = dataIndex;
        if (cellList == null || cellList.Count==0)
            return;
        
        float start = Time.realtimeSinceStartup;
        Hashtable g = TradeUtil.packClone;
        if (g == null)
            return;
        int i = 0;
        int l = g.Count;
        int r = 0;
        int k = cellList.Count;
        
        int m;
        // Example: page 2 with 27 items gives i = 20, k = 40, m = 7 and l = 27, so cells 20 to 26
        // are filled and cells 27 to 39 are hidden. With 15 items, m is -5 and is clamped to 0, so
        // every cell on the page is hidden.
        if (page > 0)
        {
            // Clears the background data of the page range first, so no stale values stay in slots
            // that this call will not refill.
            resetAllBGValue(page);
            k = page * perPageNum;
            i = (page - 1) * perPageNum;
            m = g.Count -i;
            m = m > perPageNum ? perPageNum : m;
            l = i + (m < 0 ? 0 : m);
            r = i;
        }
        int n = 1;
        for (; i < l; i++)
        {
            // Hashtable lookup by slot number; a missing key yields null, and setCellValue then
            // skips the state check.
            setCellValue("cell" + i.ToString(), g[i] as IToolVO, windowType);
            
            setBgData(r, n, i);
            r++;
            
        }
        // Empty slots: with currDataIndex 0, slots past PACK_MAX_CAPACITY - 1 get background type
        // 0, and those within capacity get type 2. Other data sets use type 1. The unuse effect is
        // flagged on the first empty slot only when that slot number equals packCounts.
        for (int j = r; j < k; j++)
        {
            setCellVisible("cell" + j.ToString(), false);
            if (currDataIndex == 0)
            {
                if (j > PackConfig.PACK_MAX_CAPACITY - 1)
                    n = 0;
                else
                    n = 2;
            }
            else
            {
                n = 1;
            } 
            setBgData(j, n , r , r == PackListUtil.getInstance().packCounts);
            r++;
        }
        // Each refill also refreshes the money labels and reapplies the window's lock rule.
        updateMoney();
        setPackItemLock();
    }
    /// <summary>
    /// On an ADD, only pack type 2 entries are handled. An item already on screen is updated in
    /// place; a new one forces a full refresh when the current set is 0 or the item's pack type
    /// matches it. On a removal, the cell's count is reduced, and a refresh happens only when it
    /// reaches zero.
    /// </summary>
    public void updateItems(UpdateVO vo)
    {
        if (vo == null)
            return;
        IToolVO obj;
        bool hasUpdateData = currDataIndex == 0;//出现在列表中的数据和打开的数据集一致
        bool isCurrPackVOChanged = false; //背包内是否发生变化
        int tempType=-1;
        bool isUpdateNow = false;
        if (vo.type == UpdateConfig.ADD)
        {
            foreach (PackUpdateVO pVO in vo.uList)
            {
                tempType = pVO.packType;
                if (tempType!=2) continue;
                obj = PackListUtil.getInstance().getData(pVO.index) as IToolVO;
                if (null == obj)
                {
                    continue;
                }
                PackImage s = getCellValueByIndex(pVO.index);
                if (s != null)
                {
                    s.Value = obj;
                }
                else {
                    isCurrPackVOChanged = ToolUtil.getItemPackType(pVO.id) == currDataIndex ? true : isCurrPackVOChanged;
                    if (hasUpdateData || isCurrPackVOChanged)
                        isUpdateNow = true;
                }
            }
        }
        else
        {
            foreach (PackUpdateVO pVO in vo.uList)
            {
                PackImage s = getCellValueByIndex(pVO.index);
                // A removal may arrive without an id; the id is then taken from the cell that
                // shows that index.
                if (s != null && pVO.id == null)
                {
                    pVO.id = s.Value.id;
                }
                if (pVO == null || pVO.id == null)
                    continue;
                isCurrPackVOChanged = ToolUtil.getItemPackType(pVO.id) == currDataIndex ? true : isCurrPackVOChanged;
                bool delIndex = delCellValueByIndex(pVO.index, pVO.count);
                if ((hasUpdateData || isCurrPackVOChanged) && delIndex)
                    isUpdateNow = true;
            }
        }
        
        //做为一个数据集发生变化
        if (isUpdateNow)
            setPackItemsData(cellClickType, 0 , 0);
       
    }
    /// <summary>
    /// 根据坐标获取cell
    /// </summary>
    public PackImage getCellValueByIndex(int index)
    {
        // Scans every cell and returns the first one whose item has this index. The result goes
        // through the shared tempImg field, which later calls overwrite.
        tempImg = null;
        foreach(KeyValuePair<string,PackImage> entry in cellList)
        {
            if (entry.Value == null || entry.Value.Value == null)
            {
                continue;
            }
            if (entry.Value.Value.index == index)
            {
                tempImg = entry.Value;
                break;
            }
        }
        if (tempImg == null || tempImg.Value == null) return null;
        return tempImg;
    }

    /// <summary>
    /// 根据id获取cell
    /// </summary>
    public PackImage getCellValueByID(string id)
    {
        // The same scan as getCellValueByIndex, but it matches on the item id and returns null
        // when no cells exist yet.
        if (cellList == null)
            return null;
        tempImg = null;
        foreach (KeyValuePair<string, PackImage> entry in cellList)
        {
            if (entry.Value == null || entry.Value.Value == null)
            {
                continue;
            }
            if (entry.Value.Value.id == id)
            {
                tempImg = entry.Value;
                break;
            }
        }
        if (tempImg == null || tempImg.Value == null) return null;
        return tempImg;
    }
    /// <summary>
    /// 根据key获取cell
    /// </summary>
    private PackImage getCellValueByKey(string key)
    {
        // Direct dictionary lookup by cell name; returns null for an unknown name, such as a cell
        // on a page that is not initialized.
        tempImg = null;
        if (!cellList.TryGetValue(key, out tempImg))
        {
            tempImg = null;
        }
        return tempImg;
    }
    /// <summary>
    /// 设置卡片的信息
    /// </summary>
    /// <param name="key">卡片的命名</param>
    /// <param name="Value">卡片的数据</param>
    public void setCellValue(string key, IToolVO Value , int cellType )
    {
        // Assigning null still activates the cell; setPackItemsData hides the slot afterwards only
        // when it falls past the data.
        tempImg = getCellValueByKey(key);
        if (tempImg != null)
        {
            tempImg.Value = Value;
            tempImg.cellType = cellType;
            if(Value != null) checkCellState(tempImg);
            tempImg.gameObject.SetActive(true);
        }
    }
    //检查卡片状态
    private void checkCellState(PackImage img) {
        if (img == null || img.Value == null) return;
        if (lockMap.Contains(img.Value.index)) {
            int _index = (int)lockMap[img.Value.index];
            if(img.Value.index == _index)
                img.lockImg(true);
            else
                img.lockImg(false);
        }
        tempCoolVO = coolMap[img.Value.id] as CoolDownVO;
        if (tempCoolVO != null) {
            if (img.Value.id == tempCoolVO.id)
                img.showCool(tempCoolVO.percent , tempCoolVO.elapsedTime , tempCoolVO.totalTime);
        }
    }
    //减少指定数量的道具
    public bool delCellValueByIndex(int index,int count)
    {
        
        // Returns true only when the remaining count drops to zero or below: 5 minus 3 leaves 2
        // and returns false, while 5 minus 5 leaves 0 and returns true. An index with no cell on
        // screen returns false.
        tempImg = getCellValueByIndex(index);
        if (tempImg != null)
        {
            tempImg.counts -= count;
            if (tempImg.counts > 0)
            {
                return false;
            }else
            {
                return true;
            }
        }else
        {
            return false;
        }
    }
    /// <summary>
    /// 重置所有卡片的信息
    /// </summary>
    public void resetAllCellValue()
    {
        foreach (KeyValuePair<string, PackImage> entry in cellList)
        {
            if(entry.Value.Value != null)
                entry.Value.Value = null;
        }
        _chooseItem = null;
    }
    /// <summary>
    /// 重置所有背景卡片的信息
    /// </summary>
    public void resetAllBGValue(int page)
    {
        if (page > 0)
        {
            int begin = (currPage - 1) * perPageNum;
            int end = currPage * perPageNum;
            string name;
            for (int i = begin; i < end && i < bgArr.Count; i++)
            {
                name = LanUtil.StringProfile(bgStr , i.ToString());
                if (bgArr.ContainsKey(name)) bgArr[name].Value = null;
            }
        }
        else
        {
            foreach (KeyValuePair<string,PackCellImage> entry in bgArr)
            {
                entry.Value.Value = null;
            }
        }
    }
    /// <summary>
    /// 设置某个卡片是否可见
    /// </summary>
    public void setCellVisible(string key, bool visible)
    {
        tempImg = getCellValueByKey(key);
        // Unity's bool conversion on the component also treats a destroyed object as missing.
        if (tempImg)
        {
            tempImg.gameObject.SetActive(visible);
        }
    }
    /// <summary>
    /// 设置cd，type  1 持续性，2 一次性
    /// </summary>
    /// <param name="id"></param>
    /// <param name="percent"></param>
    /// <param name="remainTime"></param>
    /// <param name="totalTime"></param>
    public void setCellCoolDown(string id, int percent, int remainTime = 0, int totalTime = 0)
    {
        // The PACKCELLWAITCD id shows the cooldown on the first background whose index equals
        // packCounts. Any other id shows it on every cell that holds an item with that id.
        if (id == PackConfig.PACKCELLWAITCD && bgArr != null)
        {
            foreach (KeyValuePair<string,PackCellImage> entry in bgArr)
            {
                tempBG = entry.Value;
                if (tempBG != null && tempBG.index == PackListUtil.getInstance().packCounts)
                {
                    tempBG.showCool(percent, remainTime, totalTime);
                    break;
				}
            }
        }
        else
        {
            if(cellList == null)
                return;
            foreach (KeyValuePair<string,PackImage> entry in cellList)
            {
                if (entry.Value == null || entry.Value.Value == null)
                {
                    continue;
                }
                if (entry.Value.Value.id == id)
                {
                    entry.Value.showCool(percent, remainTime , totalTime);
                }
            }
        }
        if (coolMap == null)
            return;

        // A percent from 0 to 99 records the cooldown for later refills; 100 or a negative value
        // removes the entry. remainTime is stored as elapsedTime.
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
    /// 设置某个卡片是否锁定
    /// </summary>
    /// <param name="index"></param>
    /// <param name="lockType"></param>
    public void setCellLock(int index, bool lockType)
    {
        // The lock is recorded even when no cell shows that index, so checkCellState can apply it
        // once the item appears.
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
    /// 设置背景格子显示状态
    /// </summary>
    /// <param name="cellIndex"> 格子序号</param>
    /// <param name="type"> 格子状态</param>
    /// <param name="index"> 索引</param>
    /// <param name="isShowUnuseEffect"> 是否显示Unuse格子的效果，目前只有在成功Unuse掉一个装备后才设为true</param>
    public void setBgData(int cellIndex,int type, int index,bool isShowUnuseEffect = false)
    {
        tempBG = null;
        // The key is built the same way as in resetAllBGValue, so both touch the same entries. A
        // missing key leaves tempBG null and nothing changes.
        string name = LanUtil.StringProfile(bgStr , cellIndex.ToString());
        PackCellImage tempImg;
        if (bgArr.TryGetValue(name,out  tempImg))
        {
            tempBG = tempImg;
        }
        if (tempBG)
        {
            tempBG.bgType = type;
            tempBG.index = index;
            tempBG.cellType = cellClickType;
            tempBG.showUnuseEffect(isShowUnuseEffect);
            // The flagged background becomes PackUtil's equipCoolDownImage, which checkOpenEffect,
            // onDragStart and moveCellList show or hide.
            if (isShowUnuseEffect)
            {
                PackUtil.getInstance().equipCoolDownImage = tempBG;
            }
        }
    }

    /// <summary>
    /// Sets the cost and money type on the first background with the given index; moneyType
    /// defaults to 3.
    /// </summary>
    public void setUnUSEBGCoolDown(int index, int cost, int moneyType = 3)
    {
        if (bgArr == null)
            return;
        foreach (KeyValuePair<string, PackCellImage> entry in bgArr)
        {
            tempBG = entry.Value;
                if (tempBG.index == index)
                {
                    tempBG.money = cost;
                    tempBG.moneyType = moneyType;
                    break;
                }
        }
    }

    /// <summary>
    /// 0 sets the confirm text 100204, and -1 leaves sell-all mode and unlocks the cells. Any other
    /// value sets text 100203, which makes the next onSaleClick send the sell notification.
    /// </summary>
    public void updateSale(int s)
    {
        if (s == 0)
        {
            saleBtn.setText(LanUtil.getValue(100204));
        }
        else if (s == -1)
        {
            saleBtn.setText(LanUtil.getValue(100223));
            PackUtil.getInstance().isAllSale = false;
            showSaleState(false);
            SetShopCellLock(false);
        }
        else
        {
            saleBtn.setText(LanUtil.getValue(100203));
        }
    }
    /// <summary>
    /// 刷新货币
    /// </summary>
    public void updateMoney()
    {
        // Copies the four balances from PlayerData into the labels; it needs Start to have created
        // the labels first.
        goldText.text = PlayerData.getInstance().data.moneyData.gold.ToString();
        bindGoldText.text = PlayerData.getInstance().data.moneyData.bind_gold.ToString();
        copperText.text = PlayerData.getInstance().data.moneyData.copper.ToString();
        bindCopperText.text = PlayerData.getInstance().data.moneyData.bind_coppper.ToString();
    }
    public int getLockCount()
    {
        return lockMap.Count;
    }
    //背包是否出现拍卖行上架不符合条件的物品
    public void setAuctionSaleLock() {
        foreach (KeyValuePair<string,PackImage> entry in cellList)
        {
            if (!entry.Value.isEmpty)
            {
                if (entry.Value.Value.bind == 2 || (entry.Value.Value as ToolVO).auction == 0)
                {
                    entry.Value.initMasktexture();
                    setCellLock(entry.Value.index, true);
                }
                else
                    setCellLock(entry.Value.index, false);
            }
        }
    }
    /// <summary>
    /// Finds the guided item in the bag. It ends the guide when the item is missing, and it works
    /// out which page holds the item. Example: index 25 gives slot 26, and 26/20 + 1 = page 2. That
    /// page is stored in openPackPage and the guide is delayed 1.4 s; an item on page 1 is guided
    /// at once.
    /// </summary>
    public void checkNewBie() {
        if (string.IsNullOrEmpty(NewBieUtil.curGuideThingID)) return;
        ToolVO tvo = PackListUtil.getInstance().getVoInBag(NewBieUtil.curGuideThingID);
        if (tvo == null) {
            NewBieUtil.GuideOver();
            DebugManager.LogError(LanUtil.getValue(100320));
            return;
        }
        int slot = tvo.index + 1;
        if (slot > perPageNum) {
            PackUtil.getInstance().openPackPage = (slot) / perPageNum + ((slot) % perPageNum > 0 ? 1 : 0);
            Invoke("showNewBie" , 1.4f );
        }else {
            showNewBie();
        }
    }

    private void showNewBie()
    {
        // Ends the guide when no loaded cell holds the guided item. Otherwise the cell is moved 90
        // units along negative z before being passed to the guide.
        PackImage cell = getCellValueByID(NewBieUtil.curGuideThingID);
        if (cell == null)
        {
            NewBieUtil.GuideOver();
            DebugManager.Log(LanUtil.getValue(100320));
            return;
        }
        cell.transform.localPosition += new Vector3(0, 0, -90);
        NewBieUtil.ShowGuiding(cell);
    }
    /// <summary>
    /// Returns the key collection of coolMap, which holds the ids with a cooldown still running.
    /// </summary>
    public ICollection getCoolId()
    {
        return coolMap.Keys;
    }

    public float StartPositionX = -2;
    public float EndPositionX = 1.3f;
}
