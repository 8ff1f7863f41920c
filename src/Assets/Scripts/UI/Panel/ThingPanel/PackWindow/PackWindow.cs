/*
 * Runs the main inventory window: a tab button list, a player info panel that is shared through
 * static fields, and a pack list container that is created after a delay. initUI runs as a
 * coroutine and waits one frame before building the tabs and the info panel, then schedules
 * delayCreateList, which builds the list and asks the server about the next pack cell that can be
 * opened. The window registers itself for cooldown and tool-lock callbacks and registers a
 * PackMediator. The public methods that follow push server results and updates into the list and
 * the panel. When the window is destroyed, it disposes its children, unloads two UI atlases,
 * removes the mediator and sends two closing notifications.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class PackWindow : Window, IToolLock, ICoolDown
{
    private PackMediator mediator;
    private PackListContainer listContainer;
    /// <summary>
    /// This field is static, so every PackWindow shares one panel and destroy sets it back to null.
    /// </summary>
    public static PlayerInfoPanel infoPanel;
    private ButtonList buttonList;
    private GameObject openMuddleEffect;
    private ModelPlayer userModel;
    private UsData modelData;
    public static Button closeButton;

    /// <summary>
    /// Holds the cell index from the last open-info reply, so that sendCellCostNoti can still send
    /// it after the confirm dialog closes.
    /// </summary>
    private int tempCellIndex;

    protected override void OnStart()
    {
        isHaveModel = true;
        StartCoroutine(initUI());
        GlobalVar.coolManager.registerCoolDown(this);
        // The window is registered as tool-lock handler 2, and the manager later calls toolLock on
        // it.
        GlobalVar.toolLockManager.registerLock(this, 2);
        mediator = new PackMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
    }


    public override void destroy()
    {
        if (infoPanel != null)
        {
            infoPanel.dispose();
            infoPanel = null;
        }
        if (listContainer != null)
        {
            listContainer.dispose();
            listContainer = null;
        }
        if (closeButton != null)
        {
            closeButton = null;
        }
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("pack", "uiatlas"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("shizhuang", "uiatlas"));
        AppFacade.getInstance().RemoveMediator("PackMediator");
        AppFacade.getInstance().SendNotification("sOpenPackItemTips", -1);
        AppFacade.getInstance().SendNotification("sGetPackInfo", 2);
        base.destroy();
    }

    private IEnumerator initUI()
    {
        setSize(1038, 598);

        name = "pack";

        // Returning from the coroutine here postpones building the children until a later frame.
        yield return 1;

        GameObject buttonListGameObj = new GameObject("ButtonList");
        buttonList = buttonListGameObj.AddComponent<ButtonList>();
        buttonListGameObj.layer = content.layer;
        buttonListGameObj.transform.parent = content.transform;
        buttonList.gameObject.transform.localPosition = new Vector3(-127, -7, 0);
        buttonList.setType(ButtonListConst.PACK, GlobalConst.PACK_WINDOW);
        // New-player guidance can only point at a tab after the button list has finished creating
        // its tabs.
        buttonList.onCreateCompletely = checkOtherWinNewBie;

        GameObject infoPanelGameObj = new GameObject();
        infoPanel = infoPanelGameObj.AddComponent<PlayerInfoPanel>();
        infoPanelGameObj.name = "PlayerInfoPanel";
        infoPanelGameObj.layer = content.layer;
        infoPanelGameObj.transform.parent = content.transform;
        infoPanel.gameObject.transform.localPosition = new Vector3(73, -114, 0);
        infoPanel.imageType = PackConfig.MODELTYPE;

        closeButton = btnClose;

        if (NewBieUtil.curGuideThingID == null && TipsIconVo.tipsStatue.ContainsKey(TipsIconVo.FUNCTIONTIP)
            && TipsIconVo.tipsStatue[TipsIconVo.FUNCTIONTIP] == TipsIconVo.IS_OPEN)
        {
            Hashtable startP = PackListUtil.getInstance().getDataProvides(0);
            // The starting page comes from the number of entries in data set 0, with 20 entries
            // per page: 45 entries give 45/20+1 = 3. With no data the page is -1.
            PackUtil.getInstance().openPackPage = startP == null ? -1 : startP.Count / 20 + 1;
        }
        // The pack list is created after the window's show time, so methods that may run earlier
        // must check listContainer for null.
        Invoke("delayCreateList", ResTime.UI_SHOW_TIME);
    }

    private void checkOtherWinNewBie()
    {
        if (NewBieUtil.IsGuiding() && NewBieUtil.curGuideThingID == null)
            NewBieUtil.ShowGuiding(buttonList.GetTab(NewBieUtil.curGuideFun),null, 1,  0.01f);
    }

    private void delayCreateList()
    {
        GameObject listContainerGameObj = new GameObject("listContainer");
        listContainer = listContainerGameObj.AddComponent<PackListContainer>();
        listContainerGameObj.layer = content.layer;
        listContainerGameObj.transform.parent = content.transform;

        listContainer.gameObject.transform.localPosition = new Vector3(559, -88, 0);
        listContainer.setIsAllSale(false, false);
        // The list sits at parent depth + 2 and the close button at + 3, so the close button draws
        // above the list.
        listContainer.setDepth(getParentDepth() + 2);
        PackUtil.getInstance().packListContainer = listContainer;

        setCloseBtnDepth(getParentDepth() + 3);

        // For data set 0, this asks for the open info of the cell at index packCounts.
        // rGetPackCellOpenInfo compares against the same index before it starts the wait cooldown.
        if (listContainer.currDataIndex == 0)
        {
            Hashtable data = new Hashtable();

            data.Add("packType", 2);

            data.Add("index", PackListUtil.getInstance().packCounts);
            data.Add("fromClick", false);

            AppFacade.getInstance().SendNotification("sGetPackCellOpenInfo", data);
        }
    }

    /// <summary>
    /// Loads 24 made-up entries into the pack data: indices 0 to 23 with counts 1 to 24, in a
    /// capacity of 25. The list then shows them.
    /// </summary>
    private void DebugData()
    {
        PackUpdateVO vo;
        List<PackUpdateVO> list = new List<PackUpdateVO>();
        for (int i = 1; i < 25; i++)
        {
            vo = new PackUpdateVO(0, 0);
            vo.packType = 10000;
            vo.index = i - 1;
            vo.id = "100012001";
            vo.count = i;
            vo.bind = 1;
            list.Add(vo);
        }
        PackListUtil.getInstance().setDataProvides(25, list);
        listContainer.setPackItemsData(0);
    }

    /// <summary>
    /// Adds two made-up items, at indices 13 and 14 with count 4 each, through the same update path
    /// that server changes take.
    /// </summary>
    private void addData()
    {
        Hashtable data = new Hashtable();

        data.Add("packType", 10000);

        PackUpdateVO vo;
        List<PackUpdateVO> list = new List<PackUpdateVO>();
        for (int i = 0; i < 2; i++)
        {
            vo = new PackUpdateVO(0, 0);
            vo.packType = 10000;
            vo.index = (int) ((0 + 13) + i);
            vo.id = (201000020 + i).ToString();
            vo.count = 4;
            vo.bind = 1;
            list.Add(vo);
        }
        data.Add("itemList", list);
        updateHDebugData(data, UpdateConfig.ADD);
    }

    /// <summary>
    /// Removes one unit from index 14 through the delete update path.
    /// </summary>
    private void delData()
    {
        Hashtable data = new Hashtable();

        data.Add("packType", 10000);

        PackUpdateVO vo;
        List<PackUpdateVO> list = new List<PackUpdateVO>();
        for (int i = 0; i < 1; i++)
        {
            vo = new PackUpdateVO(0, 0);
            vo.packType = 10000;
            vo.index = (int) ((0 + 14) + i);
            vo.count = 1;
            list.Add(vo);
        }
        data.Add("itemList", list);
        updateHDebugData(data, UpdateConfig.DEL);
    }

    /// <summary>
    /// Turns a packType and item list table into an UpdateVO. It applies the change to the shared
    /// pack data first and then to the view, so the list draws the data as already updated.
    /// </summary>
    private void updateHDebugData(Hashtable obj, string type)
    {
        UpdateVO vo = new UpdateVO(type);

        vo.uList = obj["itemList"] as List<PackUpdateVO>;
        vo.source = (int) obj["packType"];
        vo.count = (obj["itemList"] as List<PackUpdateVO>).Count;
        vo.type = type;
        string cmd = null;
        int t = (int) obj["packType"];
        switch (t)
        {
            case 2:
                cmd = "UpdatePackItem";
                break;
        }
        PackListUtil.getInstance().update(vo);
        updateItems(vo);
    }

    /// <summary>
    /// Sends a sell request for one item at index 1 of pack type 2.
    /// </summary>
    private void onAddClick(GameObject gameObject)
    {
        Hashtable data = new Hashtable();
        data.Add("packType", 2);
        data.Add("index", 1);
        data.Add("count", 1);
        AppFacade.getInstance().SendNotification("sSellItem", data);
    }

    /// <summary>
    /// Sends a drop request for two items at index 0.
    /// </summary>
    private void onDelClick(GameObject gameObject)
    {
        Hashtable data = new Hashtable();
        data.Add("packType", 2);
        data.Add("index", 0);
        data.Add("count", 2);
        AppFacade.getInstance().SendNotification("sDropPackItem", data);
    }

    private void onLockClick(GameObject gameObject)
    {
        GlobalVar.coolManager.startCoolDown("100012001", 250, 1, 250);
    }


    /// <summary>
    /// Sends a use request for one item at index 2.
    /// </summary>
    private void onCoolClick(GameObject gameObject)
    {
        Hashtable data = new Hashtable();
        data.Add("packType", 2);
        data.Add("index", 2);
        data.Add("count", 1);
        AppFacade.getInstance().SendNotification("sUsePackItem", data);
    }

    //----------------发送接收方法处理区
    public void rGetPackInfo()
    {
        // Reloads the page the list is currently on, and does nothing if the list has not been
        // created yet.
        if (listContainer != null)
            listContainer.setPackItemsData(0, listContainer.currPage);
    }

    public void listItemInitOver()
    {
        listContainer.listItemInitOver();
    }

    public void updateItems(UpdateVO vo)
    {
        if (listContainer != null)
        {
            listContainer.updateItems(vo);
        }
        // The info panel and the tab arrows are refreshed even when the list does not exist yet.
        if (infoPanel != null)
            infoPanel.refreshList();

        if (buttonList != null)
            buttonList.SetArrowEnable();
    }

    public void rGetPackCellOpenInfo(object data)
    {
        Hashtable info = data as Hashtable;
        // The index is stored first, because the confirm callback below reads it after this method
        // has returned.
        tempCellIndex = (int)info["index"];

        listContainer.setUnUSEBGCoolDown((int)info["index"], (int)info["goldCost"], 3);

        // The wait countdown only starts for the cell at index packCounts.
        if (tempCellIndex == PackListUtil.getInstance().packCounts)
            GlobalVar.coolManager.startCoolDown(PackConfig.PACKCELLWAITCD, (int)info["leftTime"], 1, (int)info["totalTime"]);

        if ((bool)info["fromClick"])
        {
            // When waiting time remains, the player must confirm a message built from that time,
            // the gold cost and the added experience. With no time left, the open request is sent
            // at once.
            if ((int)info["leftTime"] > 0)
            {
                MyAlert.getInstance().showWindow(
                    string.Format(LanUtil.getValue("100206"),
                    TimeTransform.getInstance().transSeconds6((int)info["leftTime"]), info["goldCost"], info["addexp"]), sendCellCostNoti, "");
            }
            else
            {
                sendCellCostNoti();
            }
        }
        if (buttonList != null)
            buttonList.SetArrowEnable();
    }

    /// <summary>
    /// Asks the server to open the cell that the last open-info reply described.
    /// </summary>
    private void sendCellCostNoti()
    {
        Hashtable data = new Hashtable();
        data.Add("packType", 2);

        data.Add("index", tempCellIndex);

        AppFacade.getInstance().SendNotification("sOpenPackCell", data);
    }

    /// <summary>
    /// After a cell opens, the page is reloaded and the wait cooldown is cleared. While the pack is
    /// below maximum capacity, the window then asks for the next cell's info, so each opened cell
    /// leads to the following one.
    /// </summary>
    public void rOpenPackCell()
    {
        listContainer.setPackItemsData(0, listContainer.currPage);
        GlobalVar.coolManager.clearCoolByID(PackConfig.PACKCELLWAITCD);

        if (PackListUtil.getInstance().packCounts < PackConfig.PACK_MAX_CAPACITY)
        {
            Hashtable data = new Hashtable();

            data.Add("packType", 2);

            data.Add("index", PackListUtil.getInstance().packCounts);
            data.Add("fromClick", false);

            AppFacade.getInstance().SendNotification("sGetPackCellOpenInfo", data);
        }
    }

    public void rPackSort()
    {
        listContainer.setPackItemsData(0, 1);
    }

    public void updateMoney()
    {
        listContainer.updateMoney();
    }

    public void changePackCounts()
    {
        listContainer.changePackCounts();
    }

    /// <summary>
    /// The cooldown manager calls this. The cell-opening countdown is only shown while the list
    /// displays data set 0, and all other cooldowns always pass through.
    /// </summary>
    public void notifyCooling(string id, int percent, int remainTime, int totalTime)
    {
        if (listContainer == null)
            return;
        if (listContainer.currDataIndex != 0 && id == PackConfig.PACKCELLWAITCD)
            return;
        listContainer.setCellCoolDown(id, percent, remainTime, totalTime);
    }


    /// <summary>
    /// The tool-lock manager calls this to lock or unlock one cell of the list.
    /// </summary>
    public void toolLock(int index, bool isLock = true)
    {
        listContainer.setCellLock(index, isLock);
    }

    public void updateEquip(int index)
    {
        if (infoPanel != null)
            infoPanel.updateEquip(index);

        if (buttonList != null)
            buttonList.SetArrowEnable();
    }

    public void upgradeEffect(int index)
    {
        // During an upgrade, the equipment refresh waits until the cast light effect is gone.
        // checkEffect first runs after 0.5 s and then repeats every second.
        if (UpgradeEquipUtil.isUpgrade)
        {
            this.index = index;
            infoPanel.upgradeEffect2(index);
            InvokeRepeating("checkEffect", 0.5f, 1);
        }
        else
        {
            updateEquip(index);
        }
    }

    /// <summary>
    /// Carries the equipment index from upgradeEffect to checkEffect.
    /// </summary>
    private int index;

    private void checkEffect()
    {
        if (GameObject.Find("castLightEffect")==null)
        {
            // CancelInvoke with no argument stops every pending Invoke on this component, which
            // here ends the checkEffect repeat.
            CancelInvoke();
            updateEquip(index);
            UpgradeEquipUtil.isUpgrade = false;
        }
    }

    public void AfterSuitControl()
    {
        if (infoPanel != null)
            infoPanel.refreshList();
    }

    public void updateForce()
    {
        if (infoPanel != null)
        {
            infoPanel.updateForce();
        }
    }

    public void setFashionModel(int fashionID)
    {
        EquipVO vo = new EquipVO();
        // The ID is stored in the clothing slot when getCloseORweaponByID returns true and in the
        // weapon slot otherwise. The model is rebuilt afterwards.
        if (ToolUtil.getCloseORweaponByID(fashionID.ToString()))
        {
            vo = vo.getInstanceEquipVo(vo, fashionID.ToString());
            PlayerData.getInstance().data.fashionList[ToolUtil.PART_CLOTH] = vo;
        }
        else
        {
            vo = vo.getInstanceEquipVo(vo, fashionID.ToString());
            PlayerData.getInstance().data.fashionList[ToolUtil.PART_WEAPON] = vo;
        }
        infoPanel.changeModel();
    }

    internal void rRefineEquip(int id)
    {
        if (infoPanel != null)
            infoPanel.RefineEffect(id);
    }
}
