// Stand-in for Unity's Time (UnityEngine): simulated frame time advanced by EngineLoop, and a real stopwatch.
using System.Diagnostics;

namespace UnityEngine
{
	/// <summary>
	/// Each Advance adds one frame, 1/30 s by default; unlike Unity, deltaTime can be set.
	/// </summary>
	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static float frameDelta = 1f / 30f;

		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float deltaTime { get { return frameDelta * timeScale; } set { frameDelta = value; } }
		public static float unscaledDeltaTime { get { return frameDelta; } }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

		internal static void Advance()
		{
			frameCount++;
			unscaledTime += frameDelta;
			time += frameDelta * timeScale;
		}
		internal static void Reset()
		{
			time = 0f; unscaledTime = 0f; frameCount = 0; timeScale = 1f; frameDelta = 1f / 30f;
		}
	}
}
