/*
 * Shows a reward tip window: a title bar, a decorated board, an item icon, a line of tip text and
 * a button that opens the shop. OnStart builds the widgets through InitUI. showWindow stores the
 * item id and tip, then fills them in on a short delay through SetData. The decorative flowers sit
 * at the corners of the central board and are laid out from its size. Instance builds the
 * component on demand on a new GameObject.
 */
using UnityEngine;
using AssemblyCSharp;
using System;

public class NewBieTips : Window {
    /// <summary>
    /// Public static values: TIP becomes the tip label's first text in InitUI; ID is not read in
    /// this class.
    /// </summary>
    public static string ID="";
    public static string TIP="";
    private UISprite titlebg;
    private UILabel m_label;
    private UISprite all_bg;
    private Button m_button;
    private UILabel m_tips_text;
    protected ToolImage award;
    private String id;
    private String tip;
    private static NewBieTips m_instance;

    protected override void OnStart()
    {
        InitUI();
    }

    private void InitUI() {
        setSize(371, 273);
        titlebg = UICreate.createUISprite(gameObject, "titleBg6");
        titlebg.SetDimensions(268, 32);
        titlebg.transform.localPosition = new Vector3(185.5f, -30f, 0);

        setBGStyle("cellbg1");
        m_label = UICreate.createLabel(gameObject, LanUtil.getValue(110345), 120, -30, 100, 30, 20);
        m_label.fontSize = 22;
        m_label.effectStyle = UILabel.Effect.OutlineNoBlackEffect;
        m_label.effectColor = new Color32(0x93, 0x2D, 0xCD, 255);
		
        m_tips_text = UICreate.createLabel(gameObject, TIP, 53, -165,100, 30, 20);
        m_tips_text.pivot = UIWidget.Pivot.Center;
        m_tips_text.transform.localPosition = new Vector2(185.5f, -165);
        m_tips_text.fontSize = 20;
        m_tips_text.effectStyle=UILabel.Effect.None;

        award = UICreate.create<ToolImage>(gameObject);
        award.cellType = 12;
        award.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        award.setLocation(185.5f, -100f, 0);

        all_bg = UICreate.createUISprite(gameObject, "defaultBoard1");
        all_bg.SetDimensions(328, 146);
        all_bg.transform.localPosition = new Vector3(185.5f, -120,0);

        // Large flowers sit 6 px past the board corners. With a 328x146 board and 84x46 sprite, x
        // = 164 - 42 + 6 = 128 and y = 73 - 23 + 6 = 56. Mirroring the scale and rotating by ±140°
        // turns each copy to face its corner.
        UISprite c_sprite = UICreate.createUISprite(all_bg.gameObject, "flowerDecorate0");
        c_sprite.SetDimensions(84, 46);
        c_sprite.transform.localScale = new Vector2(-1f, -1f);
        c_sprite.transform.localEulerAngles = new Vector3(0, 0, 140);
        c_sprite.depth = all_bg.depth;
        c_sprite.transform.localPosition = (Vector2)new Vector2(all_bg.width/2-c_sprite.width/2 + 6, all_bg.height/2-c_sprite.height/2 + 6);
        c_sprite = UICreate.createUISprite(all_bg.gameObject, "flowerDecorate0");
        c_sprite.SetDimensions(84, 46);
        c_sprite.transform.localScale = new Vector2(-1f, 1f);
        c_sprite.transform.localEulerAngles = new Vector3(0, 0, -140);
        c_sprite.depth = all_bg.depth;
        c_sprite.transform.localPosition = (Vector2)new Vector2(all_bg.width/2-c_sprite.width/2 + 6, - all_bg.height/2+c_sprite.height/2 - 6);
        c_sprite = UICreate.createUISprite(all_bg.gameObject, "flowerDecorate0");
        c_sprite.SetDimensions(84, 46);
        c_sprite.transform.localEulerAngles = new Vector3(0, 0, 140);
        c_sprite.depth = all_bg.depth;
        c_sprite.transform.localPosition = (Vector2)new Vector2(-all_bg.width/2 + c_sprite.width/2 - 6, -all_bg.height/2+c_sprite.height/2 - 6);

        // The small flowers sit flush inside the bottom-right and top-left corners, with no 6 px
        // offset.
        c_sprite = UICreate.createUISprite(all_bg.gameObject, "flowerDecorate1");
        c_sprite.SetDimensions(32, 25);
        c_sprite.depth = all_bg.depth;
        c_sprite.transform.localPosition = (Vector2)new Vector2(all_bg.width/2-c_sprite.width/2, -all_bg.height/2+c_sprite.height/2);
        c_sprite = UICreate.createUISprite(all_bg.gameObject, "flowerDecorate1");
        c_sprite.SetDimensions(32, 25);
        c_sprite.transform.localScale = new Vector2(-1f, -1f);
        c_sprite.depth = all_bg.depth;
        c_sprite.transform.localPosition = (Vector2)new Vector2(-all_bg.width/2+c_sprite.width/2, all_bg.height/2-c_sprite.height/2);

        m_button = UICreate.createButton(gameObject, LanUtil.getValue(110346), 185, -225, 125, 54, 22);
        m_button.transform.localPosition = new Vector2(185.5f, -225);
        m_button.setSize(102,47);
        m_button.onClick = Click;
        m_button.effectStyle(UILabel.Effect.None,new Color(0,0,0));
    }

    private void Click(GameObject go){
        // The shop request is sent before the window is destroyed.
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("shop", 0, 0, null));
        destroy();
    }
    
    public void showWindow(String _id,string _tip){
        base.show ();
        id = _id;
        tip = _tip;
        // SetData writes to m_tips_text and award, which exist only after OnStart has built them;
        // the 0.1s delay gives that time to happen.
        Invoke("SetData",0.1f);
    }
    private void SetData()
    {
        m_tips_text.text = tip;
        ToolVO vo = new ToolVO();
        // The id is turned into the item shown by the award cell through MoreUtil.PackVo.
        vo = MoreUtil.PackVo(id);
        award.Value =vo;
        
    }
    
    public override void destroy()
    {
        base.destroy();
    }

    public static NewBieTips Instance
    {
        get{
            // m_instance is never cleared in this class, so later calls return the same component.
            if (m_instance==null)
            {
                GameObject g= new GameObject();
                m_instance = g.AddComponent<NewBieTips>();
            }
            return m_instance;
        }
    }
}
