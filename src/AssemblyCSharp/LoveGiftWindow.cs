/*
 * Window for a recharge-target reward: it shows current versus target recharge, up to five reward
 * icons, and one button. OnStart builds the UI, sends "sLoveGiftInfo" and registers
 * LoveGiftMediator, through which replies reach setData. setData sets isCanDraw, and onDrawClick
 * reads it to choose between claiming the reward and going to recharge. refreshData repeats the
 * info request; the mediator triggers it on "updateGold". destroy removes the mediator by name
 * before the base teardown.
 */
using AssemblyCSharp;
using Proto;
using System.Collections.Generic;
using UnityEngine;

public class LoveGiftWindow : Window
{
    /// <summary>
    /// Grid backgrounds created under each icon in initUI.
    /// </summary>
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    private SimpleBg bg;
    private CustomInlayButton closeBtn;
    private CustomInlayButton btnDrawAward;
    private UILabel lblTips;
    private UILabel lblProgress;
    private UILabel getRule;
    private bool isCanDraw;
    /// <summary>
    /// Five icon slots, created hidden in initUI and filled and shown by index in setData.
    /// </summary>
    private List<ToolImage> imageList = new List<ToolImage>();
    private List<UIAtlasSimpleBg> girdList = new List<UIAtlasSimpleBg>();
	/// <summary>
	/// Effects from the latest setData; they are destroyed at the start of the next call so
	/// highlights do not pile up.
	/// </summary>
	private List<UIEffect> effectlist =new List<UIEffect>();
    protected override void OnStart()
    {
        this.initUI();
        AppFacade.getInstance().SendNotification("sLoveGiftInfo", null, null);
        AppFacade.getInstance().RegisterMediator(new LoveGiftMediator(this));
        base.setSize(1038, 598);
    }

    private void initUI()
    {
        // The base window's own close controls are hidden; closeBtn below replaces them.
        this.er.gameObject.SetActive(false);
        this.btnClose.gameObject.SetActive(false);
        this.closeBtn = UICreate.createCustomInlayButton(this.content, "closeBtn", "closebtn_up", "closebtn_press", "", 
            769, -145, new UIEventListener.VoidDelegate(this.OnCloseClick), "MyUISettings");
		this.closeBtn.setDepth(10);

        this.bg = UICreate.createSimpleBg(this.imageContain, UrlManager.GetImagesPath("others/loveGift.png"), 460, -273,0,0,0);
        
        this.lblTips = UICreate.createLabel(this.content, "", 0x1a1, -255, 100, 30, 20);
		lblTips.depth = 1;
		lblTips.pivot = UIWidget.Pivot.Center;
		lblTips.transform.localPosition = new Vector3(574,-265,0);
		this.lblTips.applyGradient = true;
		this.lblTips.gradientTop = new Color(250f/255f, 249f/255f, 221f/255f);
		this.lblTips.gradientBottom = new Color(194f/255f, 235f/255f, 120f/255f);
		this.lblTips.effectStyle = UILabel.Effect.None; 

        lblTips.overflowMethod = UILabel.Overflow.ShrinkContent;
        // ShrinkContent in a 47x24 box makes long target values shrink instead of overflowing.
        lblTips.SetDimensions(47, 24);

        this.lblProgress = UICreate.createLabel(this.content, "[00ff00]当前充值额度：[-]", 0x10c, -417, 100, 30, 20);
        this.lblProgress.pivot = UIWidget.Pivot.Right;
        lblProgress.transform.localPosition = new Vector3(500,-417, 0);

        this.btnDrawAward = UICreate.createCustomInlayButton(this.content, "chargeBtn", "chargeBtn", "btn_select", "btn_enabled", 0x247, -417, new UIEventListener.VoidDelegate(this.onDrawClick), "firstCharge", false);
        this.btnDrawAward.gameObject.AddComponent<ButtonAvailableUtil>();
        this.btnDrawAward.setSize(0x99, 0x37);
        this.btnDrawAward.name = "btnDrawAward";
        this.btnDrawAward.fontSize = 0x18;
        this.btnDrawAward.setText(LanUtil.getValue(100905), true);
        this.btnDrawAward.setTextlabelColor(Color.white);
        this.btnDrawAward.setTextlabelPosition(Vector3.zero);
        this.btnDrawAward.setDepth(1);

        this.getRule = UICreate.CreateUnderlineLabel(this.content, LanUtil.getValue(110477), 700, -430, new UIEventListener.VoidDelegate(this.OnTipsClick), 100, 30, 20);
        this.getRule.name = "getRule";
        this.getRule.depth = 3;

        for (int i = 0; i < 5; i++)
        {
            ToolImage image = UICreate.create<ToolImage>(this.content, 0f, 0f, 0f);
			image.name = "itemImage" + i.ToString("D2");
            image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            // Slots step 84.75 to the right: x = 414, 498.75, 583.5, 668.25, 753.
            image.setLocation(414f + (i * 84.75f), -335, 0);
            image.ShowSingleGrid = false;
            image.cellType = 12;
            image.setPackImageDepth(2);
            // Hidden until setData fills the slot; slots beyond the received item count stay
            // hidden.
            image.gameObject.SetActive(false);
            this.imageList.Add(image);
        
            UIAtlasSimpleBg simpleBg = UICreate.createUIAtlasSimpleBg(image.gameObject, UrlManager.ModuleAtlasPath("treasure", "small_grid", "uiatlas"), 0, 0, 1, 1, 0f);
			simpleBg.depth = 1;
            this.cleanList.Add(simpleBg);
        }
    }

