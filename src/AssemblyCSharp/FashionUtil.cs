/*
 * Holds static state shared by the fashion and title screens, plus two highlight helpers. Each
 * helper remembers the sprite it lit last and turns that sprite off. It then finds or creates a
 * sprite under the new item, so one highlight is lit per list.
 */
using System.Collections.Generic;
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
		// 已拥有时装、已获得称号的属性加成<属性,值>(属性面板显示)
		public static Dictionary<int, int> fashionPro = new Dictionary<int, int>();
		public static Dictionary<int, int> titleProp = new Dictionary<int, int>();
		// 预览的时装<部位,时装>
		public static Dictionary<int, EquipVO> preViewVo = new Dictionary<int, EquipVO>();

		/// <summary>
		/// The last lit row and the last lit fashion cell are kept apart so the two lists do not
		/// switch each other's highlight off.
		/// </summary>
		private static GameObject lightBg;
		private static GameObject lightFashionBg;

		/// <summary>
		/// 时装格子亮起来(亮底),上一次亮的灭掉
		/// </summary>
		public static void showLightBg(GameObject item, bool isShow)
		{
			if (lightFashionBg != null)
				lightFashionBg.SetActive(false);
			if (!isShow)
				return;
			Transform t = item.transform.Find("lightFashionBg");
			if (t == null)
			{
				UISprite sp = UICreate.createUISprite(item, "lightBg");
				sp.name = "lightFashionBg";
				t = sp.transform;
			}
			lightFashionBg = t.gameObject;
			lightFashionBg.SetActive(true);
		}

		/// <summary>
		/// 行亮起来(亮底),上一次亮的灭掉
		/// </summary>
		public static void showLightTitleBg(GameObject item, bool isShow)
		{
			// The old sprite is left on when it belongs to this row, because it is reused below
			// and isShow sets its state.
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
