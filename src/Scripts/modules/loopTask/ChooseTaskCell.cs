/*
 * Renders one trial-task card and turns its buttons into task notifications. createChildren builds
 * the static art and four hidden buttons. setData reads the trial config for the task's level,
 * fills in the description, experience and copper, and shows the buttons that match the task
 * status. A button press sends its notification and starts polling in check. Polling asks for
 * fresh trial info once the task controller's state for this task stops matching the status the
 * card was given, and clicking the description walks the player along the route parsed from the
 * task's track text.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class ChooseTaskCell : ListCell
{
	private UIAtlasSimpleBg type;
	
	private UILabel lblDesc;

	private UISprite bg;
	private UISprite maskBG;

	private ToolImage award;
	private UILabel  lblExp;
	private UILabel lblCopper;

	// 功能按钮
	private Button btnFinish;    // 一键完成
	private Button btnAbandon;   // 放弃试炼
	private Button btnAccept;    // 接受试炼
	private Button btnSubmit;    // 提交试炼

	private SimpleBg bossBg;

	private int trialLvl;
	/// <summary>
	/// Route parsed from the description text in the last setData; onClick walks to it.
	/// </summary>
	private AutoRouteVO vo;

	protected override void createChildren()
	{
		UICreate.createUISprite(gameObject, "defaultBoard4", 0, 0).SetDimensions(285, 350);
		UICreate.createUISprite(gameObject, "titleBg4", 0, 145).SetDimensions(275, 40);
		UICreate.createUISprite(gameObject, "money_1", 41, -96);
		UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("loopTask","maskBG","uiatlas"), 0, 25, 1, 1).depth = 1;
		UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("loopTask","txt_bg","uiatlas"), 0, -122, 285, 96).depth = 1;
		UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("loopTask", "exp", "uiatlas"), -100, -96, 1, 1).depth = 2;


        // The sprite name is the object's own name with "cell" replaced by "lvl", so "cell2"
        // starts on "lvl2"; setData later switches it to the task's level from config.
        type = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("loopTask", this.gameObject.name.Replace("cell", "lvl"), "uiatlas"), 0, 145, 1, 1);
		type.depth = 2;

		lblDesc = UICreate.createNormalLabel(gameObject, "", -100, -10, 210, 60, 20);
		lblDesc.effectColor = new Color32 (0,56,7,255);
		lblDesc.effectStyle = UILabel.Effect.Outline;

		// Without this collider the description label would not receive the click that starts
		// route movement.
		BoxCollider c = lblDesc.gameObject.AddComponent<BoxCollider> ();
		c.center = new Vector3 (100, -25, 0);
		c.size = new Vector3 (200, 50, 1);
		UIEventListener.Get (lblDesc.gameObject).onClick = onClick;


        UICreate.createNormalLabel(gameObject, LanUtil.getValue("100137"), -132, -51, 100, 30, 20);

        lblExp = UICreate.createNormalLabel(gameObject, "", -77, -88, 100, 30, 20);

		lblCopper = UICreate.createNormalLabel(gameObject, "", 57, -88, 100, 30, 20);

        btnFinish = UICreate.createButton(gameObject, LanUtil.getValue("100138"), -68, -140, 104, 50, 22);//一键完成
		btnFinish.setDepth(1);
		// onExe picks its action by comparing these button names, so each name must match its
		// string checks.
		btnFinish.name = "fastFinish";
		btnFinish.onClick = onExe;
		btnFinish.spaceX = 0;

        btnAbandon = UICreate.createButton(gameObject, LanUtil.getValue("100139"), 66, -140, 104, 50, 22);//放弃试炼
		btnAbandon.setDepth(1);
		btnAbandon.name = "abandon";
		btnAbandon.onClick = onExe;
		btnAbandon.spaceX = 0;

        btnAccept = UICreate.createButton(gameObject, LanUtil.getValue("100140"), 0, -140, 104, 55, 22); //接受试炼
        btnAccept.name ="accept";
		btnAccept.onClick = onExe;
		btnAccept.gameObject.SetActive (false);

        btnSubmit = UICreate.createButton(gameObject, LanUtil.getValue("100105"), 0, -140, 125, 55, 22);//提交试炼
        btnSubmit.name = "finish";
		btnSubmit.onClick = onExe;
		btnSubmit.gameObject.SetActive (false);

		btnAccept.gameObject.SetActive (false);
		btnFinish.gameObject.SetActive (false);
		btnAbandon.gameObject.SetActive (false);
	}


	protected override void setData (object obj)
	{	
		ProtoTrialTask vo=obj as ProtoTrialTask;

		object obj2 = ConfigManager.getInstance ().getMiniJson ("trial");
		trialLvl = JsonUtil.getInt (obj2, vo.task_id + ".trial_lvl");
		// The boss image is created on the first setData only; later calls reuse it.
		if(bossBg==null)
			bossBg = UICreate.createSimpleBg (gameObject, UrlManager.GetImagesPath ("trial/boss_" + trialLvl + ".png"), 0, 43, 0, 0);

		// The sprite and boss image are reloaded only when the level differs from the one already
		// shown.
		if (type.spriteName != "lvl"+trialLvl) {
			type.spriteName = "lvl"+trialLvl;
			bossBg.Url = UrlManager.GetImagesPath ("trial/boss_" + trialLvl + ".png");
		}
		TaskTrackVO one = new TaskTrackVO (JsonUtil.getString (obj2, vo.task_id + ".after_accept.desc"));
		// Every "$" in the track text is replaced with final_value.
		lblDesc.text =one.trackText.Replace ("$", vo.final_value.ToString ());
		lblExp.text = vo.award_exp.ToString ();
		// The shown copper is the sum of both kinds; 100 copper and 50 bound copper show "150".
		lblCopper.text = (vo.money.copper + vo.money.bind_copper).ToString ();
		this.vo=one.routeVO;
		// Each status enables its own buttons; a status other than 2, 3 or 4 leaves all four
		// hidden.
		btnAccept.gameObject.SetActive (vo.status==2);   //接受试炼
		btnSubmit.gameObject.SetActive (vo.status==4);   //提交试炼
		btnFinish.gameObject.SetActive (vo.status==3);   //一键完成
		btnAbandon.gameObject.SetActive (vo.status==3);  //放弃试炼
	}

	private void onClick(GameObject go)
	{
		WorldMapUtil.endPoint = vo;
		WorldMapUtil.moveTo ( WorldMapUtil.endPoint, false);
	}

	private void onExe(GameObject go)
	{
		if(go.name=="fastFinish")
		{
			bool b=true;
			// The popup appears unless "TrialTask" is stored as true in the tips dictionary; in
			// that case the fast finish is sent at once.
			if(!NoMoreTipsWindow.tipsDic2.TryGetValue("TrialTask",out b)||!b)
			{
				NoMoreTipsWindow.boxShow=true;
				// trialLvl indexes the inline table, so level 2 puts 7 into the message.
				NoMoreTipsWindow.showPopup("TrialTask", string.Format(LanUtil.getValue("100141"),new int[]{0,5,7,10}[trialLvl]), onConfirm, null, LanUtil.getValue("101300"), LanUtil.getValue("100142"));
			}
			else
			{
				onConfirm ();
			}
		}

		if (go.name == "accept") {     //接受试炼



			AppFacade.getInstance ().SendNotification ("sAcceptTask", (data as ProtoTrialTask).task_id);
			var list=TaskControl.getInstance().acceptList;

		}

		if (go.name == "finish") {     
			AppFacade.getInstance ().SendNotification ("sDeliverTask", (data as ProtoTrialTask).task_id);
		}
		if (go.name == "abandon") {    //抛弃试炼
			AppFacade.getInstance ().SendNotification ("sAbandonTask", (data as ProtoTrialTask).task_id);
		}

		// Polling starts on every press, including a fast finish still waiting in its popup; check
		// is what stops it.
		InvokeRepeating ("check", 0.5f,0.1f);
	}

	private void onConfirm()
	{
		AppFacade.getInstance ().SendNotification ("sFastFinish", (data as ProtoTrialTask).task_id);
	}

	public void setEnable(bool b)
	{
		if (btnAccept != null)
			btnAccept.enable = b;
	}

    /// <summary>
    /// Runs every 0.1 s after a 0.5 s delay. When the controller has no task for this id, or the
    /// task's state differs from the card's status, it requests fresh trial info. CancelInvoke with
    /// no arguments then stops every pending invoke on this component; until that happens, polling
    /// continues.
    /// </summary>
    void check()
    {
        ProtoTrialTask task = (data as ProtoTrialTask);
        TaskVO vo = TaskControl.getInstance().getTaskVO(task.task_id);
        if (vo == null||vo.state != task.status)
        {
            AppFacade.getInstance().SendNotification("sTrialTaskInfo");
            CancelInvoke();
        }
    }
}
