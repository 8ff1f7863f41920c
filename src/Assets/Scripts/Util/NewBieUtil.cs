/*
 * Static newbie-guide state: which function and item are being guided, plus callbacks for after a
 * click or after a dungeon. guide hooks one click handler on the target through UIEventListener
 * and remembers one callback. clearTarget unhooks the previous target first, so only one target is
 * watched at a time. GuideOver clears the target and resets the guided function, the item and the
 * window lock.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 新手引导:当前引导的功能、指向的按钮,点中按钮后回调
	/// </summary>
	public class NewBieUtil
	{
		// 正在引导的功能,空为没有引导
		public static string curGuideFun = "";
		// 引导使用的物品,null为没有
		public static string curGuideThingID = null;
		// 引导进行到的步骤
		public static int curGuideStep = 0;
		// 引导卸下的装备
		public static string equipOffId;
		// 新得到、弹出使用提示(NewBieEquip)的物品,与打开着的提示
		public static System.Collections.Generic.List<string> newToolId = new System.Collections.Generic.List<string>();
		public static System.Collections.Generic.List<NewBieEquip> instanceList = new System.Collections.Generic.List<NewBieEquip>();
		// 直接使用提示中的物品
		public static string curDirectUseThingID = "";
		// 引导中点中按钮后的回调
		public static VoidCallback callBack;
		// 出副本后继续引导的回调
		public static VoidCallback callBackAfterFuben;
		// 窗口能否关闭
		public static bool isCanOperationWin = true;
		// 最后打开的窗口的关闭按钮
		public static Button closeBtn;
		// 引导中不显示角色头顶的 vip、增益图标
		public static bool isIngoreName = false;

		private static GameObject guideTarget;
		private static VoidCallback guideCallBack;

		/// <summary>
		/// 是否在引导(name不为空时:是否在引导这个功能)
		/// </summary>
		public static bool IsGuiding(string name = "")
		{
			// With curGuideFun "bag", IsGuiding() and IsGuiding("bag") are true and
			// IsGuiding("skill") is false; an empty curGuideFun makes every call false.
			return !string.IsNullOrEmpty(curGuideFun) && (string.IsNullOrEmpty(name) || curGuideFun == name);
		}

		/// <summary>
		/// 引导指向按钮,按钮被点中时回调
		/// </summary>
		public static NewBieVo ShowGuiding(INewBieButton target, VoidCallback callBack = null, int type = 0, float delay = 0)
		{
			guide(target.owner, callBack);
			// The returned arrow offsets are a new NewBieVo, so x and y are both 0.
			return new NewBieVo();
		}

		public static void ShowGuiding(UIWidget target, VoidCallback callBack = null, int type = 0, float delay = 0)
		{
			guide(target.gameObject, callBack);
		}

		private static void guide(GameObject target, VoidCallback callBack)
		{
			clearTarget();
			guideTarget = target;
			guideCallBack = callBack;
			UIEventListener.Get(target).onClick += onTargetClick;
		}

		private static void onTargetClick(GameObject go)
		{
			// The callback is copied before clearTarget wipes it, so it still runs, and it can
			// start the next guide without that guide being cleared.
			VoidCallback cb = guideCallBack;
			clearTarget();
			if (cb != null) cb();
		}

		private static void clearTarget()
		{
			if (guideTarget != null)
				UIEventListener.Get(guideTarget).onClick -= onTargetClick;
			guideTarget = null;
			guideCallBack = null;
		}

		/// <summary>
		/// 引导结束
		/// </summary>
		public static void GuideOver()
		{
			clearTarget();
			curGuideFun = "";
			curGuideThingID = null;
			isCanOperationWin = true;
		}

		/// <summary>
		/// 引导关闭当前窗口
		/// </summary>
		public static void GuideCloseWindow()
		{
			if (closeBtn != null)
			{
				isCanOperationWin = true;
				// Points the guide at the stored close button and reuses the callBack field as its
				// click callback.
				ShowGuiding(closeBtn, callBack);
			}
		}

		/// <summary>
		/// 出副本后继续引导
		/// </summary>
		/// <summary>
		/// 副本后引导升级技能：技能窗口按 "upgradeSkill" 接着引导
		/// </summary>
		public static void GuideUpgradeSkill()
		{
			curGuideFun = "upgradeSkill";
		}

		/// <summary>
		/// 剧情副本后接着新手引导：任务栏两秒后接着做任务
		/// </summary>
		public static void ContinueGuide()
		{
			if (TaskPanel.instance != null)
				TaskPanel.instance.startDelay(2);
		}

		public static void CheckNewbieAfterFuben()
		{
			// Cleared before the call so the callback runs once and may set a new
			// callBackAfterFuben for the next dungeon.
			VoidCallback cb = callBackAfterFuben;
			callBackAfterFuben = null;
			if (cb != null) cb();
		}

		/// <summary>
		/// 功能的引导图标名(新手配置 icon.功能名):"图标名_xyz",x 为 1 时图标在右上、y 为 1 时只提示、z 为 1 时不显示名字;没有时为 null
		/// </summary>
		public static string GetIconName(string funName)
		{
			return JsonUtil.getString(ConfigManager.getInstance().getMiniJson("newbie"), "icon." + funName);
		}

		/// <summary>
		/// 正在引导的功能的名字(模块配置的标题)
		/// </summary>
		public static string GetGuideModuleName()
		{
			// Index 0 of the module entry is the title.
			return JsonUtil.getString(MainWinUtil.GetModuleConfig(), curGuideFun + ".0");
		}

		/// <summary>
		/// 引导到底部图标栏的图标(如背包),isUse 时引导使用物品 thingID
		/// </summary>
		public static void GuideToTab(string funName, string iconName, string thingID, bool isUse)
		{
			curGuideFun = funName;
			curGuideThingID = thingID;
			// Only when isUse is true does the item also become the direct-use item; otherwise
			// that field is reset to empty.
			curDirectUseThingID = isUse ? thingID : "";
			ExpPanel.getInstance().GetIcon(iconName);
			AppFacade.getInstance().SendNotification("showExpPanel", 10);
			ExpPanel.getInstance().ShowNewbie();
		}

		public static void closeAllWin()
		{
			PopupUtil.closeAllWin();
		}
	}
}