    private void onDrawClick(GameObject go)
    {
        // isCanDraw is false until the first setData, so an early click takes the recharge path.
        if (this.isCanDraw)
            AppFacade.getInstance().SendNotification("sDrawLoveGift", null, null);
        else
        {
            if (MainWinUtil.isOpenCharge) {
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow", 0, 0, null));
            } else {
                OperateAlert.getInstance().show(LanUtil.getValue("105709"));
            }
        }
    }

    private void OnCloseClick(GameObject go)
    {
        this.destroy();
    }

    private void OnTipsClick(GameObject go)
    {
        TipsPanel.getInstance().ShowWindow(LanUtil.getValue(105802), "", 350, 230, 20, 0, 0, true);
    }

    public override void destroy()
    {
        AppFacade.getInstance().RemoveMediator("LoveGiftMediator");
        base.destroy();
    }

    internal void setData(Proto51401806 data)
    {
        // For example, cur 300 and target 500 give isCanDraw false and a red "300/500"; cur 500
        // and target 500 give true and green.
        this.isCanDraw = data.cur_value >= data.target_value;
        string color = (data.cur_value >= data.target_value) ? "[00ff00]" : "[ff0000]";
        this.lblProgress.text = "[00ff00]当前充值额度：[-]" + color+ data.cur_value + "/" + data.target_value + "[-]";
        this.lblTips.text = data.target_value.ToString();
        this.btnDrawAward.setText(this.isCanDraw ? LanUtil.getValue(100105) : LanUtil.getValue(100905), false);

        // With target_value 0 the comparison above is true for any non-negative cur_value, so the
        // button is hidden by zero size and a fixed label instead of relying on isCanDraw.
        if (data.target_value == 0) //表示最高级别了
        {
            btnDrawAward.setText("已达最高档", false);
            btnDrawAward.setSize(0,0);
        }
		//先清掉以前的效果
		foreach (var cell in effectlist)
		{
			GameObject.Destroy(cell.gameObject);
		}
		effectlist.Clear();
        // At most five items are shown. With fewer, the remaining slots keep whatever state they
        // had before.
        for (int i = 0; i < 5 && i < data.tipsItem.Count; i++)
        {
            TipsItem item = data.tipsItem[i];
            // Counts, bind and VIP type from the server item override the looked-up VO.
            ToolVO tvo = MoreUtil.getVoById(item.id.ToString());
            tvo.counts = item.amount;
            tvo.bind = item.extra_1;
            tvo.vipType = item.vip_type;

			if(item.is_special==1){
                UIEffect ef = UICreate.createEffect(imageList[i].gameObject,
                    UrlManager.ModelPath("GUI_qianghua_gold", "effects/equipEffect"), 0, 0, 0);
				effectlist.Add(ef);
			}
            this.imageList[i].Value = tvo;
            this.imageList[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Does not touch the UI directly; the new data arrives later through the mediator into
    /// setData.
    /// </summary>
    internal void refreshData()
    {
		AppFacade.getInstance().SendNotification("sLoveGiftInfo", null, null);
    }
}
