/*
 * Makes the local player's pet follow its owner. When the pet's body finishes loading,
 * checkDistance is registered with the frame timer, and it stops the pet once it comes within 150
 * units of the owner. When the owner moves, the pet either goes to standby if the pet or the owner
 * is out of view, or copies the player's current walking path from GlobalVar. It then drops the
 * points that match the last two entries of the player's full path, walks the rest and sends an
 * "sPetMove" notification. Visibility follows the shield-self-effect setting, and dispose detaches
 * the pet from its owner and unregisters the timer callback.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
	/// <summary>
	/// 玩家自己的宠物
	/// </summary>
	public class MyPet:Pet ,IFollower
	{
		
		/// <summary>
		/// Holds the shield-self-effect value that was last applied, so setPerformanceVisible does
		/// work only when the setting has changed since the previous call.
		/// </summary>
		private bool isShieldSelfEffect = false;

		public override void loadBodyComplete(LoadParam param)
		{			
			// When isLoading is false the method returns before the base load handling and before
			// the timer registration below.
			if (!isLoading)
				return;
			base.loadBodyComplete(param);
			
			// The callback registered here is the one dispose later removes, so the pair must keep
			// referring to the same method.
			FrameTimerManager.getInstance().add(3, 0,checkDistance);
		}


		/// <summary>
		/// MyPet redeclares IFollower, so calls made through the interface reach these methods,
		/// which forward to Pet's own handlers.
		/// </summary>
		public void onTargetGone(AnimalPlayer leader)
		{
			base.onTargetGone(leader);
		}

		public void onTargetDead(AnimalPlayer leader)
		{
			base.onTargetDead(leader);
		}

		private void checkDistance()
		{
			// Only a pet that is already moving is stopped, and only once it is closer than 150
			// units to the owner's current point.
			if (isMove() && MathUtil.getDistanceByTwoPoint(currentPoint, owner.currentPoint) < 150)
			{
				stopMove();
			}
		}		

		public void onTargetMoved(AnimalPlayer animal)
		{
			base.onTargetMoved(animal);
		
			// If either the pet or the owner is outside the view, the pet skips pathing and goes
			// to standby.
			if (!inView || !owner.inView)
			{
				standBy();				
			}else
				CalDistance();
		}


		ArrayList pathArr;
		/// <summary>
		/// 计算距离
		/// </summary>
		public void CalDistance(){

			if(GlobalVar.playerWalkingPath != null && GlobalVar.playerWalkingPath.Count > 0){
				//可以计算宠物寻路了
				if(GlobalVar.canPetMove){
					// canPetMove is cleared before the path is copied, so each time it is set true
					// only one pet path is built from the player's path.
					GlobalVar.canPetMove = false;
					pathArr = (ArrayList)GlobalVar.playerWalkingPath.Clone();
					// A path needs at least two points before the pet re-paths and walks.
					if( pathArr!= null && pathArr.Count>1)
					{
						changePath();
						petWalk(pathArr);
					}
				}
			}
		}


		private void petWalk(ArrayList arr)
		{
			if (GlobalVar.allPlayerWalkingPath == null)
			{
				return;
			}
			int length = GlobalVar.allPlayerWalkingPath.Count;
			if (length < 2)
			{
				return;
			}
			ArrayList petWalkPath = new ArrayList();
				for (int i = 0; i < arr.Count; i++)
				{
					// Points equal to either of the player's last two full-path points are
					// dropped. For example, if the full path ends (5,3),(6,3) and arr is
					// [(4,3),(5,3),(6,3)], the pet walks only [(4,3)] and stops short of the
					// player.
					if (!GlobalVar.allPlayerWalkingPath[length - 1].Equals(arr[i]) && !GlobalVar.allPlayerWalkingPath[length - 2].Equals(arr[i]))
					{
						petWalkPath.Add(arr[i]);
					}
				}
			if (petWalkPath.Count > 0)
			{
				walking(petWalkPath);
				// The points actually walked, together with the current direction, are what gets
				// sent.
				moveToServer(petWalkPath);
			}
		}

		private void moveToServer(ArrayList pointArr)
		{
			Hashtable data = new Hashtable();
			data["pointArr"] = pointArr;
			data["toward"] = direction;
			AppFacade.getInstance().SendNotification("sPetMove", data);
		}

		/// <summary>
		/// 屏蔽自己角色宠物所有特效
		/// </summary>
		public override void setPerformanceVisible(int visible)
		{
			// When the setting matches what was last applied, the method returns at once and
			// ignores the visible argument.
			if (SettingData.getInstance().VoData.isShieldSelfEffect == isShieldSelfEffect)
			{
				return;
			}
			
			isShieldSelfEffect = SettingData.getInstance().VoData.isShieldSelfEffect;
			if (SettingData.getInstance().VoData.isShieldSelfEffect)
			{
				if (titleAndname != null)
				{
					titleAndname.gameObject.SetActive(false);
				}
				if (_avatar != null)
				{
					_avatar.SetActive(false);
				}
				
			}else
			{
				if (titleAndname != null)
				{
					titleAndname.gameObject.SetActive(true);
				}
				if (_avatar != null)
				{
					_avatar.SetActive(true);
				}
				
			}
			//防止坐骑被卸载后，再次调用该方法报异常
			if(_avatar == null){
				// With the flag reset, a later call while shielding is on is not skipped by the
				// check at the top.
				isShieldSelfEffect = false;
			}
		}


		public override void dispose()
		{
			if (owner!=null)
			{
				// The pet detaches from its owner's followers and clears owner.pet before base
				// disposal, then removes the checkDistance callback.
				owner.removeFollower(this);
				owner.pet = null;
			}
			base.dispose();
			FrameTimerManager.getInstance().remove(checkDistance);
		}
	}
}
