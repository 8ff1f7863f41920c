/*
 * Builds the compose-mail window and sends the mail. The recipient field is prefilled from the
 * static sendNameStr, which ReadMailPane.replyMail sets, and can also be filled by picking a
 * friend, whose name arrives through WriteMailMediator and setSendMail. Sending filters the title
 * and body, disables the button and waits for rSendMail, which retunWriteMail handles by
 * re-enabling it and closing the window on success. The mediator is registered in OnStart and
 * removed in destroy, which also clears sendNameStr.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class WriteMailPane : Window
{
    private UISprite titleBg;
    private UILabel title;
    private UILabel sendLb;
    private TextInput sendNameInput;
    private UILabel titleLb;
    private TextInput titleInput;
    private TextArea contentInput;
    private UILabel moneyMailCost;
    private UISprite friendListBtn;
    private UILabel frankLb;
    UISprite moneyIcon;
    
    /// <summary>
    /// Recipient to prefill; read in OnStart and setInput, cleared in destroy.
    /// </summary>
    public static string sendNameStr = "";

    /// <summary>
    /// When set, destroy also sends a menuOpen for packView before clearing it.
    /// </summary>
    public PackViewWindow pack;

	public static WriteMailPane instance;

    public Button sendMailBtn;

    public WriteMailPane()
        : base()
    {

        this.isDispose = true;
        this.isModel = true;
		instance = this;
    }

    protected override void OnStart()
    {
		this.z = -300;
        setBGStyle("cellbg1");

        setSize(445, 450);
		setLocation(-242, 220, -10);
		this.gameObject.name = "writeMail";
        titleBg = UICreate.createUISprite(content, "titleBg6", 220, 10);
        titleBg.SetDimensions(415, 32);
        titleBg.depth = 2;
        titleBg.name = "rightBg";

        title = UICreate.createLabel(content, LanUtil.getValue("100082"), 190, 10, 100, 30, 20);
        title.depth = 3;
        title.name = "title";
        title.effectStyle = UILabel.Effect.Outline;
        title.effectColor = new Color32(147, 45, 205, 0xFF);

        sendLb = UICreate.createBlackLabel(content, LanUtil.getValue("100083"), 30, -30);
        sendLb.depth = 3;
        sendLb.name = "sendLb";

        titleLb = UICreate.createBlackLabel(content, LanUtil.getValue("100084"), 30, -70);
        titleLb.depth = 3;
        titleLb.name = "titleLb";


        friendListBtn = UICreate.createUISprite(content, "chatFriend");
		friendListBtn.transform.localScale = Vector3.one;
        friendListBtn.depth = 2;
        friendListBtn.SetDimensions(60, 60);
        friendListBtn.transform.localPosition = new Vector3(390, -45, 0);
        // The sprite acts as a button: a 60 by 60 collider with a UIEventListener click opens the
        // friend list.
        BoxCollider bc1 = friendListBtn.gameObject.AddComponent<BoxCollider>();
        bc1.size = new Vector3(60, 60, 1);
        bc1.center = new Vector3(0, 0, -1);
        UIEventListener listener1 = UIEventListener.Get(friendListBtn.gameObject);
        listener1.onClick = onSelectName;


        sendNameInput = UICreate.createInput(content, 0,0, 100, 30);
        sendNameInput.name = "sendNameInput";
		sendNameInput.transform.localPosition = new Vector3(110, -10, -1);
        sendNameInput.setSize(240, 30);
        // Recipient is limited to 14 characters and 14 bytes; the title below to 22 and 22; the
        // body to 200 characters, 400 bytes and 10 lines.
        sendNameInput.maxChars = 14;
        sendNameInput.maxBytes = 14;
        sendNameInput.setDepth(3);
        sendNameInput.color1 = new Color(0.3529412f, 0.2745098f, 0.2745098f);
        sendNameInput.setText("");


        titleInput = UICreate.createInput(content,0, 0, 100, 30);
        titleInput.name = "titleInput";
		titleInput.transform.localPosition = new Vector3(110, -50, -1);
        titleInput.setSize(240, 30);
        titleInput.SetoverflowMethod(UILabel.Overflow.ClampContent);
        titleInput.color1 = new Color(0.3529412f, 0.2745098f, 0.2745098f);
        titleInput.setText("");
        titleInput.setDepth(3);
        titleInput.maxChars = 22;
        titleInput.maxBytes = 22;



        contentInput = UICreate.createArea(content,0, 0, 100, 30);
        contentInput.name = "contentInput";
		contentInput.transform.localPosition = new Vector3(21, -90, -1);
        contentInput.setSize(405, 210);
        contentInput.color1 = new Color(0.3529412f, 0.2745098f, 0.2745098f);
        contentInput.setText("");
        contentInput.maxChars = 200;
        contentInput.SetoverflowMethod(UILabel.Overflow.ResizeHeight);
        contentInput.maxBytes = 400;
        contentInput.maxLines = 10;
        contentInput.setDepth(3);
        contentInput.onTextChange = OnInPut;
        AddCompontentToContent();


        sendMailBtn = UICreate.createButton(this.gameObject,LanUtil.getValue(100021),360,-400,125,54,22);
        sendMailBtn.name = "schemeBtn3";
        sendMailBtn.onClick = sendMailHandler;


        frankLb = UICreate.createBlackLabel(content, LanUtil.getValue("100085"), 20, -335);
        frankLb.depth = 3;
        frankLb.name = "frankLb";



        moneyMailCost = UICreate.createBlackLabel(content, "100", 0, 0);
		moneyMailCost.transform.localPosition = new Vector3(70, -335, -1);
        moneyMailCost.pivot = UIWidget.Pivot.Left;
        moneyMailCost.name = "moneyMailCost";

        moneyIcon = UICreate.createUISprite (content, "money_0", 130, -335);
        moneyIcon.name = "bangtong";
        moneyIcon.depth = 2;
        moneyIcon.SetDimensions(30, 28);

		// Prefill for a reply; the delayed setInput writes the same value again.
		if(sendNameStr!="" && sendNameInput!=null)
		{
			sendNameInput.setText(sendNameStr);
		}


        // Registered here so friend picks, item picks and send results reach this pane; destroy
        // removes it by name.
        AppFacade.getInstance().RegisterMediator(new WriteMailMediator(this));
        Invoke("setInput", 0.1f);
    }

    /// <summary>
    /// Runs once, 0.1 seconds after OnStart, and overwrites the fields: recipient from sendNameStr,
    /// title to the text for key 100064 (the same text ReadMailPane shows before data arrives),
    /// body empty.
    /// </summary>
    private void setInput()
    {
        CancelInvoke("setInput");
        sendNameInput.Value = sendNameStr;
        titleInput.Value = LanUtil.getValue(100064);
        contentInput.Value = "";
    }

    private void OnInPut()
    {
    }
	/// <summary>
	/// Clips the growing body text to a 410 by 220 region centred at (202, -110), slightly larger
	/// than the 405 by 210 area.
	/// </summary>
	void AddCompontentToContent ()
	{
        UIPanel p = contentInput.gameObject.AddComponent<UIPanel>();
        p.depth = PopupUtil.getNewDepth() + 1;
        p.clipping = UIDrawCall.Clipping.SoftClip;
        p.baseClipRegion = new Vector4(202, -110, 410, 220);
    }

    private void deleteItem(GameObject go)
    {
    }

    private void onSelectName(GameObject go)
    {
		AudioUtil.playClickBtnSound();
        FriendPopup.show("writeMail");//打开好友名單
    }

    private void onOpenPack(GameObject go)
    {
		AudioUtil.playClickBtnSound();
		ShowWin.getInstance().showCoexistWins("writeMail","packView", 11);
    }

    /// <summary>
    /// Resets the button and fields and clears sendNameStr, so the next window opens without a
    /// recipient unless a reply sets one. The window is moved back to (-w/2, h/2) before base
    /// teardown; SetLocalPos restores the OnStart position.
    /// </summary>
    public override void destroy()
    {
        this.moneyIcon = null;
        this.friendListBtn = null;

        this.sendMailBtn.enable = true;
        titleInput.setText("");
        sendNameInput.setText("");
        contentInput.setText("");
        sendNameStr = "";
		instance = null;
        AppFacade.getInstance().RemoveMediator("WriteMailMediator");
        if (this.pack != null)
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("packView", -1, 0));
            this.pack = null;
        }
		setLocation(-w / 2, h / 2, -10);
		base.destroy();
    }

	private Hashtable tempData;
    /// <summary>
    /// The body must be a Hashtable whose count entry is a boxed int, or the cast throws. A count
    /// of 1 selects 1 directly; a larger count opens the NumberWheel with setItemInPut as its
    /// callback.
    /// </summary>
    public void setItemMailNumber(object data)
    {
			tempData = data as Hashtable;
			if((int)tempData["count"] == 1)
			{
				NumberWheel.selectValue = 1;
				setItemInPut();
			}else{
				NumberWheel.getInstance().showWindow((int)tempData["count"],1,setItemInPut);
			}
    }
	
    private void setItemInPut()
    {
    }

    public void setSendMail(string str)
    {
        // Null or empty names leave the recipient unchanged.
        if (str == null || str == "") return;
        sendNameInput.setText(str);
    }

    /// <summary>
    /// 1 means success: a notice is shown and the window closes. Any other value shows a failure
    /// notice and keeps the text for another try; the button is re-enabled either way.
    /// </summary>
    public void retunWriteMail(int types)
    {
        sendMailBtn.enable = true;
        if (types == 1)
        {
			OperateAlert.getInstance().show(LanUtil.getValue(100065));
            destroy();
        }
        else
            {
				OperateAlert.getInstance().show(LanUtil.getValue(100066));
            }
    }

    private void sendMailHandler(GameObject go)
    {
        // Nothing is sent without a recipient. Title and body pass through FilterText before
        // sending; the button stays disabled until retunWriteMail re-enables it, blocking repeat
        // sends.
        if (sendNameInput.getText() == "") return;
        MailInfoVO mailInfo = new MailInfoVO();
        mailInfo.gold = 0;
        mailInfo.copper = 0;
        mailInfo.mail_title = FilterText.GetInstance().GetFilterStr(titleInput.getText(), 0);
        mailInfo.role_name = sendNameInput.getText();
        mailInfo.mail_content = FilterText.GetInstance().GetFilterStr(contentInput.getText(), 0);
        sendMailBtn.enable = false;
        AppFacade.getInstance().SendNotification("sSendMail", mailInfo);
    }

    public void SetLocalPos()
    {
        setLocation(-242, 220, -10);
    }
}
