/*
 * Named timer groups kept in two static dictionaries: frame-based groups from getInstance and
 * seconds-based groups from getTimer. The first use of either creates a persistent Driver whose
 * Update calls frameHandle, which advances every group once per frame. Within a group, each
 * FrameTimeItem is keyed by its onTick delegate: add replaces any item with the same callback, and
 * remove drops it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 按名字取的计时器:getInstance按帧计,getTimer按秒计;frameHandle每帧推进一次
/// </summary>
public class FrameTimerManager
{
	/// <summary>
	/// Separate dictionaries, so the same name in getInstance and getTimer gives two independent
	/// managers.
	/// </summary>
	private static Dictionary<string, FrameTimerManager> frameManagers = new Dictionary<string, FrameTimerManager>();
	private static Dictionary<string, FrameTimerManager> timeManagers = new Dictionary<string, FrameTimerManager>();
	/// <summary>
	/// Last frame handled; guards frameHandle so an extra public call in the same frame ticks
	/// nothing.
	/// </summary>
	private static int handledFrame = -1;
	private static Driver driver;

	private bool byTime;
	private List<FrameTimeItem> items = new List<FrameTimeItem>();

	// 每帧调用frameHandle
	private class Driver : MonoBehaviour
	{
		void Update()
		{
			frameHandle();
		}
	}

	private FrameTimerManager(bool byTime)
	{
		this.byTime = byTime;
	}

	public static FrameTimerManager getInstance(string name = "default")
	{
		return get(frameManagers, name, false);
	}

	public static FrameTimerManager getTimer(string name = "default")
	{
		return get(timeManagers, name, true);
	}

	private static FrameTimerManager get(Dictionary<string, FrameTimerManager> managers, string name, bool byTime)
	{
		if (driver == null)
		{
			GameObject go = new GameObject("FrameTimerManager");
			Object.DontDestroyOnLoad(go);
			driver = go.AddComponent<Driver>();
		}
		FrameTimerManager manager;
		if (!managers.TryGetValue(name, out manager))
		{
			manager = new FrameTimerManager(byTime);
			managers[name] = manager;
		}
		return manager;
	}

	/// <summary>
	/// 每隔delay回调onTick,共count次(小于等于0为不限);firstDelay大于等于0时第一次回调在firstDelay之后
	/// </summary>
	public void add(int delay, int count, FrameTimeItem.OnTick0 onTick, FrameTimeItem.OnTick0 onComplete = null, int firstDelay = -1)
	{
		// Removing first means a callback never has two items, and re-adding it restarts its
		// schedule.
		remove(onTick);
		// Example: a frame manager at frame 100 with delay 5 is next due at 105; with firstDelay 0
		// it is due at 100.
		items.Add(new FrameTimeItem(delay, count, onTick, onComplete, now() + (firstDelay >= 0 ? firstDelay : delay)));
	}

	public void remove(FrameTimeItem.OnTick0 onTick)
	{
		for (int i = items.Count - 1; i >= 0; i--)
		{
			if (items[i].onTick == onTick)
			{
				// Marked removed because tick may still hold this item in its snapshot.
				items[i].removed = true;
				items.RemoveAt(i);
			}
		}
	}

	public void dispose()
	{
		foreach (FrameTimeItem item in items) item.removed = true;
		items.Clear();
	}

	/// <summary>
	/// 清除所有计时器
	/// </summary>
	public static void clear()
	{
		// Disposes and forgets every manager; a later getInstance or getTimer creates a new, empty
		// one.
		foreach (FrameTimerManager m in frameManagers.Values) m.dispose();
		foreach (FrameTimerManager m in timeManagers.Values) m.dispose();
		frameManagers.Clear();
		timeManagers.Clear();
	}

	/// <summary>
	/// 推进所有计时器,同一帧只推进一次
	/// </summary>
	public static void frameHandle()
	{
		if (handledFrame == Time.frameCount) return;
		handledFrame = Time.frameCount;
		// Copies of the values let callbacks create new managers during the loop.
		foreach (FrameTimerManager m in new List<FrameTimerManager>(frameManagers.Values)) m.tick();
		foreach (FrameTimerManager m in new List<FrameTimerManager>(timeManagers.Values)) m.tick();
	}

	private float now()
	{
		return byTime ? Time.time : Time.frameCount;
	}

	private void tick()
	{
		float t = now();
		// The snapshot lets callbacks add or remove timers while the loop runs.
		foreach (FrameTimeItem item in items.ToArray())
		{
			if (item.removed || t < item.next) continue;
			// Schedules from the current time; frame delays are at least 1, so delay 0 at frame 10
			// next fires at frame 11.
			item.next = t + Mathf.Max(item.delay, byTime ? 0 : 1);
			item.times++;
			// With count 3, the third tick is last; count 0 or less never ends.
			bool last = item.count > 0 && item.times >= item.count;
			// Removed before onTick runs, so a callback that re-adds itself keeps its new entry.
			if (last) remove(item.onTick);
			item.onTick();
			if (last && item.onComplete != null) item.onComplete();
		}
	}
}
