/*
 * play creates the effect object and registers fly on the default frame timer. fly advances the
 * object and calls disposeObject once it arrives or has been destroyed elsewhere; disposeObject
 * unregisters the timer and destroys the object.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 飞向目标的技能特效（箭、法球）：每帧飞 speed 像素，到了就销毁
	/// </summary>
	public class ArrowEffect
	{
		public AttackVO vo;			//所属的这次攻击
		private string action;
		private float speed;
		private GameObject effect;
		private Vector3 target;

		public ArrowEffect(string action, float speed, AttackVO vo)
		{
			this.action = action;
			this.speed = speed;
			this.vo = vo;
		}

		public void play(AnimalPlayer from, float scale, AnimalPlayer to)
		{
			effect = UICreate.createEffect(DataUtils.getThingGo, UrlManager.ModelPath(action, "effects/skill"), from.currentPoint.x, -from.currentPoint.y).gameObject;
			effect.transform.localScale = Vector3.one * scale;
			// With no target, the effect aims at the attacker's own point.
			Vector2 end = to != null ? to.currentPoint : from.currentPoint;
			// Scene y grows downward, so it is negated for the Unity position.
			target = new Vector3(end.x, -end.y, 0);
			FrameTimerManager.getInstance("default").add(1, 0, fly);
		}

		private void fly()
		{
			if (effect == null)
			{
				disposeObject();
				return;
			}
			effect.transform.localPosition = Vector3.MoveTowards(effect.transform.localPosition, target, speed);
			if (effect.transform.localPosition == target)
				disposeObject();
		}

		public void disposeObject()
		{
			FrameTimerManager.getInstance("default").remove(fly);
			if (effect != null)
				Object.Destroy(effect);
			effect = null;
		}
	}
}
