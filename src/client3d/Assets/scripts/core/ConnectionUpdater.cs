/*
 * Each frame, calls ConnectionManager.update so received messages are dispatched on Unity's main
 * thread.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 挂在常驻对象上,在帧循环线程里派发网络消息(游戏逻辑是单线程的)
	/// </summary>
	class ConnectionUpdater : MonoBehaviour
	{
		void Update()
		{
			ConnectionManager.getManager().update();
		}
	}
}
