/*
 * Builds the in-scene control strip (exit, start, pause, exit-watching, ranking and watch buttons)
 * over a dimmed backdrop. Button handlers mostly send AppFacade notifications; exiting first opens
 * a confirmation whose confirm callback picks the exit notification by scene. setState switches
 * which buttons show and, for states 1 and 2, sets BatterPanel pause and stops or restarts the
 * info panel timers. A guide effect loads asynchronously and sits on the start button's spot.
 */
using System.Collections;
using Proto;
using UnityEngine;

namespace AssemblyCSharp
{
	public class PauseAndExit : MonoBehaviour {
		/// <summary>
		/// Holds the most recently constructed component for access from other code.
		/// </summary>
		public static PauseAndExit instance = null;
		private UnityEngine.GameObject tipEffect;
		private UISprite btnStart;
		private UISprite btnPause;
		private UISprite btnExit;
		private UISprite btnExitWatching;
		private UISprite btnRanking;
		private UISprite btnWatch;
		/// <summary>
		/// setState can store a value before the buttons exist, and initUI reapplies it. The
		/// default of 2 shows the pause button.
		/// </summary>
		private int state=2;
        private UISprite bg;
        public delegate void Click();
        public Click onclick;

		public PauseAndExit() {
			instance = this;
		}
		
		void Start () {
			initUI ();
		}

		private void initUI() {
            bg = UICreate.createUISprite(gameObject, "black_bg", 0, 0);
            bg.alpha = 0.5f;
            bg.depth = 100;
            bg.name = "bg";
            // The backdrop spans the anchors' width and height plus 1500 and 1000 of margin.
            bg.SetDimensions(MainPanel.topRight.transform.localPosition.x-MainPanel.topLeft.transform.localPosition.x+1500f,MainPanel.topLeft.transform.localPosition.y-MainPanel.bottomLeft.transform.localPosition.y+1000f,0f);
            
            // The collider matches the backdrop's size so the backdrop takes clicks while it is
            // shown.
            bg.gameObject.AddComponent<BoxCollider>().size = new Vector3(bg.width, bg.height, 0);
            bg.gameObject.SetActive(false);
            
            
			btnExit = UICreate.createUISprite(gameObject, "btn_exit", -8, -26, onExit);
			btnExit.name = "btnExit";
{
	UILabel label = UICreate.createLabel(btnExit.gameObject, "退出", 0, 0, 100, 30, 20);
	label.pivot = UIWidget.Pivot.Center;
	label.transform.localPosition = Vector3.zero;
	label.effectStyle = UILabel.Effect.Outline;
	label.effectColor = new Color32(110,22,24,255);
	label.color = new Color32(245,211,211,255);
}
			// Start and pause share one position, and setState shows at most one of them.
			btnStart = UICreate.createUISprite(gameObject, "btn_pause", -115, -26, onStart);
			btnStart.name = "btnStart";
{
	UILabel label = UICreate.createLabel(btnStart.gameObject, "开始", 0, 0, 100, 30, 20);
	label.pivot = UIWidget.Pivot.Center;
	label.transform.localPosition = Vector3.zero;
	label.effectStyle = UILabel.Effect.Outline;
	label.effectColor = new Color32(19,81,99,255);
	label.color = new Color32(211,235,245,255);
	label.depth = 102;
	
}
			btnStart.gameObject.SetActive (false);
			
			btnPause = UICreate.createUISprite(gameObject, "btn_pause", -115, -26, onPause);
			btnPause.name = "btnPause";
{
	UILabel label = UICreate.createLabel(btnPause.gameObject, "暂停", 0, 0, 100, 30, 20);
	label.pivot = UIWidget.Pivot.Center;
	label.transform.localPosition = Vector3.zero;
	label.effectStyle = UILabel.Effect.Outline;
	label.effectColor = new Color32(19,81,99,255);
	label.color = new Color32(211,235,245,255);
}
			btnExitWatching = UICreate.createUISprite(gameObject, "btn_exit", -10, 65, OnExitWatching);
			btnExitWatching.name = "btnExitWatching";
			btnExitWatching.gameObject.SetActive (false);
			{
				UILabel label = UICreate.createLabel(btnExitWatching.gameObject, "退出", 0, 0, 100, 30, 20);
				label.pivot = UIWidget.Pivot.Center;
				label.transform.localPosition = Vector3.zero;
				label.effectStyle = UILabel.Effect.Outline;
				label.effectColor = new Color32(110,22,24,255);
				label.color = new Color32(245,211,211,255);
			}
			btnRanking = UICreate.createUISprite (gameObject, "btn_pause", -10, 0, OnRanking);
			btnRanking.name = "btnRanking";
			{
				UILabel label = UICreate.createLabel (btnRanking.gameObject, "排行", 0, 0, 100, 30, 20);
				label.pivot = UIWidget.Pivot.Center;
				label.transform.localPosition = Vector3.zero;
				label.effectStyle = UILabel.Effect.Outline;
				label.effectColor = new Color32 (19, 81, 99, 255);
				label.color = new Color32 (211, 235, 245, 255);
				label.depth = 102;
				
			}
			btnRanking.gameObject.SetActive (false);
			btnWatch = UICreate.createUISprite (gameObject, "btn_pause", -10, -70, OnWatching);
			btnWatch.name = "btnWatch";
			{
				UILabel label = UICreate.createLabel (btnWatch.gameObject, "观战", 0, 0, 100, 30, 20);
				label.pivot = UIWidget.Pivot.Center;
				label.transform.localPosition = Vector3.zero;
				label.effectStyle = UILabel.Effect.Outline;
				label.effectColor = new Color32 (19, 81, 99, 255);
				label.color = new Color32 (211, 235, 245, 255);
				label.depth = 102;
				
			}
			btnWatch.gameObject.SetActive (false);
			setState (state);
			// The guide effect arrives later through loadTipsIconBodyComplete, so setState only
			// toggles it once it exists.
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("yinDaoTiShi", "effects"), loadTipsIconBodyComplete);
		}

