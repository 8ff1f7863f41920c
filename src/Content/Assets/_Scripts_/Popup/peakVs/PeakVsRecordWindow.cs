/*
 * Shows the team's match record in a popup, one RecordListCell per entry of
 * military_exploits_list, and a red elimination notice under the list. initUI sends sPeakMyRecord;
 * OnStart then registers the mediator, which passes the rPeakMyRecord reply to setData. destroy
 * unregisters the mediator by name.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PeakVsRecordWindow : Window {
    private DragList lblRecord;
    private UILabel lblResult;
    private PeakVsRecordMediator mediator;

    protected override void OnStart() {
        initUI();
        mediator = new PeakVsRecordMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
    }
    
    private void initUI() {
        setSize(615, 395);
        er.depth = -1;
        setBGStyle("cellbg1");

        UICreate.creategroupSprite(content, "defaultBaseboard7", 307, -163, 581, 311, 1, 2, 32, 25);
        UISprite sp = UICreate.createUISprite(content, "defaultBaseboard1", 307, -165);
        sp.SetDimensions(563, 225);
        sp = UICreate.createUISprite(content, "titleBg6", 307, -33);
        sp.SetDimensions(578, 33);

        UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "title_bg", "uiatlas"), 307, 14);
        UIAtlasSimpleBg usb = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "my_score", "uiatlas"), 307, 16);
        usb.depth = 2;//文字图片

        UICreate.createNormalLabel(content, "场次", 83, -23, 100, 30, 20);
        UICreate.createNormalLabel(content, "对手", 222, -23, 100, 30, 20);
        UICreate.createNormalLabel(content, "比分", 352, -23, 100, 30, 20);
        UICreate.createNormalLabel(content, "结果", 490, -23, 100, 30, 20);

        // Hidden until setData sees is_knockout equal to 1.
        lblResult = UICreate.createNormalLabel(content, "您的战队已被淘汰", 207, -290, 230, 30, 24);
        lblResult.color = Color.red;
        lblResult.gameObject.SetActive(false);

        lblRecord = new DragList(gameObject, new Vector4(0, -100, 562, 210), DragList.Horizontal, "dragList");
        // Rows are 33 units high and 562 wide.
        lblRecord.setCell<RecordListCell>(33, 562, 1, 1, 0);
        lblRecord.setLocation(308, -120);
        lblRecord.depth = PopupUtil.z + 1;

        AppFacade.getInstance().SendNotification("sPeakMyRecord");
    }

    /// <summary>
    /// data must be non-null because its list is read directly. Entries are copied into a
    /// List&lt;object&gt; for the DragList.
    /// </summary>
    public void setData(Proto50101520 data) {
        List<object> l = new List<object>();
        for (int i = 0; i < data.military_exploits_list.Count; i++)
            l.Add(data.military_exploits_list[i]);
        lblRecord.setListData(l);
        // Dragging is enabled only above six rows: 6 entries stay fixed, 7 become scrollable.
        lblRecord.dragable(l.Count > 6);
        // Any is_knockout value other than 1 hides the notice again.
        lblResult.gameObject.SetActive(data.is_knockout == 1);
    }

    public override void destroy() {
        base.destroy();
        AppFacade.getInstance().RemoveMediator(PeakVsRecordMediator.NAME);
    }
}
