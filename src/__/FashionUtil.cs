using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 时装与称号:转永久提示(TipsWindow)的时装、称号列表的深度与刷新标记、选中行的亮底
	/// </summary>
	public class FashionUtil
	{
		// 要转成永久的时装(物品详情的"永久"按钮给)
		public static ToolVO tipsVo;
		// 铠甲换装后要刷新
		public static bool REFRESH = false;
		// 称号列表的深度
		public static int depth = 0;

		private static GameObject lightBg;

		/// <summary>
		/// 行亮起来(亮底),上一次亮的灭掉
		/// </summary>
		public static void showLightTitleBg(GameObject item, bool isShow)
		{
			if (lightBg != null && lightBg.transform.parent != item.transform)
				lightBg.SetActive(false);
			Transform t = item.transform.Find("lightBg");
			if (t == null)
			{
				UISprite sp = UICreate.createUISprite(item, "lightBg");
				sp.name = "lightBg";
				t = sp.transform;
			}
			lightBg = t.gameObject;
			lightBg.SetActive(isShow);
		}
	}
}
