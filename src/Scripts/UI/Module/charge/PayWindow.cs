/*
 * Shows the recharge window: a horizontal list of tiers read from a JSON config, the gold balance,
 * and a VIP progress panel. OnStart registers PayMediator, caches the config, builds the UI and
 * requests VIP info; the mediator then calls setVipInfo, Pay and updateGold. A tier click fills
 * the static ingot and waresid, which Pay hands to the SDK. destroy unregisters the mediator and
 * releases the atlases.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PayWindow : Window
{
	public static Dictionary<string, object> configData;
	
	private UIAtlasSimpleBg title;
	private CustomInlayButton closeButton;
	private UILabel LeftIngotLabel;
	private UISprite smallIngotIcon;
	
	private DragList dragList;
	private SimpleBg backg;
	
	private UIAtlasSimpleBg vipBg;
	private UIAtlasSimpleBg currentbe;
	private UIAtlasSimpleBg vipicon;
	private UIAtlasSimpleBg vipicon2;
	private UIAtlasSimpleBg redtitlebg;
	private UILabel redtitle;
	private ProgressBar progress;
	private UISprite viplvl;
	private UISprite viplvl2;
	private Button btnToVip;
	
	public static int ingot;
	public static int waresid;
	private String titletext = "";
	
	protected override void OnStart ()
	{
		// Turns off FirstChargeWindow's effect while this window is open; destroy turns it back
		// on.
		if (FirstChargeWindow.instance != null)
			FirstChargeWindow.instance.setEffectActive (false);
		// The mediator is registered before sVipInfo is sent, so the rVipInfo reply reaches this
		// window.
		AppFacade.getInstance ().RegisterMediator (new PayMediator (this));
		setSize (1038, 598);
		updateReaderQ (3410);
		z = -500;
		
		// The config is read only once and kept in a static field for later openings. The App
		// Store rate table is chosen when SDKInterface.IsAppStoreRate is set.
		if (configData == null) {
			if (SDKInterface.IsAppStoreRate)
				configData = ConfigManager.getInstance ().getMiniJson ("payRate_appstore") as Dictionary<string, object>;
			else
				configData = ConfigManager.getInstance ().getMiniJson ("payRate") as Dictionary<string, object>;
			if (configData == null) {
				// With no config, the window returns before building its UI or requesting VIP
				// info.
				return;
			}
		}
				
		InitUI ();
		
		btnMaxClose.gameObject.SetActive (false);
		
		AppFacade.getInstance().SendNotification ("sVipInfo");
	}
	
	private void InitUI ()
	{
		//标题内容背景
		backg = UICreate.createSimpleBg (imageContain.gameObject,
	                                         UrlManager.GetImagesPath ("others/winTitleBg.png"),
		                                     503,-325,0,0);
		backg.depth = -1;
		
		createPayTitle ();
		
		//加载右上角关闭按钮
		btnClose.gameObject.SetActive (false);
		closeButton = UICreate.createCustomInlayButton (content, "closeBtn", "closebtn_up", "closebtn_press", "", 1038, -80, OnCloseClick, "MyUISettings", true);
		closeButton.setDepth(2);
		//加载充值档安放控件
		Vector2 ingotItemSize = new Vector2 (155f, -170f);
		Vector2 itemBgPos = new Vector2 (230f, ingotItemSize.y + 321f);
		dragList = new DragList (gameObject, new Vector4(307,-90,926,344),DragList.Horizontal, "dragList");
		dragList.setCell<IngotListItem>(167,310,3,3,0,0);
		dragList.setLocation(189,-292,-1);
		dragList.depth = PopupUtil.getNewDepth();
		dragList.setBarVisible(false);
		
		List<object> list = new List<object>();
		// Entries are looked up by the keys "1" through Count, so tiers must be numbered
		// consecutively from 1. A gap throws KeyNotFoundException, and a non-numeric field makes
		// int.Parse throw.
		for(int i = 0;i<configData.Count;i++)
		{
			Dictionary<string, object> temp = configData[(i + 1).ToString()] as Dictionary<string, object>;
			PayAmountObject item = new PayAmountObject();
			item.ingot = int.Parse(temp["ingot"].ToString());
			item.rmb = int.Parse(temp["rmb"].ToString());
			item.waresid = int.Parse(temp["waresid"].ToString());
			list.Add(item);
		}
		// Each PayAmountObject becomes one IngotListItem through setData, in key order.
		dragList.setListData(list);
		
		//剩余晶钻数量
		LeftIngotLabel = UICreate.createLabel(content,string.Format(LanUtil.getValue(102514), 0), 0, 0, 100,30,20);
		LeftIngotLabel.fontSize = 22;
		LeftIngotLabel.gameObject.name = "LeftIngotLabel";
		LeftIngotLabel.effectStyle = UILabel.Effect.None;
		// The right pivot anchors the text's right edge at x 584, so the coin icon at 605 stays
		// beside it as the number grows.
		LeftIngotLabel.pivot = UIWidget.Pivot.Right;
		// updateGold later rewrites this label with the same format key and gold field.
		LeftIngotLabel.text = string.Format(LanUtil.getValue(102514), PlayerData.getInstance().data.moneyData.gold);
		LeftIngotLabel.transform.localPosition = new Vector3 (584, -540, 0);

		smallIngotIcon = UICreate.createUISprite (content, "money_3", 605, -538, null, null);
		smallIngotIcon.gameObject.name = "SmallIngotIcon";
		smallIngotIcon.depth = 1;
		
		//vip加载
		vipBg = UICreate.createUIAtlasSimpleBg (imageContain.gameObject, UrlManager.ModuleAtlasPath ("vip", "vipbg", "uiatlas"),
		                                            500, -145, 936, 108, -1);
		vipBg.setDepth(0);
		vipBg.gameObject.name = "vipBg";
		currentbe = UICreate.createUIAtlasSimpleBg (imageContain.gameObject, UrlManager.ModuleAtlasPath ("vip", "currentbe", "uiatlas"),
		                                            135, -100, 1, 1);
		currentbe.setDepth(1);
		vipicon = UICreate.createUIAtlasSimpleBg (imageContain.gameObject, UrlManager.ModuleAtlasPath ("vip", "vipicon", "uiatlas"),
		                                            135, -145, 1, 1);
		vipicon2 = UICreate.createUIAtlasSimpleBg (imageContain.gameObject, UrlManager.ModuleAtlasPath ("vip", "vipicon2", "uiatlas"),
		                                            128, -156, 1, 1);
		redtitlebg = UICreate.createUIAtlasSimpleBg (imageContain.gameObject, UrlManager.ModuleAtlasPath ("vip", "redtitle", "uiatlas"),
		                                            500, -133, 1, 1);
		redtitlebg.setDepth(1);
		progress = UICreate.createProgressBar (content);
		progress.setLocation (280, -120);
		progress.styleName = "ProgressBar_upgrade";
		progress.showLeftRight = 1;
		progress.setSize (440, 32);
		progress.setMax (100);
		progress.setValue (0);
		progress.setText ("");
		progress.gameObject.name = "progress";
		progress.setDepth(1);
		redtitle = UICreate.createLabel (imageContain.gameObject,"",345, -133, 100, 30, 20);
		redtitle.depth = 2;
		redtitle.gameObject.name = "title";
		redtitle.SetDimensions (308, 20);
		redtitle.effectStyle = UILabel.Effect.None;
		redtitle.overflowMethod = UILabel.Overflow.ShrinkContent;
		redtitle.alignment = NGUIText.Alignment.Center;
		redtitle.text = titletext;
		
		// Two digit sprites from the number atlas show the VIP level; the second one is only shown
		// for a two-digit level.
		viplvl = UICreate.createUISprite (imageContain.gameObject,"z0",152,-155,null,MyUISettings.number);
		viplvl2 = UICreate.createUISprite(imageContain.gameObject,"z0",165,-155,null,MyUISettings.number);
		viplvl.SetDimensions (16,20);
		viplvl2.SetDimensions (16,20);
		viplvl.depth = 2;
		viplvl2.depth = 2;
		
		btnToVip = UICreate.createButton (gameObject, LanUtil.getValue (110361),855,-155,153,55,24);
		btnToVip.styleName = "Button_select_y";
		btnToVip.spaceX = 0;
		btnToVip.effectStyle (UILabel.Effect.None, Color.white);
		btnToVip.setDepth (1);
		btnToVip.gameObject.name = "btnToVip";
		// Sends two menuOpen notifications in order, first for PayWindow and then for the vip
		// module.
		btnToVip.onClick = delegate(GameObject go) {
			AppFacade.getInstance ().SendNotification ("menuOpen", 
			                                           new ModuleParam ("PayWindow", 0, 2, null));
			AppFacade.getInstance ().SendNotification ("menuOpen", 
			                                           new ModuleParam ("vip", 0, 1, null));
		};
	}
	
	private void createPayTitle ()
	{
		title = UICreate.createUIAtlasSimpleBg(content,
		                                       UrlManager.ModuleAtlasPath("payPage", "pay", "uiatlas"),
		                                       500, 11, 1, 1);
		title.depth = 2;
	}
	
	
	public void setVipInfo()
	{
		// The formula below would give 109 % 100 + 1 = 10, which one sprite can't show, so this
		// case uses "z1" and "z0".
		if(VipDataCenter.vipInfo.vipType == 109)
		{
			viplvl.spriteName = "z1";
			viplvl2.spriteName = "z0";
			viplvl2.gameObject.SetActive(true);
		}else{
			// vipType 0 shows "z0"; any other value shows its last two digits plus one, e.g. 103
			// gives "z4".
			viplvl.spriteName = "z" + (VipDataCenter.vipInfo.vipType==0?0:VipDataCenter.vipInfo.vipType%100 + 1);
			viplvl2.gameObject.SetActive(false);
		}
		
		changeInfo(VipDataCenter.vipInfo.vipType,true);
	}
	
	public void changeInfo(int type,bool autoScroll = false)
	{
		// While gold is still needed, the bar runs up to need_gold and the title shows the
		// remaining amount and the next level.
		if (VipDataCenter.vipInfo.need_gold > 0) {
			progress.gameObject.SetActive (true);
			redtitle.gameObject.SetActive (true);
			progress.setMax (VipDataCenter.vipInfo.need_gold);
			progress.setValue (VipDataCenter.vipInfo.gold);
			progress.setText (VipDataCenter.vipInfo.gold.ToString () + "/" + VipDataCenter.vipInfo.need_gold.ToString ());
			// The next level for vipType 0 is 0 + 1 = 1; otherwise it is vipType % 100 + 2. For
			// example, 103, shown as 4, gives 5.
			if (VipDataCenter.vipInfo.vipType == 0)
				redtitle.text = string.Format (
					LanUtil.getValue (110362),
					(VipDataCenter.vipInfo.need_gold - VipDataCenter.vipInfo.gold).ToString (),
					(VipDataCenter.vipInfo.vipType % 100 + 1).ToString ());
			else
				redtitle.text = string.Format (
					LanUtil.getValue (110362),
					(VipDataCenter.vipInfo.need_gold - VipDataCenter.vipInfo.gold).ToString (),
					(VipDataCenter.vipInfo.vipType % 100 + 1 + 1).ToString ());
			
		} else {
			// With nothing left to earn, the bar is drawn full by setting both max and value to
			// gold.
			redtitle.text = string.Format (LanUtil.getValue (110363),
			                                           VipDataCenter.vipInfo.gold.ToString ());
			progress.setText (VipDataCenter.vipInfo.gold.ToString () + "/" + VipDataCenter.vipInfo.gold.ToString ());
			progress.setMax (VipDataCenter.vipInfo.gold);
			progress.setValue (VipDataCenter.vipInfo.gold);
			progress.gameObject.SetActive (true);
			
		}	
		
	}
	
	
	
	public override void destroy ()
	{
		if (FirstChargeWindow.instance != null)
			FirstChargeWindow.instance.setEffectActive (true);
		if (backg != null) {
			backg.Unload();
			GameObject.Destroy (backg.gameObject);
			backg = null;
		}
		
		if (title != null) {
			title.Clean();
			title = null;
		}
		
		if (closeButton != null) {
			closeButton.dispose ();
			closeButton = null;
		}
		
		LeftIngotLabel = null;
		smallIngotIcon = null;
		
		if (vipBg != null) {
			vipBg.Clean();
			vipBg = null;
		}
		if (currentbe != null) {
			currentbe.Clean();
			currentbe = null;
		}
		if (vipicon != null) {
			vipicon.Clean();
			vipicon = null;
		}
		if (vipicon2 != null) {
			vipicon2.Clean();
			vipicon2 = null;
		}
		if (redtitlebg != null) {
			redtitlebg.Clean();
			redtitlebg = null;
		}
		
		if (viplvl != null) {
			viplvl = null;
		}
		if (viplvl2 != null) {
			viplvl2 = null;
		}
		if (btnToVip != null) {
			btnToVip = null;
		}
		
		// This must equal PayMediator.NAME, or the mediator stays registered after the window
		// closes.
		AppFacade.getInstance ().RemoveMediator ("PayMediator");
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("payPage", "uiatlas"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("vip", "uiatlas"));
		
		// base.destroy runs last, after this window's own parts are cleaned.
		base.destroy ();
	}
	
	public void Pay (string serverFlag)
	{
		// The server flag from the rGetServerFlag reply is stored in ServerConfig.sign before the
		// SDK call.
		ServerConfig.sign = serverFlag;

		if (SDKInterface.Instance != null)
			SDKInterface.Instance.Pay (ingot, waresid);
		else
			DebugManager.LogError (ingot);
	}
	
	private void OnCloseClick (GameObject go)
	{
		AudioUtil.playClickBtnSound ();
		// Closing goes through destroy, so the effect is restored and the mediator removed.
		destroy ();
	}

	internal void updateGold ()
	{
		LeftIngotLabel.text = string.Format (LanUtil.getValue (102514),
		                                              PlayerData.getInstance ().data.moneyData.gold);
	}
}
