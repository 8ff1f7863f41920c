/*
 * Keeps one shared hooking controller. setHooking writes the global hooking flag and mirrors it on
 * the top-right panel when that panel exists. isPause is separate from the flag: only Start and
 * Resume clear it, Reset sets it, and HookChange and Stop leave it unchanged. Auto-collect is a
 * one-shot frame-timer call to checkProduce, which Reset cancels.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 挂机控制:开关挂机,并同步右上角的挂机图标;手动操作时暂停;自动采集
	/// </summary>
	public class HookControl
	{
		private static HookControl instance;

		public bool isPause;				// 挂机暂停中(手动操作)
		public bool IsCanPickUp = true;		// 挂机时自动拾取掉落
		public int minProtectedTime;		// 掉落物保护时间里最早的时刻（秒），-1 为有新掉落待查

		public static HookControl Instance
		{
			get
			{
				if (instance == null)
					instance = new HookControl();
				return instance;
			}
		}

		/// <summary>
		/// 切换挂机状态
		/// </summary>
		public void HookChange()
		{
			if (GlobalVar.hooking)
				Stop();
			else
				setHooking(true);
		}

		/// <summary>
		/// 停止挂机
		/// </summary>
		public void Stop()
		{
			setHooking(false);
		}

		/// <summary>
		/// 开始挂机
		/// </summary>
		public void Start()
		{
			isPause = false;
			setHooking(true);
		}

		/// <summary>
		/// 重置挂机状态:可以拾取,取消等着的自动采集,isPause 为是否暂停
		/// </summary>
		public void Reset(bool isPause)
		{
			this.isPause = isPause;
			IsCanPickUp = true;
			FrameTimerManager.getInstance("default").remove(checkProduce);
		}

		/// <summary>
		/// 手动操作结束,继续挂机
		/// </summary>
		public void Resume()
		{
			isPause = false;
		}

		/// <summary>
		/// delay 帧后自动去采集
		/// </summary>
		public void autoProduce(int delay)
		{
			FrameTimerManager.getInstance("default").add(delay, 1, checkProduce);
		}

		/// <summary>
		/// 走向最近的采集物去采集
		/// </summary>
		public void checkProduce()
		{
			ThingPlayer nearest = null;
			float best = float.MaxValue;
			// Chooses the collectable thing with the smallest straight-line distance; on a tie the
			// first one seen is kept, and when none is found the player does not move.
			foreach (ThingPlayer thing in ThingUtil.things().Values)
			{
				// Role ids are turned into strings here and parsed back to long inside canCollect.
				if (!FightControl.canCollect(thing.data.roleId.ToString())) continue;
				float distance = Vector2.Distance(GlobalVar.player._currentPoint, new Vector2(thing.data.px, thing.data.py));
				if (distance < best)
				{
					best = distance;
					nearest = thing;
				}
			}
			if (nearest != null)
				GlobalVar.player.moveToObject(nearest, RolePlayer.PRODUCE_HOOK);
		}

		private void setHooking(bool value)
		{
			GlobalVar.hooking = value;
			if (TopRightPanel.instance != null)
				TopRightPanel.instance.changeHookStates(value);
		}
	}
}
