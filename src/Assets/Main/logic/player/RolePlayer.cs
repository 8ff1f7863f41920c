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

		private static RolePlayer instance;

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
			actionType = action;
			targetPoint = new Vector2(target.data.px, target.data.py);
			moving = true;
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
		/// 每帧检查跳跃：停下来就落地
		/// </summary>
		public void checkJump()
		{
			if (!moving)
				isJumping = false;
		}
	}
}
