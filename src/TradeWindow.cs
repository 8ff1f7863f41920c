/*
 * Builds and drives the trade screen: two rows of ten item slots (the partner's on top, the
 * player's below), a pack list, and lock and trade buttons. OnStart copies the pack data into
 * TradeUtil.packClone, marks the trade active and registers TradeMediator. Server updates then
 * arrive through the mediator as calls to the internal methods. tradeOperate fills the slots, and
 * for the player's own side it subtracts offered items from the pack copy before asking for pack
 * info again. destroy cancels the trade, removes the mediator and releases the pack list.
 */
using AssemblyCSharp;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 交易界面
/// </summary>
public class TradeWindow : Window
{
    private int PACK = 29;


    private UISprite leftBg;

    private UISprite nameBg1;
    private UISprite nameBg2;
    private UILabel lblName1;
    private UILabel lblName2;

    private UILabel lblTips;

    private Button btnLock;
    private Button btnTrade;
    private UISprite lockFrame;
    private UISprite lockFrame1;



    private List<PackImage> oppositeTradeItemList = new List<PackImage>();
    private List<PackImage> myTradeItemList = new List<PackImage>();


    private PackListContainerClone packContainer;




    /// <summary>
    /// The mediator is registered after initUI, so notifications reach the window only once its
    /// slots and pack container exist.
    /// </summary>
    protected override void OnStart()
    {
        TradeUtil.packClone = PackListUtil.getInstance().getDataProvides(0);
        TradeUtil.inTrade = true;
        initUI();
        AppFacade.getInstance().RegisterMediator(new TradeMediator(this));
        TradeUtil.isLock = false;
    }

    private void initUI()
    {
        setSize(1038, 598);
        leftBg = UICreate.createUISprite(content, "defaultBaseboard7", 263, -255, null, null);
        leftBg.SetDimensions(460, 430);
        UISprite flower = UICreate.createUISprite(leftBg.gameObject, "flowerDecorate1", 0, 0, null, null);
        // Places the first flower in the top-left corner of leftBg and flips it on both axes; the
        // second one sits unflipped in the bottom-right corner.
        flower.transform.localPosition = new Vector2(leftBg.width / -2 + flower.width / 2, leftBg.height / 2 - flower.height / 2);
        flower.transform.localScale = new Vector2(-1, -1);
        flower.depth = leftBg.depth;

        flower = UICreate.createUISprite(leftBg.gameObject, "flowerDecorate1", 0, 0, null, null);
        flower.transform.localPosition = new Vector2(leftBg.width / 2 - flower.width / 2, leftBg.height / -2 + flower.height / 2);
        flower.depth = leftBg.depth;


        nameBg1 = UICreate.createUISprite(content, "titleBg6", 268, -62, null, null);
        nameBg1.SetDimensions(300, 34);
        nameBg1.depth = 1;

        lblName1 = UICreate.createLabel(nameBg1.gameObject, string.Format(LanUtil.getValue(110100), TradeUtil.traderName), 0, 0, 100, 30, 20);
        lblName1.pivot = UIWidget.Pivot.Center;
        lblName1.transform.localPosition = Vector2.zero;
        lblName1.name = "lblName1";
        lblName1.effectStyle = UILabel.Effect.Outline;
        lblName1.effectColor = new Color(147.0f / 255, 45.0f / 255, 205.0f / 255);
        lblName1.depth = 2;


        nameBg2 = UICreate.createUISprite(content, "titleBg6", 268, -274, null, null);
        nameBg2.SetDimensions(300, 34);
        nameBg2.depth = 1;

        lblName2 = UICreate.createLabel(nameBg2.gameObject, LanUtil.getValue(110101), 0, 0, 100, 30, 20);
        lblName2.pivot = UIWidget.Pivot.Center;
        lblName2.transform.localPosition = Vector2.zero;
        lblName2.name = "lblName2";
        lblName2.effectStyle = UILabel.Effect.Outline;
        lblName2.effectColor = new Color(82.0f / 255, 58.0f / 255, 0.0f / 255);
        lblName2.depth = 2;



        GameObject gridGroup1 = UICreate.createGameObject(content, 85, -124, 0);
        gridGroup1.name = "inviteeItems";
        for (int i = 0; i < 10; i++)
        {
            // Slot i goes to column i % 5 and row i / 5, 90 units apart, so cell 7 lands at (180,
            // -90). This gives two rows of five.
            PackImage p = UICreate.create<PackImage>(gridGroup1, i % 5 * 90, i / 5 * -90, 0);
            p.name = "cell" + i;
            p.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            p.setPackImageDepth(1);
            p.cellType = 12;
            oppositeTradeItemList.Add(p);
        }

        GameObject gridGroup2 = UICreate.createGameObject(content, 85, -334, 0);
        gridGroup2.name = "gridGroup2";
        for (int i = 0; i < 10; i++)
        {
            PackImage p = UICreate.create<PackImage>(gridGroup2, i % 5 * 90, i / 5 * -90, 0);
            p.name = "cell" + i;
            p.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            p.setPackImageDepth(1);
            p.cellType = 30;
            myTradeItemList.Add(p);
        }

      

        lblTips = UICreate.createLabel(content, LanUtil.getValue(110102), 38, -503, 100, 30, 20);
        lblTips.overflowMethod = UILabel.Overflow.ClampContent;
        lblTips.SetDimensions(202, 48);
        lblTips.effectStyle = UILabel.Effect.None;
        lblTips.name = "lblTips";
        lblTips.spacingY = 3;

        btnLock = UICreate.createButton(content, LanUtil.getValue(110103), 311, -502, 125, 54, 22);
        btnLock.setSize(106, 52);
        btnLock.onClick = delegate(GameObject go) {
            AppFacade.getInstance().SendNotification("sLockTrade");
        };

        btnTrade = UICreate.createButton(content, LanUtil.getValue(110104), 440, -502, 125, 54, 22);
        btnTrade.setSize(106, 52);
        // The trade button stays disabled until ativateTradeButton enables it, and each click
        // disables it again.
        btnTrade.enable = false;
        btnTrade.onClick = delegate(GameObject go)
        {
            AppFacade.getInstance().SendNotification("sApplyTrade");
            btnTrade.enable = false;
        };

        //底部背包图标
        GameObject g = new GameObject();
        packContainer = g.AddComponent<PackListContainerClone>();
        g.name = "packContainer";
        g.layer = content.layer;
        g.transform.parent = content.transform;
        packContainer.transform.localPosition = new Vector3(552, -103, 0);
        packContainer.StartPositionX = -2f;
        packContainer.EndPositionX = 1.3f;
        packContainer.setDepth(getParentDepth() + 2);
        packContainer.setPackItemsData(PACK, 0, 0);
        packContainer.setIsAllSale(false, false);
        packContainer.setPackBg(new Vector4(180, -144, 460, 417));
        packContainer.setName();


        // lockFrame covers the partner's slots and lockFrame1 covers the player's; both stay
        // hidden until oppositeLock or lockTrade shows them.
        lockFrame = UICreate.createUISprite(content, "cellSelect", 265, -169, null, null);
        lockFrame.SetDimensions(454, 184);
        lockFrame.depth = 5;
        lockFrame.gameObject.SetActive(false);

        lockFrame1 = UICreate.createUISprite(content, "cellSelect", 265, -379, null, null);
        lockFrame1.SetDimensions(454, 184);
        lockFrame1.depth = 5;
        lockFrame1.gameObject.SetActive(false);
    }

