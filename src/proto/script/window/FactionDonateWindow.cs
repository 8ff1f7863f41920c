/*
 * Builds a faction donation dialog with a copper input and a gold input, each with its own button,
 * plus a broadcast checkbox and the player's balances. A mediator is registered at start, and
 * initUI ends by sending sDonateLeft to request the remaining donation allowance. rDonateLeft
 * clamps both inputs to what FactionUtil says is left and shows donated/total. Confirming either
 * input checks FactionUtil limits and PlayerData balances, then sends sFactionDonate with type 0
 * for copper or 1 for gold and requests the allowance again. Closing sends sMyFactionInfo and
 * unregisters the mediator.
 */
using UnityEngine;
using System.Collections;
using System;
using AssemblyCSharp;


public class FactionDonateWindow: Window{


	private NumTextInput copperInput;
	private NumTextInput glodInput;
	private UILabel descLabel;
	private CheckBox checkBox;
	private UILabel  moneyLabel;
	private UILabel  goldLabel;
	private UILabel  copperNumTips;
	private UILabel donateMoney;
	private UILabel donateSycee;
	private UISprite bg1;
	private UISprite tipsbg;
	private UISprite moneyIcon;
	private UISprite syceeIcon;
	private UISprite moneyIconBg;
	private UISprite syceeIconBg;
	private UISprite titleBg;
	private UILabel titleLabel1;
	private UILabel copperLabel;
	private UILabel mygoldLabel;
	/// <summary>
	/// Running totals of the input values from each confirm that passed every check; this class
	/// only ever adds to them.
	/// </summary>
	public  int allgold;
	public  int allcopper = 0;

	private bool is_first = true;

	public FactionDonateWindow(){
	}
	/// <summary>
	/// The mediator is registered before initUI, which ends by sending sDonateLeft, so the mediator
	/// is in place when that request goes out.
	/// </summary>
	protected override void OnStart (){
		updateReaderQ(3400);
		AppFacade.getInstance().RegisterMediator(new FactionDonateMediaor(this));
		setSize (370,405);
		setBGStyle("cellbg1");
		initUI();
	}

