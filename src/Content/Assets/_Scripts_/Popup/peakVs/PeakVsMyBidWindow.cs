/*
 * Shows the player's bets in a popup, one MyBidListCell row per ProtoTravelPeakBet. OnStart builds
 * the UI, which sends the sPeakMyBidInfo request, and then registers the mediator so the
 * rPeakMyBidInfo reply reaches setData. destroy unregisters the mediator by name.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PeakVsMyBidWindow : Window {
    private DragList lstRound;
    private PeakVsMyBidMediator mediator;

    protected override void OnStart() {
        initUI();
        mediator = new PeakVsMyBidMediator(this);
        // The mediator's NAME is fixed, so one instance of this window is served at a time.
        AppFacade.getInstance().RegisterMediator(mediator);
    }

    private void initUI() {
        setSize(615, 298);
        er.depth = -1;
        setBGStyle("cellbg1");

        UICreate.creategroupSprite(content, "defaultBaseboard7", 307, -115, 585, 215, 1, 2, 32, 25);
        UISprite sp = UICreate.createUISprite(content, "defaultBaseboard1", 307, -135);
        sp.SetDimensions(563, 164);
        sp = UICreate.createUISprite(content, "titleBg6", 307, -33);
        sp.SetDimensions(578, 33);

        UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "title_bg", "uiatlas"), 307, 14);
        UIAtlasSimpleBg usb = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "my_bid", "uiatlas"), 307, 16);
        usb.depth = 2;//文字图片

        UICreate.createNormalLabel(content, "场次", 85, -23, 100, 30, 20);
        UICreate.createNormalLabel(content, "下注详情", 345, -23, 100, 30, 20);

        lstRound = new DragList(gameObject, new Vector4(0, -78, 562, 160), DragList.Horizontal, "dragList");
        // Rows are 32 units high and 562 wide, matching the 562-wide list area.
        lstRound.setCell<MyBidListCell>(32, 562, 1, 1, 0);
        lstRound.setLocation(308, -114);
        lstRound.depth = PopupUtil.z + 1;

        AppFacade.getInstance().SendNotification("sPeakMyBidInfo");
    }

    /// <summary>
    /// Bets are copied into a List&lt;object&gt; because the DragList takes untyped items. Every
    /// reply goes through setListData, unlike the rank window, which appends later pages.
    /// </summary>
    public void setData(List<ProtoTravelPeakBet> data) {
        List<object> list = new List<object>();
        for (int i = 0; i < data.Count; i++) list.Add(data[i]);
        lstRound.setListData(list);
    }

    public override void destroy() {
        base.destroy();
        // Removed by NAME after the base teardown so no later reply is routed to this window.
        AppFacade.getInstance().RemoveMediator(PeakVsMyBidMediator.NAME);
    }
}
