/*
 * A window for a repeating task chain. OnStart registers a LoopTaskMediaor, builds the layout and
 * sends "sLoopTaskInfo"; each reply arrives through setData, which fills the labels, switches
 * containers by task status, rebuilds the reward icons and updates the stars. The button handlers
 * send notifications that carry the current task id from data, so they need at least one setData
 * first. awardResult requests fresh info, and destroy removes the mediator and releases the atlas.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;

public class LoopTaskWindow : Window {
	
	private UILabel lblExp;
	private UILabel lblExpAward;
	private UILabel lblCopper;
	private UILabel lblCopperAward;	
	private UILabel lblCopperSpend;
	private UILabel lblGoldSpend;
	private UILabel lblDesc;
	private UILabel lblGold;
	private UILabel lblProgress;
	private UILabel lblStep;
	private UILabel lblTarget;

	private Button btnAward;
	private Button btnDoubleAward;
	private Button btnGo;
	private UIAtlasSimpleBg imgFinish;
	private Button btnFresh;
	private GameObject btnEffect;
	private List<UIAtlasSimpleBg> listStar;
	/// <summary>
	/// container1 holds the in-progress controls (refresh, copper cost, go), container2 holds the
	/// delivery controls (tip, award, double award), and container3 holds the reward icons rebuilt
	/// on each setData.
	/// </summary>
	private GameObject container1;
	private GameObject container2;
	private GameObject container3;
	
	private LoopTaskMediaor mediator;
	private Proto.Proto51400344 data;
	
	protected override void OnStart () {
		
		mediator = new LoopTaskMediaor (this);
		AppFacade.getInstance ().RegisterMediator (mediator);
		
		
		InitUI ();
		
	}
	
	private void InitUI () {

		setSize (1038, 598);
		container1 = UICreate.createGameObject (content);
		container2 = UICreate.createGameObject (content);
		container3 = UICreate.createGameObject (content);

		UICreate.creategroupSprite (content, "defaultBoard3", 243, -282, 426, 468, 1, 2, 32, 25);
		UISprite img = UICreate.createUISprite (content, "defaultBoard4", 242, -372);
		img.SetDimensions (395, 240);
		img.depth = 1;
		UICreate.creategroupSprite (content, "defaultBaseboard7", 716, -282, 494, 468, 1, 2, 32, 25);
		img = UICreate.createUISprite (content, "defaultBaseboard3", 716, -269);
		img.SetDimensions (465, 343);
		img.depth = 1;
		
		UISprite bg = UICreate.createUISprite (content, "titleBg6", 265, -84);
		bg.SetDimensions (300, 36);
		bg.depth = 1;
		bg = UICreate.createUISprite (content, "titleBg4", 720, -76);
		bg.SetDimensions (366, 33);
		bg.depth = 1;
		
		UIWidget tj = UICreate.createUISprite (content, "money_1", 720, -250);
		tj.depth = 2;
		tj = UICreate.createUISprite (container1, "money_1", 647, -412);
		tj.depth = 3;
		tj = UICreate.createUISprite (content, "money_3", 198, -426);
		tj.depth = 3;

		UIWidget exp= UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "exp"), 570, -250,1,1);
		exp.depth = 2;
		
		UISprite bigMoney = UICreate.createUISprite (content, "defaultBoard7", 252, -426);
		bigMoney.SetDimensions (151, 27);
		bigMoney.depth = 2;
		UISprite smallMoney = UICreate.createUISprite (content, "defaultBoard7", 704, -411);
		smallMoney.SetDimensions (151, 27);
		smallMoney.depth = 2;
		
		
		UIWidget icon = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "1"), 154, -84);
		icon.depth = 2;
		icon = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "5"), 190, -84);
		icon.depth = 2;
		icon = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "target"), 571, -123);
		icon.depth = 2;
		icon = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "task"), 571, -210);
		icon.depth = 2;
		icon = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "award"), 314, -84);
		icon.depth = 2;
		
		UISprite line = UICreate.createUISprite (content, "cutoffRule", 241, -402);
		line.SetDimensions (378, 2);
		line.depth = 2;
		line = UICreate.createUISprite (content, "cutoffRule", 734, -143);
		line.SetDimensions (378, 2);
		line.depth = 2;
		line = UICreate.createUISprite (content, "cutoffRule", 734, -230);
		line.SetDimensions (378, 2);
		line.depth = 2;
		line = UICreate.createUISprite (content, "cutoffRule", 734, -355);
		line.SetDimensions (378, 2);
		line.depth = 2;

		imgFinish = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "finish"), 850, -300);
		imgFinish.depth = 2;

		UISprite fast = UICreate.createUISprite (content, "btn_yellow_default", 254, -311);
		fast.SetDimensions (150, 59);
		fast.depth = 2;

		btnFresh = UICreate.createButton (container1, LanUtil.getValue ("100149"), 882, -382, 86, 36, 18);
		btnFresh.setDepth (2);
		btnFresh.spaceX = 0;
		btnFresh.onClick = onRefreshStar;

		// Only the second effect, GUI_renovate, stays in btnEffect; onRefreshStar replays it. The
		// first effect remains hidden under the button.
		btnEffect = UICreate.createEffect (btnFresh.gameObject, UrlManager.ModelPath ("GUI_renovateStar", "effects")).gameObject;
		btnEffect.SetActive (false);

		btnEffect = UICreate.createEffect (btnFresh.gameObject, UrlManager.ModelPath ("GUI_renovate", "effects")).gameObject;
		btnEffect.SetActive (false);

		// Tints the fast-finish sprite cyan when vipType is below 103. For example, 102 + 1 - 100
		// = 3 is tinted, while 103 gives 4 and stays white. onFinishAll ignores clicks while the
		// tint is on.
		if (PlayerData.getInstance ().data.vipType + 1-100 < 4) {
			fast.color = new Color(0, 1, 1);
		}
		
		listStar = new List<UIAtlasSimpleBg>();
		// Five stars 27 px apart starting at x = 643, all cyan, meaning unlit. Each gets a hidden
		// GoldStar effect as child 0, which refreshStar replays.
		for (int i = 0; i < 5; i ++) {
			
			listStar.Add (UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "star"), 643 + i * 27, -376));
			listStar[i].depth = 2;
			listStar[i].color = new Color (0, 1, 1);
			UICreate.createEffect (listStar[i].gameObject, UrlManager.ModelPath ("GUI_RCRW_GoldStar", "effects")).gameObject.SetActive (false);
		}
		
		lblExpAward = UICreate.createNormalLabel (content, "", 597, -244, 100, 30, 20);
		lblExpAward.depth = 3;
		lblCopperAward = UICreate.createNormalLabel (content, "", 737, -244, 100, 30, 20);
		lblCopperAward.depth = 3;
		
		
		
		lblCopperSpend = UICreate.createNormalLabel (container1, LanUtil.getValue ("100130"), 544, -404, 300, 50, 20);
		lblCopperSpend.depth = 3;
		lblGoldSpend = UICreate.createNormalLabel (content, "", 131, -419, 300, 50, 20);
		lblGoldSpend.depth = 3;



		lblDesc = UICreate.createNormalLabel (content, LanUtil.getValue ("100131"), 167, -350, 200, 60, 20);
		lblDesc.color = FontConfig.purple;
		lblDesc.depth = 3;
		
		lblGold = UICreate.createNormalLabel (content, "50", 0, 0, 100, 30, 20);
		lblGold.depth = 3;
		lblProgress = UICreate.createNormalLabel (content, string.Format (LanUtil.getValue ("100132"), 1, 10), 166, -452, 200, 50, 20);
		lblProgress.depth = 3;
		lblStep = UICreate.createNormalLabel (content, "", 685, -67, 100, 30, 20);
		lblStep.depth = 3;
		lblTarget = UICreate.createNormalLabel (content, "", 547, -154, 500, 50, 20);
		lblTarget.depth = 3;
		
		UILabel lblMark = UICreate.createNormalLabel (content, LanUtil.getValue ("100124"), 68, -305, 200, 50, 20);
		lblMark.depth = 3;		
		
		UILabel lblAward = UICreate.createNormalLabel (content, LanUtil.getValue ("100143"), 544, -368, 100, 30, 20);
		lblAward.depth = 3;

		
		UILabel lblTaskFinishTip = UICreate.createNormalLabel (container2, LanUtil.getValue ("100144"), 690, -470, 200, 50, 20);
		lblTaskFinishTip.depth = 3;
		
		
		
		
		btnAward = UICreate.createButton (container2, LanUtil.getValue ("100145"), 870, -397, 125, 54, 22);
		btnAward.onClick = onAward;
		btnAward.setDepth (2);
		
		btnDoubleAward = UICreate.createButton (container2, LanUtil.getValue ("100146"), 870, -475, 125, 54, 22);
		btnDoubleAward.onClick = onDoubleAward;
		btnDoubleAward.styleName = "Button_yellow";
		UICreate.createEffect(btnDoubleAward.gameObject, UrlManager.ModelPath("GUI_getDouble", "effects")).SetScale(0.8f, 0.8f, 0.8f);
		
		
		btnGo = UICreate.createButton (container1, LanUtil.getValue ("100147"), 870, -475, 125, 54, 22);
		btnGo.onClick = onGo;
		
		
		
		UILabel lblFast = UICreate.createNormalLabel (fast.gameObject, LanUtil.getValue ("100148"), -60, 8, 200, 50, 20);
		lblFast.depth = 3;
		
		// The label sits at x = -60 inside the sprite, so a collider centred at +60 lines up with
		// the 150x59 sprite and makes the whole button area clickable.
		BoxCollider boxCollider = lblFast.gameObject.AddComponent<BoxCollider> ();
		boxCollider.center = new Vector3 (60, -6, 0);
		boxCollider.size = new Vector3 (150, 50, 0);
		UIEventListener.Get (lblFast.gameObject).onClick = onFinishAll;
		
		// The request is sent only after every widget exists, because setData writes to them.
		AppFacade.getInstance ().SendNotification ("sLoopTaskInfo");
		
	}
	
	/// <summary>
	/// An index of 0 closes the window without touching any widget. Progress shows the index minus
	/// one out of the total; for example, index 3 of 10 shows 2 and 10.
	/// </summary>
	public void setData (Proto.Proto51400344 msg) {
		data = msg;
		if (msg.routine_task_index == 0) {
			destroy();
			return;
		}
		lblGoldSpend.text = string.Format ("[6c005a]" + LanUtil.getValue("100150") + "[-]",
			                                   "[5a4646]" + msg.fast_gold.gold, "[-]");
		lblProgress.text = string.Format (LanUtil.getValue ("100132"), msg.routine_task_index - 1, msg.total_routine_size);
		lblStep.text = string.Format (LanUtil.getValue ("100151"), msg.routine_task_index);
		object miniTaskJson = ConfigManager.getInstance ().getMiniJson ("routine");
		
		// Only status 2 enables the go button, with the text that onGo later matches to send an
		// accept.
		if (msg.routine_task.status == 2) {
			btnGo.setText (LanUtil.getValue("100152"));
			btnGo.enable = true;
		} else {
			btnGo.setText (LanUtil.getValue("100153"));
			btnGo.enable = false;
		}
		
		// The description is looked up in the "routine" config under "<task_id>.after_accept.desc"
		// and then parsed by TaskTrackVO.
		lblTarget.text = new TaskTrackVO (JsonUtil.getString (miniTaskJson, msg.routine_task.task_id + ".after_accept.desc")).trackText;
		lblExpAward.text = msg.task_award_exp + "";
		lblCopperAward.text = msg.task_award_money.copper + "";
	
		// Status 4 shows the finished mark and the delivery controls and hides the in-progress
		// ones.
		imgFinish.gameObject.SetActive(msg.routine_task.status == 4);
		container1.SetActive (!imgFinish.gameObject.activeSelf);
		container2.SetActive (imgFinish.gameObject.activeSelf);

		// Children are destroyed from last to first, so removing one does not shift the indices
		// still to be visited.
		for (int i = container3.transform.childCount - 1; i >= 0; i --) {
			UnityEngine.Object.Destroy (container3.transform.GetChild (i).gameObject);
		}
		showAward1(msg);
		showAward2(msg);

		// Refreshing is blocked at the 5-star maximum and at status 3.
		if (msg.routine_task.task_star == 5 || msg.routine_task.status == 3)
			btnFresh.enable = false;
		else
			btnFresh.enable = true;
		
		refreshStar(msg.routine_task.task_star);
	}
	
	private void onFinishAll (GameObject g) {
		

		// g's parent is the fast sprite, so any tint set in InitUI blocks this path.
		if (g.transform.parent.GetComponent<UISprite>().color != Color.white)
			return;

		MyAlert.cancelEnable = true;
		MyAlert.getInstance ().showWindow (string.Format(LanUtil.getValue("100128"), data.fast_gold.gold),
		                                   new MyAlert.ConfirmCallback (onConfirm),
		                                   "");
	}
	
	private void onConfirm () {
		AppFacade.getInstance ().SendNotification ("sTaskFinishAll");
	}


	/// <summary>
	/// The star count from the previous setData. It stays 0 until the first update, which keeps the
	/// star effects from playing when the window first opens.
	/// </summary>
	private int star = 0;
	
	private void onRefreshStar (GameObject g) {

		if (btnFresh.enable) {
			btnEffect.SetActive(false);
			// Turning the effect off before on makes it play again from the start on each click.
			btnEffect.SetActive (true);
			AppFacade.getInstance ().SendNotification ("sRefreshStar", data.routine_task.task_id);
		}
	}
	
	/// <summary>
	/// The first num stars turn white and the rest cyan. When the count rises, every lit star
	/// replays its effect, not just the new ones; going from 2 to 3, stars 0 to 2 all replay. The
	/// experience label is white below 4 stars, magenta at 4 and orange at 5.
	/// </summary>
	private void refreshStar (int num) {
		for (int i = 0; i < listStar.Count; i ++) {
			if (i < num) {
				listStar[i].color = Color.white;
				if (star != 0) {
					if (num > star) {
				 		listStar[i].transform.GetChild(0).gameObject.SetActive (false);
						listStar[i].transform.GetChild(0).gameObject.SetActive (true);
					}
				}
			} else {
				listStar[i].color = new Color (0, 1, 1);
			}
		}
		star = num;
		if (star < 4)
			lblExpAward.color = Color.white;
		else if (star == 4)
			lblExpAward.color = new Color (1, 0, 1);
		else 
			lblExpAward.color = new Color (1, 0.5f, 0, 1);
		
		btnFresh.transform.GetChild (0).gameObject.SetActive (star != 5);
	}

	public void awardResult () {
		AppFacade.getInstance ().SendNotification ("sLoopTaskInfo");
	
	}
	
	private void onGo (GameObject g) {
		// Compares against the text setData chose for status 2 to decide whether to send an
		// accept. The window closes in either case.
		if (btnGo.getText() == LanUtil.getValue("100152")) {
			AppFacade.getInstance ().SendNotification("sAcceptTask", data.routine_task.task_id);
		}
		destroy ();
	}
	
	private void onAward (GameObject g) {
		AppFacade.getInstance ().SendNotification ("sDeliverTask", data.routine_task.task_id);
	}
	
	private void onDoubleAward (GameObject g) {
		if (data != null) {
			// Sends the task id followed by 1, while onAward sends the id alone.
			AppFacade.getInstance().SendNotification("sDeliverTask", new System.Collections.Generic.List<int>() {data.routine_task.task_id, 1});
		}
	}


	private void showAward1 (Proto.Proto51400344 msg) {
		for (int i = 0; i < msg.extra_item.Count; i ++) {
			// Centres the row on x = 283 using integer arithmetic; with 3 items, 283 - 249/2 = 283
			// - 124 = 159, so the icons sit at 159, 242 and 325.
			ToolImage image = UICreate.create<ToolImage> (container3, 283 - msg.extra_item.Count * 83 / 2 + i * 83, -197);
			image.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
			image.showBind = true;
			image.cellType = 12;
			image.setPackImageDepth(3);
			ToolVO vo = new ToolVO ();
			vo = MoreUtil.PackVo (msg.extra_item [i].id + "");
			vo.bind = msg.extra_item [i].bind;
			vo.counts = msg.extra_item [i].amount;
			image.Value = vo;
		}
	}
	
	private void showAward2 (Proto.Proto51400344 msg) {
		for (int i = 0; i < msg.task_award_item.Count; i ++) {
			// Unlike showAward1, these icons are left-aligned from x = 588 and do not show the
			// bind mark.
			ToolImage image = UICreate.create<ToolImage> (container3, 588 + i * 83, -310);
			image.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
			image.cellType = 12;
			image.setPackImageDepth(3);
			ToolVO vo = new ToolVO ();
			vo = MoreUtil.PackVo (msg.task_award_item [i].id + "");
			vo.bind = msg.task_award_item [i].bind;
			vo.counts = msg.task_award_item [i].amount;
			image.Value = vo;
		}
	}
	
	protected override void OnUpdate () {
		if (Input.GetMouseButton (0)) {
			string str = lblTarget.GetUrlAtPosition(UICamera.lastHit.point);	
			if (!string.IsNullOrEmpty(str)){
			}
		}
	}
	
	
	/// <summary>
	/// The mediator is removed by its name string, then the loopTask uiatlas resource is released.
	/// </summary>
	public override void destroy () {
		base.destroy ();
		AppFacade.getInstance ().RemoveMediator ("LoopTaskMediaor");
		LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("loopTask", "uiatlas"));
	}
}
