/*
 * Each id holds an int array of remaining seconds, total and interval. startCoolDown stores it,
 * notifies at once and adds tick to the cool timer. tick lowers every remaining count and notifies
 * on the last step or on each interval. notify removes finished ids, computes the elapsed percent
 * and drops listeners whose Unity object was destroyed.
 */
using System.Collections.Generic;

/// <summary>
/// 冷却管理:按id倒计时,每隔interval秒把进度通知给注册的界面,到0时通知100%并结束
/// </summary>
public class CoolManager
{
	private List<ICoolDown> listeners = new List<ICoolDown>();
	// id -> 剩余秒数, 总秒数
	private Dictionary<string, int[]> cools = new Dictionary<string, int[]>();

	public void registerCoolDown(ICoolDown listener)
	{
		if (!listeners.Contains(listener))
			listeners.Add(listener);
	}

	public void startCoolDown(string id, int remainTime, int interval, int totalTime)
	{
		// A total of zero or less falls back to remainTime. For example, remain 30, interval 10
		// and total 0 notify 0% now, then 33% at 20, 66% at 10 and 100% at 0.
		cools[id] = new int[] { remainTime, totalTime > 0 ? totalTime : remainTime, interval > 0 ? interval : 1 };
		notify(id);
		FrameTimerManager.getTimer("cool").add(1, 0, tick);
	}

	public void clearCoolByID(string id)
	{
		if (!cools.ContainsKey(id))
			return;
		cools[id][0] = 0;
		notify(id);
	}

	private void tick()
	{
		// The loop iterates a copy because notify removes finished ids from cools.
		foreach (string id in new List<string>(cools.Keys))
		{
			int[] cool = cools[id];
			cool[0]--;
			if (cool[0] <= 0 || cool[0] % cool[2] == 0)
				notify(id);
		}
		if (cools.Count == 0)
			FrameTimerManager.getTimer("cool").remove(tick);
	}

	private void notify(string id)
	{
		int[] cool = cools[id];
		if (cool[0] <= 0)
			cools.Remove(id);
		int remain = cool[0] > 0 ? cool[0] : 0;
		int percent = cool[1] > 0 ? (cool[1] - remain) * 100 / cool[1] : 100;
		foreach (ICoolDown listener in listeners.ToArray())
		{
			if (listener is UnityEngine.Object && (listener as UnityEngine.Object) == null)
				listeners.Remove(listener);
			else
				listener.notifyCooling(id, percent, remain, cool[1]);
		}
	}
}
