/*
 * The level-award window. OnStart registers its mediator, builds a horizontal drag list of
 * LevelAwardItem cells and requests the reward list. The reply reaches SetData through the
 * mediator and fills the list. When the list reports completion, AutoToCurrent springs the panel
 * toward the first reward that can be claimed or is not yet reached. A claim reply arrives in
 * rGetAward, which marks each cell with that level as claimed.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

//等级奖励界面
public class LevelAwardWindow : Window
{
    private LevelAwardMediator mediator;
    private List<ProtoLvlReward> awardList;
    private DragList draglist;
    protected override void OnStart()
    {
        awardList = new List<ProtoLvlReward>();
        mediator = new LevelAwardMediator(this);
        // Registered before the request at the end of OnStart, so the reply already has a listener
        // when it arrives.
        AppFacade.getInstance().RegisterMediator(mediator);
        setSize(505, 491);
        setBGStyle("cellbg1");
        InItUI();
        AppFacade.getInstance().SendNotification("s_GetLvAwardInfo");
    }

    private void InItUI()
    {
        UICreate.creategroupSprite(content,"defaultBaseboard7",252, -196, 464, 446, 1, 2, 32, 25);
        if (draglist == null)
        {
            draglist = new DragList(content, new Vector4(111, -156, 472, 412), DragList.Horizontal,"dragList");
            draglist.setCell<LevelAwardItem>(154, 310, 1, 1, 40, 15);
            draglist.setBarVisible(false);
            draglist.setLocation(138, -50, 0);
            draglist.depth = PopupUtil.getNewDepth();
            draglist.onComplete = AutoToCurrent;
        }
    }

    public override void show()
    {
        base.show();
    }

    public override void destroy()
    {
        // Cleanup runs only while the window is shown; otherwise nothing is removed and
        // base.destroy is not called.
        if (!isShow)
            return;
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        if (draglist!=null)
        {
            draglist.dispose();
            draglist = null;
        }
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("shizhuang", "uiatlas"));
        base.destroy();
    }

    internal void SetData(object body)
    {
        // body must be a List<ProtoLvlReward>. Each entry is copied into a List<object>, the form
        // setListData takes.
        awardList = body as List<ProtoLvlReward>;
        int len = awardList.Count;
        List<object> list=new List<object>();
        for (int i = 0; i < len; i++)
        {
            list.Add(awardList[i]);
        }
        draglist.setListData(list);
    }

    private void AutoToCurrent(GameObject go)
    {
        int currentLvl = PlayerData.getInstance().data.lvl;
        int len = draglist.getTileList.cellList.Count;
        int needPage = 0;
        LevelAwardItem cell;
        for (int i = 0; i < len; i++)
        {
            cell = draglist.getTileList.cellList[i] as LevelAwardItem;
            // Stops without scrolling as soon as any cell is missing or has no data yet.
            if (cell == null || cell.bc == null)
                return;

            // The first cell that can be claimed at or below the player's level, or is unreached
            // at or above it, sets the target. With no match, needPage stays 0 and the panel goes
            // to the start.
            if (cell.bc.level <= currentLvl && cell.bc.validate == 1)
            {
                needPage = i;
                break;
            }
            else if (cell.bc.level >= currentLvl && cell.bc.validate == 0)
            {
                needPage = i;
                break;
            }
        }
        // Below index 7 the offset is the index times 130, so index 3 gives 390. From index 7 on,
        // the offset is fixed at 866 and a different spring strength is used.
        if (needPage >= 7)
            SpringPanel.Begin(draglist.uiPanel.gameObject, new Vector3(1, 866, 0), 25);
        else
            SpringPanel.Begin(draglist.uiPanel.gameObject, new Vector3(1, (needPage * 130), 0), 15);
            
    }

    internal void rGetAward(int p)
    {
        int len = draglist.getTileList.cellList.Count;
        LevelAwardItem cell;
        for (int i = 0; i < len; i++)
        {
            // Every cell with the matching level is updated, not just the first one.
            cell = draglist.getTileList.cellList[i] as LevelAwardItem;
            if (cell.bc.level==p)
                cell.rGetAward();
        }
    }
}
