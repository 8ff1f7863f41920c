/*
 * Routes every once-a-second listener through one shared named frame timer; dispose tears that
 * timer down for all listeners at once.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 每秒回调一次的监听
	/// </summary>
	public class TimeManager
	{
		const string TIMER = "TimeManager";

		public static void add(FrameTimeItem.OnTick0 onSecond)
		{
			FrameTimerManager.getTimer(TIMER).add(1, 0, onSecond);
		}

		public static void remove(FrameTimeItem.OnTick0 onSecond)
		{
			FrameTimerManager.getTimer(TIMER).remove(onSecond);
		}

		public static void dispose()
		{
			FrameTimerManager.getTimer(TIMER).dispose();
		}
	}
}
