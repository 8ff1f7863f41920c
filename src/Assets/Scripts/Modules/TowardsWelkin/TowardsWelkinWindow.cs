/*
 * A paged popup that shows one vote-panel entry at a time in a vertical drag list, with left and
 * right arrow buttons and a row of page-indicator prefabs. On start it registers its mediator and
 * sends a panel-info request with id 0. SetData reads TowardsWelkinVO.data, sizes the indicator
 * row from attackIdList and fills the list. SetPage requests the entry for the chosen id and
 * highlights its indicator. destroy tears down the widgets, sends the same request with isClose
 * set to 1, removes the mediator and unloads two atlases.
 */
using AssemblyCSharp;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TowardsWelkinWindow : Window
{
    TowardsWelkinMediator mediator;
    UISprite bg;
    CustomInlayButton leftBtn;
    CustomInlayButton rightBtn;
    DragList dragList;
    List<object> dataList;
    GameObject MailPagePrb;
    List<GameObject> pageList;
    GameObject pagesGo;
    public int pageCount;
    public int pageIndex;
    /// <summary>
    /// Assigned in the constructor, so it refers to the most recently constructed window, even
    /// after that window is destroyed.
    /// </summary>
    public static TowardsWelkinWindow instance;
    UILabel tipsLabel;
    /// <summary>
    /// Set by any arrow click so that SetData stops advancing pages on its own once the user has
    /// paged by hand; destroy resets it.
    /// </summary>
    bool isClick = false;

    public TowardsWelkinWindow()
    {
        instance = this;
    }

    protected override void OnStart()
    {
        mediator = new TowardsWelkinMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        setSize(967, 579);
        gameObject.name = "TowardsWelkinWindow";
        dataList = new List<object>();
        pageList = new List<GameObject>();
        z = 485;
        setBGStyle("cellbg1");
        InitUI();

        // The opening request uses id 0 and isClose 0; destroy sends the same notification with
        // isClose 1.
        Hashtable ht = new Hashtable();
        ht["id"] = 0L;
        ht["isClose"] = 0;
        AppFacade.getInstance().SendNotification("s_GetVotePanelInfo", ht);
        PopupUtil.SetTransparentBgZ(490);
    }

    private void InitUI()
    {
        bg = UICreate.createUISprite(gameObject, "defaultBaseboard7", 485, -282);
        bg.type = UISprite.Type.Sliced;
        bg.depth = 0;
        bg.SetDimensions(915, 515);
        bg.name = "bg";
        var other = UICreate.createUISprite(bg.gameObject, "flowerDecorate1");
        other.SetDimensions(32, 25);
        other.transform.localPosition = new Vector2(-bg.width / 2 + other.width / 2, bg.height / 2 - other.height / 2);
        other.transform.localScale = new Vector2(-1, -1);
        other.depth = bg.depth;
        other = UICreate.createUISprite(bg.gameObject, "flowerDecorate1");
        other.SetDimensions(32, 25);
        other.transform.localPosition = new Vector2(bg.width / 2 - other.width / 2, -bg.height / 2 + other.height / 2);
        other.depth = bg.depth;

        leftBtn = UICreate.createCustomInlayButton(content, "leftBtn", "arrow", "arrow", "", 52, -215, new UIEventListener.VoidDelegate(OnArrowClick), "MyUISettings", true);
        leftBtn.setDepth(2);
        leftBtn.setScale(new Vector3(-1, 1, 1));

        rightBtn = UICreate.createCustomInlayButton(content, "rightBtn", "arrow", "arrow", "", 920, -215, new UIEventListener.VoidDelegate(OnArrowClick), "MyUISettings", true);
        rightBtn.setDepth(2);

        // The list is given a single data item in SetData, so it shows one VoteCell rather than a
        // scrolling set.
        dragList = new DragList(content, new Vector4(85, -196, 900 - 76, 750 - 195), DragList.Vertical, "VoteList");
        dragList.setCell<VoteCell>(400, 1650, 1, 1, 0, -160);
        dragList.setLocation(400, -58, -1);
        dragList.setBarVisible(false);
        dragList.depth = PopupUtil.getNewDepth();

        tipsLabel = UICreate.createBlackLabel(content, LanUtil.getValue(107588), 335, -502, 100, 30, 20);
        tipsLabel.depth = 2;
        tipsLabel.fontSize = 22;
        tipsLabel.name = "tipsLabel";
        tipsLabel.color = new Color32(72, 26, 27, 255);
    }

    /// <summary>
    /// Steps pageIndex by one and clamps it to 0..pageCount-1, showing an alert at either end. For
    /// example, with pageCount 3 and pageIndex 2, a right click makes 3, alerts, resets to 2, and
    /// SetPage(2) requests the same page again.
    /// </summary>
    void OnArrowClick(GameObject go)
    {
        isClick = true;
        switch(go.name)
        {
            case "leftBtn":
                pageIndex--;
                if (pageIndex < 0)
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(107589));
                    pageIndex = 0;
                }
                SetPage(pageIndex);
                break;
            case "rightBtn":
                pageIndex++;
                if (pageIndex > pageCount - 1)
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(107590));
                    pageIndex = pageCount - 1;
                }
                SetPage(pageIndex);
                break;
        }        
    }

    public void SetPage(int index)
    {
        // An out-of-range index is replaced by 0, not clamped: with pageCount 3, index 5 becomes
        // 0.
        if (index > pageCount - 1 || index < 0) index = 0;
        Hashtable ht = new Hashtable();
        // The request id is the attackIdList entry at the page index; pageIndex is updated only
        // after the request is sent.
        ht["id"] = TowardsWelkinVO.data.attackIdList[index];
        ht["isClose"] = 0;
        AppFacade.getInstance().SendNotification("s_GetVotePanelInfo", ht);
        pageIndex = index;
        ResetPagePrb();
    }

    /// <summary>
    /// Builds a fresh "pages" container with a UIGrid and adds one indicator prefab per page, each
    /// named from "itemPage" plus its index.
    /// </summary>
    void CreatePage()
    {
        var go = UICreate.createGameObject(content, 487, -468, 0);
        pagesGo = go;
        go.name = "pages";
        var ga = go.AddComponent<UIGrid>();
        ga.cellWidth = 30;
        ga.cellHeight = 30;
        ga.pivot = UIWidget.Pivot.Center;
        var pageStr = "itemPage";
        int i = 0;
        
        for (; i < pageCount; i++)
        {
            MailPagePrb = PrefabsUtil.getMailPagePrefab();
            MailPagePrb.transform.parent = go.transform;
            // The x offset grows with the list size: the first prefab sits at 215 + 1*35 = 250,
            // the second at 285.
            MailPagePrb.transform.localPosition = new Vector3(215 + (pageList.Count + 1) * 35, -435, 0);
            MailPagePrb.transform.localScale = Vector3.one;
            MailPagePrb.name = LanUtil.StringProfile(pageStr, i.ToString());
            MailPagePrb.GetComponent<MailPagePrb>().setSize(27, 27);
            pageList.Add(MailPagePrb);
        }
    }

    /// <summary>
    /// Highlights only the indicator at pageIndex and clears the rest. It reads
    /// pageList[0..pageCount-1], so it needs CreatePage to have run for the current pageCount.
    /// </summary>
    void ResetPagePrb()
    {
        int i = 0;
        MailPagePrb mpp;
        for (; i < pageCount; i++)
        {
            mpp = pageList[i].GetComponent<MailPagePrb>();
            if (i == pageIndex)
            {
                mpp.setChoose(true);
            }
            else
                mpp.setChoose(false);
        }
    }

    public void SetData()
    {
        dataList = new List<object>();
        // The whole data object is the single list element.
        dataList.Add(TowardsWelkinVO.data);

        // A non-null attack entry with roleId 0 closes the window and shows an alert instead of
        // displaying anything.
        if (TowardsWelkinVO.data != null && TowardsWelkinVO.data.attackData != null && TowardsWelkinVO.data.attackData.roleId == 0L)
        {
            destroy();
            OperateAlert.getInstance().show(LanUtil.getValue(107591));
            return;
        }

        pageCount = TowardsWelkinVO.data.attackIdList.Count;
        leftBtn.gameObject.SetActive(pageCount > 0);
        rightBtn.gameObject.SetActive(pageCount > 0);
        // Indicators are rebuilt only when the page count changes; the old container is destroyed
        // first so no stale prefabs remain.
        if (pageList.Count != pageCount)
        {
            if (pagesGo != null) UnityEngine.Object.Destroy(pagesGo);
            pageList.Clear();
            CreatePage();
        }
        // While state is 1 and the user has not clicked, each call moves forward one page, up to
        // index 2 and never past the last page. For example, pageIndex 0 becomes 1, 1 becomes 2,
        // and from 2 it stops. This branch sends a new request instead of refreshing the list.
        if(TowardsWelkinVO.data.state ==1 && !isClick && pageIndex < 2 && pageIndex < pageCount - 1)
        {           
            SetPage(pageIndex += 1);
        }
        else
        {
            ResetPagePrb();
            dragList.setListData(dataList);
        }          
    }

    public override void destroy()
    {
        base.destroy();
        isClick = false;
        if (leftBtn != null)
        {
            leftBtn.dispose();
            leftBtn = null;
        }

        if (rightBtn != null)
        {
            rightBtn.dispose();
            rightBtn = null;
        }

        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }

        // pageList is set to null only when it held entries.
        if (pageList != null && pageList.Count > 0)
        {
            int len = pageList.Count;
            for (int i = 0; i < len; i++)
            {
                UnityEngine.GameObject.Destroy(pageList[i]);
            }
            pageList.Clear();
            pageList = null;
        }

        Hashtable ht = new Hashtable();
        ht["id"] = 0L;
        ht["isClose"] = 1;
        AppFacade.getInstance().SendNotification("s_GetVotePanelInfo", ht);        
        // The mediator is removed after the closing notification is sent.
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);        
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("TowardsWelkin", "uiatlas"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("mount", "uiatlas"));
    }
}
