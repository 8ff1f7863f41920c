/*
 * After its asset bundle loads, instantiates the effect model, shows the click-blocking overlay
 * and tweens the model over 1.5 seconds to a point 40 units below the player's current point.
 * FrameTimerManager timers drive the rest: onMoveOver checks for arrival and timeOut (85) gives
 * up. Both paths reach stop, which hides the overlay and schedules checkNewEquipTimeout to remove
 * the loaded resource by its url.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class NewBieEffect : ActivityEffect
	{
		private string url = "";  // 资源路径
		
		public NewBieEffect()
		{
		}
		
		public override void loadBodyComplete(LoadParam param)
		{
			// Kept so checkNewEquipTimeout can remove the resource later.
			url = param.url;
			// 隐藏界面
			NewBieNothingWindow.getInstance().show();
			_avatar = UnityEngine.Object.Instantiate(param.assetbundle.Load(data.srcCid) ) as GameObject;
			_avatar.transform.localPosition = Vector3.zero;
			_avatar.transform.localScale = Vector3.one;
			_avatar.transform.localEulerAngles = Vector3.zero;
			_avatar.name = data.roleId.ToString();
			EffectUitl.resetShader(_avatar.transform);
			initBoxCollider();
			
			// 先走到目标点上方
			runToPlayer();
		}

		private void runToPlayer()
		{
			
			iTween.MoveTo(avatar,iTween.Hash("position", 
														new Vector3(GlobalVar.player._currentPoint.x, GlobalVar.player._currentPoint.y - 40, 250),
														"time", 1.5f,
														"islocal", true));
			FrameTimerManager.getInstance().add(10, 0, onMoveOver);
			FrameTimerManager.getInstance().add(85, 1, timeOut);
		}
		
		// 判断物品是否已经运送到目标点，滚下来
		private void onMoveOver()
		{
			// Arrived when within 3 units of the target on both axes; the y test equals position.y
			// minus (player y - 40).
			if(DataUtils.absFloat(avatar.gameObject.transform.localPosition.x - GlobalVar.player._currentPoint.x) < 3 && DataUtils.absFloat(avatar.gameObject.transform.localPosition.y - GlobalVar.player._currentPoint.y + 40) < 3)
			{
				if(avatar != null)
				{
					avatar.transform.localScale = Vector3.one;
					iTween.Stop(avatar);
				}
				FrameTimerManager.getInstance().remove(onMoveOver);
				FrameTimerManager.getInstance().remove(timeOut);
				// On arrival both watchers are removed and stop is scheduled after a further 60.
				FrameTimerManager.getInstance().add(60, 1, stop);
			}
		}
		
		// 运送超时，直接结束不运送了
		private void timeOut()
		{
			FrameTimerManager.getInstance().remove(timeOut);
			FrameTimerManager.getInstance().remove(onMoveOver);
			stop();
		}
		
		// 打开界面
		private void stop()
		{
			// Removes its own timer so it runs only once, whether reached from arrival or timeout.
			FrameTimerManager.getInstance().remove(stop);
			NewBieNothingWindow.getInstance().hide();
			FrameTimerManager.getInstance().add(100, 1, checkNewEquipTimeout);
		}
		
		// 检测新装备出现是否超时
		private void checkNewEquipTimeout()
		{
			FrameTimerManager.getInstance().remove(checkNewEquipTimeout);
			LoadManager.getInstance().removeResource(url);
		}
		
		
		/// <summary>
		/// Left empty, so the effect gets no collider and clicks on it do nothing.
		/// </summary>
		protected override void initBoxCollider()
		{
		}
		
		public override void onClick()
		{
		}
	}
}