	protected void initUI(){
		titleBg = UICreate.createUISprite (content,"titleBg6",190,18);
		titleBg.SetDimensions (345,36);
		titleBg.name = "titleBg";
		titleBg.depth = 1;

		titleLabel1 = UICreate.createColorLabel (content, LanUtil.getValue("100727"), 185, 18, 100, 30,20);
		titleLabel1.pivot = UIWidget.Pivot.Center;
		titleLabel1.transform.localPosition = new Vector3 (185, 18);
		titleLabel1.fontSize = 24;
		titleLabel1.gameObject.name = "titleLabel1";
		titleLabel1.gradientTop = new Color32(254,250,148,255);
		titleLabel1.gradientBottom = new Color32(254,174,91,255);
		titleLabel1.effectStyle = UILabel.Effect.Outline;
		titleLabel1.effectColor = new Color32(52,18,0,255);
		titleLabel1.depth = 2;
		
		bg1 = UICreate.createUISprite(imageContain.gameObject,"defaultBaseboard2",185,-218);
		bg1.SetDimensions (330, 335);
		bg1.depth = 0;
		
		tipsbg =  UICreate.createUISprite(imageContain.gameObject,"defaultBaseboard3",185,-130);
		tipsbg.SetDimensions (310, 150);
		tipsbg.depth = 1;
		
		moneyIconBg = UICreate.createUISprite(imageContain.gameObject,"ComboBox_defaultImage",110,-364);
		moneyIconBg.SetDimensions (145, 25);
		
		moneyIcon = UICreate.createUISprite (moneyIconBg.gameObject,"money_0",-55,0);
		
		syceeIconBg = UICreate.createUISprite(imageContain.gameObject,"ComboBox_defaultImage",270,-364);
		syceeIconBg.SetDimensions (145, 25);
		syceeIcon = UICreate.createUISprite (syceeIconBg.gameObject,"money_3",-55,0);
		

		donateMoney  = UICreate.createColorLabel (content, LanUtil.getValue("100617"), 79, -194, 100, 30,20);
		donateMoney.pivot = UIWidget.Pivot.Center;
		donateMoney.transform.localPosition = new Vector3 (79, -194);
		donateMoney.fontSize = 18;
		donateMoney.gameObject.name = "donateMoney";
		donateMoney.gradientTop = new Color32(254,250,148,255);
		donateMoney.gradientBottom = new Color32(254,174,91,255);
		donateMoney.effectStyle = UILabel.Effect.Outline;
		donateMoney.effectColor = new Color32(52,18,0,255);
		donateSycee  = UICreate.createColorLabel (content, LanUtil.getValue("100618"), 79, -242, 100, 30,20);
		donateSycee.pivot = UIWidget.Pivot.Center;
		donateSycee.transform.localPosition = new Vector3 (79, -242);
		donateSycee.fontSize = 18;
		donateSycee.gameObject.name = "donateSycee";
		donateSycee.gradientTop = new Color32(254,250,148,255);
		donateSycee.gradientBottom = new Color32(254,174,91,255);
		donateSycee.effectStyle = UILabel.Effect.Outline;
		donateSycee.effectColor = new Color32(52,18,0,255);
	
	
		// The tip text comes from the faction config under factionDonateTips; ShrinkContent scales
		// the font down so the text fits the 295x140 box instead of overflowing.
		descLabel = UICreate.createLabel (content, "label", 0, 0, 100, 30, 20);
		descLabel.depth = NGUITools.CalculateNextDepth(content);
		descLabel.gameObject.name = "descLabel";
		descLabel.text = FactionUtil.config ["factionDonateTips"].ToString ();
		descLabel.lineWidth = 300;
		descLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		descLabel.SetDimensions (295, 140);
		descLabel.transform.localPosition = new Vector3 (40, -75, 0);
		descLabel.spacingY = 5;
		descLabel.effectStyle = UILabel.Effect.None;

		// Created inactive, and nothing in this class activates it.
		copperNumTips = UICreate.createLabel (content, "label", 0, 0, 100, 30, 20);
		copperNumTips.depth = NGUITools.CalculateNextDepth(content);
		copperNumTips.gameObject.name = "copperNumTips";
		copperNumTips.text = "X10";
		copperNumTips.transform.localPosition = new Vector3 (210, -150, 0);
		copperNumTips.gameObject.SetActive (false);
		
		// Copper starts at 100 with a ceiling of 100000, the same bounds Confirm snaps to.
		copperInput = UICreate.CreateNumTextInput (content, "copperInput", 120, 30, 120, -191, null);
		copperInput.setMax(100000);
		copperInput.text = 100;
		copperInput.confirmCallBack = Confirm;
		copperInput.onComplete = new NumTextInput.Complete(Complete);
		
		copperLabel = UICreate.createLabel (content, "", 180, -191, 100, 30, 20);
	
		copperLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		copperLabel.pivot = UIWidget.Pivot.Center;
		copperLabel.gameObject.transform.localPosition = new Vector3 (180, -191, 0);
		copperLabel.SetDimensions (111, 20);
		copperLabel.depth = 10;
		// Placeholder until rDonateLeft writes donated/total.
		copperLabel.text = "0/100000";
		copperLabel.effectStyle = UILabel.Effect.None;
		copperLabel.color = new Color((float)44/255, (float)22/255, (float)12/255);
		mygoldLabel = UICreate.createLabel (content, "", 180, -240, 100, 30, 20);

		mygoldLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		mygoldLabel.pivot = UIWidget.Pivot.Center;
		mygoldLabel.gameObject.transform.localPosition = new Vector3 (180,-239, 0);
		mygoldLabel.SetDimensions (111, 20);
		mygoldLabel.depth = 10;
		mygoldLabel.text = "0/100";
		mygoldLabel.effectStyle = UILabel.Effect.None;
		mygoldLabel.color = new Color((float)44/255, (float)22/255, (float)12/255);
		// Gold starts at 1 with a ceiling of 50; Confirm1 also caps it at FactionUtil.toalGlod.
		glodInput = UICreate.CreateNumTextInput (content, "glodInput", 120, 30, 120, -240, null);
		glodInput.setMax(50);
		glodInput.text = 1;
		glodInput.onComplete = new NumTextInput.Complete(Complete1);
		glodInput.confirmCallBack = Confirm1;

		// Each button forwards its click to its input's numClick and does not send a donation
		// itself.
		Button copperBut = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
		copperBut.name = "copperDonateTipsBtn";
		copperBut.setText (LanUtil.getValue("100619"));
		copperBut.setLocation (294, -190,-10);
		copperBut.setSize (80,47);
		copperBut.onClick = oncopperDonateTipsBtnClick;
		copperBut.effectStyle (effect:UILabel.Effect.None, color:new Color32(96, 36, 0, 255));
		
		Button goldBut = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
		goldBut.name = "goldDonateBtn";
		goldBut.setText (LanUtil.getValue("100619"));
		goldBut.setLocation (294, -239,-10);
		goldBut.setSize (80,47);
		goldBut.onClick = ongoldDonateBtnClick;
		goldBut.effectStyle (effect:UILabel.Effect.None, color:new Color32(96, 36, 0, 255));
		
		moneyLabel =  UICreate.createLabel (content, "label", 0, 0, 100, 30, 20);
		moneyLabel.depth = NGUITools.CalculateNextDepth(content);
		moneyLabel.gameObject.name = "moneyLabel";
		moneyLabel.transform.localPosition = new Vector3 (73,-315, 0);

		goldLabel = UICreate.createLabel (content, "label", 0, 0, 100, 30, 20);
		goldLabel.depth = NGUITools.CalculateNextDepth(content);
		goldLabel.gameObject.name = "goldLabel";
		goldLabel.transform.localPosition = new Vector3 (232,-315, 0);

		// Its state is read on each confirm and sent as isBroadcast 1 or 0.
		checkBox = UICreate.createCheckBox (content, "checkbox", 0, 0);
		checkBox.setLocation (50, -279, 0);
		checkBox.setText (LanUtil.getValue("100621"));

		// refresh runs here because the balance labels now exist.
		refresh ();
		AppFacade.getInstance ().SendNotification ("sDonateLeft");
	}

	

