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
	}
}
