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