	/// <summary>
	/// Gold donation: the input is first capped at FactionUtil.toalGlod. The amount sent is the
	/// smaller of the input and donateGlodLeft, so an input of 30 with 20 left sends count 20. The
	/// checks run in order: no allowance left, non-positive input, then a gold balance below the
	/// input. Each failing check shows its alert and returns before anything is sent.
	/// </summary>
	public void Confirm1(){
		if(glodInput.text > FactionUtil.toalGlod){
			glodInput.text = FactionUtil.toalGlod;
		}

		int count = 0;
		if(glodInput.text >= FactionUtil.donateGlodLeft){
			count = FactionUtil.donateGlodLeft;
		}else{
			count = glodInput.text;
		}

		if(FactionUtil.donateGlodLeft <= 0){
			OperateAlert.getInstance().show(LanUtil.getValue("100675"));
			return;
		}	

		if(glodInput.text <= 0){
			OperateAlert.getInstance().show(LanUtil.getValue("100616"));
			return;
		}
			
		if(PlayerData.getInstance().data.moneyData.gold< glodInput.text){
			OperateAlert.getInstance().show(LanUtil.getValue("100614"));
			return;			
		}
		
		// The request carries count, the broadcast flag and type 1 for gold; sDonateLeft is then
		// sent again to request the updated allowance.
		System.Collections.Hashtable donate = new System.Collections.Hashtable();
		donate.Add ("count",count);
		donate.Add ("isBroadcast", checkBox.Selected? 1:0);
		donate.Add ("type", 1);
		AppFacade.getInstance().SendNotification ("sFactionDonate",donate);
		AppFacade.getInstance ().SendNotification ("sDonateLeft");
		allgold+= glodInput.text;
	}

	/// <summary>
	/// Complete and Complete1 are the inputs' onComplete handlers; each moves its input's numTxt
	/// label to local x -800.
	/// </summary>
	public void Complete(){
		(copperInput.numTxt as UILabel).gameObject.transform.localPosition = new Vector3(-800,0,0);
	}
	
	public void Complete1(){
		(glodInput.numTxt as UILabel).gameObject.transform.localPosition = new Vector3(-800,0,0);
	}

