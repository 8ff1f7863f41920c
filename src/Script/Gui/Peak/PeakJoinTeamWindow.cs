/*
 * Shows a paged list of teams the player can join. Opening the window builds the UI, asks for the
 * first page with "sPeakTeamList" and {0, 0}, and registers its mediator, which later feeds
 * replies into setData. Each reply is appended to a cached list; the checkbox rebuilds the display
 * from that cache, and the list's next-page callback requests more with {1, filter}. destroy
 * removes the mediator by name.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PeakJoinTeamWindow : Window
{
    protected override void OnStart()
    {
        initUI();
        this.mediator = new PeakJoinTeamMediator(this);
        AppFacade.getInstance().RegisterMediator(this.mediator);
    }

    private DragList lstTeam;
    private CheckBox chkBox;
    private PeakJoinTeamMediator mediator;
    private List<ProtoTravelTeam> data;

    private void initUI()
    {
        this.setSize(689, 449);
        this.gameObject.AddComponent<UIPanel>().depth = -1;
        this.setBGStyle("cellbg1");

        //大图片底板
        UICreate.creategroupSprite(this.content, "defaultBaseboard7", 345, -180, 653, 337, 1, 2);
        //底板
        UISprite baseboardup = UICreate.createUISprite(content, "defaultBaseboard3", 345, -196);
        baseboardup.SetDimensions(633, 283);
        //标题底板
        UISprite titleBg = UICreate.createUISprite(this.content, "titleBg6", 345, -39);
        titleBg.SetDimensions(650, 33);
        //标题
        UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "title_bg", "uiatlas"), 345, 14, 1, 1);
        UISprite tmp = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "join_team", "uiatlas"), 345, 16, 1, 1);
        tmp.depth = 2;

        UICreate.createNormalLabel(content, "战队名", 63, -30, 130, 30, 20);
        UICreate.createNormalLabel(content, "战队队长", 173, -30, 130, 30, 20);
        UICreate.createNormalLabel(content, "平均战力", 313, -30, 130, 30, 20);
        UICreate.createNormalLabel(content, "战队人数", 448, -30, 130, 30, 20);
        UICreate.createNormalLabel(content, "操作", 580, -30, 130, 30, 20);

        lstTeam = new DragList(base.gameObject, new Vector4(0, -115, 635, 273), DragList.Horizontal, "dragList");
        lstTeam.setCell<JoinTeamListCell>(45, 635);
        lstTeam.setLocation(341, -131);
        lstTeam.isNeedToLoadNextData = true;                     //是否加载下一页数据
        lstTeam.autoRefreshNextPageCallBack = refreshCallBack;
        lstTeam.setAutoRefreshPos(323, -435);
        lstTeam.depth = PopupUtil.z + 1;

        chkBox = UICreate.createCheckBox(content, "只显示未满人的战队", 42, -366);
        chkBox.setLabelColor(new Color(90.0f / 255.0f, 70.0f / 255.0f, 70.0f / 255.0f));
        chkBox.setLabelEffect(UILabel.Effect.None);
        chkBox.onSelect = onSelect;

        AppFacade.getInstance().SendNotification("sPeakTeamList", new List<object> { 0, 0 });
    }

    public void setData(List<ProtoTravelTeam> data)
    {
        // The first reply is copied into the cache; later replies are appended, except when
        // onSelect passes the cache itself back in, which would otherwise duplicate it.
        if (this.data == null)
            this.data = new List<ProtoTravelTeam>(data);
        else if (data != this.data)
            this.data.AddRange(data);

        List<object> disData = new List<object>();

        // Only the incoming list is filtered; with the box ticked, teams whose teamer_amount is 3
        // are skipped.
        for (int i = 0; i < data.Count; ++i)
        {
            if (chkBox.Selected && data[i].teamer_amount == 3)
            {
                continue;
            }
            disData.Add(data[i]);
        }

        // An empty list has its data set; otherwise the rows are appended as a new page.
        if (lstTeam.list.items.Count == 0)
            lstTeam.setListData(disData);
        else
            lstTeam.addNewData(disData);
    }

    public void update()
    {
        for (int i = 0; i < lstTeam.list.cellList.Count; i++)
        {
            (lstTeam.list.cellList[i] as JoinTeamListCell).update();
        }
    }

    void refreshCallBack()
    {
        // The second value carries the checkbox state, 1 when ticked, so further pages follow the
        // filter.
        AppFacade.getInstance().SendNotification("sPeakTeamList", new List<object> { 1, (chkBox.Selected ? 1 : 0) });
    }

    void onSelect(CheckBox box, bool state)
    {
        if (data == null)
            return;
        // Clearing the items makes setData take the setListData path and redraw the whole cache
        // under the new filter; before the first reply nothing happens.
        lstTeam.list.items.Clear();
        setData(data);
    }

    public override void destroy()
    {
        base.destroy();
        AppFacade.getInstance().RemoveMediator(PeakJoinTeamMediator.NAME);
    }
}
