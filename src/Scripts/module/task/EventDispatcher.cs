using System.Collections.Generic;
using ty.game.events;

/// <summary>
/// 按事件类型派发UIEvent给监听者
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
		foreach (EventCallback callback in list.ToArray()) callback(evt);
	}
}
