/*
 * Thin static wrappers that pass messages straight to Unity's Debug log, warning and error calls.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 调试日志
	/// </summary>
	public class DebugManager
	{
		public static void Log(string msg)
		{
			Debug.Log(msg);
		}

		public static void LogWarning(string msg)
		{
			Debug.LogWarning(msg);
		}

		public static void LogError(object msg)
		{
			Debug.LogError(msg);
		}
	}
}
