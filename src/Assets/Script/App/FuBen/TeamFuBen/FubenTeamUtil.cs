/*
 * Runs the team recruit cooldown. CountDown resets the counter to CD, shows it and registers a
 * repeating tick on the default frame timer. Each tick lowers the counter and passes it to the
 * team window's button.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 组队副本"招募队友"的冷却：每秒把剩余秒数交给队伍窗口的招募按钮，结束时交 -1
	/// </summary>
	public class FubenTeamUtil
	{
		public const int CD = 30;

		private static FubenTeamUtil instance;

		private int left;

		public static FubenTeamUtil Instance
		{
			get
			{
				if (instance == null)
					instance = new FubenTeamUtil();
				return instance;
			}
		}

		public void CountDown()
		{
			left = CD;
			show();
			FrameTimerManager.getTimer("default").add(1, 0, onTimer);
		}

		private void onTimer()
		{
			// Starting from 30, tick 30 shows 0. Tick 31 drops the counter to -1, which removes
			// the tick, and the button then receives -1.
			if (--left < 0)
				FrameTimerManager.getTimer("default").remove(onTimer);
			show();
		}

		private void show()
		{
			if (FuBenTeamWindow.instance != null)
				FuBenTeamWindow.instance.CountDownBtn(left);
		}
	}
}