		private void OnWatching(GameObject go) {
			AudioUtil.playClickBtnSound();
			// Outside a fight, only an alert is shown. Otherwise a watch request goes out with id
			// 0 and type 1.
			if(!TowardsWelkinVO.isFighting)
			{
                OperateAlert.getInstance().show(LanUtil.getValue("102362"));
			}
			else
			{
				Hashtable m = new Hashtable ();
				m ["id"] = 0L;
				m ["type"] = 1;
				AppFacade.getInstance ().SendNotification ("s_AskWatch", m);
			}
		}

		void OnRanking(GameObject go) {
			AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("TowardsWelkinRankWin"));
		}

		void OnExitWatching(GameObject go) {
			AudioUtil.playClickBtnSound();
			// This is the same request as OnWatching, with type 2 in place of 1.
			Hashtable m = new Hashtable ();
			m ["id"] = 0L;
			m ["type"] = 2;
			AppFacade.getInstance ().SendNotification ("s_AskWatch", m);
		}
		private void onExit(GameObject g) {
			// Exiting is refused with an alert while the player is jumping. It is silently ignored
			// while FubenCountDownPanel2 exists. Otherwise a confirmation opens, with its text
			// chosen by scene type, and onConfirm runs on confirm.
			if(GlobalVar.player.isJumping) {
                OperateAlert.getInstance().show(LanUtil.getValue("102363"));
			} else {
                if (FubenCountDownPanel2.instance != null)
                {
                    return;
                }
                if (FuBenUtil.isTowardsWelkin())
                {
                    // The failed-attack case and the other TowardsWelkin case get different texts.
                    if (IsAttackFail()) MyAlert.getInstance().showWindow(LanUtil.getValue("102364"), onConfirm, LanUtil.getValue("102365"));
                    else MyAlert.getInstance().showWindow(LanUtil.getValue("102366"), onConfirm, LanUtil.getValue("102365"));
                }
                else if (FuBenUtil.isHunter())
                {
                    MyAlert.getInstance().showWindow("真的要退出当前场景吗？\n退出场景会扣掉一半积分", onConfirm, LanUtil.getValue("102365"));
                }else
                    MyAlert.getInstance().showWindow(LanUtil.getValue("102364"), onConfirm, LanUtil.getValue("102365"));
			}
		}

		/// <summary>
		/// Walks the whole list, so the last entry whose id matches the player's roleId decides.
		/// For example, entries with states 4 and then 2 for that role return false. An empty or
		/// null list returns false.
		/// </summary>
		public bool IsAttackFail() {
			bool flag = false;
			if (TowardsWelkinVO.attackInfoList != null) {
				int count = TowardsWelkinVO.attackInfoList.Count;
				for (int i = 0; i < count; i++) {
					AttackInfo info = TowardsWelkinVO.attackInfoList [i];
					if (info.id == PlayerData.getInstance ().data.roleId) {
						flag = info.state == 4;
					}
				}
			}
			return flag;
		}
		
		private void onConfirm() {
			// The confirmation can resolve after this panel has been hidden, so nothing happens in
			// that case.
			if(!gameObject.activeSelf) {
				return;
			}
			
			AppFacade.getInstance().SendNotification("showMiniMap", true);
			
			if( PlayerData.getInstance().data.sceneId == 30101
               || PlayerData.getInstance().data.sceneId == 30001
               || PlayerData.getInstance().data.sceneId == 30201
               || PlayerData.getInstance().data.sceneId == 40003
			   || PlayerData.getInstance().data.sceneId == 30301) {
				TaskAndTeamPanel.instance.Hide(false);
			}
			TaskAndTeamPanel.instance.ActivityHide(true);
            // In scenes 21101 through 21107, an assigned onclick replaces the exit notifications.
            // It runs once and is cleared, so a later confirm falls through to the normal exit.
            if (onclick != null)
            {
                if(PlayerData.getInstance().data.sceneId>=21101&&PlayerData.getInstance().data.sceneId<=21107)
                {
                    onclick();
                    onclick = null;
                    return;
                }
            }
            if (FuBenUtil.isWorldBoss)
            {
                // Stops the player's checkJump frame callback before leaving a world boss scene.
                FrameTimerManager.getInstance().remove(new FrameTimeItem.OnTick0(GlobalVar.player.checkJump));
            }

			// Exactly one exit notification is sent: faction war for scene 40003, top war when
			// isTopWar holds, and sFubenExit otherwise.
			if (PlayerData.getInstance().data.sceneId == 40003) {
				AppFacade.getInstance().SendNotification("sExitFactionWar");
            }else if(FuBenUtil.isTopWar()){
                AppFacade.getInstance().SendNotification("sExitTopWar");
            } else {
				if(FuBenUtil.isTaiXu||PlayerData.getInstance().data.sceneId==30102||PlayerData.getInstance().data.sceneId==30101) {
					AppFacade.getInstance().SendNotification("showMiniMap", true);
				}
				AppFacade.getInstance().SendNotification("sFubenExit");
			}

			// TowardsWelkin scenes additionally get ExitFubenTw after the notification above.
			if (FuBenUtil.isTowardsWelkin())
				AppFacade.getInstance().SendNotification("ExitFubenTw");
		}
		private void onStart(GameObject g) {
			AudioUtil.playClickBtnSound();
			AppFacade.getInstance().SendNotification("sFubenStart");
		}

		private void onPause(GameObject g) {
			AppFacade.getInstance().SendNotification("sFubenPause");
		}

		public void setLocation(float x, float y, float z = 0.0f) {
			// Guards against being called on a destroyed object.
			if(gameObject != null) {
				gameObject.transform.localPosition = new Vector3(x, y, z);
			}
		}

		/// <summary>
		/// Applies a state code to button visibility. 1 shows start and pauses, 2 shows pause and
		/// resumes, 4 and 5 show ranking, and 6 and 7 only adjust the exit button. Any other code
		/// takes the resume path.
		/// </summary>
		public void setState(int state) {
			this.state = state;
			if(btnStart == null) {
				return;
			}

			// The state is still stored while the countdown panel exists, but nothing visible
			// changes until setState is called again.
			if (FubenCountDownPanel2.instance != null)
			{
				return;
			}

			// Only states 1 and 2 touch BatterPanel's pause flag, and other states leave it as it
			// was.
			if (state == 1 || state == 2)
				BatterPanel.Instance.IsPause = state == 1;

			btnStart.gameObject.SetActive(state == 1);
			btnPause.gameObject.SetActive(state == 2);

			// Pause is hidden in AI scenes and in the listed scene types, even in state 2.
			if (AIFuBenUtil.isAiFuBen (int.Parse (MapConfig.currSceneId))) {
				btnPause.gameObject.SetActive(false);
			}

			if(FuBenUtil.isZhenMoFuben(0)||FuBenUtil.isKillPeople()|| FuBenUtil.isDragonDen()||FuBenUtil.isCoupleFuben())
			{
				btnPause.gameObject.SetActive(false);
			}

			if( FuBenUtil.isPeakPromot() || FuBenUtil.isPeakEliminate())
			{				
				btnPause.gameObject.SetActive(false);
				btnStart.gameObject.SetActive(false);
				// In peak scenes exit shows only when sceneId ends in digit 1. For example, 40011
				// % 10 is 1, so it shows, while 40012 hides it.
				btnExit.gameObject.SetActive(PlayerData.getInstance().data.sceneId%10==1);
			}else 
				{
					if(tipEffect != null) tipEffect.gameObject.SetActive(state == 1);

					// Defaults are reset first so the branches below only apply their differences:
					// ranking off and exit back at its start position.
					btnWatch.gameObject.SetActive(state == 5);
					btnRanking.gameObject.SetActive(false);
					btnExit.transform.localPosition = new Vector3(-8, -26);
					if(state == 1) {

						if(ZhuXianInfoPanel.instance != null) ZhuXianInfoPanel.instance.stopTimer();
						if(TaiXuInfoPanel.instance != null) TaiXuInfoPanel.instance.stopTimer();
						if(BeiJiInfoPanel.instance != null) BeiJiInfoPanel.instance.stopTimer();
						if(ExpInfoPanel.instance != null) ExpInfoPanel.instance.stopTimer();
						if(FubenStarPanel.instance != null) FubenStarPanel.instance.stop();
						if(AIFubenInfoPanel.instance != null) AIFubenInfoPanel.instance.stopTimer();
						if(FourXiangInfoPanel.instance != null) FourXiangInfoPanel.instance.stopTimer();
						if(CoupleInfoPanel.instance != null) CoupleInfoPanel.instance.stopTimer();
						if(SpiritBeastInfoPanel.instance != null) SpiritBeastInfoPanel.instance.stopTimer();
						if(DragonDenInfoPanel.instance != null) DragonDenInfoPanel.instance.stopTimer();

                        // Cancels the offsets of this object and its parent. A panel at (300, 200)
                        // under a parent at (0, -50) puts the backdrop at (-300, -150).
                        bg.transform.localPosition = new Vector3(-transform.localPosition.x - transform.parent.localPosition.x, -transform.localPosition.y - transform.parent.localPosition.y, 0);
                        bg.gameObject.SetActive(true);

						// The backdrop has depth 100, so the start button is raised above it while
						// paused and dropped back to 0 on resume.
						btnStart.depth = 101;
					} else if (state == 4) {
						btnRanking.gameObject.SetActive (true);
						btnExit.gameObject.SetActive (false);
						btnExitWatching.gameObject.SetActive (true);
					} else if (state == 5) {
						btnRanking.gameObject.SetActive (true);
						btnExit.gameObject.SetActive (true);
						btnExit.transform.localPosition = new Vector3 (-10, 65);
						btnExitWatching.gameObject.SetActive (false);
					} 
					else if(state == 6) {
						// Both exit buttons are hidden here, and exit is moved onto the
						// exit-watching spot for later states.
						btnExit.gameObject.SetActive(false);
						btnExit.transform.localPosition = new Vector3(-10, 65);
						btnExitWatching.gameObject.SetActive(false);
					}
					else if(state == 7) {
						btnExit.transform.localPosition = new Vector3(67, 36);
					}
					else {
						// The resume path is taken for state 2 and any code not handled above. It
						// restarts the info panel timers and re-enables attack sending.
						if(ZhuXianInfoPanel.instance != null) ZhuXianInfoPanel.instance.startTimer();
						if(TaiXuInfoPanel.instance != null) TaiXuInfoPanel.instance.startTimer();
						if(BeiJiInfoPanel.instance != null) BeiJiInfoPanel.instance.startTimer();
						if(ExpInfoPanel.instance != null) ExpInfoPanel.instance.startTimer();
						if(FubenStarPanel.instance != null) FubenStarPanel.instance.start();
						if(AIFubenInfoPanel.instance != null) AIFubenInfoPanel.instance.startTimer();
						if(SpiritBeastInfoPanel.instance != null) SpiritBeastInfoPanel.instance.startTimer();
						if(FourXiangInfoPanel.instance != null) FourXiangInfoPanel.instance.startTimer();
						if(CoupleInfoPanel.instance != null) CoupleInfoPanel.instance.startTimer();
						if(DragonDenInfoPanel.instance != null) DragonDenInfoPanel.instance.startTimer();

                        bg.gameObject.SetActive(false);
						btnStart.depth = 0;
						FightControl.can_send_attack = true;
					}
				}
		}

		public void loadTipsIconBodyComplete(LoadParam param) {
			// The effect loads asynchronously, so its visibility copies whatever the start button
			// shows by the time loading finishes.
			tipEffect = Instantiate(param.assetbundle.Load("yinDaoTiShi", typeof(GameObject))) as GameObject;
			tipEffect.transform.parent = transform;
			tipEffect.transform.localPosition = new Vector3(-115, -26, 0);
			tipEffect.transform.localScale = new Vector3(1, 1, 1);
			tipEffect.SetActive(true);
			tipEffect.gameObject.SetActive(btnStart.gameObject.activeSelf);
			EffectUitl.resetShader(tipEffect.transform);
			// The bundle entry is released once the instance exists.
			LoadManager.getInstance().removeResource(param.url);
			// Only direct children are checked, and every particle system among them gets the
			// smaller start size.
			for(int i = 0; i < tipEffect.transform.childCount; ++i) {
				GameObject go = tipEffect.transform.GetChild(i).gameObject;
				if(go != null) {
					ParticleSystem particle = go.GetComponent<ParticleSystem>();
					if(particle != null) {
						particle.startSize = 0.25f;
					}
				}
			}
		}
		public void ShowNewbie() {
			PopupUtil.closeAllWin ();
			NewBieUtil.curGuideFun = "tips_ok";
			// A z of -10 pulls the exit button toward the camera for the guide highlight.
			Vector3 pos = btnExit.transform.localPosition;
			pos.z = -10;
			btnExit.transform.localPosition = pos;
			NewBieUtil.ShowGuiding (btnExit, null, 1, 0.01f);
		}
    }
}
