/*
 * Pairs an event type string with an optional payload that defaults to null.
 */
namespace ty.game.events
{
	// EventDispatcher 派发的事件: 类型与数据
	public class UIEvent
	{
		public string type;
		public object data;

		public UIEvent(string type, object data = null)
		{
			this.type = type;
			this.data = data;
		}
	}
}
