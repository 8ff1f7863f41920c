using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 竞技场
	/// </summary>
	public class AreaUtil
	{
		public static bool isWin = false;		//上一场是否胜利
		public static int addnima = -1;			//结算加的元宝，-1 不显示
		public static int addExp = -1;			//结算加的经验，-1 不显示
		public static int resultRank = -1;		//结算后的排名，-1 不显示
		public static int rankChange = -1;		//排名变化，-1 不显示
		public static bool isBeginGame = false;	//这一场已开始(倒计时结束)

		// 竞技场窗口的信息(服务器返回)
		public static int rank;					//自己的名次
		public static int fighting;				//自己的战力
		public static int left_times;			//今天还可挑战的次数
		public static int left_coolTime;		//挑战冷却(秒)
		public static int anima;				//每次领的灵力
		public static int bind_copper;			//每次领的绑定铜钱
		public static int next_time;			//离下次领奖(秒)
		public static bool have_reward;			//有奖可领
		public static int buyTimeGold;			//买一次挑战次数的元宝
		public static List<object> listData = new List<object>();			//可挑战的对手 AreaVo
		public static List<AreaBottomVo> bottomData = new List<AreaBottomVo>();	//最近的对决记录
		public static DoubleKillVo doubleSkillVo;	//还没显示的连胜广播
		public static bool isAutoBuy = false;	//冷却时自动花元宝清除
		public static AreaVo target;			//要挑战的对手

		/// <summary>
		/// 挑战 vo:没有次数先问买次数,冷却中先问清冷却,否则开打
		/// </summary>
		public static void challenge(AreaVo vo)
		{
			target = vo;
			if (left_times <= 0)
				AppFacade.getInstance().SendNotification("rByTimeMoneyInfo", buyTimeGold);
			else if (left_coolTime > 0)
				AppFacade.getInstance().SendNotification("judgeTime");
			else
				autoFight();
		}

		/// <summary>
		/// 向服务器挑战选中的对手
		/// </summary>
		public static void autoFight()
		{
			if (target != null)
				AppFacade.getInstance().SendNotification("sAreaFight", target.data.roleId);
		}

		/// <summary>
		/// 关闭窗口时清掉窗口的信息
		/// </summary>
		public static void clear()
		{
			listData.Clear();
			bottomData.Clear();
			target = null;
		}

		/// <summary>
		/// 进入竞技场后镜头移到自己身上
		/// </summary>
		public static void moveCam()
		{
			Camera cam = Camera.main;
			if (cam == null || GlobalVar.player.avatar == null) return;
			Vector3 target = GlobalVar.player.avatar.transform.position;
			target.z = cam.transform.position.z;
			iTween.MoveTo(cam.gameObject, iTween.Hash("position", target, "time", 1f));
		}
	}
}
