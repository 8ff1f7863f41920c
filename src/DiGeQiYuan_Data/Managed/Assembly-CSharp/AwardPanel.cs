/*
 * Fills the reward icon panel from configData with the type-3 entries whose level the player has
 * reached and whose function is open.
 */
namespace AssemblyCSharp
{
	using UnityEngine;

	/// <summary>
	/// 主界面“奖励”图标展开的图标面板
	/// </summary>
	public class AwardPanel : ExpOtherPanel
	{
		public static string module = "awardIcon";
		public static AwardPanel instance;

		public AwardPanel(GameObject parent, CustomInlayButton icon)
		{
			instance = this;
			CreatePanel(parent, icon);
			this.content.name = "AwardPanel";
		}

		// expIcon 配置里类型 3 的图标(等级奖励、签到):已开放的放进面板,点了打开同名窗口
		public override void RefreshIcon()
		{
			// Entries whose icon is already present by name are skipped, so a second refresh adds
			// only icons that have newly qualified.
			foreach (object item in configData.Values)
			{
				System.Collections.Generic.Dictionary<string, object> info = item as System.Collections.Generic.Dictionary<string, object>;
				string icon = info["res"].ToString();
				if (System.Convert.ToInt32(info["type"]) != 3 || !isEnoughLv(System.Convert.ToInt32(info["lv"]))
					|| !MainWinUtil.IsOpenedFunction(icon) || GetIconByName(icon) != null)
					continue;
				addNewIcon(icon).onClick = go =>
				{
					// A click opens the module named after the clicked button and then disables
					// the panel.
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(go.name, 0, 0));
					SetEnable(false);
				};
			}
		}
	}
}
