/*
 * Shows one received mail in a window and lets the player take its attachments, reply or delete
 * it. showWindow records the requested id and sends a detail request. The reply arrives in
 * setMailData, which drops data for any other id, fills the labels and item list, and stores the
 * id in the static thisMailId that the extract, delete and re-request actions send. The title and
 * body labels sit inside clipped, draggable panels, so their colliders are resized from
 * printedSize whenever their text changes. destroy clears the statics, so getInstance builds a
 * fresh pane next time.
 */
using UnityEngine;
using AssemblyCSharp;
using PureMVC.Patterns;

public class ReadMailPane : Window
{
	public static ReadMailPane instance;
	private UISprite titleBg;
    private UILabel title;
    private UILabel sendLb;
    private UILabel titleLb;
    private UILabel sendName;
    private UISprite vipSprite;
    private UILabel mailTitle;
    private UILabel MailContent;
	private GameObject contentArea;
    
	private UILabel yblab;
	private UILabel ljLab;
	private UILabel tbLab;
	private UILabel btLab;

    private Button tiquBtn;
    private Button replyBtn;
    private Button deleteBtn;

	private UILabel itemLb;
    private DragList dragList;

    private System.Collections.Generic.List<object> itemList;
    private UILabel moneyLb;
	/// <summary>
	/// Static id of the mail whose data setMailData last applied; extract, delete and the
	/// re-request send it, and destroy resets it to 0.
	/// </summary>
	private static long thisMailId = 0;
	public static bool isOpened = false;

    /// <summary>
    /// Reused for several sprites in initUI, so each field holds only the last one made; the
    /// earlier sprites stay under content.
    /// </summary>
    UISprite moneyIcon;
    UISprite textBg;

	/// <summary>
	/// Id asked for in showWindow; setMailData drops data whose mail_id differs from it.
	/// </summary>
	private long mailId;
    /// <summary>
    /// Resized in setMailData after each text change so drags anywhere on the printed text reach
    /// the draggable panels.
    /// </summary>
    private BoxCollider contentBc;
    private BoxCollider titleBc;

    public ReadMailPane():base()
    {
        this.isDispose = true;
		instance = this;
    }

    protected override void OnStart()
    {
		this.gameObject.name = "readMail";
        this.setSize(450, 525);
        setBGStyle("cellbg1");
		itemList = new System.Collections.Generic.List<object>();
        initUI();
    }

