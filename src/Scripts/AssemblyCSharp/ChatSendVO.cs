/*
 * Holds the channel, chat type and text of one outgoing chat message.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 发送聊天消息
	/// </summary>
	public class ChatSendVO
	{
		public int channel;
		public int chatType;
		public string wcontent;
	}
}
