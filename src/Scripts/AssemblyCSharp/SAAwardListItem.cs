/*
 * Draws one reward tier of a serving activity as a list row: a background with corner decorations,
 * a condition line, a progress mark, an action button and a nested horizontal list of reward
 * items. setData receives a Proto.PRewardItem, reads the current activity type and config from
 * ServingActivityUtil/ServingActivityConfig, and then fills the button, condition text, reward
 * list and mark in that order. The button either sends a claim notification or, once the reward is
 * drawn or the activity repeats, opens the window named by the config "link". A static countdown
 * is shared by every row, so a cooldown started in one row resumes in whichever row is bound next.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace AssemblyCSharp
{
	public class SAAwardListItem : DragListCell
	{
		/// <summary>
		/// Seconds left on the shared cooldown; static so the value outlives row recycling, and
		/// setData restarts the timer whenever it is still above zero.
		/// </summary>
		private static float time = 0;

		/// <summary>
		/// Cooldown length in seconds; it is also passed as the label height argument in the
		/// createLabel calls.
		/// </summary>
		private const int CD = 30;

		private int type;

		private UIEffect effect;

		private List<UIEffect> effectList;

		private  Proto.PRewardItem data;

		private UIAtlasSimpleBg bg;

		private UILabel lblMark;

		private UIAtlasSimpleBg getAwardConditionBg;

		private UILabel lblGetAwardCondition;

		private DragList dragList;
		private Button btnOperate;

		private List<ToolImage> imageList;

		private Dictionary<string, object> config;

		private List<object> lightItemIdList;
		private float time0 = 0;
		private string btnText;

		/// <summary>
		/// Target activity ids chosen by setActivityId from the reward's first condition value,
		/// 1-based.
		/// </summary>
		private List<int> activityIdList = new List<int>() {100000007, 100000034, 100000004, 100000002, 100000030};

		private UILabel lblNxAward1;

		private UILabel lblNxAward2;

		public SAAwardListItem()
		{
			effectList = new List<UIEffect>();
			imageList = new List<ToolImage>();
		}

		private void OnEnable()
		{
			// Delayed by 0.1 s so the nested list has been laid out before its panel is pulled
			// back.
			Invoke("springpanel",0.1f);     
		}

		private void springpanel()
		{
			if(dragList!=null)
				SpringPanel.Begin(dragList.uiDPanel.gameObject,Vector3.zero,10);
		}
		protected override void createChildren()
		{
			base.createChildren();
			bg = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("servingActivity", "bb1", "uiatlas"), 0, 0, 750, 125, 0);

			// Three decorations are placed relative to the half size of the background: a flipped
			// and rotated one at the top right, one at the bottom right, and a flipped one at the
			// top left.
			UISprite flower0 = UICreate.createUISprite(bg.gameObject, "flowerDecorate0", 0, 0);
			flower0.SetDimensions(84, 46);
			flower0.transform.localScale = new Vector2(-1, -1);
			flower0.transform.localEulerAngles = new Vector3(0, 0, 140);
			flower0.depth = bg.depth + 1;
			flower0.transform.localPosition = new Vector2(bg.width / 2 - flower0.width / 2 + 6, bg.height / 2 - flower0.height / 2 + 2);

			flower0 = UICreate.createUISprite(bg.gameObject, "flowerDecorate1", 0, 0);
			flower0.SetDimensions(32, 25);
			flower0.depth = bg.depth + 1;
			flower0.transform.localPosition = new Vector2(bg.width / 2 - flower0.width / 2 - 4, bg.height / -2 + flower0.height / 2 + 4);

			flower0 = UICreate.createUISprite(bg.gameObject, "flowerDecorate1", 0, 0);
			flower0.SetDimensions(32, 25);
			flower0.transform.localScale = new Vector2(-1, -1);
			flower0.depth = bg.depth + 1;
			flower0.transform.localPosition = new Vector2(bg.width / -2 + flower0.width - 12, bg.height / 2 - flower0.height / 2 - 4);

			getAwardConditionBg = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("servingActivity", "bb2", "uiatlas"), -200, 42, 330, 33, 0);
			getAwardConditionBg.depth = 1;

			lblGetAwardCondition = UICreate.createLabel(base.gameObject, "", -323, 42, 100, CD, 20);
			lblGetAwardCondition.depth = 2;
			lblGetAwardCondition.gameObject.name = "lblGeAwardCondition";
			lblGetAwardCondition.effectStyle = UILabel.Effect.None;

			lblMark = UICreate.createLabel(base.gameObject, "", 0, 0, 100, CD, 20);
			lblMark.pivot = UIWidget.Pivot.Center;
			lblMark.transform.localPosition = new Vector3(292, 42);
			lblMark.depth = 2;

			btnOperate = UICreate.createButton(base.gameObject, "", 289, 0, 125, 54, 22);
			btnOperate.setSize(155, 58);
			btnOperate.setDepth(2);
			btnOperate.styleName = "Button_select_y";
			btnOperate.effectStyle(UILabel.Effect.None, Color.white);
			btnOperate.onClick = onBtnClick;
			dragList = new DragList(base.gameObject, new Vector4(268, 0, 544, 82), DragList.Vertical, "dragList");
			dragList.setCell<SAAwardListCell>(75, 100, 1, 1, 38, 0);
			dragList.setLocation(-346, -19, 0);
			dragList.depth = 50;
			dragList.setBarVisible(false);
			dragList.autoShowAndHideEffect(50, 40);
		}

		private void onBtnClick(GameObject go)
		{
			// Flag 0 means claimable: the request carries the activity index, the tier index and
			// the reward count, and the button text is refreshed 0.1 s later.
			if (data.draw_flag == 0)
			{
				Hashtable hasTable = new Hashtable();
				hasTable["act_index"] = ServingActivityUtil.currActivityData.act_index;
				hasTable["reward_index"] = data.index;
				hasTable["reward_count"] = data.reward_set.Count;
				AppFacade.getInstance().SendNotification("sGetActivityAward", hasTable);
				this.Invoke("setButtonText", 0.1f);
			}
			else if(data.draw_flag == 2|| ServingActivityUtil.isRepeated())
			{
				bool ifOpend = true;
				switch (config["link"].ToString())
				{
					case "force":
					case "level":
						// "force" and "level" share this branch, but only "level" checks whether
						// BossMainWindow is open; "force" always opens the guide window for the
						// current type.
						if (config["link"].ToString().Equals("level"))
						{
							ifOpend = MainWinUtil.IsOpenedFunction("BossMainWindow", false);
						}

						if (!ifOpend)
						{
							OperateAlert.getInstance().show(LanUtil.getValue(108210));
							break;
						}
						SAGuideWindow.getInstance().showWindow(type);
						break;
					case "askFlower":
						askFlower();
						break;
					case "factionListWindow":
						if (PlayerData.getInstance().data.factionVo.hasFaction)
						{
							AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("faction", 0, 1, null));
						}
						else
						{
							AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionListWindow", 0, 1, null));
						}
						break;
					default:
						var link = config["link"] as string;
						if (link == "consume")
						{
							// Consume links pick Treasure or Mall from the parity of the current
							// millisecond, falling back to Mall when Treasure is closed.
							link = (int)(Time.time * 1000) % 2 == 0 ? "Treasure" : "Mall";
							if (link == "Treasure" && !MainWinUtil.IsOpenedFunction(link, false))
							{
								link = "Mall";
							}
						}
						// PayWindow is let through even when IsOpenedFunction rejects it.
						if (!string.IsNullOrEmpty(link) && (MainWinUtil.IsOpenedFunction(link, true) || link == "PayWindow"))
						{
							// Pet types also select a pet panel index and stop here if that
							// sub-feature is closed, so the menu never opens on a locked tab.
							switch (type)
							{
								case 1022:
									PackUtil.isPackUse = true;
									PackUtil.PetPanelIndex = 1;
									if (!MainWinUtil.IsOpenedFunction("PetGrowUp", true)) return;
									break;
								case 1023:
									PackUtil.isPackUse = true;
									PackUtil.PetPanelIndex = 2;
									if (!MainWinUtil.IsOpenedFunction("PetForgeSoul", true)) return;
									break;
								case 1029:
									PackUtil.isPackUse = true;
									PackUtil.PetPanelIndex = 3;
									if (!MainWinUtil.IsOpenedFunction("PetFuse", true)) return;
									break;
								case 1030:
									PackUtil.isPackUse = true;
									PackUtil.PetPanelIndex = 5;
									if (!MainWinUtil.IsOpenedFunction("PetSkillPanel", true)) return;
									break;
							}
							if (link == "activity") setActivityId();
							else if (link != "PayWindow") NewBieUtil.closeAllWin();
							AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(link, 0, 0, null));
						}
						break;
				}
			}
		}

		private void askFlower()
		{
			ServingActivityUtil.setAskFlowerWinType();
			ChatSendVO msgVo = new ChatSendVO();
			msgVo.channel = 1;
			msgVo.chatType = 1;
			msgVo.wcontent = LanUtil.getValue(108211);
			AppFacade.getInstance().SendNotification("sSendMsgPublic", msgVo);
			AppFacade.getInstance().SendNotification("askFlower");
		}

		public void coolDown()
		{
			// The current text is captured so the countdown suffix can be removed when time runs
			// out.
			btnText = btnOperate.getText();
			time0 = time > 0?time:CD;
			FrameTimerManager.getInstance("default").add(0, int.MaxValue, cd);
		}

		private void cd()
		{
			// Each tick writes the new value back to the static time, which lets a later row
			// resume the countdown.
			time = time0 = time0 - 1f / 30f;//因为每次计时器间隔1/30s
			if(ServingActivityUtil.getType() == 10004 && btnOperate != null)
			{
				// The suffix is rounded up: 29.5 s left shows "(30s)", and 0.2 s shows "(1s)";
				// only activity type 10004 shows the countdown and disables the button.
				btnOperate.setText(btnText + "(" + (int)(time+1) + "s)");
				btnOperate.enable = false;
			}
			if(time <= 0)
			{
                if (btnOperate != null)
                {
				btnOperate.setText(btnText);
                    btnOperate.enable = true;
                }
				// The timer is removed from inside its own callback once time reaches zero or
				// below.
				FrameTimerManager.getInstance("default").remove(cd);
			}
		}

		private void setActivityId()
		{
			// cond[0] must be 1 to 5; for example, 1 selects 100000007 and 5 selects 100000030.
			ActivityWindow.activityId = activityIdList[(int)data.cond[0] - 1];
		}

		protected override void setData(object v)
		{
			data = v as  Proto.PRewardItem;
			type = ServingActivityUtil.getType();
			config = ServingActivityConfig.getActivity();
			// The light item id list is loaded on the first bind only and kept for later binds.
			if (lightItemIdList == null) lightItemIdList = ServingActivityConfig.getLightItemIdList();
			setButtonText();
			showRankName();
			setListData();
			showMark();
			// The cooldown resumes only when the shared timer is still running from an earlier
			// click.
			if(time > 0)coolDown();
		}

		private void showMark()
		{
			// The label starts hidden, and each matching config key overwrites the text, so the
			// last matching key wins. A label shown by day_progress stays visible even if a later
			// key would hide it.
			lblMark.gameObject.SetActive(false);

			long cond1;
			long cond0;
			if (config.ContainsKey("day_progress") && data.cond.Count > 1)
			{
				cond1 = ServingActivityUtil.currActivityData.second_sub;
				cond0 = data.cond[1];
				lblMark.text = string.Format(config["day_progress"] as string, cond1, cond0);
				lblMark.gameObject.SetActive(true);
			}
			if (config.ContainsKey("left_gold") && data.cond.Count != 0)
			{
				cond1 = ServingActivityUtil.currActivityData.sub_value;
				cond0 = data.cond[0];
				// Shows the remaining amount: cond[0] 500 and sub_value 320 give 180. The text is
				// set even when the label stays hidden.
				lblMark.text = string.Format(config["left_gold"] as string, cond0 - cond1);
				if (cond1 < cond0) lblMark.gameObject.SetActive(true);
			}
			if (config.ContainsKey("treasure_left") && data.cond.Count != 0)
			{
				cond1 = ServingActivityUtil.currActivityData.sub_value;
				cond0 = data.cond[0];
				lblMark.text = string.Format(config["treasure_left"] as string, cond0 - cond1);
				if (cond1 < cond0) lblMark.gameObject.SetActive(true);
			}
		}

		private void setListData()
		{
			List<object> _data = new List<object>();
			// Type 1028 lists rewards as numbered text and gives the nested list an empty set.
			if (type == 1028)
			{
				setLblNxAwardVisible(true);
				nxAward();
				dragList.setListData(_data);
			}
			else
			{
				setLblNxAwardVisible(false);
				for (int i = 0; i < data.reward_set.Count; i++)
				{
					Proto.ProtoItem item = data.reward_set[i];
					ToolVO toolVo = new ToolVO();
					toolVo.id = item.id.ToString();
					// PackVo replaces the new ToolVO, so only the id set just above is used;
					// index, count and bind are then copied from the proto item.
					toolVo = MoreUtil.PackVo(toolVo.id);
					toolVo.index = item.index;
					toolVo.counts = item.amount;
					toolVo.bind = item.bind;
					_data.Add(toolVo);
				}
				for (int i = 0; i < imageList.Count; i++)
				{
					imageList[i].Clean();
					Destroy(imageList[i].gameObject);
				}
				dragList.setListData(_data);
				// The panel is enabled only when there are more than four rewards.
				dragList.uiDPanel.enabled = _data.Count > 4;
			}
		}

		public void setLblNxAwardVisible(bool v)
		{
			// The labels are built on the first call that shows them and start active. A hide
			// before that does nothing.
			if (v && lblNxAward1 == null)
			{
                lblNxAward1 = UICreate.createLabel(base.gameObject, "", 0, 0, 100, CD, 20);
                lblNxAward1.effectStyle = UILabel.Effect.None;
				lblNxAward1.depth = 3;
				lblNxAward1.pivot = UIWidget.Pivot.TopLeft;
				lblNxAward1.transform.localPosition = new Vector3(-348, 18);
                lblNxAward1.overflowMethod = UILabel.Overflow.ClampContent;
				lblNxAward1.SetDimensions(167, 67);

                lblNxAward2 = UICreate.createLabel(base.gameObject, "", 0, 0, 100, CD, 20);
                lblNxAward2.effectStyle = UILabel.Effect.None;
				lblNxAward2.depth = 3;
				lblNxAward2.pivot = UIWidget.Pivot.TopLeft;
				lblNxAward2.transform.localPosition = new Vector3(-150, 18);
                lblNxAward2.overflowMethod = UILabel.Overflow.ShrinkContent;
				lblNxAward2.SetDimensions(167, 76);
			}
			else if (lblNxAward1 != null)
			{
				lblNxAward1.gameObject.SetActive(v);
				lblNxAward2.gameObject.SetActive(v);
			}
		}

		private void nxAward()
		{
			lblNxAward1.text = "";
			lblNxAward2.text = "";
			List<string> nxAwardConfig = ServingActivityConfig.getNxAwardConfig();
			for (int i = 0; i < data.reward_set.Count; i++)
			{
				// The first three entries go to the left label and the rest to the right one. Five
				// rewards give "1.a\n2.b\n3.c\n" and "4.d\n5.e", because the newline is skipped
				// only after the last entry overall.
				UILabel lbl = i < 3 ? lblNxAward1 : lblNxAward2;
				// Reward ids are 1-based indexes into the configured name list.
				lbl.text += (i + 1) + "." + nxAwardConfig[(int)data.reward_set[i].id-1];
				if (i < data.reward_set.Count - 1) lbl.text += "\n";
			}
		}

		private void showRankName()
		{
			lblGetAwardCondition.text = data.content;
			var link = config["link"].ToString();
			// A player name is appended when the first role entry has a name, or always for friend
			// and askFlower links, where the name part is added only if an entry exists.
			if ((data.role_id_name.Count > 0 && !string.IsNullOrEmpty(data.role_id_name[0].data_string)) || (link == "friend" || link == "askFlower"))
			{
				var str = "";
				int blankSpaceNum = 0;//转换为空格所需要的空格数

				if (type == 6 && data.role_id_name.Count > 0 && !string.IsNullOrEmpty(data.role_id_name[0].league))
				{
					str += string.Format(LanUtil.getValue(110069),data.role_id_name[0].league);
					// The collider shift grows with the name's byte length under Encoding.Default
					// plus 5, at 10 units per byte.
					blankSpaceNum = Encoding.Default.GetBytes(data.role_id_name[0].data_string).Length + 5;
				}
                if (link == "friend" || link == "askFlower")
                {
					str += LanUtil.getValue(108204);
					if (data.role_id_name.Count>0)
					str += "[u]" + data.role_id_name[0].data_string + "[/u]" + LanUtil.getValue(108215) + data.role_id_name[0].league;
                }
				else
				{
					str += (type == 6 ? LanUtil.getValue(108205) : LanUtil.getValue(108204)) + "[u]" + data.role_id_name[0].data_string + "[/u]";
				}
				
				lblGetAwardCondition.text += str;

				//鼠标单机触发
				BoxCollider bc = lblGetAwardCondition.gameObject.GetComponent<BoxCollider>();
				// The collider is reused across binds, so only its position and size change.
				if (bc == null) bc = lblGetAwardCondition.gameObject.AddComponent<BoxCollider>();
				bc.center = new Vector3(400 + 10 * blankSpaceNum, 0);
				bc.size = new Vector3(250, 30);

				UIEventListener.Get(bc.gameObject).onClick = (go) =>
				{
					// The click reads data at click time, so it follows the row's current binding.
					// Players below level 2 have the look target set but no window opened.
					if (data.role_id_name.Count == 0) return;
					OtherPlayerData.currentWantLookRoleID = data.role_id_name[0].data_int64;
					OtherPlayerData.lookType = 2;//看玩家的
					if (PlayerData.getInstance().data.lvl < 2)
					{
						return;
					}
					else
					{
						NewBieUtil.closeAllWin();
						AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherPlayerInfo", 0, 0, null));
					}
				};
			}
		}

		public override void clean()
		{
			// Only the background is released here; other widgets stay with the row's GameObject.
			if (bg != null)
			{
				bg.Clean();
				bg = null;
			}
		}

		private void setButtonText()
		{
			if (data == null) return;
			// Drawn rewards (flag 2), and claimed rewards (flag 1) in a repeating activity, switch
			// to the configured "getway" text; type 1027 hides the button instead.
			if(data.draw_flag == 2 || (ServingActivityUtil.isRepeated() && data.draw_flag == 1))
			{
				btnOperate.enable = true;
				btnOperate.gameObject.SetActive(type != 1027);
				btnOperate.setText(config["getway"] as string);
			}
			else
			{
				// Otherwise the button is disabled only for flag 1, and the text key is 110060
				// plus the flag.
				btnOperate.enable = data.draw_flag != 1;
				btnOperate.gameObject.SetActive(true);
				btnOperate.setText(LanUtil.getValue(110060 + data.draw_flag));
			}
		}

		public override void showEffect(bool show)
		{
			for (int i = 0; i < effectList.Count; i++)
			{
				effectList[i].gameObject.SetActive(show);
			}
			// Effects on the nested reward cells follow the row through their showTogether flag.
			if (dragList == null || dragList.getTileList == null) return;
			List<ListCell> list = dragList.getTileList.cellList;
			for (int i = 0; i < list.Count; i++)
			{
				(list[i] as SAAwardListCell).showTogether = show;
			}
		}
	}
}