    /// <summary>
    /// AddCompontentToTitle and AddCompontentToContent read mailTitle and MailContent, so they must
    /// run after those labels exist.
    /// </summary>
    void initUI()
    {
		titleBg = UICreate.createUISprite(content,"titleBg6",225,12);
        titleBg.SetDimensions(415, 32);
        titleBg.depth = 2;
        titleBg.name = "rightBg";

        title = UICreate.createLabel(content, LanUtil.getValue("100086"),200,11,100,30,20);
        title.depth = 3;
        title.name = "title";
        title.effectStyle = UILabel.Effect.Outline;
        title.effectColor = new Color32(147, 45, 205, 0xFF);

        sendLb = UICreate.createBlackLabel(content, LanUtil.getValue("100089"),  35, -35);
        sendLb.depth = 3;
        sendLb.name = "sendLb";

        titleLb = UICreate.createBlackLabel(content, LanUtil.getValue("100084"),  35, -70);
        titleLb.depth = 3;
        titleLb.name = "titleLb";

        textBg = UICreate.createUISprite(content, "defaultBaseboard3", 240, -30 );
        textBg.name = "fromNameBg";
        textBg.depth = 3;
        textBg.SetDimensions(260, 30);

        textBg = UICreate.createUISprite(content, "defaultBaseboard3", 240, -67);
        textBg.name = "headLineBg";
        textBg.depth = 3;
        textBg.SetDimensions(260, 30);

moneyIcon = UICreate.createUISprite (content, "money_3", 95, -332);
moneyIcon.name = "yuanbao";
moneyIcon.depth = 2;
moneyIcon.SetDimensions(35, 25);

moneyIcon = UICreate.createUISprite (content, "money_2", 285, -332);
moneyIcon.name = "lijin";
moneyIcon.depth = 2;
moneyIcon.SetDimensions(32, 27);

moneyIcon = UICreate.createUISprite (content, "money_1", 95, -374);
moneyIcon.name = "tongbi";
moneyIcon.depth = 2;
moneyIcon.SetDimensions(27, 26);

moneyIcon = UICreate.createUISprite (content, "money_0", 285, -374);
moneyIcon.name = "bangtong";
moneyIcon.depth = 2;
moneyIcon.SetDimensions(30, 25);

tiquBtn = UICreate.createButton (content, LanUtil.getValue(100067), 0, 0, 125, 54);
tiquBtn.name = "tiquBtn";
tiquBtn.transform.localPosition = new Vector3(85, -430, 0);
tiquBtn.onClick = extractAttachment;

	// replyBtn exists only if MainWinUtil.isOpenMail was true at this point, hence the null checks
	// in setMailData.
	if(MainWinUtil.isOpenMail)	
	{
	replyBtn = UICreate.createButton (content, LanUtil.getValue(100068), 0, 0, 125, 54);
	replyBtn.name = "replyBtn";
	replyBtn.transform.localPosition = new Vector3(225, -430, 0);
	replyBtn.onClick = replyMail;
	}

deleteBtn = UICreate.createButton (content, LanUtil.getValue(100069), 0, 0, 125, 54);
deleteBtn.name = "deleteBtn";
deleteBtn.transform.localPosition = new Vector3(365, -430, 0);
deleteBtn.onClick = deleteMail;

        sendName = UICreate.createLabel(content, "label",   0, 0,100,30,20);
        sendName.name = "sendName";
		sendName.transform.localPosition = new Vector3(118, -30, -1);
        sendName.text = "";
        sendName.depth = 4;

        vipSprite = UICreate.createUISprite(content, "vip-0", 200, -27);
        vipSprite.SetDimensions (52, 42);
        vipSprite.depth = 4;
        vipSprite.name = "vipSprite";

        mailTitle = UICreate.createLabel(content, "label",   0, 0,100,30,20);
        mailTitle.name = "mailTitle";
        // One freely resizing line lets a long title grow past the 258-wide clip set in
        // AddCompontentToTitle, which then allows horizontal dragging.
        mailTitle.overflowMethod = UILabel.Overflow.ResizeFreely;
        mailTitle.SetDimensions(282,18);
		mailTitle.transform.localPosition = new Vector3(118, -67, -1);
        mailTitle.maxLineCount = 1;
        mailTitle.text = LanUtil.getValue(100064);

        AddCompontentToTitle();

		contentArea = UICreate.createGameObject (content, 25, 0, 0);
		contentArea.name = "contentArea";
		
        MailContent = UICreate.createLabel(contentArea, "label",   0, 0,100,30,20);
        MailContent.name = "MailContent";
        // TopLeft pivot with ResizeHeight keeps the width at 370 and grows long text downward,
        // which the collider offsets assume.
        MailContent.pivot = UIWidget.Pivot.TopLeft;
        MailContent.text = "";
        MailContent.overflowMethod = UILabel.Overflow.ResizeHeight;
		MailContent.transform.localPosition = new Vector3(15, -100, -1);
        MailContent.SetDimensions (370, 126);

        // 支持超链接
        MailContent.gameObject.AddComponent<HreflLabel>();
        AddCompontentToContent();

        textBg = UICreate.createUISprite(content, "defaultBaseboard3", 226, -151 );
        textBg.name = "contentBg";
        textBg.depth = 3;
        textBg.SetDimensions(392, 122);

        moneyLb = UICreate.createBlackLabel(content, LanUtil.getValue("100088"), 17, -335);
        moneyLb.depth = 3;
        moneyLb.name = "moneyLb";


		yblab = UICreate.createLabel(content, "label",   0, 0,100,30,20);
		yblab.name = "yblab";
		yblab.transform.localPosition = new Vector3(120, -335, -1);
		yblab.text = "0";

        textBg = UICreate.createUISprite(content, "ComboBox_defaultImage", 160, -335 );
        textBg.name = "yblabBg";
        textBg.SetDimensions(175, 30);


		ljLab = UICreate.createLabel(content, "label",   0, 0,100,30,20);
		ljLab.name = "ljLab";
		ljLab.transform.localPosition = new Vector3(310, -335, -1);
		ljLab.text = "0";
        textBg = UICreate.createUISprite(content, "ComboBox_defaultImage", 350, -335 );
        textBg.name = "ljLabBg";
        textBg.SetDimensions(175, 30);


		tbLab = UICreate.createLabel(content, "label",   0, 0,100,30,20);
		tbLab.name = "tbLab";
		tbLab.transform.localPosition = new Vector3(120, -375, -1);
		tbLab.text = "0";

        textBg = UICreate.createUISprite(content, "ComboBox_defaultImage", 160, -375 );
        textBg.name = "tbLabBg";
        textBg.SetDimensions(175, 30);


		btLab = UICreate.createLabel(content, "label",   0, 0,100,30,20);
		btLab.name = "btLab";
		btLab.transform.localPosition = new Vector3(310, -375, -1);
		btLab.text = "0";
        textBg = UICreate.createUISprite(content, "ComboBox_defaultImage", 350, -375);
        textBg.name = "btLabBg";
        textBg.SetDimensions(175, 30);

		itemLb = UICreate.createBlackLabel(content, LanUtil.getValue("100087"),  17, -275);
        itemLb.depth = 3;
        itemLb.name = "itemLb";
		
		dragList = new DragList (content, new Vector4(139, -3, 370, 84),DragList.Vertical,"dragList");
		dragList.setCell<MainItemCell>(80, 95, 1, 1, 0, -10);
		dragList.setLocation(113, -268,-1);
		dragList.setBarVisible(false);
		dragList.depth = PopupUtil.getNewDepth ();
    }

