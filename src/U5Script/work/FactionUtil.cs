/*
 * Static faction helpers shared across the game. They check the player's faction position and give
 * lazy access to the faction config. They route a click on the faction icon to the faction window
 * or a faction list. They also spawn and remove scene effects for fight exits and treasure
 * digging, track guard monsters, show confirm dialogs that send join notifications, replay a
 * teleport effect and run an on-screen activity countdown. Most state is kept in public static
 * fields, so values persist between window opens until something overwrites them. clickFactionIcon
 * sets isClickIcon and sends sHasFaction, and rHasFaction opens a window and clears that flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace AssemblyCSharp
{
	public class FactionUtil
	{
		public const int ATTACK = 0;
		public const int DEFENSE = 1;
		public static bool isGuard = false;
		/// <summary>
		/// These values are compared with factionVo.position: 40 for leader, 30 for assistant
		/// leader, 0 for civilian.
		/// </summary>
		public static int LEADER_TYPE = 40;
		public static int ASSISTANT_LEADER_TYPE = 30;
		public static int CIVILIAN_TYPE = 0;
		public static Dictionary<string, object> skillConfig;
		public static long TREASUREEFFECT_ID = 13234659132L;
		public static bool isGetSalary = false;
		public static int state = -1;
		public static int introMax = 88;
		private static Dictionary<string, object> _config;
		public static int currentDonate;
		public static bool isClickIcon;
		public static bool warehouseOpen = false;
		public static int treasureMapItemIndex;
		public static bool isFinishTreasureShowEffect;
		public static Vector2 treasureEndPoint;
		public static int dragListDepth;
		public static MyVector targetPos;
		public static int donateCopperLeft;
		public static int donateGlodLeft;
		public static int toalCopper;
		public static int toalGlod;
		public static bool isAutoAccept = false;
		public static int autoAcceptFighting;
		public static UIAtlasSimpleBg lightBg;
		public static List<ThingPlayer> guardList;
		private static ThingPlayer protectEffect;

		public static bool isLeader()
		{
			return PlayerData.getInstance().data.factionVo.position == FactionUtil.LEADER_TYPE;
		}

		public static bool isLeaderOrAssistant()
		{
			return PlayerData.getInstance().data.factionVo.position == FactionUtil.LEADER_TYPE || PlayerData.getInstance().data.factionVo.position == FactionUtil.ASSISTANT_LEADER_TYPE;
		}

		public static bool isAssistant()
		{
			return PlayerData.getInstance().data.factionVo.position == FactionUtil.ASSISTANT_LEADER_TYPE;
		}

		/// <summary>
		/// Loads the "faction" config on first access and caches it. If the cast yields null, the
		/// load is tried again on the next access.
		/// </summary>
		public static Dictionary<string, object> config
		{
			get
			{
				if (FactionUtil._config == null)
				{
					FactionUtil._config = (ConfigManager.getInstance().getMiniJson("faction") as Dictionary<string, object>);
				}
				return FactionUtil._config;
			}
		}
		/// <summary>
		/// Levels start at 1 but the config keys start at 0, so lv 3 reads "maxFaction.2". If the
		/// lookup yields null, Convert.ToInt32 returns 0.
		/// </summary>
		public static int maxMember(int lv)
		{
			return Convert.ToInt32(JsonUtil.getMiniObject(FactionUtil.config, "maxFaction." + (lv - 1).ToString()));
		}
		public static void clickFactionIcon()
		{
			// The click does nothing while the player is in scene 60100.
			if (PlayerData.getInstance().data.sceneId == 60100)return;
			FactionUtil.isClickIcon = true;
			AppFacade.getInstance().SendNotification("sHasFaction");
		}
		/// <summary>
		/// A member opens the "faction" window and a non-member opens "factionListWindow", both at
		/// targetPos. The click flag is cleared in either case.
		/// </summary>
		public static void rHasFaction()
		{
			if (PlayerData.getInstance().data.factionVo.hasFaction)
			{
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("faction", 0, 1, FactionUtil.targetPos));
			}
			else
			{
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionListWindow", 0, 1, FactionUtil.targetPos));
			}
			FactionUtil.isClickIcon = false;
		}
		/// <summary>
		/// Sends three menuOpen notifications in order: factionCreate, then factionListWindow, then
		/// faction, each with its own ModuleParam values.
		/// </summary>
		public static void rCreateFaction()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionCreate", -1, 2, null));
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionListWindow", 0, 2, null));
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("faction", 0, 0, null));
		}
		/// <summary>
		/// A null result is ignored. Members get the list in OtherFactionListWindow, while
		/// non-members have it re-broadcast as an rFactionList notification.
		/// </summary>
		public static void rFactionList(Hashtable result)
		{
			if (result == null)
			{
				return;
			}
			if (PlayerData.getInstance().data.factionVo.hasFaction)
			{
				OtherFactionListWindow.getInstance().setData(result);
			}
			else
			{
				AppFacade.getInstance().SendNotification("rFactionList", result);
			}
		}
		public static List<object> oldFactionListAllData = new List<object>();
		/// <summary>
		/// A single shared highlight is created on the first call and reused afterwards. Each call
		/// moves it to the given parent and applies size, depth and position, so only one element
		/// can be highlighted at a time.
		/// </summary>
		public static void showLightBg(GameObject parent, bool isShow, int x = 0, int y = 0, int z = 0, int w = 200, int h = 200, int depth = 0)
		{
			if (FactionUtil.lightBg == null)
			{
				FactionUtil.lightBg = UICreate.createUIAtlasSimpleBg(parent, "", 0, 0, w, h, 0f);
				FactionUtil.lightBg.setUIAtlas(MyUISettings.atlas, "task_select");
				FactionUtil.lightBg.type = UISprite.Type.Sliced;
				FactionUtil.lightBg.setPivot(UIWidget.Pivot.Left);
			}
			FactionUtil.lightBg.gameObject.transform.parent = null;
			FactionUtil.lightBg.gameObject.transform.parent = parent.transform;
			FactionUtil.lightBg.gameObject.SetActive(isShow);
			FactionUtil.lightBg.setSize(w, h);
			FactionUtil.lightBg.setDepth(depth);
			FactionUtil.lightBg.setLocation(x, y, z);
		}

		/// <summary>
		/// Holds the role ids of the spawned fight-exit effects so that removeFightExits can take
		/// them off the scene.
		/// </summary>
		private static List<long> fightExitsList = new List<long>();

		/// <summary>
		/// For type 1, state 1 spawns the exits and any other state removes them. Type 2 and all
		/// other types do nothing.
		/// </summary>
		public static void activity(int activity_type, int activity_state)
		{
			if (activity_type == 1)
			{
				if (activity_state == 1)
				{
					FactionUtil.addFightExits();
				}
				else
				{
					FactionUtil.removeFightExits();
				}
			}
			else
			{
				if (activity_type == 2)
				{
				}
			}
		}

		public static void addFightExits()
		{
			// A non-empty list means the exits already exist, which prevents them from being
			// spawned twice.
			if (fightExitsList.Count > 0) return;
			Dictionary<string, object> dataDic = ConfigManager.getInstance().getMiniJson("factionActivity") as Dictionary<string, object>;
			List<object> tempArray2 = JsonUtil.getMiniObject(dataDic, "1.npcs") as List<object>;
			Dictionary<string, object> tempData;
			for (int i = 0; i < tempArray2.Count; i++)
			{
				tempData = tempArray2[i] as Dictionary<string, object>;
				ActivityData ad = new ActivityData();
				// Ids are 10000 plus the config index, so the third npc entry gets 10002.
				// activityData keeps that index.
				ad.roleId = (long)(10000 + i);
				ad.kind = AnKind.ACTIVITY_THING;
				ad.category = "effects";
				ad.srcCid = tempData["cid"].ToString();
				ad.px = Convert.ToInt32(tempData["posX"]);
				ad.py = Convert.ToInt32(tempData["posY"]);
				ad.activityData = i;
				ThingUtil.add(new FightEffect
					{
						data = (ad)
					});
				fightExitsList.Add(ad.roleId);
			}
		}

		public static void removeFightExits()
		{
			// The count is read once, and the list is cleared only after every listed id has been
			// removed.
			for (int i = fightExitsList.Count, j = 0; j < i; j++)
			{
				ThingUtil.removeThing(fightExitsList[j]);
			}
			fightExitsList.Clear();
		}

		/// <summary>
		/// The end point is always stored, but polling starts only when isFinishTreasureShowEffect
		/// is true.
		/// </summary>
		public static void checkTreasure(int px, int py)
		{
			FactionUtil.treasureEndPoint = new Vector2((float)px, (float)py);
			if (FactionUtil.isFinishTreasureShowEffect)
			{
				FrameTimerManager.getInstance("default").add(30, 0, new FrameTimeItem.OnTick0(FactionUtil.onTreasureFrame), null, -1);
			}
		}

		/// <summary>
		/// On each tick the effect is shown only once the player is in scene 10300 and less than
		/// 500 units from the end point. The tick unregisters itself first, so the effect spawns
		/// once per checkTreasure.
		/// </summary>
		public static void onTreasureFrame()
		{
			if (PlayerData.getInstance().data.sceneId == 10300 && MathUtil.getDistanceByTwoPoint(GlobalVar.player._currentPoint, FactionUtil.treasureEndPoint) < 500.0)
			{
				FrameTimerManager.getInstance("default").remove(new FrameTimeItem.OnTick0(FactionUtil.onTreasureFrame));
				FactionUtil.showTreasureEffect();
			}
		}

		/// <summary>
		/// The fixed TREASUREEFFECT_ID lets removeTreasureEffect find this effect later.
		/// </summary>
		private static void showTreasureEffect()
		{
			ActivityData ad = new ActivityData();
			ad.roleId = FactionUtil.TREASUREEFFECT_ID;
			ad.kind = AnKind.ACTIVITY_THING;
			ad.category = "effects";
			ad.srcCid = "System_Chanzi";
			ad.px = (int)FactionUtil.treasureEndPoint.x;
			ad.py = (int)FactionUtil.treasureEndPoint.y;
			ad.activityData = "treasureMap";
			ThingUtil.add(new FightEffect
				{
					data = (ad)
				});
		}
		public static void removeTreasureEffect()
		{
			ThingUtil.removeThing(FactionUtil.TREASUREEFFECT_ID);
		}

		/// <summary>
		/// The list is created on first use, and a monster already in it is not added again.
		/// </summary>
		public static void addGuardMonster(ThingPlayer monster)
		{
			if (FactionUtil.guardList == null)
			{
				FactionUtil.guardList = new List<ThingPlayer>();
			}
			if (FactionUtil.guardList.IndexOf(monster) < 0)
			{
				FactionUtil.guardList.Add(monster);
			}
		}

		/// <summary>
		/// Does nothing if no guard was ever added, and skips null entries.
		/// </summary>
		public static void refreshGuardMonsterTime()
		{
			int count;
			if (FactionUtil.guardList == null) return;
			count = FactionUtil.guardList.Count;
			for (int i = 0; i<count; i++)
			{
				if (FactionUtil.guardList[i] != null)
				{
					FactionUtil.guardList[i].refreshTime();
				}
			}
		}

		public static void showAlertFight()
		{
			MyAlert.getInstance().showWindow(LanUtil.getValue(100706), new MyAlert.ConfirmCallback(FactionUtil.onJoinFactionfight), "", null, 0, false, 24, 478, 277);
		}

		private static void onJoinFactionfight()
		{
			AppFacade.getInstance().SendNotification("sJoinFightFaction");
		}

		public static void showEnterFight()
		{
			// Overrides the alert's static button texts before the window is shown.
			MyAlert.OK_STR = LanUtil.getValue(100203);
			MyAlert.CANCEL_STR = LanUtil.getValue(101633);
			MyAlert.getInstance().showWindow(LanUtil.getValue(100707), new MyAlert.ConfirmCallback(FactionUtil.onEnterQuanFactionfight), "", null, 0, false, 24, 478, 277);
		}

		private static void onEnterQuanFactionfight()
		{
			AppFacade.getInstance().SendNotification("sJoinFightFactionQuan");
		}

		public static void playProtectUpEffect()
		{
			// Keeps the thing with id 100 in protectEffect so that changeScene can reach it later.
			protectEffect = ThingUtil.getThingById(100L);
			if ((protectEffect != null) && (protectEffect.avatar != null))
			{
				if (protectEffect.avatar.transform.FindChild("chuansongUP") != null)
				{
					// Turning the child off and then on restarts its effect.
					protectEffect.avatar.transform.FindChild("chuansongUP").gameObject.SetActive(false);
					protectEffect.avatar.transform.FindChild("chuansongUP").gameObject.SetActive(true);

					// changeScene unregisters itself on its first tick and then hides chuansongUP
					// again.
					FrameTimerManager.getInstance("default").add(60, 1, changeScene, null, -1);
				}
			}
		}

		static void changeScene()
		{
			FrameTimerManager.getInstance("default").remove(changeScene);
			if ((protectEffect != null) && (protectEffect.avatar != null))
			{
				if (protectEffect.avatar.transform.FindChild("chuansongUP") != null)
				{
					protectEffect.avatar.transform.FindChild("chuansongUP").gameObject.SetActive(false);
				}
			}
		}
		private static UILabel activityText;
		private static int leftActivityTime = 0;
		/// <summary>
		/// Passing false stops the countdown and destroys the background. Otherwise the background
		/// and label are created once under MainPanel.topLeft.
		/// </summary>
		public static void ShowActivityTime(int leftTime, bool isShow = true)
		{
			if (!isShow)
			{
				FrameTimerManager.getTimer("default").remove(new FrameTimeItem.OnTick0(OnLeftTimeCountDown));

				if (activityBG != null)
				{
					UnityEngine.Object.Destroy(activityBG.gameObject);
					activityBG = null;
				}

				return;
			}

			if (activityBG == null)
			{
				activityBG = UICreate.createUIAtlasSimpleBg(MainPanel.topLeft, UrlManager.ModuleAtlasPath("BossSystem", "bossbg", "uiatlas"),
					0, -200, 202, 26, 0f);
				activityBG.pivot = UIWidget.Pivot.Left;
				activityBG.setLocation(0, -200, 0);
				activityBG.setDepth(1);

				activityText = UICreate.createLabel(activityBG.gameObject, "", 10, 0, 100, 30, 20);
				activityText.pivot = UIWidget.Pivot.Center;
				activityText.transform.localPosition = new Vector3(100,0,0);
				activityText.depth = 2;
			}

			// The default text is used when leftTime is zero or less. A positive leftTime starts
			// the countdown tick and shows the formatted time instead.
			string str = LanUtil.getValue(2);
			leftActivityTime = leftTime;
			if (leftActivityTime > 0)
			{
				FrameTimerManager.getTimer("default").add(1, 0, OnLeftTimeCountDown, null);
				str = string.Format(LanUtil.getValue(101414), TimeTransform.getInstance().transSeconds5(leftActivityTime));
			}

			// The text is wrapped in an NGUI color tag.
			activityText.text = string.Format("[4af441]{0}[-]", str);
		}

		static UIAtlasSimpleBg activityBG;
		/// <summary>
		/// Each tick shows the current value and then decrements it. Starting from 2, the ticks
		/// show 2 and then 1. On reaching 0 the label is reset to the default text and the tick
		/// removes itself.
		/// </summary>
		private static void OnLeftTimeCountDown()
		{
			activityText.text = string.Format("[4af441]" + LanUtil.getValue(101414) + "[-]", TimeTransform.getInstance().transSeconds5(leftActivityTime));

			if (--leftActivityTime == 0)
			{
				ShowActivityTime(0, true);
				FrameTimerManager.getTimer("default").remove(new FrameTimeItem.OnTick0(OnLeftTimeCountDown));
			}
		}
	}
}
