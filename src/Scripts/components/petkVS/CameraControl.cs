/*
 * Lazily created singleton that moves its own transform onto the target's x and y while keeping
 * its own z. With no target it stays where it is.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 场景镜头：跟着一个目标走（自己的角色；跨服对战中死后跟着存活的队友）
	/// </summary>
	public class CameraControl : MonoBehaviour
	{
		private static CameraControl instance;
		private Transform target;

		public static CameraControl Instance
		{
			get
			{
				if (instance == null)
					instance = new GameObject("CameraControl").AddComponent<CameraControl>();
				return instance;
			}
		}

		public void SetFollowTarget(Transform t)
		{
			target = t;
		}

		void LateUpdate()
		{
			// LateUpdate runs after every Update, so the target's movement for this frame is
			// already applied.
			if (target != null)
				transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
		}

		void OnDestroy()
		{
			instance = null;
		}
	}
}