    /// <summary>
    /// Clips contentArea to 388 by 120 centred at (201, -153) and makes it draggable only
    /// vertically, and not at all when the text fits. The collider hangs from the top-left pivot: a
    /// printed size of 370 by 200 gives centre (185, -100) and size 370 by 200. UIDragPanelContents
    /// passes drags on the label to the panel.
    /// </summary>
    private void AddCompontentToContent ()
    {
        UIPanel p = contentArea.AddComponent<UIPanel>();
        p.depth = PopupUtil.getNewDepth() + 1;
        p.clipping = UIDrawCall.Clipping.SoftClip;
        p.baseClipRegion = new Vector4(201, -153, 388, 120);

        UIDraggablePanel drag = contentArea.AddComponent<UIDraggablePanel>();
		drag.scale = Vector3.up;
        drag.disableDragIfFits = true;
        contentBc = MailContent.gameObject.AddComponent<BoxCollider>();
        contentBc.center = new Vector3(MailContent.printedSize.x / 2, -MailContent.printedSize.y / 2);
        contentBc.size = new Vector3((float)MailContent.printedSize.x, (float)MailContent.printedSize.y);

        UIDragPanelContents dragContentBody = MailContent.gameObject.AddComponent<UIDragPanelContents>();
        dragContentBody.draggablePanel = drag;
    }

    /// <summary>
    /// Same setup as for the body, but horizontal, inside a 258 by 30 clip centred at (121, 3),
    /// with the collider centred vertically on the label.
    /// </summary>
    private void AddCompontentToTitle()
    {
        UIPanel p = mailTitle.gameObject.AddComponent<UIPanel>();
        p.depth = PopupUtil.getNewDepth() + 1;
        p.clipping = UIDrawCall.Clipping.SoftClip;
        p.baseClipRegion = new Vector4(121, 3, 258, 30);

        UIDraggablePanel drag = mailTitle.gameObject.AddComponent<UIDraggablePanel>();
        drag.scale = Vector3.right;
        drag.disableDragIfFits = true;
        titleBc = mailTitle.gameObject.AddComponent<BoxCollider>();
        titleBc.center = new Vector3(mailTitle.printedSize.x / 2, 0);
        titleBc.size = new Vector3((float)mailTitle.printedSize.x, (float)mailTitle.printedSize.y);

        UIDragPanelContents dragContentBody = mailTitle.gameObject.AddComponent<UIDragPanelContents>();
        dragContentBody.draggablePanel = drag;
    }

