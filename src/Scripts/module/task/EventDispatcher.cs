/*
 * Keeps one callback list per event type. addEventListener ignores a callback that is already
 * listed, and dispatchEvent calls the listed callbacks in order. It iterates over a copy, so
 * callbacks can be removed during dispatch.
 */
using System.Collections.Generic;
using ty.game.events;

/// <summary>
/// 按事件类型派发UIEvent给监听者;已销毁的监听者不再收到
/// </summary>
public class EventDispatcher
{
	public delegate void EventCallback(UIEvent evt);

	private Dictionary<string, List<EventCallback>> listeners = new Dictionary<string, List<EventCallback>>();

	public void addEventListener(string type, EventCallback callback)
	{
		List<EventCallback> list;
		if (!listeners.TryGetValue(type, out list))
		{
			list = new List<EventCallback>();
			listeners[type] = list;
		}
		if (!list.Contains(callback)) list.Add(callback);
	}

	public void dispatchEvent(UIEvent evt)
	{
		List<EventCallback> list;
		if (!listeners.TryGetValue(evt.type, out list)) return;
		foreach (EventCallback callback in list.ToArray())
		{
			// 监听者已销毁(如换场景时的任务栏):不再派发给它
			UnityEngine.Object owner = callback.Target as UnityEngine.Object;
			// Unity's == treats a destroyed Object as null. The is check means static callbacks,
			// and those whose Target is not a Unity Object, are always called and never removed.
			if (callback.Target is UnityEngine.Object && owner == null)
				list.Remove(callback);
			else
				callback(evt);
		}
	}
}
