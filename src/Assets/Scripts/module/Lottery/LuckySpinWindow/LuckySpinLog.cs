/*
 * Draws the wheel's side area. It shows a remaining-draw count, a charge button that opens
 * PayWindow through menuOpen, and a "server-wide lucky record" text block. Start builds these
 * widgets and attaches a chatLinkEvent to the record label. SetData refreshes the count. SetLog
 * rebuilds the whole record text from a list of ProtoDivineRecord. LuckySpinWindow calls SetData
 * after both the initial info reply and every draw, and calls SetLog when a record message
 * arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class LuckySpinLog : MonoBehaviour
{
    private UILabel lblSpinTime;
    private Button btnCharge;
    private UILabel lblRecord;
    private UILabel lblTitle;
    private UIAtlasSimpleBg chestRecordBg1;
    private void Start()
    {

        gameObject.name = "LuckySpinLog";
        // The plain sprite is only a child of this object and is destroyed with it, so only
        // chestRecordBg1 needs an explicit Clean in OnDestroy.
        UISprite chestRecordBg = UICreate.createUISprite(this.gameObject, "defaultBaseboard6", 840, -306, null, null);
        chestRecordBg.SetDimensions(250, 346);
        chestRecordBg1 = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("LuckySpin", "log", "uiatlas"), 840, -173);
        chestRecordBg1.depth = 4;

        lblSpinTime = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30, 20);
        lblSpinTime.name = "lblSpinTime";
        lblSpinTime.color = new Color32(90, 70, 70, 255);
        lblSpinTime.effectStyle = UILabel.Effect.None;
        lblSpinTime.transform.localPosition = new Vector3(666, -542, 0);
        lblSpinTime.text = "";

        btnCharge = UICreate.createButton(gameObject, "充值", 902, -537, 112, 54, 22);
        btnCharge.onClick = ClickBtn;
        btnCharge.name = "btnCharge";
        btnCharge.styleName = "Button_select_y";
        btnCharge.effectStyle(UILabel.Effect.Outline, new Color(0.87058824f, 0.4392157f, 0f));

        lblRecord = UICreate.createLabel(gameObject, "", 725, -203, 100, 30, 20);
        lblRecord.name = "lblRecord";
        lblRecord.pivot = UIWidget.Pivot.TopLeft;
        // ClampContent keeps text that exceeds the 231x300 box from spilling outside it.
        lblRecord.overflowMethod = UILabel.Overflow.ClampContent;
        lblRecord.spacingY = 0;
        lblRecord.SetDimensions(231, 300);
        lblRecord.effectStyle = UILabel.Effect.None;
        lblRecord.depth = 5;
        lblRecord.fontSize = 18;
        
        // NGUI needs a collider before the label's object can receive touch events, so the label
        // gets one here.
        BoxCollider boxCollider = lblRecord.gameObject.AddComponent<BoxCollider>();
        boxCollider.size = new Vector3(lblRecord.width, lblRecord.height);
        // The pivot is TopLeft, so the collider's centre is moved right by half the width and down
        // by half the height, to (115.5, -150) for a 231x300 label, covering the text area.
        boxCollider.center = new Vector3(lblRecord.width / 2f, lblRecord.height / -2f);
        lblRecord.gameObject.AddComponent<chatLinkEvent>().parent = lblRecord.gameObject;
        lblRecord.gameObject.GetComponent<chatLinkEvent>().SetLuckyList();

        lblTitle = UICreate.createLabel(gameObject, "全服幸运记录", 785, -175, 100, 30, 20);
        lblTitle.effectStyle = UILabel.Effect.None;
        lblTitle.depth = 6;
    }

    public void SetData(int num)
    {

        // The text reads "remaining draws:" followed by num, the left_time field of the reply.
        lblSpinTime.text = string.Format("剩余转盘次数:{0}", num);
    }

    public void SetLog(List<ProtoDivineRecord> list)
    {
        lblRecord.text = "";
        string cont = "";
        // Reverse works in place, so the caller's record_list stays reversed afterwards, and the
        // index i passed to recordSpin counts in that reversed order.
        list.Reverse();
        for (var i = 0; i < list.Count; i++)
        {
            var item = TreasureUtil.recordSpin(list[i], i);
            // Each formatted record is merged into the accumulated text through
            // LanUtil.StringProfile.
            cont = LanUtil.StringProfile(cont, item);
        }
        // Every occurrence of one markup value is swapped for another across the assembled text
        // before it is shown.
        cont = cont.Replace("ff58e5", "f70dd3");
        lblRecord.text = cont;
    }

    public void ClickBtn(GameObject go)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow", 0));
    }

    void OnDestroy()
    {
        if (chestRecordBg1 != null)
        {
            // Only the atlas background needs an explicit Clean; the other widgets are children
            // and go away with this object.
            chestRecordBg1.Clean();
            chestRecordBg1 = null;
        }
    }
}