    // 后端返回邮件数据后，刷新界面
    public void setMailData(MailInfoVO mailInfo)
    {
        // Drops replies for any mail but the one last opened with showWindow, so a stale reply
        // cannot overwrite the view.
        if (mailInfo.mail_id != mailId) return;

		// Type 302 shows fixed sender text, disables reply and hides the VIP badge; other types
		// show the sender's role name.
		if(mailInfo.mail_type == 302)
		{	
			sendName.text = LanUtil.getValue(100060);
			if(replyBtn!=null)	replyBtn.enable = false;
			vipSprite.gameObject.SetActive(false);
		}else{
			sendName.text = mailInfo.role_name;
			if(replyBtn!=null)	replyBtn.enable = true;
			vipSprite.gameObject.SetActive(true);
			// Worked values: 5 gives 5 % 100 + 0 = 5, sprite vip-5; 103 gives 3 + 1 = 4, sprite
			// vip-4. The badge sits 25 past the printed end of the name, which starts at x 118.
			// With 0 the sprite keeps its earlier name and position.
			if(mailInfo.roleVipType != 0)
			{
				int imgvip = (mailInfo.roleVipType % 100) + ((mailInfo.roleVipType < 100) ?  0 : 1);
				vipSprite.spriteName = "vip-" + imgvip;
				vipSprite.transform.localPosition = new Vector3(118 + sendName.printedSize.x+25, -27);
			}
		}
		
		mailTitle.text = mailInfo.mail_title;
		// printedSize now reflects the new text, so the collider is rebuilt from it.
		titleBc.center = new Vector3(mailTitle.printedSize.x / 2, 0);
		titleBc.size = new Vector3((float)mailTitle.printedSize.x, (float)mailTitle.printedSize.y);

        MailContent.text = mailInfo.mail_content;
		contentBc.center = new Vector3(MailContent.printedSize.x / 2, -MailContent.printedSize.y / 2);
		contentBc.size = new Vector3((float)MailContent.printedSize.x, (float)MailContent.printedSize.y);
        thisMailId = mailInfo.mail_id;
		yblab.text = mailInfo.gold.ToString();
		ljLab.text = mailInfo.coupon.ToString();
		tbLab.text = mailInfo.copper.ToString();
		btLab.text = mailInfo.bind_copper.ToString();
	
		// Each goods entry becomes the ToolVO for its id, carrying the entry's index, amount and
		// bind flag, plus wash info for equipment. With no goods, four nulls give four empty
		// cells.
		itemList = new System.Collections.Generic.List<object>();
		if(mailInfo.goods_list.Count>0)
		{
			for(int i = 0;i<mailInfo.goods_list.Count;i++)
			{
				int index = mailInfo.goods_list[i].index;
				ToolVO vo = MoreUtil.getVoById(mailInfo.goods_list[i].id.ToString());
				vo.index = mailInfo.goods_list[i].index;
				vo.counts = mailInfo.goods_list[i].amount;
				vo.bind = mailInfo.goods_list[i].bind;
				if(vo as EquipVO!=null)
				{
					PackUtil.SetEquipWashInfo(vo as EquipVO, mailInfo.goods_list[i].equipment);
				}
			
				itemList.Add(vo);
			}
		}else{
			for(int i = 0;i<4;i++)
			{
				itemList.Add(null);
			}
		}
		dragList.setListData(itemList);
		// uiDPanel is enabled only with more than four entries, so the four placeholders never
		// scroll.
		dragList.uiDPanel.enabled = itemList.Count > 4;
    }

    public void requestInfoAgain()
    {
        Facade.Instance.SendNotification( "sMailDetailInfo", thisMailId );
    }

    private void extractAttachment(GameObject go)
    {
        AppFacade.getInstance().SendNotification("sSubmitAttachment", thisMailId);//领取
    }

    /// <summary>
    /// Sets the id that setMailData will accept before sending the detail request, so the reply
    /// passes the id check.
    /// </summary>
    public void showWindow(long mailID)
    {
		this.gameObject.name = "readMail";
        show();
        isOpened = true;
        this.mailId = mailID;
        Facade.Instance.SendNotification("sMailDetailInfo", mailID);
    }

    /// <summary>
    /// Hands the sender name to the compose window through the static WriteMailPane.sendNameStr,
    /// then opens that window and closes this pane.
    /// </summary>
    private void replyMail(GameObject go)
    {
        WriteMailPane.sendNameStr = sendName.text;
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("writeMail", 0, 0));
        this.destroy();
    }

    /// <summary>
    /// With attachments present, the parameterless deleteMail is passed to a confirmation alert as
    /// its callback; otherwise it runs at once.
    /// </summary>
    private void deleteMail(GameObject go)
    {
		if(MailDataCenter.isOneHaveFJ(thisMailId))
        	MyAlert.getInstance().showWindow(LanUtil.getValue(100045), this.deleteMail, LanUtil.getValue(100046));
		else
			deleteMail();
    }

	/// <summary>
	/// Sends a delete request for thisMailId alone with del_type 3; the id is read before destroy
	/// resets it to 0.
	/// </summary>
	public void deleteMail()
	{
		deleteMailVO vo = new deleteMailVO();
		vo.del_type = 3;
		vo.del_list.Add(thisMailId);
		AppFacade.getInstance().SendNotification("sDeleteMail", vo);
		this.destroy();
	}

    /// <summary>
    /// Base teardown runs first; the statics are then reset so getInstance builds a new pane next
    /// time.
    /// </summary>
    public override void destroy()
    {
		base.destroy();
		ReadMailPane.isOpened = false;

		if(dragList!=null)
		{
			dragList.dispose();
			dragList = null;
		}
        textBg = null;
        moneyIcon = null;

		sendName.text = "";
		mailTitle.text = "";
        MailContent.text = "";
        thisMailId = 0;
        instance = null;
    }

	/// <summary>
	/// Creates a new GameObject carrying a ReadMailPane when none is current; the constructor also
	/// assigns instance.
	/// </summary>
	public static ReadMailPane getInstance()
	{
		if (ReadMailPane.instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<ReadMailPane>();
			go.name = "ReadMailPane";
		}	
		return instance;
	}

}
