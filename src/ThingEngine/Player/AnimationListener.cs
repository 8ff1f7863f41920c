/*
 * Relays animation events on a model's GameObject to its owning AnimalPlayer, each guarded against
 * a missing player, and also runs an optional exit callback. On enable it asks a UserPlayer to set
 * its weapon if it is mounted.
 */
using AssemblyCSharp;
using UnityEngine;

namespace AssemblyCSharp
{
	//动画控制器
	
	public class AnimationListener : MonoBehaviour
	{
		public AnimalPlayer player;			//监听到动画所属player
		public VoidCallback onExitAnimation;		//动画退出回调方法

		private void OnAttack()
		{
			if(player != null)
				player.OnAttack ();
		}

		private void OnIntoAnimation()
		{
			if(player != null)
				player.OnIntoAnimation ();
		}

		private void OnExitAnimation()
		{
			// The player is told only while its data still exists, but onExitAnimation runs either
			// way.
			if(player!=null && player.data!=null){
				player.OnExitAnimation ();
			}
			
			if(onExitAnimation!=null){
				onExitAnimation();
			}
		}

		private void OnSpecialEventCall()
		{
			if(player != null)
				player.OnSpecialEventCall ();
		}

		/// <summary>
		/// 子弹角色冲锋时  即将破空或接敌（先前是冲刺阶段之后是冲刺之后）
		/// </summary>
		void OnCompleteRushing()
		{
			if(player != null)player.OnCompleteRushing();
		}

		void RushToWait() {
			// Only a player still in Rush is moved to Wait; any other state is left alone.
			if (player != null && player.animationControl != null && player.actionState == (int)PlayerActionType.Rush) {
				player.actionState = (int)PlayerActionType.Wait;
			}
		}

		private void OnEnable(){
			if (player is UserPlayer) {

				(player as UserPlayer).SetWeaponIfOnMount();			
			} 
			
		}
	}
}