    public override void destroy()
    {
        // Closing the window tells the server the trade is cancelled, and removes the mediator so
        // later notifications no longer reach this destroyed view.
        AppFacade.getInstance().SendNotification("sCancelTrade");
        AppFacade.getInstance().RemoveMediator("TradeMediator");
        TradeUtil.inTrade = false;
        if (packContainer != null)
        {
            packContainer.dispose();
            packContainer = null;
        }
        base.destroy();
    }










    /// <summary>
    /// Called by the mediator on packListItemInitFinish, once the pack list items finish
    /// initializing.
    /// </summary>
    internal void PackInitFinsh()
    {
        packContainer.listItemInitOver();
    }

    internal void sortPack()
    {
        // The pack copy is taken afresh only while the player's first trade slot is empty;
        // otherwise the copy with offered items subtracted is kept.
        if (myTradeItemList[0].Value == null)
            TradeUtil.packClone = PackListUtil.getInstance().getDataProvides(0);
        packContainer.setPackItemsData(PACK, packContainer.currPage, 0);

    }

    internal void updateItems(UpdateVO vo)
    {
        packContainer.updateItems(vo);
    }

    internal void tradeOperate(List<ToolVO> list, bool isMyOperation)
    {
        // setTrade receives true only when the player's offer list is empty.
        if (isMyOperation)
            packContainer.setTrade(list.Count == 0);
        // Slots beyond the list length are cleared, so each call replaces the whole row; entries
        // past the tenth are not shown.
        for (int i = 0; i < 10; i++)
        {
            if (isMyOperation)
            {
                if (i < list.Count)
                    myTradeItemList[i].Value = list[i];
                else
                    myTradeItemList[i].Value = null;
            }
            else
            {
                if (i < list.Count)
                    oppositeTradeItemList[i].Value = list[i];
                else
                    oppositeTradeItemList[i].Value = null;
            }
        }

        if (isMyOperation)
        {
            // Each offered item's count is subtracted from the pack copy entry at its index. For
            // example, 5 in the pack with 2 offered leaves 3, and offering all 5 sets that entry
            // to null.
            TradeUtil.packClone = PackListUtil.getInstance().getDataProvides(0);
            for (int i = 0; i < list.Count; i++)
            {
                ToolVO vo = TradeUtil.packClone[list[i].index]  as ToolVO;
                
                vo.counts -= list[i].counts;
                if (vo.counts == 0)
                    TradeUtil.packClone[list[i].index] = null;
            }
          
            // Asks for the pack info again once the copy has been adjusted.
            AppFacade.getInstance().SendNotification("sGetPackInfo", 2);
        }
    }

    internal void ativateTradeButton()
    {
        btnTrade.enable = true;
    }

    /// <summary>
    /// Disabling the lock button after the server confirms the lock keeps this window from sending
    /// a second lock request.
    /// </summary>
    internal void lockTrade()
    {
        btnLock.enable = false;
        lockFrame1.gameObject.SetActive(true);
    }

    internal void oppositeLock()
    {
        lockFrame.gameObject.SetActive(true);
    }




}
