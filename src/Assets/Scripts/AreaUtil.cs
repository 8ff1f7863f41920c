using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 竞技场
	/// </summary>
	public class AreaUtil
	{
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
