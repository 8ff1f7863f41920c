/*
 * Shared helper that finds a scene thing by id and destroys the guide effect attached directly
 * under its model; it does nothing when the thing, its model or the effect is missing.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 新手指引在场景物件上的提示特效（挂在物件模型下，名为 teachEffect）
	/// </summary>
	public class TeachControl
	{
		public const string EFFECT_NAME = "teachEffect";

		private static TeachControl instance;

		public static TeachControl Instance
		{
			get
			{
				if (instance == null)
					instance = new TeachControl();
				return instance;
			}
		}

		/// <summary>
		/// 去掉物件 roleId 身上的指引特效
		/// </summary>
		public void RemoveEffect(long roleId)
		{
			ThingPlayer thing = ThingUtil.getThingById(roleId);
			if (thing == null || thing.avatar == null) return;
			Transform effect = thing.avatar.transform.Find(EFFECT_NAME);
			if (effect != null)
				Object.Destroy(effect.gameObject);
		}
	}
}
