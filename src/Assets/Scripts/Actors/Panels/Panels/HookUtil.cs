/*
 * Holds hook (auto-play) settings in public static fields: percent thresholds, toggles and a
 * pick-up tier. SendHookingData only posts the bodiless sHookingData notification through the
 * facade.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 挂机设置:自动吃药、自动买药、复活、避开BOSS、传送卷轴、拾取品质;关闭设置时发给服务器
	/// </summary>
	public class HookUtil
	{
		// 百分比滑动条的取值范围
		public static int[] SliderRange = { 1, 100 };
		// 生命、法力低于百分之几时吃药
		public static int[] lifeAndMagic = { 50, 50 };
		// 0 不自动吃药,1、2 吃哪一种药
		public static int autoUseDrug = 0;
		public static bool autoBuyDrug = false;
		public static bool autoRevive = false;
		public static bool autoAvoidBoss = false;
		// 生命低于百分之几时用两种传送卷轴
		public static bool[] autoUseScroll = { false, false };
		public static int[] transferHp = { 50, 50 };
		// 自动拾取的品质档 0-3
		public static int autoPickUp = 0;

		/// <summary>
		/// 把挂机设置发给服务器
		/// </summary>
		public static void SendHookingData()
		{
			AppFacade.getInstance().SendNotification("sHookingData");
		}
	}
}
