/*
 * Builds and runs a full-screen arena panel whose data sits in static AreaUtil fields. OnStart
 * registers an AreaMediator and starts the initUI coroutine. initUI creates the backgrounds,
 * labels, buttons and scrolling list, waits one frame, requests area info and starts a repeating
 * banner timer. The public r-prefixed methods read the AreaUtil values and refresh the widgets.
 * rAreaInfo also hooks onTime into TimeManager, which counts down the cooldown and reward timers.
 * destroy undoes the registrations and timers, clears AreaUtil and restores the mini map and task
 * panel.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
/// <summary>
/// Arena panel window; the static isWindowShow flag is true from OnStart until destroy, so other
/// code can tell whether the panel is open.
/// </summary>
public class AreaWindow : Window
{
	private UISprite closeBtn;
	private UISprite headImage;
	private UILabel goldText;
	private UILabel bindGoldText;

	private UISprite lingliIcon;
	private UISprite bindCopperIcon ;

	private UILabel rankText;
	private UILabel fightingText;
	private UILabel leftTimeText ;
	private UILabel coolTimeLabel ;
	private UILabel rewardLabel;
	private UILabel rewardTimeLabel ;
	private UILabel leftTimeLabel ;
	private UILabel coolTimeText ;
	private UILabel reward1Text;
	private UILabel reward2Text ;
	private UILabel nextrewardTimeText ;

	private Button addTimeBtn;
	private Button clearCoolTimeBtn;
	private Button rewardBtn;
	private DragList dragList;
	private UILabel topTipText;
	private UILabel bottomTipText ;
	/// <summary>
	/// Queue of formatted announcement strings: rDoubleKillInfo appends to the end and
	/// showDoubleKillInfo removes from the front. OnStart creates it before initUI runs, because
	/// initUI may call rDoubleKillInfo.
	/// </summary>
	private List<string> doubleWinList;
	
	private UIAtlasSimpleBg leftBg;
	
	private UISprite bottomBg ;
	private UISprite topBg ;
	private UIAtlasSimpleBg bottomRecord;	
	
	private UISprite infoBg ;
	
	private SimpleBg myBg;
	private UIAtlasSimpleBg infoTitle ;

	
	public static bool isWindowShow = false;
	
	private UISprite blackBg;

	private SimpleBg centerBg;

	private UISprite bg1;
	private UISprite geBg;

	private UILabel bottomLabel;

	private UISprite separatorSprite1;
	private UISprite separatorSprite2;
	private UISprite separatorSprite3;
	private UISprite bb1;
	private UISprite bb2;
	private UISprite bb3;
	private UISprite blank1;
	private groupSprite board1;
	private SimpleBg allBg;
	private SimpleBg theBg;
	private UISprite moneybg1;
	private UISprite lingbg1;
	
	/// <summary>
	/// The list and the mediator are set up before the coroutine starts, so the requests sent at
	/// the end of initUI already have a mediator registered.
	/// </summary>
	protected override void OnStart() {
			isWindowShow = true;
			doubleWinList = new List<string>();
			setWidgetsAreStatic(false);
			AppFacade.getInstance().RegisterMediator(new AreaMediator(this));
			
			setSize((int)GlobalVar.fullScreenWidth, (int)GlobalVar.fullScreenHeight);
			this.isScale = false;
			StartCoroutine(initUI());
			setBGStyle("cellbg1");
			z = 16;

		}

		/// <summary>
		/// Puts the window origin at the top-left of the screen and places the close button 35
		/// units in from the top-right corner.
		/// </summary>
		protected override void OnLaterStart(){
			base.OnLaterStart();
			setLocation(-GlobalVar.fullScreenWidth/2,GlobalVar.fullScreenHeight/2,-10);
			SetBGLocation(-GlobalVar.fullScreenWidth/2,GlobalVar.fullScreenHeight/2,-10);
			btnClose.gameObject.transform.localPosition = new Vector3((int)GlobalVar.fullScreenWidth-35,-35,0);
			setCloseBtnDepth(getParentDepth() +1);
			// Scales the 1136x640 layout to the screen; for example a 1920x1080 screen gives a
			// scale of (1.69, 1.69, 1).
			this.gameObject.transform.localScale=new Vector3((float)GlobalVar.fullScreenWidth/1136,(float)GlobalVar.fullScreenHeight/640,1);
		}

		/// <summary>
		/// Coroutine that builds every widget, then yields once before it talks to the facade.
		/// </summary>
		private System.Collections.IEnumerator initUI(){
			// The null checks let the shared backgrounds be created only once, even if this runs
			// again.
			if (allBg==null){
				allBg  = 	UICreate.createSimpleBg(this.gameObject,UrlManager.GetImagesPath("area/allBg.png"),125,-62,0,0,0);
				allBg.setLocation(108,-62,0);
				allBg.depth = 1;
			}
			// Screen centre; on a 1136x640 screen this is (568, -320), where the full-screen
			// dimmer is centred.
			int tempUIX = (int)(GlobalVar.fullScreenWidth/ 2f); 
			int tempUIY = -(int)(GlobalVar.fullScreenHeight/ 2f); 
			blackBg = UICreate.createUISprite(gameObject, "black_bg", tempUIX, tempUIY);
		    blackBg.SetDimensions((int)GlobalVar.fullScreenWidth, (int)GlobalVar.fullScreenHeight);
			blackBg.color = new Color(1f, 1f, 1f, 0.5f);
			// A half-transparent overlay at depth -3 that sits behind every other widget of the
			// panel.
			blackBg.depth = -3;
			blackBg.transform.localPosition = new Vector3(tempUIX, tempUIY, 0);
			// Frame group anchored at the centre of the 1136x640 design area; the boards inside
			// are placed relative to it.
			GameObject board = UICreate.createGameObject(this.content,568,-320,0);
				bb1 = UICreate.createUISprite(board,"defaultBaseboard6",0,-192);
				bb1.SetDimensions(1096,120);
				 
				bb2 = UICreate.createUISprite(bb1.gameObject,"defaultBoard6",-368,0);
				bb2.SetDimensions(338,102);
				bb3 = UICreate.createUISprite(bb1.gameObject,"defaultBoard6",312,0);
						bb3.SetDimensions(450,102);
						bb1.depth = bb2.depth = bb3.depth = 2;
				board1 = UICreate.creategroupSprite(board,"defaultBoard3",90,96,900,442,1,2,32,25);
				blank1 = UICreate.createUISprite(board,"defaultBoard7",0,335);
				blank1.SetDimensions(702,28);
				board1.depth = 4;
			if (theBg==null){
				// The career number picks a per-career portrait image named area/my_<career>.png.
				int career = (int)PlayerData.getInstance().data.career;
				theBg  = 	UICreate.createSimpleBg(this.gameObject,UrlManager.GetImagesPath("area/my_"+career+".png"),125,-308,214,412,0);
				theBg.setLocation(125,-308,0);
				theBg.depth = 1;
			}

			goldText = UICreate.createNormalLabel(this.content,"label",0,0,100,30,20);
			goldText.name = "goldText";
			goldText.pivot = UIWidget.Pivot.TopLeft;
			goldText.transform.localPosition = new Vector3(120,-502,0);
			goldText.depth = 4;
			// The gold and bound-gold labels are created but stay hidden; nothing below shows
			// them.
			goldText.gameObject.SetActive(false);

			bindGoldText = UICreate.createNormalLabel(this.content,"label",0,0,100,30,20);
			bindGoldText.name = "bindGoldText";
			bindGoldText.pivot = UIWidget.Pivot.TopLeft;
			bindGoldText.transform.localPosition = new Vector3(251,-502,0);
			bindGoldText.depth = 4;
			bindGoldText.gameObject.SetActive(false);

		
			lingliIcon = UICreate.createUISprite(this.content,"lingli",389,-544);
			lingliIcon.depth = 4;
			lingliIcon.SetDimensions(32,26);
			bindCopperIcon  =   UICreate.createUISprite(this.content ,"money_0",392,-504);
			bindCopperIcon.depth = 4;

			moneybg1 = UICreate.createUISprite(content,"ComboBox_defaultImage",450,-504);
			moneybg1.depth = 3;
			moneybg1.SetDimensions(158,32);

			lingbg1 = UICreate.createUISprite(content,"ComboBox_defaultImage",450,-544);
			lingbg1.depth = 3;
			lingbg1.SetDimensions(158,32);

			// Help button that opens the arena description text through onTipClick.
			Button tips = UICreate.createButton(content,LanUtil.getValue("101629"),989,13,107,36,22);
			tips.FontSize=22;
			tips.spaceX = 1;
			tips.onClick = onTipClick;
			tips.effectStyle(UILabel.Effect.None,Color.white);


			rankText = UICreate.createNormalLabel( this.content,"label",0,0,100,30,20);
			rankText.name = "rankText";
			rankText.pivot = UIWidget.Pivot.TopLeft;
			rankText.transform.localPosition = new Vector3(41,-485,0);
			rankText.depth = 3;
			rankText.text = "";
			rankText.fontSize = 20;
			rankText.overflowMethod = UILabel.Overflow.ResizeFreely;

			fightingText = UICreate.createNormalLabel( this.content,"label",0,0,100,30,20);
			fightingText.name = "fightingText";
			fightingText.pivot = UIWidget.Pivot.TopLeft;
			fightingText.transform.localPosition = new Vector3(41,-520,0);
			fightingText.depth = 3;
			fightingText.text = "";
			fightingText.overflowMethod = UILabel.Overflow.ClampContent;
			fightingText.SetDimensions(195,40);
			fightingText.fontSize = 20;
			
			leftTimeText = UICreate.createNormalLabel( this.content , "label"  ,0,0,100,30,20) ;
			leftTimeText .name = "leftTimeText" ;
			leftTimeText .pivot = UIWidget.Pivot.TopLeft ;
			leftTimeText .transform.localPosition = new Vector3(232, -520 , 0) ;
			leftTimeText .depth = 3 ;
			leftTimeText .text = "";
			leftTimeText .color = Color.white;
			leftTimeText .fontSize = 20 ;
			leftTimeText .overflowMethod = UILabel.Overflow.ResizeFreely ;
			
			coolTimeText = UICreate.createNormalLabel( this.content , "label"  ,0,0,100,30,20) ;
			coolTimeText .name = "coolTimeText" ;
			coolTimeText .pivot = UIWidget.Pivot.TopLeft ;
			coolTimeText .transform.localPosition = new Vector3(203, -485 , 0) ;
			coolTimeText .depth = 3 ;
			coolTimeText .text = "00:00" ;
			coolTimeText .text = "";
			coolTimeText .color = Color.white;
			coolTimeText .fontSize = 20 ;
			coolTimeText .overflowMethod = UILabel.Overflow.ResizeFreely ;
			

			reward1Text = UICreate.createNormalLabel( this.content , "label"  ,0,0,100,30,20) ;
			reward1Text .name = "reward1Text" ;
			reward1Text .pivot = UIWidget.Pivot.TopLeft ;
			reward1Text .transform.localPosition = new Vector3(421,-532, 0) ;
			reward1Text .depth = 4 ;
			reward1Text .text = "" ;
			reward1Text .fontSize = 22 ;
		
			reward2Text = UICreate.createNormalLabel( this.content , "label"  ,0,0,100,30,20) ;
			reward2Text .name = "reward2Text" ;
			reward2Text .pivot = UIWidget.Pivot.TopLeft ;
			reward2Text .transform.localPosition = new Vector3(421,-494, 0) ;
			reward2Text .depth = 4 ;
			reward2Text .text = "" ;
			reward2Text .fontSize = 22 ;
			
			nextrewardTimeText = UICreate.createNormalLabel( this.content , "label"  ,0,0,100,30,20) ;
			nextrewardTimeText .name = "nextrewardTimeText" ;
			nextrewardTimeText .pivot = UIWidget.Pivot.TopLeft ;
			nextrewardTimeText .transform.localPosition = new Vector3(384, -462 , 0) ;
			nextrewardTimeText .depth = 3 ;
			// The bracketed hex values are NGUI colour tags; rAreaInfo and onTime overwrite this
			// placeholder text.
			nextrewardTimeText .text = "[000000]00:00" ;
			nextrewardTimeText .color = Color.white;
			nextrewardTimeText .fontSize = 22 ;
			nextrewardTimeText .overflowMethod = UILabel.Overflow.ResizeFreely ;

			topTipText = UICreate.createNormalLabel(content,"label",0,0,100,30,20);
			topTipText.name = "topTipText";
			topTipText.pivot = UIWidget.Pivot.Center;
			topTipText.transform.localPosition = new Vector3(651,-20,0);
			topTipText.depth = 3;
			topTipText.SetDimensions(800,30);
			topTipText.text = "";
			topTipText.fontSize = 20;
			
			bottomTipText = UICreate.createNormalLabel(content,"label",0,0,100,30,20);
			bottomTipText.name = "bottomTipText";
			bottomTipText.pivot = UIWidget.Pivot.TopLeft;
			bottomTipText.alignment = NGUIText.Alignment.Left;
			bottomTipText.transform.localPosition = new Vector3(665,-465,0);
			bottomTipText.overflowMethod = UILabel.Overflow.ClampContent;
			bottomTipText.SetDimensions(449,84);
			bottomTipText.depth = 3;
			bottomTipText.spacingY = 10;
			bottomTipText.text="";
			bottomTipText.fontSize = 20;
			
			// The null guards on the buttons and the list stop duplicates being created if initUI
			// runs again on the same window.
			if (clearCoolTimeBtn == null) {
	            	clearCoolTimeBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
					clearCoolTimeBtn.setText(LanUtil.getValue("101617"));
					clearCoolTimeBtn.name="clearCoolTimeBtn";
		            clearCoolTimeBtn.setSize(95,53);
		            clearCoolTimeBtn.setLocation(239, -338, -10 );
		            clearCoolTimeBtn.onClick= onclearCoolTimeBtnClick;
		            clearCoolTimeBtn.setDepth(3);
		            clearCoolTimeBtn.enabled = false;
        	}
			if (rewardBtn == null) {
	            	rewardBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
					rewardBtn.setText(LanUtil.getValue("101618"));
					rewardBtn.name="rewardBtn";
		            rewardBtn.setSize(95,53);
		            rewardBtn.setLocation(596, -536,-10);
		            rewardBtn.onClick= onRewardClick;
		            rewardBtn.effectStyle(UILabel.Effect.None,new Color(0.3764706f,0.14117648f,0f,1f));
		            rewardBtn.setDepth(3);
					rewardBtn.FontSize =24; 
        	}
			
			if ( dragList == null ) {
                	// Vertical scrolling list of AreaListItem cells. rAreaInfo fills it from
                	// AreaUtil.listData, and its depth sits one above the parent.
                	dragList = new DragList(this.content, new Vector4(346,-81, 945,442 ), DragList.Vertical ,"dragList" );
					dragList.setCell< AreaListItem > (417,218,1,1, -7, -82);
					dragList.setLocation(336,-141,0);
					dragList.setBarVisible(false);
					dragList.depth = this.getParentDepth() + 1;
					
			}
			// Resumes on the next frame, so the requests below go out only after all the widgets
			// above exist.
			yield return 0;
			AppFacade.getInstance().SendNotification("lRefreshAreaMainIcon",false);
			AppFacade.getInstance().SendNotification("sGetAreaInfo");
			// Applies the design-resolution scale again now that the widgets have been added.
			this.gameObject.transform.localScale=new Vector3((float)GlobalVar.fullScreenWidth/1136,(float)GlobalVar.fullScreenHeight/640,1);
			// The first banner appears after 2 seconds and then every 5 seconds; destroy cancels
			// it by name.
			InvokeRepeating("showDoubleKillInfo",2,5);
			// A kill announcement stored statically before the window opened is queued now instead
			// of being lost.
			if(AreaUtil.doubleSkillVo != null)
				rDoubleKillInfo(AreaUtil.doubleSkillVo);
			PopupUtil.hideBg();
	}
		
	/// <summary>
	/// Shows at most one queued message per call. When the queue is empty, the last message stays
	/// on screen.
	/// </summary>
	private void showDoubleKillInfo(){
		if(doubleWinList.Count>0)
		{
			string info =	doubleWinList[0];
			doubleWinList.RemoveAt(0);
			topTipText.text = HtmlUtil.blod(info);			
		}
	}
	
	
	/// <summary>
	/// Disables the button at once to block repeat claims; the next rAreaInfo sets it again from
	/// have_reward. The reward-ready effect is removed as well.
	/// </summary>
	private void onRewardClick(GameObject go){
		rewardBtn.enable = false;				
		 if( freeEffect!= null){
			GameObject.Destroy(freeEffect);
			freeEffect=null;
		}
		
		AppFacade.getInstance().SendNotification("sAreaReward");
	}
	
	/// <summary>
	/// Fills every label from the AreaUtil statics, pads and reverses the ranking list, shows the
	/// battle log and starts the countdown.
	/// </summary>
	public void rAreaInfo(){
		rankText.text = LanUtil.getValue("110500") +AreaUtil.rank.ToString();
		fightingText.text = LanUtil.getValue("110501") +AreaUtil.fighting.ToString();
		leftTimeText.text = LanUtil.getValue("110502")  +AreaUtil.left_times.ToString();
		coolTimeText.text =  LanUtil.getValue("110503")  +TimeTransform.getInstance().transSeconds5(AreaUtil.left_coolTime);
		reward1Text.text = AreaUtil.anima.ToString();
		reward2Text.text = AreaUtil.bind_copper.ToString();
		nextrewardTimeText.text = "[000000]" +LanUtil.getValue("110504")  +"[ff0000]"+TimeTransform.getInstance().transSeconds6(AreaUtil.next_time)+"[-]";
		rewardBtn.enable = AreaUtil.have_reward;
		if (AreaUtil.have_reward) {
			// The reward-ready effect is loaded only while a reward is pending; freeLoad places it
			// once the bundle arrives.
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_JJC_get", "effects"),freeLoad,null,null,null,2 );
		}
		
		AreaVo vo = null;
		int num = AreaUtil.listData.Count ;
		
		// During the beginner guide, the loop picks the last listed player who is not the local
		// player as the guide target. If no target is set afterwards, the guide ends.
		if(NewBieUtil.IsGuiding())
		{
			for (int i = 0; i < num; i++) {
				vo = AreaUtil.listData[i] as AreaVo;
				if(vo !=null)
				if(PlayerData.getInstance().data.roleId != vo.data.roleId)
					NewBieUtil.curGuideThingID = vo.data.roleId +"";
			}
			
			if(NewBieUtil.curGuideThingID == null)
				NewBieUtil.GuideOver();
		}
		
		// Pads the list to 4 entries with empty placeholders. With 2 real entries, two are added
		// with ranks 3 and 4, because Count grows after each Add.
		if (num<4){
			for (int i = 1; i <= (4 - num); i++) { //4是排行榜排行数
				vo = new AreaVo();
				vo.data = new UsData();
				vo.rank = AreaUtil.listData.Count +1;
				vo.isEmptyData = true;
				AreaUtil.listData.Add(vo);
			}
		}
		
		// Reverses the shared list in place, so ranks 1..4 are shown in the order 4, 3, 2, 1 with
		// the placeholders first.
		AreaUtil.listData.Reverse();
       	dragList.setListData (AreaUtil.listData);
		updateBottomData();
        // From here onTime runs on TimeManager's tick until destroy removes it.
        TimeManager.add(onTime);
		
	}
	 /// <summary>
	 /// Reward-ready effect created by freeLoad and destroyed in onRewardClick.
	 /// </summary>
	 private GameObject freeEffect;
	/// <summary>
	/// Load callback: instantiates the effect from the loaded bundle, parents it near the reward
	/// button, resets its shaders, then releases the loaded resource by its URL.
	/// </summary>
	public void freeLoad(LoadParam param){
        freeEffect =GameObject.Instantiate(param.assetbundle.Load("GUI_JJC_get",typeof(GameObject))) as GameObject;
        freeEffect.transform.parent = this.gameObject.transform;
		freeEffect.transform.localPosition = new Vector3(596,-584,-10);
		freeEffect.transform.localScale = new Vector3(1,1,1);
		EffectUitl.resetShader(freeEffect.transform,false);
        LoadManager.getInstance().removeResource(param.url);
    }
	
	/// <summary>
	/// Builds the battle log from at most the first 3 records; with 5 records only 3 lines appear.
	/// If there are no records, the label keeps its old text.
	/// </summary>
	private void updateBottomData(){
		if(AreaUtil.bottomData.Count>0){
			AreaBottomVo vo =null;
			string info="";
			string time ="";
			for(int i=0; i<AreaUtil.bottomData.Count && i<3;i++){
				vo = AreaUtil.bottomData[i];
				string str =TimeTransform.getInstance().transSeconds2(vo.passTime);
				// Type 0 and other types each choose among four text keys by win or loss and by
				// rank change. Each key is formatted with the elapsed time, the opponent's name
				// and the rank.
				if(vo.type == 0){
					if(vo.isWin){
						if(vo.rankChange){
							info =string.Format(LanUtil.getValue("101604"),str,vo.name,vo.rank);	
						}else{
							info =string.Format(LanUtil.getValue("101607"),str,vo.name,vo.rank);	
						}
					}else{
						if(vo.rankChange){
							info =string.Format(LanUtil.getValue("101605"),str,vo.name,vo.rank);	
						}else{
							info =string.Format(LanUtil.getValue("101608"),str,vo.name,vo.rank);	
						}
					}

				}else{
					if(vo.isWin){
						if(vo.rankChange){
							info =string.Format(LanUtil.getValue("101606"),str,vo.name,vo.rank);	
						}else{
							info =string.Format(LanUtil.getValue("101610"),str,vo.name,vo.rank);
						}
					}else{
						if(vo.rankChange){
							info =string.Format(LanUtil.getValue("101603"),str,vo.name,vo.rank);	
						}else{
							info =string.Format(LanUtil.getValue("101609"),str,vo.name,vo.rank);
						}
					}		
				}
				time =time +info +"\n"; 
			}
			bottomTipText.text = time;
		}
	}
	
	/// <summary>
	/// Counts the cooldown down to 0 and enables the clear button only while some cooldown remains.
	/// </summary>
	private void onTime(){
		if (AreaUtil.left_coolTime> 0) {
			AreaUtil.left_coolTime -- ;
			coolTimeText.text =LanUtil.getValue("110505")  +TimeTransform.getInstance().transSeconds5(AreaUtil.left_coolTime);
		}
		clearCoolTimeBtn.enable = AreaUtil.left_coolTime > 0;
		
		// Counts down to the next reward. Once it reaches 0, area info is requested on every tick
		// until new data gives a positive next_time.
		if (AreaUtil.next_time> 0) {
			AreaUtil.next_time -- ;				
			nextrewardTimeText.text = "[000000]"+LanUtil.getValue("110506")  +"[ff0000]"+TimeTransform.getInstance().transSeconds6(AreaUtil.next_time) +"[-]";
		} else {
			AppFacade.getInstance().SendNotification("sGetAreaInfo");
		}
	}
	
	/// <summary>
	/// Asks the player to confirm the price of more attempts. The popup is skipped when the
	/// "arealefttime" entry in tipsDic2 exists and is true, and then the purchase request is sent
	/// at once.
	/// </summary>
	public void rByTimeMoneyInfo(int glod){
		bool isCheck = true;
		if (!(NoMoreTipsWindow.tipsDic2.TryGetValue("arealefttime",out isCheck) && isCheck)) {
			NoMoreTipsWindow.boxShow = true;
			NoMoreTipsWindow.showPopup("arealefttime",string.Format(LanUtil.getValue("110507"),glod),onBuyCallBack,null,LanUtil.getValue("110508"), LanUtil.getValue("110509"));
		}
		else
		{
			this.onBuyCallBack();
		}
	}
	
	private void onBuyCallBack(){
		AppFacade.getInstance().SendNotification("sGetAreaTime");
	}
	
	/// <summary>
	/// After attempts are bought, updates the count. If a cooldown is still running it offers to
	/// clear it under the same "cooltime" skip rule; otherwise it starts a fight through
	/// AreaUtil.autoFight.
	/// </summary>
	public void rByTime(){
		leftTimeText.text =LanUtil.getValue("110502")    +AreaUtil.left_times.ToString();
		if(AreaUtil.left_coolTime > 0)
		{
			bool isCheck = true;
			if (!(NoMoreTipsWindow.tipsDic2.TryGetValue("cooltime",out isCheck) && isCheck)) {
				NoMoreTipsWindow.boxShow = true;
				NoMoreTipsWindow.showPopup("cooltime",LanUtil.getValue("101620"),onClearCallBack,null,LanUtil.getValue("110508"), "");
			}
			else
			{
				this.onClearCallBack();
			}
		}
		else
			AreaUtil.autoFight();
		
	}
	
	private void onClearCallBack(){
		AppFacade.getInstance().SendNotification("sGetAreaCoolTime");
	}
	
	/// <summary>
	/// After the cooldown is cleared, shows the new value and goes straight into a fight.
	/// </summary>
	public void rClearCoolTime(){
		coolTimeText.text =LanUtil.getValue("110503")  + TimeTransform.getInstance().transSeconds5(AreaUtil.left_coolTime);
		AreaUtil.autoFight();
	}
	//判断是否要要消费并且会走外面的指令
	public void judgeTime()
	{
		if(AreaUtil.left_coolTime > 0)
		{
			bool isCheck = true;
			if (!(NoMoreTipsWindow.tipsDic2.TryGetValue("cooltime",out isCheck) && isCheck)) {
				NoMoreTipsWindow.boxShow = true;
				NoMoreTipsWindow.showPopup("cooltime",LanUtil.getValue("101620"),onClearCallBack,null,LanUtil.getValue("110508"), "");
			}
			else
			{
				this.onClearCallBack();
			}
		}
	}
	
	/// <summary>
	/// A count of 1 uses the two-name text; any other count also shows the number. The static copy
	/// is then cleared, so the next initUI does not queue it again.
	/// </summary>
	public void rDoubleKillInfo(DoubleKillVo vo){
		string time = "";
		if(vo.count == 1)
			time =string.Format(LanUtil.getValue("101601"),vo.winNmae,vo.loseName);
		else
			time =string.Format(LanUtil.getValue("101600"),vo.winNmae,vo.loseName,vo.count);
		
		AreaUtil.doubleSkillVo = null;
		doubleWinList.Add(time);
	}
	
	/// <summary>
	/// Ignored during the beginner guide. It needs at least 5 gold and bound gold combined: for
	/// example 3 + 1 = 4 shows the shortage notice and turns off auto-buy, while 5 or more opens
	/// the confirmation dialog.
	/// </summary>
	private void onclearCoolTimeBtnClick(GameObject go){
		
		if(NewBieUtil.IsGuiding())
			return;
		
		if(AreaUtil.left_coolTime >0)
		{
			if(PlayerData.getInstance().data.moneyData.bind_gold + PlayerData.getInstance().data.moneyData.gold< 5){
				OperateAlert.getInstance().show( LanUtil.getValue("101619"));
				AreaUtil.isAutoBuy =false;
			}else{
				MyAlert.getInstance().showWindow(LanUtil.getValue("101620"),onClearCallBack,"",null,0,false,24,478,277) ;
			}
		}
	}
    //外部调用是否可以点击的按钮出发
	public void clickCoolTimeBtn()
	{
		this.onclearCoolTimeBtnClick(clearCoolTimeBtn.gameObject);
	}
	
	/// <summary>
	/// The help text comes from the "areaDesc" entry of FactionUtil.config.
	/// </summary>
	private void onTipClick(GameObject go){
        IntroduceWindow.getInstance(FactionUtil.config["areaDesc"].ToString(),-1).show();
	}
	
	private void onCloseBtnClick(GameObject btn) {
	  destroy() ;
	}
	
	/// <summary>
	/// Stops the banner timer and the countdown, then tells the facade the arena is closing and
	/// removes the mediator. It disposes the list and backgrounds and calls AreaUtil.clear before
	/// the base teardown.
	/// </summary>
	public override void destroy() {
	   	isWindowShow = false;
		inputBlocker.enabled=true;
		CancelInvoke("showDoubleKillInfo");
		TimeManager.remove(onTime);
		AppFacade.getInstance().SendNotification("sCloseArea");
		AppFacade.getInstance().RemoveMediator("AreaMediator");
		
		if(myBg != null){
			myBg.Unload();
			myBg = null;
		}
		if (centerBg != null) {
			centerBg.Unload();
			centerBg = null;
		}

		if (infoTitle != null) {
			infoTitle.Unload();
			infoTitle = null;
		}
		if(dragList!=null){
			dragList.dispose();
			dragList = null;
		}
		if (leftBg != null) {
			leftBg.Clean();
		}
		if (bottomRecord != null) {
			bottomRecord.Clean();
		}
		if (infoTitle != null) {
			infoTitle.Clean();
		}
		AreaUtil.clear();
		if (closeBtn != null) GameObject.Destroy(closeBtn.gameObject);
		
		closeBtn = null;
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("area","uiatlas"));
       	base.destroy();
		// After the base teardown, turns the mini map back on and calls Hide(false) on the task
		// panel.
		AppFacade.getInstance().SendNotification("showMiniMap",true);
		TaskAndTeamPanel.instance.Hide(false);
	}
	                                  
}