	/// <summary>
	/// Copper donation: the input is rounded to the nearest 100, with halves rounding up, then
	/// clamped to 100..100000. For example, 1249 is 12 hundreds with remainder 49 and gives 1200.
	/// 1250 gives 13 hundreds, so 1300. 30 rounds to 0 and is then raised to 100.
	/// </summary>
	private void Confirm(){
		int allCount = Convert.ToInt32(copperInput.text)/100;
		if(copperInput.text%100 >= 50){
			allCount++;
		}
		allCount *= 100;
		copperInput.text = allCount;
		if(allCount <= 100){
			copperInput.text = 100;
		}
		if(allCount >= 100000){
			copperInput.text = 100000;
		}
		
		// Shows an alert and stops if no copper allowance remains, if the input is non-positive,
		// or if bound plus unbound copper is below the input.
		if(FactionUtil.donateCopperLeft <= 0){
			OperateAlert.getInstance().show(LanUtil.getValue("100674"));
			return;
		}	
		
		if(copperInput.text <= 0){
			OperateAlert.getInstance().show(LanUtil.getValue("100615"));
			return;
		}

		if(PlayerData.getInstance().data.moneyData.bind_coppper+PlayerData.getInstance().data.moneyData.copper < copperInput.text){
			OperateAlert.getInstance().show(LanUtil.getValue("100613"));
			return;			
		}
		
		// The amount sent is capped at donateCopperLeft; an input of 5000 with 3000 left sends
		// 3000.
		int count;
		if(copperInput.text >= FactionUtil.donateCopperLeft){
			count = FactionUtil.donateCopperLeft;
		}else{
			count = copperInput.text;
		}
		// type 0 marks copper; sDonateLeft is sent again afterwards to request the updated
		// allowance.
		System.Collections.Hashtable donate = new System.Collections.Hashtable();
		donate.Add ("count",count);
		donate.Add ("isBroadcast", checkBox.Selected? 1:0);
		donate.Add ("type", 0);
		AppFacade.getInstance().SendNotification ("sFactionDonate",donate);
		AppFacade.getInstance ().SendNotification ("sDonateLeft");
		allcopper += copperInput.text;
	}

	/// <summary>
	/// Each input is lowered to its remaining allowance. Each label shows donated/total, where
	/// donated is total minus left; toalCopper 100000 with donateCopperLeft 60000 shows
	/// 40000/100000.
	/// </summary>
	public  void rDonateLeft(){

		if(copperInput.text > FactionUtil.donateCopperLeft){
			copperInput.text = FactionUtil.donateCopperLeft;
		}

		if(glodInput.text > FactionUtil.donateGlodLeft){
			glodInput.text = FactionUtil.donateGlodLeft;
		}

		copperLabel.text = string.Format("{0}/{1}",FactionUtil.toalCopper - FactionUtil.donateCopperLeft,FactionUtil.toalCopper);

		mygoldLabel.text = string.Format("{0}/{1}",FactionUtil.toalGlod - FactionUtil.donateGlodLeft,FactionUtil.toalGlod);


	}

	/// <summary>
	/// The null check makes this do nothing before initUI has built the labels; the money label
	/// shows the bound copper balance.
	/// </summary>
	public void refresh(){
		if(moneyLabel != null){			
			moneyLabel.text = PlayerData.getInstance().data.moneyData.bind_coppper.ToString();
			goldLabel.text = PlayerData.getInstance().data.moneyData.gold.ToString();
		}

	}


	void oncopperDonateTipsBtnClick(GameObject gameObject){
		copperInput.numClick(null);
	}
	
	void ongoldDonateBtnClick (GameObject gameObject){
		glodInput.numClick(null);
	}
	public void dispose(){
		destroy ();
	}
	/// <summary>
	/// Sends sMyFactionInfo on close. The mediator is removed by a name string, which must match
	/// the name FactionDonateMediaor was registered under, before the base teardown runs.
	/// </summary>
	public override void destroy(){
		AppFacade.getInstance ().SendNotification ("sMyFactionInfo");
		AppFacade.getInstance ().RemoveMediator ("FactionDonateMediaor");
		base.destroy ();
	}
}
