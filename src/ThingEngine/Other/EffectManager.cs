/*
 * Plays timed skill effects on a role's avatar and keeps them in a list per role id, so
 * hideDeadBuff can destroy the ones still alive; arrow effects are only constructed here, not
 * tracked.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 战斗特效：角色身上的技能特效（按角色记着，死时清掉）和飞向目标的特效
	/// </summary>
	public class EffectManager
	{
		public const float EFFECT_TIME = 1f;	//身上特效播放的时间（秒）

		private static EffectManager instance;
		private Dictionary<long, List<GameObject>> effects = new Dictionary<long, List<GameObject>>();

		public static EffectManager getInstance()
		{
			if (instance == null)
				instance = new EffectManager();
			return instance;
		}

		public ArrowEffect createArrowEffect(string action, float speed, AttackVO vo)
		{
			return new ArrowEffect(action, speed, vo);
		}

		/// <summary>
		/// 在角色身上播特效 action，播 EFFECT_TIME + addTime 秒
		/// </summary>
		public void playActionEffect(AnimalPlayer player, string action, float addTime = 0)
		{
			if (player == null || player.avatar == null || string.IsNullOrEmpty(action)) return;
			GameObject effect = UICreate.createEffect(player.avatar, UrlManager.ModelPath(action, "effects/skill")).gameObject;
			List<GameObject> list;
			// A role's list is created with its first effect and pruned of already-destroyed
			// objects before each add, so it does not grow with expired effects.
			if (!effects.TryGetValue(player.data.roleId, out list))
				effects[player.data.roleId] = list = new List<GameObject>();
			list.RemoveAll(go => go == null);
			list.Add(effect);
			// Destroy is scheduled after the play time; for example, addTime 0.5 gives 1.5
			// seconds.
			Object.Destroy(effect, EFFECT_TIME + addTime);
		}

		/// <summary>
		/// 角色死了：清掉身上还在播的特效
		/// </summary>
		public void hideDeadBuff(long roleId)
		{
			List<GameObject> list;
			if (!effects.TryGetValue(roleId, out list)) return;
			effects.Remove(roleId);
			foreach (GameObject go in list)
				if (go != null)
					Object.Destroy(go);
		}
	}
}
