/*
 * Shows a paged team-worth ranking in a popup. initUI requests the first page with sPeakWorthRank
 * and body 0. The list's auto-refresh callback requests further pages with body 1. Each reply
 * comes back through the registered mediator to setData, which fills the list on the first page
 * and appends later ones. destroy unregisters the mediator by name.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PeakVsRankWindow : Window {
    private DragList lstRank;
    private PeakVsRankMediator mediator;

    protected override void OnStart() {
        initUI();
        mediator = new PeakVsRankMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
    }

    private void initUI() {
        setSize(615, 455);
        er.depth = -1;
        setBGStyle("cellbg1");

        UICreate.creategroupSprite(content, "defaultBaseboard7", 307, -195, 1, 1, 1, 2, 32, 25).SetDimensions(580, 370);
        UISprite sp = UICreate.createUISprite(content, "defaultBaseboard1", 307, -210);
        sp.SetDimensions(562, 310);
        sp = UICreate.createUISprite(content, "titleBg6", 307, -33);
        sp.SetDimensions(578, 35);

        UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "title_bg", "uiatlas"), 307, 14);
        UIAtlasSimpleBg usb = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "rank", "uiatlas"), 307, 16);
        usb.depth = 2;//文字图片

        UICreate.createNormalLabel(content, "身价名次", 65, -23, 100, 30, 20);
        UICreate.createNormalLabel(content, "战队", 220, -23, 100, 30, 20);
        UICreate.createNormalLabel(content, "平均战斗力", 332, -23, 100, 30, 20);
        UICreate.createNormalLabel(content, "身价", 496, -23, 100, 30, 20);

        lstRank = new DragList(gameObject, new Vector4(0, -141, 565, 321), DragList.Horizontal, "dragList");
        lstRank.setCell<RankListCell>(32, 562, 1, 1, 0);
        lstRank.setLocation(308, -124);
        // These three settings let the list call refreshCallBack when it needs more rows, using
        // the given refresh position.
        lstRank.isNeedToLoadNextData = true;
        lstRank.autoRefreshNextPageCallBack = refreshCallBack;
        lstRank.setAutoRefreshPos(211, -421);
        lstRank.depth = PopupUtil.z + 1;

        // Body 0 asks for the first page; refreshCallBack sends 1 for the following pages.
        AppFacade.getInstance().SendNotification("sPeakWorthRank", 0);
    }

    public void setData(List<ProtoTravPeakWorth> data) {
        List<object> list = new List<object>();
        for (int i = 0; i < data.Count; i++) list.Add(data[i]);
        // An empty list takes the first reply as its data, and every later reply is appended. This
        // relies on the first page arriving before any refresh.
        if (lstRank.list.items.Count == 0) lstRank.setListData(list);
        else lstRank.addNewData(list);
        // Dragging is enabled only above nine rows. For example, a first page of 8 stays fixed,
        // and after another 10 rows are appended, 18 rows become scrollable.
        lstRank.dragable(lstRank.list.items.Count > 9);
    }

    public void refreshCallBack() {
        // Called by the DragList when it wants the next page; the reply comes back through
        // setData.
        AppFacade.getInstance().SendNotification("sPeakWorthRank", 1);
    }

    public override void destroy() {
        base.destroy();
        AppFacade.getInstance().RemoveMediator(PeakVsRankMediator.NAME);
    }
}
