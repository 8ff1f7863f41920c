/*
 * Builds and runs the top-right block of the main UI. It holds a row of function icons and a grid
 * of activity icons, plus fixed setting, mail, hook and pause/exit controls. The constructor
 * creates the containers and fixed controls, then refreshData reads the "topRightIcon" config and
 * makes an icon for each entry the player's level allows. Later notifications add, remove, show or
 * hide icons by name through getIconByName, addNewIcon, removeActivityIcon and the visibility
 * passes showMenu and IconOpenSwitch. Most of these changes end in refreshIconPos, which packs the
 * visible icons into slots from getIconPos and calls OpenActivityPanel to animate them.
 * canShowIcon decides from the scene id whether icons may show, and it also rewrites isShowMenu,
 * which OpenActivityPanel reads.
 */
namespace AssemblyCSharp
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;

	public class TopRightPanel
	{
		/// <summary>
		/// Last position given to setLocation, together with py and pz; showEverything slides the
		/// block back to it or away from it.
		/// </summary>
		private int px;

		private int py;

		private int pz;

		/// <summary>
		/// Points to the most recently constructed panel; ShowNewbie reads newbieIconName through
		/// it rather than through this.
		/// </summary>
		public static TopRightPanel instance;

		/// <summary>
		/// Slot size used to place the setting, mail and pause/exit controls; it is read once in
		/// the constructor to compute setIconTopRight, and again when refreshAllTipIcon offsets
		/// pause/exit by one slot.
		/// </summary>
		public static int setIconSize = 70;

		private GameObject content;

		private GameObject funcIconPanel;

		private GameObject activityIconPanel;

		/// <summary>
		/// Parsed "topRightIcon" config: keys "1" up to its count map to dictionaries read for
		/// "res", "lv" and "type".
		/// </summary>
		private Dictionary<string, object> config;

		/// <summary>
		/// Function icons, laid out in one row leftward from firstPos; list order is slot order
		/// among the visible ones.
		/// </summary>
		private List<CustomInlayButton> functionIconList;

		/// <summary>
		/// Activity icons, laid out in rows of five below the function row; list order is slot
		/// order among the visible ones.
		/// </summary>
		private List<CustomInlayButton> activityIconList;

		/// <summary>
		/// Next function slot for addNewIcon; refreshData resets it to zero and refreshIconPos sets
		/// it to the number of visible function icons.
		/// </summary>
		private int functionIconIndex;

		/// <summary>
		/// Next activity slot for addNewIcon; only refreshData resets it, while refreshIconPos
		/// repacks activity icons without touching it.
		/// </summary>
		private int activityIconIndex;

		private PauseAndExit pauseAndExit;

		/// <summary>
		/// Local position of the rightmost function slot, set to (-75, -42) in the constructor;
		/// getIconPos derives every icon slot from it.
		/// </summary>
		private UnityEngine.Vector2 firstPos;

		/// <summary>
		/// Anchor for the setting icon, computed in the constructor: with setIconSize 70, x = 160 -
		/// 35 - 5 = 120 and y = -160 - 35 - 15 = -210.
		/// </summary>
		private Vector3 setIconTopRight;

		private CustomInlayButton announceIcon;

		public AwardPanel awardPanel;

		private PlayFunPanel playFunPanel;

		private CustomInlayButton arrow;

		private CustomInlayButton wealthyIcon;

		public CustomInlayButton TWIcon;

		public UISprite hookLabel;

		public UISprite hookIcon;

		private CustomInlayButton settingIcon;

		private CustomInlayButton mailIcon;

		private CustomInlayButton rewardIcon;

		private CustomInlayButton fightingIcon;

		private int iconWidth;

		private int iconHeight;

		private int iconCrosswiseGap;

		private int functionIconLineNum;

		/// <summary>
		/// Stays false until the constructor has built the sub panels, so updateOpenIconData does
		/// nothing before then.
		/// </summary>
		private bool isInitComplete;

		/// <summary>
		/// True when icons sit in their slots and false when OpenActivityPanel folds them to (350,
		/// -120); the arrow toggles it, and refreshIconPos sets it back to true except during a
		/// scene change.
		/// </summary>
		public bool IsOpen;

		private bool isFundOpened;

		private bool isOpenLoveGift;

		/// <summary>
		/// Static, so the value lasts across panel instances; a first-charge click or
		/// ShowFirstChargeEffect clears it, and after that IconOpenSwitch stops restarting the
		/// first-charge effect.
		/// </summary>
		private static bool isShowFirstChargeEffect = true;

		private static bool isShowWealthyEffect = true;

		/// <summary>
		/// Set by fubenExitState; a nonzero exit state counts as being inside a fuben.
		/// </summary>
		private bool isInFuben;

		private bool isAnnounce;

		private bool isShowTipIcon;

		/// <summary>
		/// Activity ids whose icons UpdateSAIcon added, so a later call can remove the icons for
		/// ids that have dropped out of its list.
		/// </summary>
		private List<int> showingList;

		/// <summary>
		/// Written by showMenu and by every canShowIcon call; OpenActivityPanel returns early while
		/// it is false.
		/// </summary>
		private bool isShowMenu;

		/// <summary>
		/// Last Hashtable given to updateActitvityIcon; showMenu(true) replays it so activity icons
		/// return after the menu is shown again.
		/// </summary>
		private Hashtable activityObj;

		/// <summary>
		/// Name of the icon whose disappear effect is pending across the chain disapperIcon,
		/// PlayIconDisapper, loadeffectComplete, DestroyEffect; a second disapperIcon call before
		/// the load finishes replaces it.
		/// </summary>
		private string disapperIconName;

		private GameObject iconDisapperEffect;

		/// <summary>
		/// Icon resolved by GetNewBieIcon and then used by ShowNewbie and AddNewIcon.
		/// </summary>
		private CustomInlayButton newbieIcon;

		public string newbieIconName;

		/// <summary>
		/// The order of steps matters here: the containers, the arrow, pauseAndExit, the setting
		/// and mail icons and both lists must exist before refreshData. refreshData reaches them
		/// through getIconByName, which also compares against mailIcon, and through refreshIconPos.
		/// </summary>
		public TopRightPanel(GameObject parent)
		{
			this.isFundOpened = false;
			this.iconWidth = 66;
			this.iconHeight = 66;
			this.iconCrosswiseGap = 5;
			this.functionIconLineNum = 1;
			this.isInitComplete = false;
			this.IsOpen = true;
			this.isOpenLoveGift = false;
			this.isInFuben = false;
			this.isShowTipIcon = false;
			this.showingList = new List<int>();
			this.isShowMenu = true;
			this.newbieIcon = null;
			this.newbieIconName = null;
			// The instance is published before any child is built, so code reached during
			// construction that goes through instance finds this panel.
			TopRightPanel.instance = this;
			this.content = UICreate.createGameObject(parent, 0f, 0f, 0f);
			this.content.name = "topRightPanel";
			this.content.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			// Worked through under the overview's anchor field: with the default size 70 this
			// gives (120, -210). Changing setIconSize afterwards does not move controls already
			// placed.
			this.setIconTopRight = new Vector3((float)(160 - TopRightPanel.setIconSize / 2 - 5), (float)(-160 - TopRightPanel.setIconSize / 2 - 15), 0f);
			this.firstPos = new UnityEngine.Vector2(-75f, -42f);

			this.funcIconPanel = UICreate.createGameObject(this.content, 0f, 0f, 0f);
			this.funcIconPanel.name = "funcIconPanel";
			this.funcIconPanel.transform.localScale = Vector3.one;

			this.activityIconPanel = UICreate.createGameObject(this.content, 0f, 0f, 0f);
			this.activityIconPanel.name = "activityIconPanel";
			this.activityIconPanel.transform.localScale = Vector3.one;

			// The arrow sits in the activity container at (-13, -42), right of the first function
			// slot at x -75; clicking it toggles IsOpen.
			this.arrow = UICreate.createCustomInlayButton(this.activityIconPanel, "Arrow", "arrow2_0", "arrow2_1", "", -13, -42, null, "MyUISettings", true);
			this.arrow.setSize(36, 36);
			this.arrow.isChangeState = true;
			this.arrow.onClick = new UIEventListener.VoidDelegate(this.OnArrowClick);

			if (this.pauseAndExit == null)
			{
				this.pauseAndExit = UICreate.create<PauseAndExit>(this.content, 0f, 0f, 0f);
				this.pauseAndExit.name = "pauseAndExit";
			}

			this.settingIcon = MainWinUtil.getInlayIcon(this.content, "setting", "setting_normal", "setting_normal", "", 50, 40, 0, 0, true);
			this.settingIcon.onClick = new UIEventListener.VoidDelegate(this.onClickHandler);

			// createUISprite places the hook sprite, then the position is set again to add a z of
			// -10, the same z the icons get from setLocation.
			this.hookIcon = UICreate.createUISprite(this.content, "hookingOff" , 23 , -340, new UIEventListener.VoidDelegate(this.OnHookingChange));
			hookIcon.transform.localPosition = new Vector3(23 , -340, -10);
			hookIcon.depth = 2;
			this.hookLabel = UICreate.createUISprite(this.content, "hookingOffLabel", 23, -360, null);
			hookLabel.transform.localPosition = new Vector3(23 , -360, -10);
			hookLabel.depth = 2;

			this.settingIcon.setLocation(this.setIconTopRight.x, this.setIconTopRight.y, -10f);
			this.settingIcon.setScale(Vector3.one);
			this.settingIcon.setSize(42, 42);
			// isInFuben is still false here, so this places the setting icon at the anchor and
			// hides pauseAndExit.
			this.showTipsIcon(false);
			this.mailIcon = MainWinUtil.getInlayIcon(this.content, "mail", "mail_normal", "mail_normal", "", 50, 40, 0, 0, true);
			this.mailIcon.onClick = new UIEventListener.VoidDelegate(this.onClickHandler);
			this.mailIcon.setSize(42, 42);
			// The mail icon sits 50 units below the setting icon, at (120, -260) with the default
			// size.
			this.mailIcon.setLocation(this.setIconTopRight.x, this.setIconTopRight.y - 50f, -10f);
			this.mailIcon.setScale(Vector3.one);
			// The cast gives null if the config is not a dictionary; refreshData reads
			// config.Count, so the config must be present.
			this.config = (ConfigManager.getInstance().getMiniJson("topRightIcon") as Dictionary<string, object>);
			this.functionIconList = new List<CustomInlayButton>();
			this.activityIconList = new List<CustomInlayButton>();

			// In scene 60100 the level is forced to 1 before refreshData, so only config entries
			// with "lv" at most 1 get icons.
			if (PlayerData.getInstance().data.sceneId == 60100)
			{
				PlayerData.getInstance().data.lvl = 1;
			}

			this.refreshData();
			// Each sub panel is built only if refreshData produced its entry icon, from a "reward"
			// or "playFun" config entry of type 1. Both sit at (-190, -170) and start disabled
			// until their icon is clicked.
			if (this.awardPanel == null && rewardIcon != null)
			{
				this.awardPanel = new AwardPanel(this.content, rewardIcon);
				this.awardPanel.SetLocation(-190, -170, 0);
				this.awardPanel.SetEnable(false);
			}
			if (this.playFunPanel == null && fightingIcon != null)
			{
				this.playFunPanel = new PlayFunPanel(this.content, fightingIcon);
				this.playFunPanel.SetLocation(-190, -170, 0);
				this.playFunPanel.SetEnable(false);
			}

			// Set only after the sub panels exist, because updateOpenIconData leads to showMenu,
			// which calls IconOpenSwitch on them.
			this.isInitComplete = true;
			this.updateOpenIconData();

			AppFacade.getInstance().SendNotification("sIsHaveLoginGift", null);
			AppFacade.getInstance().SendNotification("sObtainLoginGift", null);
			AppFacade.getInstance().SendNotification("sResourceRewardState", null);
		}

		private void OnHookingChange(GameObject go)
		{
			// The hook sprite's click only forwards to HookControl; the sprites change later
			// through changeHookStates.
			HookControl.Instance.HookChange();
		}

		private void OnArrowClick(UnityEngine.GameObject go)
		{
			// refreshIconPos later sets IsOpen back to true unless LoadingScreen.isChangeScene is
			// set, so the folded state lasts only until the next repack.
			this.IsOpen = !this.IsOpen;
			this.OpenActivityPanel();
		}

		public UnityEngine.Transform parent
		{
			get
			{
				return this.content.transform;
			}
		}
		public void showMap(bool isShow = false)
		{
		}
		public void showAnnounce(bool isShow = false, int flag = 0)
		{
			// The flag is stored even while announceIcon is null, so later showTipsIcon and
			// fubenExitState calls can reapply it.
			this.isAnnounce = isShow;
			if (this.announceIcon != null)
			{
				bool flag2;
				// With flag 0 the icon is hidden while inside a fuben; any other flag hides it
				// unconditionally, as setVisible does with 1.
				if (flag == 0)
				{
					flag2 = this.isInFuben;
				}
				else
				{
					flag2 = true;
				}
				this.announceIcon.gameObject.SetActive(isShow && !flag2);
				// While the flash setting is on, every call restarts the highlight effect on the
				// announcement icon.
				if (SettingData.getInstance().VoData.isAnnounceFlash)
				{
					this.announceIcon.effectName = "GUI_xinshou_HDBJ_small";
					this.announceIcon.playEffects(true);
				}
			}
		}
		public void setCurrentMapNameLabel()
		{
		}
		public void playWinMainIconEffects(object body)
		{
			Hashtable hashtable = body as Hashtable;
			// The body must be a Hashtable with a "name" key; "icon_bling" is optional and
			// defaults to 0.
			if (!hashtable.ContainsKey("name"))
			{
				return;
			}
			string iconName = hashtable["name"].ToString();
			int num = hashtable.ContainsKey("icon_bling") ? ((int)hashtable["icon_bling"]) : 0;
			CustomInlayButton iconByName = this.getIconByName(iconName);

			if (!this.canShowIcon())
			{
				return;
			}
		}
		public void reverseAllEffect(bool enable = true)
		{
			// Does nothing while the content root is inactive; showEverything calls it with false
			// before sliding away and with true when sliding back.
			if (!this.content.activeSelf)
			{
				return;
			}

			CustomInlayButton current;
			int i = 0;
			int count = this.functionIconList.Count;
			while (i < count)
			{
				current = this.functionIconList[i];
				current.setEffectVisible(enable);
				i++;
			}

			count = this.activityIconList.Count;
			i = 0;
			while (i < count)
			{
				current = this.activityIconList[i];
				current.setEffectVisible(enable);
				i++;
			}
		}

		/// <summary>
		/// false为关闭
		/// </summary>
		public void changeHookStates(bool status)
		{
			// Swaps both sprites together so the icon and its label always match.
			if(status)
			{
				hookIcon.spriteName = "hookingOn";
				hookLabel.spriteName = "hookingOnLabel";
			}else
			{
				hookIcon.spriteName = "hookingOff";
				hookLabel.spriteName = "hookingOffLabel";
			}
			// MakePixelPerfect resizes each sprite to the native size of its new image.
			hookIcon.MakePixelPerfect();
			hookLabel.MakePixelPerfect();
		}

		internal void IsHideSettingIcon(bool p)
		{
			// Passing true shows the setting icon and false hides it.
			this.settingIcon.gameObject.SetActive(p);
		}

		public void showTipsIcon(bool show)
		{
			// Stores the flag, then reapplies the fuben layout and the announcement visibility
			// with the current state.
			this.isShowTipIcon = show;
			this.refreshAllTipIcon(this.isInFuben);
			this.showAnnounce(this.isAnnounce, 0);
		}
		public void fubenExitState(FubenTypeVo s)
		{
			// A zero state leaves pauseAndExit's own state untouched, but refreshAllTipIcon then
			// hides it because isInFuben is false.
			this.isInFuben = (s.fubenExitState != 0);
			if (s.fubenExitState != 0)
			{
				this.pauseAndExit.setState(s.fubenExitState);
			}
			this.refreshAllTipIcon(this.isInFuben);
			this.showAnnounce(this.isAnnounce, 0);
		}
		public void refreshAllTipIcon(bool isFuben)
		{
			// Inside a fuben, pauseAndExit goes one slot left of the setting icon in scenes 30001
			// and 30101, at (50, -210) with default sizes. In other fubens it goes one slot above,
			// at (120, -140).
			if (isFuben)
			{
				if (PlayerData.getInstance().data.sceneId == 30001 || 30101 == PlayerData.getInstance().data.sceneId)
				{
					this.pauseAndExit.setLocation((int)(this.setIconTopRight.x - (TopRightPanel.setIconSize)), (int)this.setIconTopRight.y, 0f);
				}
				else
				{
					if (FuBenUtil.isTowardsWelkin())
					{
						this.pauseAndExit.setLocation((int)this.setIconTopRight.x, (int)(this.setIconTopRight.y + (TopRightPanel.setIconSize)), 0f);
					}
					else
					{
						this.pauseAndExit.setLocation((int)this.setIconTopRight.x, (int)(this.setIconTopRight.y + (TopRightPanel.setIconSize)), 0f);
					}
				}
				// The setting icon always returns to the anchor; the z of -10 matches the icons.
				this.settingIcon.setLocation((int)this.setIconTopRight.x, (int)this.setIconTopRight.y, -10f);
                // int.Parse expects MapConfig.currSceneId to be numeric text.
                if (int.Parse(MapConfig.currSceneId) != 60100)//非新手场景
                {
                    hookIcon.gameObject.SetActive(true);
                    hookLabel.gameObject.SetActive(true);
                }
			}
			else
			{
				this.settingIcon.setLocation((int)this.setIconTopRight.x, (int)this.setIconTopRight.y, -10f);
			}
			// pauseAndExit is visible only while isFuben is true.
			this.pauseAndExit.gameObject.SetActive(isFuben);
			// The setting icon is hidden in these fuben kinds. Nothing here reactivates it; in
			// this class only IsHideSettingIcon(true) does.
			if (FuBenUtil.isArea(0) || FuBenUtil.isFightingFuBen(0) || FuBenUtil.isShenHua())
			{
				this.settingIcon.gameObject.SetActive(false);
			}
			else
			{

			}
		}
		public void updateOpenIconData()
		{
			// Calls before the constructor finishes are ignored, because showMenu needs the sub
			// panels.
			if (!this.isInitComplete)
			{
				return;
			}
			this.showMenu(this.isShowMenu);
			this.refreshIconPos();
		}
		private void UpdateOpenIcon(string iconName, string modulaName)
		{
			CustomInlayButton iconByName = this.getIconByName(iconName);
			if (iconByName == null)
			{
				DebugManager.LogError("no icon:" + iconName);
				return;
			}
			// The icon is shown exactly when MainWinUtil reports the module as opened.
			iconByName.gameObject.SetActive(MainWinUtil.IsOpenedFunction(modulaName));
		}
		/// <summary>
		/// Returns the zero-based slot the named function icon takes among visible icons. It counts
		/// the active icons up to the target and also counts the target when it is inactive.
		/// Example: [A active, B inactive, C inactive] asked for C gives 2 - 1 = 1. A name not in
		/// the list returns -1.
		/// </summary>
		private int getFuncBtnIndexByName(string name)
		{
			int count = this.functionIconList.Count;
			int result = 0;
			int _index = 0;
			bool activeSelf = false;
			for (int i = 0; i < count; i++)
			{
				activeSelf = this.functionIconList[i].gameObject.activeSelf;
				if (activeSelf)
				{
					_index++;
				}
				if (this.functionIconList[i].name == name)
				{
					if (!activeSelf)_index++;
					result = _index;
					break;
				}
			}
			return result - 1;
		}
		private void refreshData()
		{
			this.functionIconIndex = 0;
			this.activityIconIndex = 0;
			int num = 0;
			// Visits keys "1" up to the config's count and skips missing ones. With keys "1", "2"
			// and "4" the count is 3, so "4" is never read.
			for (int i = 1; i <= config.Count; i++)
			{
				string key = i.ToString();
				object obj;
				if (!this.config.TryGetValue(key, out obj))
				{
					continue;
				}
				Dictionary<string, object> dictionary = obj as Dictionary<string, object>;
				// The daily task function is opened or closed by level here, before the level
				// filter below skips the entry.
				if (dictionary["res"].ToString() == "dailyTask") MainWinUtil.OpenFunction("DailyTaskWindow", this.isEnoughLv(System.Convert.ToInt32(dictionary["lv"])));
				if (!this.isEnoughLv(System.Convert.ToInt32(dictionary["lv"]))) continue;
				// For function entries this uses num from the previous function entry.
				// IconOpenSwitch ends in refreshIconPos, which reassigns every visible position.
				UnityEngine.Vector2 iconPos = this.getIconPos(num, System.Convert.ToInt32(dictionary["type"]));
				string text = dictionary["res"].ToString();
				// Type 1 entries become function icons below. A type 4 entry with no icon yet is
				// added to the activity grid, then only relocated below. Any other type, or a type
				// 4 entry already present, is skipped.
				if (System.Convert.ToInt32(dictionary["type"]) == 1)
				{
					num = this.functionIconIndex;
					this.functionIconIndex++;
				}
				else if (System.Convert.ToInt32(dictionary["type"]) == 4 && this.getIconByName(text) == null)
				{
					this.addNewIcon(text, 2);
				}
				else
				{
					continue;
				}

				// Existing icons are reused, so refreshData can run on every level up without
				// creating duplicates.
				CustomInlayButton iconByName = this.getIconByName(text);
				if (iconByName == null)
				{
					iconByName = MainWinUtil.getInlayIcon(this.funcIconPanel, text, "icon_" + text, "click_Mask", "", this.iconWidth, this.iconHeight, (int)iconPos.x, (int)iconPos.y, true);
					iconByName.setDepth(2);
					iconByName.transform.localScale = Vector3.one;
					// These two references let the constructor build AwardPanel and PlayFunPanel
					// around them.
					if (text == "reward") rewardIcon = iconByName;
					else if (text == "playFun") fightingIcon = iconByName;
					this.functionIconList.Add(iconByName);
					iconByName.onClick = new UIEventListener.VoidDelegate(this.onClickHandler);
					// The icon keeps its config entry as data.
					iconByName.data = dictionary;
				}
				iconByName.setLocation((int)iconPos.x, (int)iconPos.y, -10f);
				// Only active icons are checked; they are hidden outside scenes where canShowIcon
				// allows icons, and inactive icons stay inactive.
				if (iconByName.gameObject.activeSelf) iconByName.gameObject.SetActive(this.canShowIcon());
			}
			// After placement the download tip and every per-name visibility rule are reapplied,
			// ending with a repack.
			this.showDownIconEffect();
			this.IconOpenSwitch();
		}
		private CustomInlayButton addNewIcon(string name, int type)
		{
			UnityEngine.Vector2 _pos;
			CustomInlayButton result;
			// Type 1 goes to the function row; every other type, including 4, goes to the activity
			// grid.
			if (type == 1)
			{
				_pos = this.getIconPos(this.functionIconIndex, 1);
				result = MainWinUtil.getInlayIcon(this.funcIconPanel, name, "icon_" + name, "click_Mask", "", this.iconWidth, this.iconHeight, (int)_pos.x, (int)_pos.y, true);
				result.setSpace(0, 0);
				result.onClick = new UIEventListener.VoidDelegate(this.onClickHandler);
				result.transform.localScale = Vector3.one;
				this.functionIconIndex++;
				this.functionIconList.Add(result);
			}
			else
			{
				_pos = this.getIconPos(this.activityIconIndex, 2);
				result = MainWinUtil.getInlayIcon(this.activityIconPanel, name, "icon_" + name, "click_Mask", "", this.iconWidth, this.iconHeight, (int)_pos.x, (int)_pos.y, true);
				result.setSpace(0, 0);
				result.onClick = new UIEventListener.VoidDelegate(this.onClickHandler);
				this.activityIconIndex++;
				this.activityIconList.Add(result);
			}
			// The repack moves the new icon into the packed slots, so its starting position only
			// matters until then.
			this.refreshIconPos();
			return result;
		}
		public void UpdateLotteryIcon(object body)
		{
			// The body is a list of states; any entry equal to 1 shows icon "100000046", and if
			// none equals 1 the icon is removed.
			List<int> list = body as List<int>;
			bool flag = false;
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] == 1)
				{
					flag = true;
					break;
				}
			}
			if (flag)
			{
				if (this.getIconByName("100000046") == null)
				{
					CustomInlayButton customInlayButton = this.addNewIcon("100000046", 2);
					// The effect starts only when the icon is first created, not on each call.
					customInlayButton.playEffects(true);
				}
			}
			else
			{
				CustomInlayButton iconByName = this.getIconByName("100000046");
				if (iconByName != null)
				{
					this.removeActivityIcon(iconByName);
				}
			}
		}
		internal void UpdateSAIcon(object body)
		{
			// The body lists serving-activity ids; each id's icon name is read from
			// ServingActivityConfig under "icon.<id>".
			List<int> list = body as List<int>;
			for (int i = 0; i < this.showingList.Count; i++)
			{
				// Ids that dropped out of the new list lose their icon; i is stepped back after a
				// removal so the entry shifted into slot i is not skipped. An id whose icon cannot
				// be found stays in showingList.
				if (!list.Contains(this.showingList[i]))
				{
					string @string = JsonUtil.getString(ServingActivityConfig.getConfig(), "icon." + this.showingList[i]);
					if (this.getIconByName(@string) != null)
					{
						this.removeActivityIcon(this.getIconByName(@string));
						this.showingList.Remove(this.showingList[i]);
						i--;
					}
				}
			}
			for (int i = 0; i < list.Count; i++)
			{
				string @string = JsonUtil.getString(ServingActivityConfig.getConfig(), "icon." + list[i]);
				CustomInlayButton customInlayButton = this.getIconByName(@string);
				// Missing icons are created with their effect on and their id recorded; existing
				// ones are only reactivated, so an id is not added twice.
				if (customInlayButton == null)
				{
					customInlayButton = this.addNewIcon(@string, 2);
					customInlayButton.playEffects(true);
					this.showingList.Add(list[i]);
				}
				else
				{
					customInlayButton.gameObject.SetActive(true);
				}
			}
			this.refreshIconPos();
		}
		/// <summary>
		/// Searches the function list, then the activity list, then the mail icon, matching
		/// GameObject names; the first match wins. Icons held by AwardPanel or PlayFunPanel are not
		/// found here, which is why CustInlayBtnShowTips and GetNewBieIcon also ask those panels.
		/// </summary>
		public CustomInlayButton getIconByName(string iconName)
		{
			CustomInlayButton customInlayButton = null;
			int i = 0;
			int count = this.functionIconList.Count;
			while (i < count)
			{
				CustomInlayButton customInlayButton2 = this.functionIconList[i];
				if (customInlayButton2.name == iconName)
				{
					customInlayButton = customInlayButton2;
					break;
				}
				i++;
			}
			if (customInlayButton == null)
			{
				i = 0;
				count = this.activityIconList.Count;
				while (i < count)
				{
					CustomInlayButton customInlayButton2 = this.activityIconList[i];
					if (customInlayButton2.name == iconName)
					{
						customInlayButton = customInlayButton2;
						break;
					}
					i++;
				}
			}
			if (customInlayButton == null)
			{
				if (this.mailIcon.name == iconName)
				{
					customInlayButton = this.mailIcon;
				}
			}
			return customInlayButton;
		}
		private bool isEnoughLv(int lv)
		{
			// Compares against the live player level, so the result changes as soon as PlayerData
			// does.
			return PlayerData.getInstance().data.lvl >= lv;
		}
		private UnityEngine.Vector2 getIconPos(int index, int type)
		{
			UnityEngine.Vector2 result = new UnityEngine.Vector2 ();
			// Function slots run leftward in one row; slot 2 gives x = -75 - 71 * 2 = -217 and y =
			// -42.
			if (type == 1)
			{
				result = new UnityEngine.Vector2(this.firstPos.x - (float)((this.iconWidth + this.iconCrosswiseGap) * index), this.firstPos.y);
			}
			else
			{
				// Activity slots form rows of five starting one row below the function row. Slot 7
				// is column 2 and row 1 + 7 / 5 = 2, giving (-217, -42 - 142) = (-217, -184).
				result = new UnityEngine.Vector2(this.firstPos.x - (float)((this.iconWidth + this.iconCrosswiseGap) * (index % 5)), this.firstPos.y - (float)((this.iconWidth + this.iconCrosswiseGap) * (1 + index / 5)));
			}
			return result;
		}
		public void showMenu(bool b)
		{
			this.isShowMenu = b;
			int num = this.functionIconList.Count;
			// The sub panels update their own icons first.
			if (this.awardPanel != null)
			{
				this.awardPanel.IconOpenSwitch();
			}
			if (this.playFunPanel != null)
			{
				this.playFunPanel.IconOpenSwitch();
			}
			for (int i = 0; i < num; i++)
			{
				ActivityIcon activityIcon = this.functionIconList[i];
				// With b true, these named icons follow their module's open state instead of b.
				if (activityIcon.name == "theFirstCharge" && b)
				{
					activityIcon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("FirstCharge"));
				}
				else if (activityIcon.name == "reward" && b)
				{
					activityIcon.gameObject.SetActive(MainWinUtil.IsOpenedFunction(AwardPanel.module));
				}
				else if (activityIcon.name == "playFun" && b)
				{
					activityIcon.gameObject.SetActive(MainWinUtil.IsOpenedFunction(PlayFunPanel.module));
				}
				else if (activityIcon.name == "bosssystem" && b)
				{
					activityIcon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("BossMainWindow"));
				}
				else if (activityIcon.name == "dayRecharge" && b)
				{
					activityIcon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("DayRechargeWindow"));
				}
				else if (activityIcon.name == "fund")
				{
					this.functionIconList[i].gameObject.SetActive(MainWinUtil.isOpenFund && !MainWinUtil.IsOpenedFunction("FirstCharge"));
				}
				else activityIcon.gameObject.SetActive(b);
			}
			num = this.activityIconList.Count;
			for (int i = 0; i < num; i++)
			{
				ActivityIcon activityIcon2 = this.activityIconList[i];
				if (activityIcon2.name == "aiFuben")
				{
					activityIcon2.gameObject.SetActive(MainWinUtil.IsOpenedFunction("aiFuBen"));
				}
				else if (activityIcon2.name == "100000047" && b)
				{
					activityIcon2.gameObject.SetActive(MainWinUtil.isOpenSecretTreasure);
				}
				else if (activityIcon2.name == "treasure" && b)
				{
					activityIcon2.gameObject.SetActive(MainWinUtil.IsOpenedFunction("Treasure") && MainWinUtil.isOpenTreasure);
				}
				else if (activityIcon2.name == "100000043" && b)
				{
					activityIcon2.gameObject.SetActive(MainWinUtil.isOpenCaptureJewel);
				}
				else if (activityIcon2.name == "loveGift" && b)
				{
					// Love gift opens only when both this panel's flag from showLoveGiftIcon and
					// the MainWinUtil flag are set.
					MainWinUtil.OpenFunction("LoveGift", (this.isOpenLoveGift && MainWinUtil.isOpenLoveGift));
					activityIcon2.gameObject.SetActive(MainWinUtil.IsOpenedFunction("LoveGift"));
				}
				else
					activityIcon2.gameObject.SetActive(b);
			}
			this.funcIconPanel.gameObject.SetActive(b);
			this.activityIconPanel.gameObject.SetActive(b);
			// Replaying the last activity data restores icons whose states it describes.
			if (b)
				this.updateActitvityIcon(this.activityObj);
			this.refreshIconPos();
		}
		public void setLocation(int x, int y, int z = 0)
		{
			// The position is kept so showEverything can tween back to it.
			this.px = x;
			this.py = y;
			this.pz = z;
			this.content.gameObject.transform.localPosition = new Vector3((float)x, (float)y, (float)z);
		}

		public bool canShowIcon()
		{
			int sceneId = PlayerData.getInstance().data.sceneId;
			// Icons may show in scenes up to 20000 and in the five listed higher scenes; for
			// example 30001 gives true and 25000 gives false. Each call also sets isShowMenu, so
			// any caller switches OpenActivityPanel's animation on or off.
			if (sceneId > 20000 && sceneId != 30001 && sceneId != 30101 
			    && sceneId != 40103 && sceneId != 40104 && sceneId != 40113)
			{
				isShowMenu = false;
				return false;
			}
			else
			{
				isShowMenu = true;
				return true;
			}
		}

		public void updateActitvityIcon(object data)
		{
			// A non-Hashtable or null argument clears the stored data, so a later showMenu(true)
			// replays nothing.
			this.activityObj = (data as Hashtable);
			if (this.activityObj == null)
				return;
			// The Hashtable must hold a "refreshList" of ActivityListVO; each entry's index, as
			// text, is the icon name.
			List<ActivityListVO> list = activityObj["refreshList"] as List<ActivityListVO> ;
			int num = 0;
			while (num < list.Count)
			{
				CustomInlayButton customInlayButton = this.getIconByName(list[num].index.ToString());
				int left_time = list[num].left_time;
				bool isFlashing = list[num].isFlashing;
				if (customInlayButton == null)
				{
					// Entry 100000021 never gets its own icon. It drives the "panic" icon: state 2
					// adds it and opens panicBuying, state 3 removes it and sends a menuOpen for
					// panicBuying. The entry is skipped while awardPanel is null.
					if (list[num].index == 100000021)
					{
						if (this.awardPanel == null)
						{
							num++;
							continue;
						}
						if (list[num].state == 2)
						{
							if (this.getIconByName("panic") == null)
							{
								customInlayButton = this.addNewIcon("panic", 2);
								customInlayButton.playEffects(true);
							}
							MainWinUtil.OpenFunction("panicBuying", true);
						}
						if (list[num].state == 3)
						{
							this.removeActivityIcon(this.getIconByName("panic"));
							AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("panicBuying", -1, 2,  null));
						}
						num++;
						continue;
					}
					else
					{
						// Other missing icons are created only for states 1 and 2; entries in
						// other states with no icon are skipped.
						if (list[num].state != 1 && list[num].state != 2)
						{
							num++;
							continue;
						}
						customInlayButton = this.addNewIcon(list[num].index.ToString(), 2);
					}
				}
				if (customInlayButton.name == "100000019") this.TWIcon = customInlayButton;
				// The label is cleared before each state sets its own text or countdown.
				customInlayButton.setText("", true);
				if (list[num].state == 0)
				{
					this.removeActivityIcon(customInlayButton);
				}
				else if (list[num].state == 1)
				{
					// For 100000044 and 100000045, conditions 5 and 6 show phase text instead of a
					// countdown.
					if (list[num].index == 100000044 || list[num].index == 100000045)
					{
						if (list[num].condition == 5) customInlayButton.setText(LanUtil.getValue("报名阶段"), true);
						if (list[num].condition == 6) customInlayButton.setText(LanUtil.getValue("下注阶段"), true);
					}
					else
					{
						customInlayButton.setCountDown(left_time);
					}
				}
				else if (list[num].state == 2)
				{
					// State 2 first sets the text for key "101102"; for the two peak entries a
					// phase or entry-specific text then replaces it.
					customInlayButton.setText(LanUtil.getValue("101102"), true);
					if (list[num].index == 100000044 || list[num].index == 100000045)
					{
						if (list[num].condition == 5) customInlayButton.setText(LanUtil.getValue("报名阶段"), true);
						else if (list[num].condition == 6) customInlayButton.setText(LanUtil.getValue("下注阶段"), true);
						else if (list[num].index == 100000044) customInlayButton.setText(LanUtil.getValue("淘汰赛"), true);
						else if (list[num].index == 100000045) customInlayButton.setText(LanUtil.getValue("晋级赛"), true);
					}
				}
				else if (list[num].state == 3)
				{

					// State 3 removes the icon and also clears TWIcon, whichever entry this is.
					this.removeActivityIcon(customInlayButton);
					TWIcon = null;
				}
				else if (list[num].state == 5)
				{
					// State 5 opens a MonsterSiegeTips only when none exists: 100000040 passes
					// scene 10400, and 100000042 passes the entry's two random scenes.
					if (list[num].index == 100000040)
					{
						if (MonsterSiegeTips.instance == null)
						{
							UICreate.create<MonsterSiegeTips>(DataUtils.getMainUIGo, 0f, 0f, 0f).init(left_time, new int[]
							{
								10400
							});
						}
					}
					else if (list[num].index == 100000042 && MonsterSiegeTips.instance == null)
					{
						UICreate.create<MonsterSiegeTips>(DataUtils.getMainUIGo, 0f, 0f, 0f).init(left_time, new int[]
						{
							list[num].rand_scene1,
							list[num].rand_scene2
						});
					}
				}
				if (isFlashing)
				{
					customInlayButton.playEffects(true);
				}
				else {
					customInlayButton.playEffects(false);
				}
				// The containers are reshown or hidden on each entry according to the current
				// scene.
				this.funcIconPanel.gameObject.SetActive(this.canShowIcon());
				this.activityIconPanel.gameObject.SetActive(this.canShowIcon());
				num++;
			}
		}
		private void removeFunctionIconIcon(CustomInlayButton icon)
		{
			// Only icons in the function list are removed; the repack still runs either way. Here
			// Destroy is given the button component itself.
			if (icon != null && this.functionIconList.IndexOf(icon) >= 0)
			{
				this.functionIconList.Remove(icon);
				icon.dispose();
				UnityEngine.Object.Destroy(icon);
				icon = null;
			}
			this.refreshIconPos();
		}
		private void removeActivityIcon(CustomInlayButton icon)
		{
			// Only icons in the activity list are removed, and its whole GameObject is destroyed;
			// the repack runs either way.
			if (icon != null && this.activityIconList.IndexOf(icon) >= 0)
			{
				this.activityIconList.Remove(icon);
				icon.dispose();
				UnityEngine.Object.Destroy(icon.gameObject);
				icon = null;
			}
			this.refreshIconPos();
		}
		public void refreshIconPos()
		{
			int num = 0;
			int num2 = 0;
			this.functionIconIndex = 0;
			int count = 0;
		    // Outside a scene change every repack unfolds the icons and resets the arrow.
		    if (this.arrow != null && !LoadingScreen.isChangeScene)
		    {
		        this.arrow.showNormalState();
		        this.IsOpen = true;
		        this.arrow.Selected = false;
		    }
			count = this.functionIconList.Count;
			// Visible function icons get consecutive row slots from 0, so hiding one closes its
			// gap; inactive icons keep their old positions. functionIconIndex ends equal to the
			// number of visible function icons.
			for (int i = 0; i < count; i++)
			{
				CustomInlayButton customInlayButton = this.functionIconList[i];
				if (customInlayButton.gameObject.activeSelf)
				{
					UnityEngine.Vector2 iconPos = this.getIconPos(num, 1);
					customInlayButton.setLocation((int)iconPos.x, (int)iconPos.y, -10f);
					num++;
					this.functionIconIndex++;
				}
			}
			count = this.activityIconList.Count;
			// Visible activity icons get consecutive grid slots the same way.
			for (int i = 0; i < count; i++)
			{
				CustomInlayButton customInlayButton = this.activityIconList[i];
				if (customInlayButton.gameObject.activeSelf)
				{
					UnityEngine.Vector2 iconPos = this.getIconPos(num2, 2);
					customInlayButton.setLocation((int)iconPos.x, (int)iconPos.y, -10f);
					num2++;
				}
			}
			// The arrow is shown only when at least one icon is visible.
			this.arrow.gameObject.SetActive(num != 0 || num2 != 0);
            // OpenActivityPanel then tweens to the same slots, or folds the icons if IsOpen stayed
            // false during a scene change.
            this.OpenActivityPanel();
		}

		/// <summary>
		/// 升级刷新
		/// </summary>
		public void lvlUp()
		{
			// refreshData runs first so icons unlocked by the new level exist before the
			// visibility rules below act on them.
			this.refreshData();
			this.aiFubenIconButtonShow(MainWinUtil.IsOpenedFunction("aiFuBen"));
			// Shop opens at level 20 or more; the extra task is shown only when the level is
			// exactly 33.
			if (PlayerData.getInstance().data.lvl >= 20)
				MainWinUtil.OpenFunction("shop", true);
			if(PlayerData.getInstance().data.lvl == 33)
				TaskPanel.instance.showExtraTask();
			if (this.awardPanel != null)
				this.awardPanel.RefreshIcon();
			// hasDownReward : 是否登录游戏后就立即检测出更新，
			// isUpdatingBgOver ： 是否背景素材更新完毕
			if (!(AutoUpdateUtil.hasDownReward && (!AutoUpdateUtil.isIngoreZipResource || !AutoUpdateUtil.isIgnoreUpdateBgResource))
				|| (AutoUpdateUtil.hasDownReward && AutoUpdateUtil.isUpdatingBgOver))
				// 升级隐藏下载按钮
				this.hideDownIcon();
			// After the sub panels refresh, IconOpenSwitch reapplies the per-name rules, and
			// OpenActivityPanel animates the result.
			if (this.playFunPanel != null) this.playFunPanel.RefreshIcon();
			this.IconOpenSwitch();
			this.OpenActivityPanel();
			PackUtil.popNewEquip();
		}

		internal void refreshAwardPanel()
		{
			if (this.awardPanel != null)
				this.awardPanel.RefreshIcon();
		}

		/// <summary>
		/// 图标开关
		/// </summary>
		private void IconOpenSwitch()
		{
			// Each named icon is checked only if it exists; most combine canShowIcon with their
			// module's open state.
			CustomInlayButton iconByName = this.getIconByName("dayRecharge");
			if (iconByName != null)
			{
				if (!canShowIcon())
					iconByName.gameObject.SetActive(false);
				else
					iconByName.gameObject.SetActive(MainWinUtil.IsOpenedFunction("DayRechargeWindow"));
			}
			iconByName = this.getIconByName("100000043");
			if (iconByName != null)
			{
				// These two icons are only ever hidden here; showMenu is what shows them.
				if (!canShowIcon() || !MainWinUtil.isOpenCaptureJewel)
					iconByName.gameObject.SetActive(false);
			}
			iconByName = this.getIconByName("100000047");
			if (iconByName != null)
			{
				if (!canShowIcon() || !MainWinUtil.isOpenSecretTreasure)
					iconByName.gameObject.SetActive(false);
			}
            iconByName = this.getIconByName("logingift");
            if (iconByName != null)
            {
                if (!canShowIcon())
                    iconByName.gameObject.SetActive(false);
                else
                    iconByName.gameObject.SetActive(MainWinUtil.IsOpenedFunction("LoginGiftWindow"));
            }
		    iconByName = this.getIconByName("loveGift");
		    if (iconByName != null)
		    {
                // The love gift function is reopened or closed from the two flags before the icon
                // reads its state.
                MainWinUtil.OpenFunction("LoveGift", (this.isOpenLoveGift && MainWinUtil.isOpenLoveGift));
		        if (!canShowIcon())
		            iconByName.gameObject.SetActive(false);
		        else
		            iconByName.gameObject.SetActive(MainWinUtil.IsOpenedFunction("LoveGift"));
		    }
			iconByName = this.getIconByName("theFirstCharge");
			if (iconByName != null)
			{
				// The effect restarts only if it is not already playing, and only while the static
				// first-charge flag is set.
				if(!iconByName.isPlay) iconByName.playEffects(isShowFirstChargeEffect);
				iconByName.gameObject.SetActive(canShowIcon() && MainWinUtil.IsOpenedFunction("FirstCharge"));
			}
			iconByName = this.getIconByName("servingActivity");
			if (iconByName != null)
			{
				if (!canShowIcon())
					iconByName.gameObject.SetActive(false);
				else
					iconByName.gameObject.SetActive(MainWinUtil.IsOpenedFunction("openServerActivity"));
			}
			if (this.rewardIcon != null)
			{
				if (!canShowIcon())
					rewardIcon.gameObject.SetActive(false);
				else
					rewardIcon.gameObject.SetActive(MainWinUtil.IsOpenedFunction(AwardPanel.module));
				// The reward icon's scale is reset to one on every pass.
				this.rewardIcon.setScale(Vector3.one);
			}
			if (this.fightingIcon != null)
			{
				if (!canShowIcon())
					fightingIcon.gameObject.SetActive(false);
				else
					fightingIcon.gameObject.SetActive(MainWinUtil.IsOpenedFunction(PlayFunPanel.module));
			}
			// Fund shows only while fund is open and first charge is not.
			if (this.getIconByName("fund") != null) this.getIconByName("fund").gameObject.SetActive(MainWinUtil.isOpenFund && !MainWinUtil.IsOpenedFunction("FirstCharge"));
			this.funcIconPanel.gameObject.SetActive(this.canShowIcon());
			this.activityIconPanel.gameObject.SetActive(this.canShowIcon());
			this.refreshIconPos();
		}
		/// <summary>
		/// 显示更新通知
		/// </summary>
		public void showDownIconEffect()
		{
			// Without an award panel there is no download icon to mark.
			if (this.awardPanel == null)
				return;
			CustomInlayButton iconByName = this.awardPanel.GetIconByName("download");
			// The tip shows only when the download icon is visible, the background update is over,
			// and its reward has not been taken.
			if (iconByName != null && iconByName.gameObject.activeSelf && AutoUpdateUtil.isUpdatingBgOver && !AutoUpdateUtil.hasDownReward)
			{
				iconByName.ShowTips (true);
			}
		}
		/// <summary>
		/// 隐藏更新通知
		/// </summary>
		public void hideDownIcon()
		{
			// Without an award panel there is no download icon to remove.
			if (this.awardPanel == null)
				return;
			CustomInlayButton iconByName = this.awardPanel.GetIconByName("download");
			// The icon is hidden and removed from the award panel while its reward has not been
			// taken and the background update is over or ignored.
			if (iconByName != null && !AutoUpdateUtil.hasDownReward && (AutoUpdateUtil.isUpdatingBgOver || AutoUpdateUtil.isIgnoreUpdateBgResource))
			{
				iconByName.gameObject.SetActive(false);
				this.awardPanel.RemoveIcon(iconByName);
			}
		}
		public void updateMapLabel(int sceneId)
		{
		}
		public void setVisible(bool isVisible)
		{
			// In area and fighting fubens the request is ignored: the layout is reset as outside a
			// fuben, which hides pause/exit, and flag 1 hides the announcement.
			if (FuBenUtil.isArea (0) || FuBenUtil.isFightingFuBen(0)) {
				this.refreshAllTipIcon(false);
				showAnnounce(isAnnounce, 1);
			}
			else
				this.content.gameObject.SetActive(isVisible);
		}

		public void hideAllIconWithoutMap(bool isHide)
		{
			if (isHide)
			{
			}
			else
			{
			}
		}

		public void hideHookIcon(bool isHide)
		{
			// The Unity object test is false for a null or destroyed sprite; the label is switched
			// with the icon.
			if(hookIcon)
			{
				hookIcon.gameObject.SetActive(!isHide);
				hookLabel.gameObject.SetActive(!isHide);
			}
		}

		public void updateSettingNotice()
		{
			// The first true setting, in the order shown, picks levels 1 to 4; if none is true the
			// previous level is kept.
			if (SettingData.getInstance().VoData.isShieldAllPlayer)
			{
				SettingControl.getInstance().perpormance_level = 1;
			}
			else if (SettingData.getInstance().VoData.isShowFivePlayer)
			{
				SettingControl.getInstance().perpormance_level = 2;
			}
			else if (SettingData.getInstance().VoData.isShowTenPlayer)
			{
				SettingControl.getInstance().perpormance_level = 3;
			}
			else if (SettingData.getInstance().VoData.isShowTwentyPlayer)
			{
				SettingControl.getInstance().perpormance_level = 4;
			}
			
			// The new level is applied to player visibility and then to the map.
			SettingControl.getInstance().setUserVisible();
			GlobalVar.map.fluencyMap();
		}
		public void showEverything(bool isShow)
		{
			if (isShow)
			{
				// The tween runs on the content root in local space, and iTween sends
				// "SwithOutEnd" to that GameObject when it completes. Effects are turned back on
				// when the slide starts.
				iTween.MoveTo(this.content.gameObject, iTween.Hash(new object[]
				{
					"position",
					new Vector3((float)this.px, (float)this.py, (float)this.pz),
					"time",
					MainWinUtil.flashShowTime,
					"islocal",
					true,
					"oncomplete",
					"SwithOutEnd"
				}));
				this.reverseAllEffect(true);
			}
			else
			{
				this.reverseAllEffect(false);
				// Hiding slides the block 570 right and 360 up from its stored position and closes
				// both sub panels.
				iTween.MoveTo(this.content.gameObject, iTween.Hash(new object[]
				{
					"position",
					new Vector3((float)this.px + 570f, (float)this.py + 360f, (float)this.pz),
					"time",
					MainWinUtil.flashHideTime,
					"islocal",
					true,
					"oncomplete",
					"SwithOutEnd"
				}));
				if (this.awardPanel != null)
					this.awardPanel.SetEnable(false);
				if (this.playFunPanel != null)
					this.playFunPanel.SetEnable(false);
			}
		}
		public void delayReverseAllEffect()
		{
			this.reverseAllEffect(true);
		}
		public void returnClickActivityIcon(string id)
		{
			CustomInlayButton iconByName = this.getIconByName(id);
			if (iconByName != null)
			{
				// Stops the highlight on the named icon, if one is found.
				iconByName.playEffects(false);
			}
		}

		public void updateSingleTipIcon()
		{
			this.showTipsIcon(true);
		}

		public void UpdateChargeIcon(int statue)
		{
			// When first charge is no longer open, its icon goes away and fund may appear; while
			// it is open, first charge is reshown and fund is hidden by a timer.
			bool isClose = MainWinUtil.IsOpenedFunction("FirstCharge");
			if(!isClose)
			{
				// During a scene change there is no animation: the icon is hidden and fund is set
				// directly.
				if(LoadingScreen.isChangeScene)
				{
					if(getIconByName("theFirstCharge"))
					{
						this.getIconByName("theFirstCharge").gameObject.SetActive(false);
					}
					if (this.getIconByName("fund") != null) this.getIconByName("fund").gameObject.SetActive(MainWinUtil.isOpenFund);
				}
				else
				{
					// Otherwise the disappear effect plays and a FrameTimerManager callback shows
					// fund afterwards.
					disapperIcon("theFirstCharge");
					FrameTimerManager.getInstance().add(40, 1, showFundIcon, null, -1);
				}
			}
			else
			{
				if (this.getIconByName("theFirstCharge") != null) this.getIconByName("theFirstCharge").gameObject.SetActive(MainWinUtil.IsOpenedFunction("FirstCharge") && MainWinUtil.isOpenFristCharge);
				FrameTimerManager.getInstance().add(30, 1, hideFundIcon, null, -1);
			}
			this.refreshIconPos();
		}

		private void showFundIcon()
		{
			// Each timer callback removes itself from FrameTimerManager after running.
			if (this.getIconByName("fund") != null) this.getIconByName("fund").gameObject.SetActive(MainWinUtil.isOpenFund);
			this.refreshIconPos();
			FrameTimerManager.getInstance().remove(showFundIcon);
		}

		private void hideFundIcon()
		{
			if (this.getIconByName("fund") != null) this.getIconByName("fund").gameObject.SetActive(false);
			this.refreshIconPos();
			FrameTimerManager.getInstance().remove(hideFundIcon);
		}
		
		public void disapperIcon(string name)
		{
			this.disapperIconName = name;
			FrameTimerManager.getInstance().add(20, 1, PlayIconDisapper, null, -1);
		}
		
		private void PlayIconDisapper()
		{
			// Sends menuOpen for FirstCharge with parameters -1 and 2, then loads the disappear
			// effect; loadeffectComplete continues when it arrives.
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FirstCharge",-1,2,null));
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("Icon_disappear", "effects"), loadeffectComplete, null, null, null, 2);
			FrameTimerManager.getInstance().remove(PlayIconDisapper);
		}
		
		private void loadeffectComplete(LoadParam param)
		{
			// The effect is placed only if the icon still exists; the loaded resource is released
			// in both cases.
			if (this.getIconByName(this.disapperIconName))
			{
				this.iconDisapperEffect = (UnityEngine.Object.Instantiate (param.assetbundle.Load ("Icon_disappear")) as GameObject);
				this.iconDisapperEffect.transform.parent = this.content.transform;
				this.iconDisapperEffect.transform.localScale = Vector3.one;
				this.iconDisapperEffect.name = "Icon_disappearEffect";
				// The effect takes the icon's local position under the content root, and the icon
				// is hidden once the effect is in place.
				this.iconDisapperEffect.transform.localPosition = this.getIconByName(this.disapperIconName).transform.localPosition;
				EffectUitl.resetShader(this.iconDisapperEffect.transform, false);
				this.getIconByName(this.disapperIconName).gameObject.SetActive(false);
				FrameTimerManager.getInstance().add(15, 1, DestroyEffect, null, -1);
			}
			LoadManager.getInstance().removeResource(param.url);
		}
		private void DestroyEffect()
		{
			if (this.iconDisapperEffect != null)
				UnityEngine.Object.Destroy(iconDisapperEffect.gameObject);
			// After the effect is gone, the repack closes the gap the hidden icon left.
			this.refreshIconPos();
			FrameTimerManager.getInstance().remove(DestroyEffect);
		}
		
		internal void ShowFirstChargeEffect()
		{
			if(this.getIconByName("theFirstCharge") != null)
			{
				this.getIconByName("theFirstCharge").ShowTips (true);
				// Clearing the static flag stops IconOpenSwitch from restarting the effect.
				isShowFirstChargeEffect = false;
				this.getIconByName("theFirstCharge").playEffects(false);
			}
		}
		
		private void onClickHandler(GameObject go)
		{
			// One-argument form for UIEventListener delegates; it forwards with press set to true.
			this.onClickHandler(go, true);
		}
		
		private void onClickHandler(GameObject go, bool press)
		{
			if (!press)
			{
				return;
			}
			// Routing is by the clicked GameObject's name; goPosInWindow is handed to some windows
			// as their opening origin.
			ActivityIcon icon = go.GetComponent<CustomInlayButton> ();
			MyVector goPosInWindow = MainWinUtil.getGoPosInWindow(icon.gameObject);
			bool disa;
			string name = icon.name;
			switch (name)
			{
			case "map":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("mapWorld", 0, 1, goPosInWindow));
				break;
			case "announce":
				if (this.announceIcon != null)
				{
					this.announceIcon.setEffectVisible(false);
					SettingData.getInstance().VoData.isAnnounceFlash = false;
				}
				SettingData.getInstance().VoData.IsOpenAnnouncement = true;
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow", 0, 0, null));
				break;
			case "setting":
				// Settings do not open while a newbie guide is running.
				if (!NewBieUtil.IsGuiding())
				{
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow", 0, 1, goPosInWindow));
				}
				break;
			case "mail":
				if (NewBieUtil.IsGuiding())
				{
					break;
				}
				// Mail is blocked during a guide and, with an alert, in peak eliminate or peak
				// promote scenes.
				if (FuBenUtil.isPeakEliminate())
				{
					disa = false;
				}
				else
				{
					disa = !FuBenUtil.isPeakPromot();
				}
				if (!disa)
				{
					OperateAlert.getInstance().show("跨服场景无法打开");
				}
				else
				{
					(icon as CustomInlayButton).ShowTips(false);
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("mail", 0, 1, goPosInWindow));
				}
				break;
			case "reward":
				// These icons toggle their sub panel instead of opening a window.
				this.awardPanel.showOrHide();
				break;
			case "playFun":
				this.playFunPanel.showOrHide();
				break;
			case "theFirstCharge":
				(icon as CustomInlayButton).ShowTips(false);
				(icon as CustomInlayButton).playEffects(false);
				// Clearing the static flag keeps the first-charge effect from coming back.
				isShowFirstChargeEffect=false;
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FirstCharge", 0, 0, null));
				break;
			case "accrualRecharge":
				(icon as CustomInlayButton).ShowTips(false);
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("accrualRechareWindow", 0, 0, null));
				break;
			case "100000018":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BossMainWindow", 0, 0, null));
				break;
			case "dayRecharge":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("DayRechargeWindow", 0, 1, goPosInWindow));
				break;
			case "dailyTask":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("DailyTaskWindow", 0, 0, null));
				break;
			case "xianzhong":
				(icon as CustomInlayButton).ShowTips (false);
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("greenFieldWindow", 0, 0, null));
				break;
			case "WealthyIcon":
				isShowWealthyEffect = false;
				(icon as CustomInlayButton).ShowTips (false);
				AppFacade.getInstance().SendNotification ("menuOpen", new ModuleParam ("WealthyFromSkyWindow", 0, 0, null));
				break;
			case "100000020":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FECarInfoWindow", 0, 0, null));
				break;
			case "100000007":
				FactionHegemontRankWindow.getInstance().show();
				break;
			case "100000024":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("WonderActivityWindow", 0, 0, null));
				break;
			case "100000031":
				ActivityWindow.activityId = 100000031;
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity", 0, 0, null));
				break;
			case "bosssystem":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BossMainWindow", 0, 0, null));
				AppFacade.getInstance().SendNotification("sClickTipIcon", TipsIconVo.GetModuleIdByName("bosssystem"));
				break;
			case "100000034":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionsiegeaction", 0, 1, null));
				break;
			case "100000041":
				// Sends a random point around a fixed spot in scene 10400, from RandomPoint.
				AppFacade.getInstance().SendNotification("sTransferToSpecialPosition", this.RandomPoint());
				break;
			case "openServerActivity":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("openServerActivity", 0, 0, null));
				(icon as CustomInlayButton).playEffects(false);
				break;
			case "combineServerActivity":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("combineServerActivity", 0, 0, null));
				(icon as CustomInlayButton).playEffects(false);
				break;
			case "spanServerActivity":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("spanServerActivity", 0, 0, null));
				(icon as CustomInlayButton).playEffects(false);
				break;
			case "dailyServerActivity":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("dailyServerActivity", 0, 0, null));
				(icon as CustomInlayButton).playEffects(false);
				break;
			case "festivalServerActivity":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("festivalServerActivity", 0, 0, null));
				(icon as CustomInlayButton).playEffects(false);
				break;
			case "panic":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("panicBuying", 0, 0, null));
				(icon as CustomInlayButton).playEffects(false);
				break;
			case "fund":
				// Marks fund as clicked, so showFundTips no longer restarts its effect.
				this.isFundOpened = true;
				(icon as CustomInlayButton).playEffects(false);
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FundWindow", 0, 0, null));
				break;
			case "treasure":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Treasure", 0, 0, null));
				break;
            case "logingift":
                LoginGiftDataCenter.showWin = true;
                AppFacade.getInstance().SendNotification("sObtainLoginGift", null);
                break;
            case "ZhenMo":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MagicTower", 0, 0, null));
                break;
			case "100000043":
				AppFacade.getInstance().SendNotification("sKillPeople");
				break;
			case "100000044":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVS", 0, 0, null));
				break;
			case "100000045":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVS", 0, 0, null));
				break;
			case "100000046":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(LuckySpinConfig.OpenWindow(), 0, 0, null));
				break;
			case "100000047":
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Hunter", 0, 0, null));
				break;
		    case "loveGift":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("LoveGift", 0, 0, null));
		        break;
			default:
				// Festival icons share one window. Every other unlisted name is parsed with
				// int.Parse and sent as an activity id, so such names must be numeric.
				if(ServingActivityConfig.isFestival(name))
				{
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("festivalServerActivity", 0, 0, null));
					(icon as CustomInlayButton).playEffects(false);
					break;
				}
				(icon as CustomInlayButton).playEffects(false);
				AppFacade.getInstance().SendNotification("sClickActivity", int.Parse(icon.name));
				break;
			}
		}
		public void OpenActivityPanel()
		{
		    // Does nothing while isShowMenu is false, which the last showMenu or canShowIcon call
		    // sets.
		    if (!this.isShowMenu)
		        return;
		    if (this.IsOpen)
		        this.arrow.showNormalState();
		    else
		        this.arrow.showClickState();
			CustomInlayButton current;
			int i;
			int count;
			// Slots count only visible icons, using the same numbering as refreshIconPos, so open
			// tweens end on the packed slots.
			int num = 0;
			i = 0;
            count = this.activityIconList.Count;
            while (i < count)
            {
                current = activityIconList[i];
                if (!activityIconList[i].gameObject.activeSelf)
                {
                    i++;
                    continue;
                }
                if (this.IsOpen)
                {
                    iTween.MoveTo(this.activityIconList[i].gameObject, iTween.Hash(new object[]
					{
						"position",
						new Vector3(this.getIconPos(num,2).x, this.getIconPos(num,2).y, -10f),
						"time",
						MainWinUtil.newIconShowTime,
						"islocal",
						true
					}));
                }
                else
				{
					// When folding, icons already at x 350 are not tweened again; every folded
					// icon goes to (350, -120, 700).
					if(current.transform.localPosition.x != 350f)
					{
	                    iTween.MoveTo(this.activityIconList[i].gameObject, iTween.Hash(new object[]
						{
							"position",
							new Vector3(350f, -120f, 700f),
							"time",
							MainWinUtil.newIconShowTime,
							"islocal",
							true
						}));
					}
                }
                num++;
                i++;
            }
			// The function row keeps its own slot counter, starting again from zero.
			num = 0;
			count = this.functionIconList.Count;
			i = 0;
			while (i < count)
			{
				current = this.functionIconList[i];
				if (!this.functionIconList[i].gameObject.activeSelf)
				{
					i++;
					continue;
				}
				if (this.IsOpen)
				{
					iTween.MoveTo(this.functionIconList[i].gameObject, iTween.Hash(new object[]
					{
						"position",
						new Vector3(this.getIconPos(num,1).x, this.getIconPos(num,1).y, -10f),
						"time",
						MainWinUtil.newIconShowTime,
						"islocal",
						true
					}));
                }
                else
                {
					if(current.transform.localPosition.x != 350f)
					{
	                    iTween.MoveTo(this.functionIconList[i].gameObject, iTween.Hash(new object[]
						{
							"position",
							new Vector3(350f, -120f, 700f),
							"time",
							MainWinUtil.newIconShowTime,
							"islocal",
							true
						}));
					}
                }
				num++;
				i++;
			}
		}
		
		public void updateRechargeIcon(int num)
		{
			if (this.getIconByName("accrualRecharge") != null)
			{
				// Shows the number and shows the tip only when the number is positive.
				this.getIconByName("accrualRecharge").setNumData(num);
				this.getIconByName("accrualRecharge").ShowTips((num > 0));
			}
		}
		public void removeAccrualRechargeIcon()
		{
			CustomInlayButton iconByName = this.getIconByName("accrualRecharge");
			if (iconByName != null)
			{
				// The removal already repacks; the call after it repeats the repack.
				this.removeFunctionIconIcon(iconByName);
				this.refreshIconPos();
			}
		}
		
		public void RemoveDayRechargeIcon()
		{
		}
		
		public void AddDayRechargeIcon()
		{
		}
		
		public void CustInlayBtnShowTips(string iconName, bool isShow)
		{
			// The lookup order is this panel's lists and mail, then the award panel, then the
			// play-fun panel.
			CustomInlayButton custInlayBtn = null;
			custInlayBtn = this.getIconByName(iconName);
			if (custInlayBtn == null)
			{
				if (this.awardPanel != null) custInlayBtn = this.awardPanel.GetIconByName(iconName);
			}
			if (custInlayBtn == null)
			{
				if (this.playFunPanel != null) custInlayBtn = this.playFunPanel.GetIconByName(iconName);
			}
			if (custInlayBtn == null && iconName == "festivalServerActivity")
			{
				// List.Find returns 0 when no id is 5 or more, so 0 means there is no other
				// festival icon to mark.
				int index = this.showingList.Find(i=> i >= 5); 
				if (index == 0)
					return;
				iconName = JsonUtil.getString(ServingActivityConfig.getConfig(), "icon." + index);
				if (this.getIconByName(iconName) != null)
					this.getIconByName(iconName).ShowTips(isShow);
				else
					DebugManager.LogError("other festival icon is null");
			}
			if (custInlayBtn != null)
			{
				if (iconName == "challenge")
				{
					// For "challenge" the argument is ignored; the tip shows if either of two
					// TipsIconVo.tipsStatue entries equals 1.
					custInlayBtn.ShowTips(TipsIconVo.tipsStatue[1010] == 1 || TipsIconVo.tipsStatue[1026] == 1);
				}
				else
				{
					custInlayBtn.ShowTips(isShow);
				}
			}
			// A sub panel that owns the name recomputes its own tip data.
			if (this.awardPanel != null && this.awardPanel.GetIconByName(iconName) != null)
				this.awardPanel.SetTipsData();
			if (this.playFunPanel != null && this.playFunPanel.GetIconByName(iconName) != null)
				this.playFunPanel.SetTipsData();
		}

		public void UpdataWonderActivityIcon(object data)
		{
		}

		public void aiFubenIconButtonShow(bool isShow, bool isReflashPos=true)
		{
			if(this.activityIconList == null)
			{
				return;
			}
			CustomInlayButton activityIcon = null;
			int count = this.activityIconList.Count;
			// Finds the first activity icon named "aiFuben"; without one the call does nothing.
			for (int i = 0; i < count; i++)
			{
				activityIcon = this.activityIconList[i];
				if(activityIcon.name == "aiFuben")
				{
					break;
				}
				activityIcon = null;
			}
			if(activityIcon == null) return;
			activityIcon.gameObject.SetActive(isShow);
			if(isReflashPos)
			{
				refreshIconPos();
			}
		}
		
		private BaseVo RandomPoint()
		{
			int y = UnityEngine.Random.Range(800, 500);
			int x = UnityEngine.Random.Range(-y, y);
			// x is drawn within plus or minus y, and num = sqrt(y² - x²), so (x, num) lies on a
			// circle of radius y. For y = 600 and x = 360, num = sqrt(360000 - 129600) = 480; y is
			// even, so num becomes -480, and the result is (5443, 5374).
			int num = System.Convert.ToInt32(UnityEngine.Mathf.Sqrt((float)((int)UnityEngine.Mathf.Pow((float)y, 2f) - (int)UnityEngine.Mathf.Pow((float)x, 2f))));
			if (y % 2 == 0)
			{
				num = -num;
			}
			x += 5083;
			num += 5854;
			BaseVo result = new BaseVo
			{
				sceneId = 10400,
				posX = x,
				posY = num
			};
			return result;
		}

		internal void CreateReward()
		{
		}
		internal void IsShowWealthyIcon()
		{
		}
		public CustomInlayButton GetNewBieIcon(string iconName)
		{
			this.newbieIconName = iconName;
			// When the name is not in this panel's own lists, playFunPanel and then awardPanel are
			// asked, so both are expected to exist. A match in either returns that panel's entry
			// icon.
			this.newbieIcon = this.getIconByName(iconName);
			if (this.newbieIcon == null)
			{
				this.newbieIcon = this.playFunPanel.GetIconByName(iconName);
				if (this.newbieIcon == null)
				{
					this.newbieIcon = this.awardPanel.GetIconByName(iconName);
					if (this.newbieIcon != null)
						this.newbieIcon = this.rewardIcon;
				}
				else
					this.newbieIcon = this.fightingIcon;
			}
			
			// A hidden icon is slid in by AddNewIcon before it is returned.
			if (!this.newbieIcon.gameObject.activeSelf)
			{
				this.AddNewIcon();
			}
			return this.newbieIcon;
		}
		public void ShowNewbie(bool isOnlyTip=false)
		{
			// isOnlyTip just ends the guide; otherwise newbieIcon must already be set by
			// GetNewBieIcon.
			if(isOnlyTip)
			{
				NewBieUtil.GuideOver();
			}
			else
			if (this.newbieIcon != null)
			{
				string text = TopRightPanel.instance.newbieIconName;
				if (text != null)
				{
					// These names open their window directly; any other name gets a guiding
					// pointer on newbieIcon.
					if (!(text == "zhanyaofengmo"))
					{
						if (!(text == "duplicate"))
						{
							if (!(text == "bosssystem"))
							{
								if (text == "treasure")
								{
									AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Treasure", 0, 0, null));
									return;
								}
								if (text == "challenge")
								{
									AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("area", 0, 0, null));
									return;
								}
								NewBieUtil.ShowGuiding(this.newbieIcon, null, 0, 0.01f);
							}
							else
							{
								AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BossMainWindow", 0, 0, null));
							}
						}
						else
						{
							AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenList", 0, 0, null));
						}
					}
					else
					{
						AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenZhanYao", 0, 0, null));
					}
				}
			}
		}
		public void AddNewIcon()
		{
            // The target slot counts the newbie icon itself, even while it is still inactive.
            int FuncBtnIndex = this.getFuncBtnIndexByName(this.newbieIcon.name);
			UnityEngine.Vector2 _pos;
			int count = this.functionIconList.Count;
			int _index = 0;
			for (int i = 0; i < count; i++)
			{
				if (!this.functionIconList[i].gameObject.activeSelf)
				{
					continue;
				}
				// Visible icons after the newbie icon in list order slide one slot right of the
				// target each, to make room.
				if(i > this.functionIconList.IndexOf(this.newbieIcon))
				{
					_index++;
					_pos = this.getIconPos(FuncBtnIndex + _index, 1);
					iTween.MoveTo(this.functionIconList[i].gameObject, iTween.Hash(new object[]
				    {
					    "position",
					    new Vector3(_pos.x, _pos.y, -10),
					    "time",
					    MainWinUtil.newIconShowTime,
					    "islocal",
					    true
				    }));						                
                }
            }
			_pos = this.getIconPos(FuncBtnIndex, 1);
			this.newbieIcon.gameObject.SetActive(true);
			// Once the icon is active the repack includes it, and it is then set to its target
			// slot.
			this.refreshIconPos();
			this.newbieIcon.setLocation(_pos.x, _pos.y,-10);
		}
		
		internal void showFundTips(bool show)
		{
			if (this.getIconByName("fund") != null)
			{
				this.getIconByName("fund").ShowTips(show);
				// The effect plays only if fund was never clicked on this panel and
				// FundUtil.ActiveAwardNum is 0.
				if (!isFundOpened && FundUtil.ActiveAwardNum == 0)
					this.getIconByName("fund").playEffects(true);
			}
		}
        public void updateLoginGift(object data)
        {
            Hashtable ht = data as Hashtable;
            // The Hashtable must hold an int "updateType" and a bool "isActive"; unboxing fails if
            // either is missing or has another type.
            int updateType = (int)ht["updateType"];
            bool isActive = (bool)ht["isActive"];
            CustomInlayButton iconByName = this.getIconByName("logingift");
            switch(updateType)
            {
                case 0://可以打开
                    {
                        if (iconByName == null)
                            iconByName = this.addNewIcon("logingift", 4);
                        if (iconByName != null)
                            if (!iconByName.gameObject.activeSelf)
                                iconByName.gameObject.SetActive(true);
                        MainWinUtil.OpenFunction("LoginGiftWindow", true);
                    }
                    break;
                case 1://不可以打开
                    if (iconByName != null)
                    {
                        // Type 1 removes the icon, closes the function, and returns without
                        // touching tips.
                        removeActivityIcon(iconByName);
                        MainWinUtil.OpenFunction("LoginGiftWindow", false);
                    }
                    return;
                case 2://红点
                    break;
            }
            // Type 2, any other value, and type 0 all end by setting the icon's tip from isActive.
            if (iconByName != null)
            {
                iconByName.ShowTips(isActive);
            }
        }

        internal void showLoveGiftIcon(bool p)
        {
            if (this.getIconByName("loveGift") != null)
                this.getIconByName("loveGift").gameObject.SetActive(p);
            // The flag is kept for showMenu and IconOpenSwitch, which need it and
            // MainWinUtil.isOpenLoveGift together to open the love gift function.
            this.isOpenLoveGift = p;
            this.refreshIconPos();
        }
	}
}
