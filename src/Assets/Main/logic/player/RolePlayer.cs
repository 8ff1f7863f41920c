/*
 * A singleton for the controlled character that shares RoleData with PlayerData. moveToObject
 * records the target and action, computes a path from the current point, walks all but the path's
 * first point, and publishes the path to GlobalVar for the pet. stopMove runs arrive only when a
 * pending move ends exactly on targetPoint. cancelAutoPath clears the pending flag, so the arrival
 * action is skipped.
 */
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 自己操控的角色：寻路、跳跃和当前技能
	/// </summary>
	public class RolePlayer : UserPlayer
	{
		//走到终点后的动作
		public const int SCENE = 0;			//只走到场景里的点
		public const int NPC_TALK = 1;		//和 NPC 对话
		public const int FIGHT = 2;			//攻击目标
		public const int HOOK = 3;			//挂机打怪
		public const int PRODUCE_HOOK = 4;	//采集
		public const int EXIT = 5;			//走进出口（到达后传送）

		private static RolePlayer instance;
		public static bool isExit = false;	//正在传送

		public Vector2 targetPoint;			//寻路终点
		public int actionType;				//到终点后的动作
		public bool isJumping;
		public FightControl fight = new FightControl();	//当前技能
		private bool moving;

		public RolePlayer()
		{
			_data = PlayerData.getInstance().data;
		}

		public static RolePlayer getInstance()
		{
			if (instance == null)
				instance = new RolePlayer();
			return instance;
		}

		public RoleData roleData
		{
			get { return PlayerData.getInstance().data; }
		}

		/// <summary>
		/// 走到物件处，到达后做 action
		/// </summary>
		public void moveToObject(ThingPlayer target, int action)
		{
			moveToObject(new Vector2(target.data.px, target.data.py), action);
		}

		/// <summary>
		/// 走到场景里的点 pos，到达后做 action
		/// </summary>
		public void moveToObject(Vector2 pos, int action)
		{
			actionType = action;
			targetPoint = pos;
			moving = true;
			GlobalVar.allPlayerWalkingPath = MoveUtil.gotoPoint(_currentPoint, pos);
			// The path's first point is the current position, so walking gets the rest. A 4-point
			// path walks points 1 to 3. gotoPoint must return at least one point, or GetRange
			// throws.
			walking(GlobalVar.allPlayerWalkingPath.GetRange(1, GlobalVar.allPlayerWalkingPath.Count - 1));
			GlobalVar.playerWalkingPath = walkingPath;
			GlobalVar.canPetMove = true;
		}

		/// <summary>
		/// 每走过路径上的一点，出战的宠物沿剩下的路重新跟上
		/// </summary>
		public override void frameScript()
		{
			// Counting before base.frameScript shows whether a point was reached this frame,
			// because the path then shrinks.
			int left = walkingPath.Count;
			base.frameScript();
			if (walkingPath.Count < left)
				GlobalVar.canPetMove = true;
		}

		/// <summary>
		/// 模型藏起或显示后,头上的名字跟着
		/// </summary>
		public void checkVisibile()
		{
			if (titleText != null)
				titleText.gameObject.SetActive(_avatar != null && _avatar.activeSelf);
		}

		/// <summary>
		/// 停下：走到了终点就做终点的动作
		/// </summary>
		public override void stopMove()
		{
			base.stopMove();
			// A stop with no pending move, or short of the target, does nothing. Exact Vector2
			// equality is required.
			if (!moving || _currentPoint != targetPoint)
				return;
			moving = false;
			arrive();
		}

		/// <summary>
		/// 到达终点：和 NPC 对话时打开对话框，到了采集物旁开始采集，走进出口时传送
		/// </summary>
		private void arrive()
		{
			// SCENE, FIGHT and HOOK have no branch here, so arriving with them does nothing.
			AutoRouteVO point = WorldMapUtil.endPoint;
			// A talk needs a recorded end point with a non-zero thing id. Otherwise an NPC_TALK
			// arrival does nothing.
			if (actionType == NPC_TALK && point != null && point.thingId != 0)
			{
				NpcTalkConfig.selectNpcId = point.thingId;
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk"));
			}
			else if (actionType == PRODUCE_HOOK)
			{
				// Every collectable thing at exactly targetPoint gets a collect request, so two at
				// the same spot both get one.
				foreach (ThingPlayer thing in ThingUtil.things().Values)
					if (FightControl.canCollect(thing.data.roleId.ToString()) && new Vector2(thing.data.px, thing.data.py) == targetPoint)
						PlayerConnect.sCollect(thing.data.roleId);
			}
			else if (actionType == EXIT)
			{
				foreach (ThingPlayer thing in ThingUtil.things().Values)
					if (thing is ExitEffect && new Vector2(thing.data.px, thing.data.py) == targetPoint)
						(thing as ExitEffect).playExit();
			}
		}

		public bool isMove()
		{
			return moving;
		}

		public void cancelAutoPath()
		{
			moving = false;
		}

		/// <summary>
		/// 场景坐标换到当前所在的点（如死后镜头跟着队友时）
		/// </summary>
		public void updateSceneXY()
		{
			// The casts truncate, so x = 12.7 becomes 12.
			data.px = (int)_currentPoint.x;
			data.py = (int)_currentPoint.y;
		}

		/// <summary>
		/// 每帧检查跳跃：停下来就落地
		/// </summary>
		public void checkJump()
		{
			// Jumping is cleared only while no move is pending.
			if (!moving)
				isJumping = false;
		}
	}
}
