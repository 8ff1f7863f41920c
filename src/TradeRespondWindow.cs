/*
 * Shows the dialog where a player accepts or rejects an incoming trade request. getInstance
 * creates one window on a new GameObject, and showWindow stores the requester's name and shows the
 * window. OnStart builds the labels and buttons. Accepting sends sRespondTradeRequest with 1;
 * rejecting, by button or by the close button, sends it with 0. Either way the window then closes.
 */
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 交易请求界面
/// </summary>
public class TradeRespondWindow : Window
{
    /// <summary>
    /// Created lazily by getInstance and kept for reuse.
    /// </summary>
    private static TradeRespondWindow instance;
    private string name = "";
    protected override void OnStart()
    {
        initUI();
    }

    private void initUI()
    {
        //设置窗口大小
        background.atlas = MyUISettings.atlas3;
        background.spriteName = "cellbg1";
        setSize(392, 230);
        UISprite board = UICreate.createUISprite(content, "defaultBoard6", 195, -33, null, null);
        board.SetDimensions(345, 127);
        UISprite title_bg = UICreate.createUISprite(content, "titleBg6", 200, 11, null, null);
        title_bg.SetDimensions(300, 35);
        title_bg.depth = 1;
        UILabel title = UICreate.createLabel(content, LanUtil.getValue(110105), 150, 11, 100, 30, 20);
        title.depth = 2;
        title.name = "lblTitle";
        title.effectStyle = UILabel.Effect.Outline;
        title.effectColor = new Color(147.0f / 255, 45.0f / 255, 205.0f / 255);
        title.fontSize = 22;
        UILabel lblContent = UICreate.createLabel(content, "", 65, -51, 100, 30, 20);
        lblContent.name = "lblRequest";
        lblContent.depth = 2;
        lblContent.effectStyle = UILabel.Effect.None;
        lblContent.color = Color.white;
        lblContent.fontSize = 22;
        // The name is formatted into this text only when initUI runs, so showWindow must have set
        // it before that.
        lblContent.text = string.Format(LanUtil.getValue(110106), name);
        lblContent.spacingY = 10;
        lblContent.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblContent.SetDimensions(274, 60);
        //Accept
        Button btnOK = UICreate.createButton(content, LanUtil.getValue(101023), 110, -135, 125, 54, 22);
        btnOK.setSize(105, 50);
        btnOK.name = "btnOK";
        btnOK.onClick = delegate(GameObject go)
        {
            AppFacade.getInstance().SendNotification("sRespondTradeRequest", 1);
            onClose(null);
        };
        //Reject
        Button btnNo = UICreate.createButton(content, LanUtil.getValue(101024), 274, -135, 125, 54, 22);
        btnNo.setSize(105, 50);
        btnNo.name = "btnNO";
        btnNo.onClick = reject;
        // The window's close button also goes to reject, so dismissing the dialog counts as a
        // refusal.
        btnClose.onClick = reject;
     }

    public void showWindow(string name)
    {
        this.name = name;
        show();
    }

    private void reject(GameObject go)
    {
        AppFacade.getInstance().SendNotification("sRespondTradeRequest", 0);
        onClose(go);
    }

    public override void destroy()
    {
        base.destroy();
    }


    public static TradeRespondWindow getInstance()
    {
        // The GameObject is created only once; later calls return the same component.
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<TradeRespondWindow>();
            go.name = "TradeRespondWindow";
        }
        return instance;
    }
}
