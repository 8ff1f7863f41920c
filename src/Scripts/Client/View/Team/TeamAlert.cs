/*
 * Shows a team invite or team application prompt with two buttons. showWindow reads the type, id,
 * name, level and fighting value from a Hashtable, formats the text and fills the labels if
 * OnStart has already built them. OnStart builds the board, corner decorations, a clipped picture,
 * the labels and two buttons named "0" and "1". A button click sends an invite or apply
 * notification that carries its name and the stored id, then closes the window.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class TeamAlert : Window
{
    /// <summary>
    /// Cleared by destroy, so each getInstance call after a close builds a new window.
    /// </summary>
    private static TeamAlert instance;

    private UILabel lblTitle;
    private UILabel lblContent;

    private string title;
    private string txt;

    /// <summary>
    /// 0 sends "sInviteToTeam" and any other value sends "sApplyToTeam"; it also picks the text key
    /// 106130 + type.
    /// </summary>
    private int type;
    private long id;

    protected override void OnStart()
    {
        setSize(515, 307);

        setBGStyle("cellbg1");

        UISprite title1 = UICreate.createUISprite(content, "titleBg6", 257.5f, 16, null, null);
        title1.depth = 3;
        title1.SetDimensions(290, 32);
 
        lblTitle = UICreate.createLabel(title1.gameObject, title, 0, 0, 100, 30, 20);
        lblTitle.pivot = UIWidget.Pivot.Center;
        lblTitle.transform.localPosition = Vector3.zero;
        lblTitle.depth = 4;
        lblTitle.fontSize = 24;
        lblTitle.effectStyle =  UILabel.Effect.Outline;
        lblTitle.effectColor = new Color(52/255f, 17/255f, 31/255f);


        
        UISprite bg=UICreate.createUISprite(content, "defaultBoard1", 257.5f, -82, null, null);
        bg.SetDimensions(481, 161);
        bg.depth = 0;


        UISprite sp = UICreate.createUISprite(bg.gameObject, "flowerDecorate0", 0, 0, null, null);
        sp.SetDimensions(84, 46);
        sp.transform.localScale = new Vector2(-1, -1);
        sp.transform.localEulerAngles = new Vector3(0, 0, 140);
        sp.depth = bg.depth;
        // The four corner sprites use mirrored scales and positions. Here x = 240 - 42 + 6 = 204
        // and y = 80 - 23 + 6 = 63, with integer division on the 481 × 161 board.
        sp.transform.localPosition = new Vector2 (bg.width/2- sp.width/2+6,bg.height/2- sp.height/2+6);

        sp = UICreate.createUISprite(bg.gameObject, "flowerDecorate0", 0, 0, null, null);
        sp.SetDimensions(84, 46);
        sp.transform.localScale = new Vector2(-1, 1);
        sp.transform.localEulerAngles = new Vector3(0, 0, -140);
        sp.depth = bg.depth;
        sp.transform.localPosition = new Vector2 (bg.width/2- sp.width/2+6,-bg.height/2+ sp.height/2-6);

        sp = UICreate.createUISprite(bg.gameObject, "flowerDecorate0", 0, 0, null, null);
        sp.SetDimensions(84, 46);
        sp.transform.localEulerAngles = new Vector3(0, 0, 140);
        sp.depth = bg.depth;
        sp.transform.localPosition = new Vector2 (-bg.width/2+ sp.width/2-6,-bg.height/2+ sp.height/2-6);

        sp = UICreate.createUISprite(bg.gameObject, "flowerDecorate1", 0, 0, null, null);
        sp.SetDimensions(32, 25);

        sp.depth = bg.depth;
        sp.transform.localPosition = new Vector2(bg.width/2-sp.width/2, -bg.height/2+ sp.height/2);

        sp = UICreate.createUISprite(bg.gameObject, "flowerDecorate1", 0, 0, null, null);
        sp.SetDimensions(32, 25);
        sp.transform.localScale = new Vector2(-1, -1);
        sp.depth = bg.depth;
        sp.transform.localPosition = new Vector2(-bg.width/2+sp.width/2, bg.height/2- sp.height/2);

  



        // The clip panel matches the board's 481 × 161 size, so the picture placed in it is cut at
        // the board's edges.
        UIPanel panel =NGUITools.AddChild<UIPanel>(bg.gameObject);
        panel.clipping = UIDrawCall.Clipping.SoftClip;
        panel.baseClipRegion = new Vector4(0, 0, 481, 161);
        panel.depth=getParentDepth()+2;

        sp = UICreate.createUISprite(panel.gameObject, "flowerDragon", -180, -22, null, null);
        sp.transform.localScale = new Vector3(-1, 1,1);
        sp.depth = bg.depth;

        lblContent = UICreate.createLabel(content, txt, 0, 0, 100, 30, 20);
        lblContent.pivot = UIWidget.Pivot.Center;
        lblContent.depth = 3;
        lblContent.fontSize = 25;
        lblContent.spacingY = 25;
        lblContent.transform.localPosition = new Vector3(257.5f, -85);
        lblContent.effectStyle = UILabel.Effect.Outline;
        lblContent.effectColor = new Color(52 / 255f, 17 / 255f, 31 / 255f);

        UILabel lblInfo3 = UICreate.createBlackLabel(content, LanUtil.getValue("106135"), 100, -232, 100, 30, 20);
        lblInfo3.depth = 1;
        lblInfo3.fontSize = 18;
        

        for (int i = 0; i < 2; i++)
        {
            // i = 0 takes text key 106134 and i = 1 takes 106133.
            Button btn0 = UICreate.createButton(content, LanUtil.getValue(106134 - i), 0, 0, 96, 53, 22);

            // The button name "0" or "1" is sent as data["type"] in onBtnClick.
            btn0.name = i.ToString();
            // The buttons sit at offsets -117 and +124 from w / 2.
            btn0.setLocation(w / 2 + (i == 1 ? 124 : -117), -195, -10);
            btn0.isClickSound = true;
            btn0.onClick = onBtnClick;
            btn0.setDepth(1);
        }
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        updateReaderQ(3420);
        setPanelLocation(new Vector3(0, 0, -150));
        setLocation(-w / 2, h / 2, -400);
    }

    /// <summary>
    /// Splits lvl into thousands and remainder. For example, 2045 gives p1 2 and p2 45 with key
    /// 110215, and 45 gives p2 45 with key 110216.
    /// </summary>
    public string Change(int lvl)
    {
        int p1 = lvl / 1000;
        int p2 = lvl % 1000;
        if (p1 > 0)
        {
            return string.Format(LanUtil.getValue(110215), p1, p2);
        }
        else
        {
            return string.Format(LanUtil.getValue(110216), p2);
        }
    }
    public void showWindow(Hashtable data)
    {
        show();

        // The unboxing casts need int, long, string and int values exactly, or they throw
        // InvalidCastException.
        type = (int)data["type"];
        id = (long)data["id"];
        title = (string)data["name"];
        int lvl = (int)data["lvl"];

        txt = string.Format(LanUtil.getValue(106130 + type), Change(lvl), data["fighting"]);

        // If OnStart has not run yet, it builds the labels from title and txt instead.
        if (lblTitle != null) lblTitle.text = title;
        if (lblContent != null) lblContent.text = txt;
    }

    private void onBtnClick(GameObject go)
    {
        Hashtable data = new Hashtable();

        // data["type"] holds the clicked button's name as a string, not the window's type.
        data["type"] = go.name;
        data["id"] = id;

        AppFacade.getInstance().SendNotification(type == 0 ? "sInviteToTeam" : "sApplyToTeam", data);
        destroy();
    }

    public override void destroy()
    {
        instance = null;
        base.destroy();
    }

    public static TeamAlert getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<TeamAlert>();
            go.name = "myAlert";
        }
        return instance;
    }

}
