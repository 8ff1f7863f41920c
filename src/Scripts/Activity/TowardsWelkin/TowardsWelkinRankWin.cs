/*
 * Shows the activity's ranking window. OnStart registers the mediator, builds the layout and only
 * then requests the ranking. The reply reaches SetData through the mediator, and SetData fills the
 * scrolling list and the player's own row from TowardsWelkinVO. destroy removes the mediator and
 * releases the activity's atlas. The vote button closes this window and opens the main activity
 * window.
 */
using Proto;
using AssemblyCSharp;


public class TowardsWelkinRankWin : Window
{
    private TowardsWelkinRankMediator mediator;
    private UILabel titleLabel;

    private UISprite ranktitleBg;
    private UISprite rankBg;  //背景板
    private UISprite titleBg;  // 标题栏

    private UISprite cellTitleBg;
    private UILabel rankTitle;
    private UILabel nameTitle;
    private UILabel prestigeTitle;
    private UILabel timeTitle;

    private Button voteBtn;  //前往挑战
    private UISprite myRankBg;
    private DragList dragList;  //排名玩家列表
    private TwRankingCell myRanking;  //我的排名

    protected override void OnStart()
    {
        // The mediator is registered before the request is sent, so the reply notification has a
        // receiver.
        mediator = new TowardsWelkinRankMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        setSize(630, 500);
        setBGStyle("cellbg1");
        gameObject.name = "TowardsWelkinRankWin";
        InitUI();
        // Sent last because SetData uses dragList and myRanking, which must already exist when the
        // reply arrives.
        AppFacade.getInstance().SendNotification("s_GetWelkinRankInfo");
    }

    private void InitUI()
    {
        ranktitleBg = UICreate.createUISprite(content, "titleBg4", 315, 18);
        ranktitleBg.name = "ranktitleBg";
        ranktitleBg.SetDimensions(440, 35);
        ranktitleBg.depth = 0;
        titleLabel = UICreate.createLabel(content, LanUtil.getValue(107599), 0, 0, 100, 30, 20);
        titleLabel.depth = 3;
        titleLabel.pivot = UIWidget.Pivot.Center;
        titleLabel.fontSize = 24;
        titleLabel.name = "titleLabel";
        titleLabel.transform.localPosition = new UnityEngine.Vector3(315, 17);

        rankBg = UICreate.createUISprite(content, "defaultBoard1", 317, -186);
        rankBg.name = "rankBg";
        rankBg.SetDimensions(594, 376);
        rankBg.depth = 0;

        cellTitleBg = UICreate.createUISprite(content, "titleBg6", 314, -23);
        cellTitleBg.name = "cellTitleBg";
        cellTitleBg.SetDimensions(565, 40);
        cellTitleBg.depth = 2;

        rankTitle = UICreate.createLabel(content, LanUtil.getValue(107586), 0, 0, 100, 30, 20);//排名
        rankTitle.depth = 3;
        rankTitle.name = "rankTitle";
        rankTitle.transform.localPosition = new UnityEngine.Vector3(75, -23f, 0);
        rankTitle.effectStyle = UILabel.Effect.None;
        rankTitle.fontSize = 20;
        LanUtil.ChangeToLabel(rankTitle, content);

        nameTitle = UICreate.createLabel(content, LanUtil.getValue(107600), 0, 0, 100, 30, 20);//玩家名字
        nameTitle.depth = 3;
        nameTitle.name = "nameTitle";
        nameTitle.transform.localPosition = new UnityEngine.Vector3(200, -23f, 0);
        nameTitle.effectStyle = UILabel.Effect.None;
        nameTitle.fontSize = 20;

        prestigeTitle = UICreate.createLabel(content, LanUtil.getValue(107601), 0, 0, 100, 30, 20);//声望
        prestigeTitle.depth = 3;
        prestigeTitle.name = "prestigeTitle";
        prestigeTitle.transform.localPosition = new UnityEngine.Vector3(365, -23f, 0);
        prestigeTitle.effectStyle = UILabel.Effect.None;
        prestigeTitle.fontSize = 20;

        timeTitle = UICreate.createLabel(content, LanUtil.getValue(107602), 0, 0, 100, 30, 20);//胜利总时间
        timeTitle.depth = 3;
        timeTitle.name = "timeTitle";
        timeTitle.transform.localPosition = new UnityEngine.Vector3(480, -23f, 0);
        timeTitle.effectStyle = UILabel.Effect.None;
        timeTitle.fontSize = 20;

        voteBtn = UICreate.createButton(content, LanUtil.getValue(107587), 315, -410, 125, 54, 24);//我要挑战
        voteBtn.name = "voteBtn";
        voteBtn.onClick = OnCheckVote;

        // Scrolling list of rank rows; each row is a TwRankingCell set up on the next line.
        dragList = new DragList(content, new UnityEngine.Vector4(75, -184, 570, 280), DragList.Horizontal, "VoteList");
        dragList.setCell<TwRankingCell>(40, 550, 1, 1, 80, -60);
        dragList.setLocation(240, -5, -1);
        dragList.setBarVisible(false);
        // Takes a fresh popup depth so the list draws within this window's layering.
        dragList.depth = PopupUtil.getNewDepth();

        myRankBg = UICreate.createUISprite(content, "defaultBoard4", 317, -352);
        myRankBg.type = UISprite.Type.Sliced;
        myRankBg.name = "myRankBg";
        myRankBg.SetDimensions(597, 45);
        myRankBg.depth = 2;

        // The player's own row is a separate cell under the list. It is filled by SetMySelfData,
        // not by the list data.
        myRanking = UICreate.createGameObject(content, 240, -290).AddComponent<TwRankingCell>();
        myRanking.name = "myRanking";
    }

    private void OnCheckVote(UnityEngine.GameObject go)
    {
        // This window is destroyed, which also removes its mediator, before the activity window is
        // opened.
        destroy();
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinWindow", 0, 1, null));
    }

    internal void SetData()
    {
        dragList.setListData(TowardsWelkinVO.rankingData);
        // myRank keeps whatever the proxy last stored; it is not reset when no row matched.
        myRanking.SetMySelfData(TowardsWelkinVO.myRank);
    }

    public override void destroy()
    {
        // The base window is destroyed first, then the list and own-row cell are released and
        // their fields cleared.
        base.destroy();
        if (titleBg != null)
        {
            titleBg = null;
        }

        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }

        if (myRanking != null)
        {
            myRanking.clean();
            myRanking = null;
        }

        // The mediator is removed by name, so later ranking replies no longer call SetData on this
        // destroyed window.
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("TowardsWelkin", "uiatlas"));
    }
}
