/*
 * Static window and function state for the main interface. IsOpenedFunction checks an override set
 * by OpenFunction first, and only then compares the player's level with the module config's
 * opening level; IsCanJump builds on it. Two name lists track open windows: panels for exp-bar
 * windows, kept free of duplicates, and iconPanels for windows that hide the main panel. Emptying
 * iconPanels sends a hideAllMainPanel notification. calWinScale is the scaling rule behind
 * GlobalVar's window scales.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 主界面与窗口:模块配置(Resources/config/module.json,模块名 -> [标题, 开放等级, 是否经验栏窗口, 窗口类])、
	/// 功能开放、打开中的窗口、窗口缩放
	/// </summary>
	public class MainWinUtil
	{
		// 窗口缩放动画与主界面图标动画的时间(秒)
		public const float showWinTime = 0.3f;
		public static float flashShowTime = 0.3f;
		public const float flashHideTime = 0.3f;
		public const float newIconShowTime = 0.5f;

		// 功能开关
		public static bool isOpenCharge = true;		//充值本版本开放(是否付款由SDK答复)
		public static bool isOpenFristCharge = false;
		public static bool isOpenFund = true;		//基金、爱心礼包本版本开放
		public static bool isOpenLoveGift = true;
		public static bool isOpenSecretTreasure = false;
		public static bool isOpenCaptureJewel = false;
		public static bool isOpenTreasure = true;		//宝箱(主界面的宝箱图标、抽奖)本版本开放
		public static bool isOpenMallGift = true;	//商城物品赠送好友本版本开放
		public static bool isInServingActivityPeriod = false;	//开服活动期间(充值档显示活动说明)
		public static bool isOpenTalisman = true;		//法宝、仙器本版本开放(宝塔、玩法面板里的图标)
		public static bool isOpenMasterpiece = true;
		public static bool isOpenSpoor = false;
		public static bool isOpenArtifact = false;
		public static bool isOpenMountEquip = true;	//坐骑装备(仙侣窗口的坐骑装备页、合成)本版本开放
		public static bool isOpenDragonDen = false;
		public static bool isOpenRank = true;		//排行榜页本版本开放
		public static bool isOpenStrength = true;	//好友体力(好友窗口的体力、一键领取与赠送)本版本开放
		public static bool isOpenMail = true;		// 玩家之间写信、回信

		// 当前与上一个经验栏窗口
		public static string windowName = "";
		public static string preWindowName = "";
		public static string currentCloseingWindowName = "";
		public static Vector3 lastScaleTargetPos = Vector3.zero;
		public static float lastClickTime = 0;
		public static float startTime = 0;

		// 打开中的经验栏窗口;打开中隐藏了主界面的窗口
		private static List<string> panels = new List<string>();
		private static List<string> iconPanels = new List<string>();
		// OpenFunction设定的开放状态
		private static Dictionary<string, bool> openedFunctions = new Dictionary<string, bool>();

		// 屏幕的界面单位尺寸
		public static float fullScreenWidth
		{
			get { return GlobalVar.fullScreenWidth; }
		}

		public static float fullScreenHeight
		{
			get { return GlobalVar.fullScreenHeight; }
		}

		public static Dictionary<string, object> GetModuleConfig()
		{
			return ConfigManager.getInstance().getMiniJson("module") as Dictionary<string, object>;
		}

		/// <summary>
		/// 功能是否已开放:OpenFunction设定过的按设定,否则按模块配置的开放等级;未开放且showTip时提示
		/// </summary>
		public static bool IsOpenedFunction(string name, bool showTip = false)
		{
			bool opened;
			if (name != null && openedFunctions.TryGetValue(name, out opened)) return opened;
			// Index 1 of the module entry is the opening level; for example, a level of 30 opens
			// the function for players at level 30 and up.
			int lvl = JsonUtil.getInt(GetModuleConfig(), name + ".1");
			if (PlayerData.getInstance().data.lvl >= lvl) return true;
			if (showTip) OperateAlert.getInstance().show(string.Format(LanUtil.getValue("funcOpenLvl"), lvl));
			return false;
		}

		public static void OpenFunction(string name, bool isOpen)
		{
			openedFunctions[name] = isOpen;
		}

		/// <summary>
		/// 超链接"模块名_参数"能否跳到模块
		/// </summary>
		public static bool IsCanJump(string url)
		{
			// Only the part before the first underscore names the module, so "bag_3" checks "bag".
			// IsOpenedFunction is called with showTip, so a closed target shows the level message.
			string name = url.Split('_')[0];
			return JsonUtil.getMiniObject(GetModuleConfig(), name) != null && IsOpenedFunction(name, true);
		}

		public static bool isContainExpPanel(string name)
		{
			// Index 2 of the module entry equals 1 for windows that belong to the exp bar.
			return JsonUtil.getInt(GetModuleConfig(), name + ".2") == 1;
		}

		public static void AddPanel(string name)
		{
			if (!panels.Contains(name)) panels.Add(name);
		}

		public static void closeWin(string name)
		{
			panels.Remove(name);
			if (windowName == name) windowName = "";
		}

		public static bool isContainIconPanel(string name)
		{
			return iconPanels.Contains(name);
		}

		public static void AddIconPanel(string name)
		{
			// Unlike AddPanel this does not check for duplicates, so a name added twice needs two
			// removeIcon calls.
			iconPanels.Add(name);
		}

		/// <summary>
		/// 窗口关闭:没有别的窗口时主界面重新显示
		/// </summary>
		public static void removeIcon(string name)
		{
			// The notification is sent only when this call actually removed a name and left the
			// list empty, not when an unknown name is removed.
			if (iconPanels.Remove(name) && iconPanels.Count == 0)
				AppFacade.getInstance().SendNotification("hideAllMainPanel", 1);
		}

		/// <summary>
		/// w x h的界面放进屏幕的缩放:full为铺满,否则为完整放下
		/// </summary>
		public static float calWinScale(int w, int h, bool full, float screenWidth, float screenHeight)
		{
			float sx = screenWidth / w;
			float sy = screenHeight / h;
			// Example: a 1280x720-unit screen against 1136x640 gives sx of about 1.127 and sy of
			// 1.125, so full returns 1.127 and fit returns 1.125.
			return full ? Mathf.Max(sx, sy) : Mathf.Min(sx, sy);
		}

		/// <summary>
		/// 对象在窗口层里的位置
		/// </summary>
		public static MyVector getGoPosInWindow(GameObject go)
		{
			// Converts the object's world position into the window layer's local space.
			return new MyVector(DataUtils.getWindowUIGo.transform.InverseTransformPoint(go.transform.position));
		}

		/// <summary>
		/// 主界面图标
		/// </summary>
		public static CustomInlayButton getInlayIcon(GameObject parent, string name, string normal, string click, string disable, int w, int h, int x, int y, bool needBold = false)
		{
			CustomInlayButton icon = UICreate.createCustomInlayButton(parent, name, normal, click, disable, x, y, null, "MyUISettings", needBold);
			icon.setSize(w, h);
			return icon;
		}

		public static int getMainPanelNextDepth()
		{
			return NGUITools.CalculateNextDepth(DataUtils.getMainUIGo);
		}

		/// <summary>
		/// 后台还在下载资源时,传送点等要进新场景的物件先不用
		/// </summary>
		public static bool isNeedToLoadNewResources(ThingPlayer thing)
		{
			// True only while a background update has started and has not finished.
			return AutoUpdateUtil.isUpdatingBg && !AutoUpdateUtil.isUpdatingBgOver;
		}
	}
}
