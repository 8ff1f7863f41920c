/*
 * Keeps a static table from message type id, as a string, to callbacks, and converts messages to
 * and from protobuf bytes. Senders use getTypeId and serialize to build a packet, and the socket's
 * frame loop passes each received ByteCode to dispatch, which finds listeners by the packet's type
 * id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

namespace AssemblyCSharp
{
	/// <summary>
	/// 消息监听与protobuf编解码。
	/// 类型id:ICmd取getTypeId(),Proto消息取类名里的数字(Proto10101801 -> 10101801)。
	/// </summary>
	public class MsgUtil
	{
		public delegate void funcDelegate(object evt);

		private static Dictionary<string, List<funcDelegate>> listeners = new Dictionary<string, List<funcDelegate>>();

		/// <summary>
		/// 监听类型id为type的回包,回调参数是ByteCode;同一回调只加一次
		/// </summary>
		public static void addEventListener(string type, funcDelegate func)
		{
			List<funcDelegate> list;
			if (!listeners.TryGetValue(type, out list))
			{
				list = new List<funcDelegate>();
				listeners[type] = list;
			}
			if (!list.Contains(func))
				list.Add(func);
		}

		public static void removeAllEventListener()
		{
			listeners.Clear();
		}

		internal static void dispatch(ByteCode bc)
		{
			List<funcDelegate> list;
			if (!listeners.TryGetValue(bc.getTypeId().ToString(), out list))
				return;
			// Iterating a copy means a callback that adds a listener for the same id during
			// dispatch does not break the loop; the new listener first runs on the next matching
			// packet.
			foreach (funcDelegate func in list.ToArray())
				func(bc);
		}

		public static object unSerialize(byte[] body, Type type)
		{
			using (MemoryStream ms = new MemoryStream(body))
				return Serializer.NonGeneric.Deserialize(type, ms);
		}

		//ICmd没有消息体
		internal static byte[] serialize(object msg)
		{
			if (msg is ICmd)
				return new byte[0];
			using (MemoryStream ms = new MemoryStream())
			{
				Serializer.NonGeneric.Serialize(ms, msg);
				return ms.ToArray();
			}
		}

		internal static int getTypeId(object msg)
		{
			ICmd cmd = msg as ICmd;
			if (cmd != null)
				return cmd.getTypeId();
			// A class name with no numeric suffix after the five-character prefix makes int.Parse
			// throw.
			return int.Parse(msg.GetType().Name.Substring("Proto".Length));
		}
	}
}
