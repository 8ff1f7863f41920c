/// <summary>
/// 聊天的当前状态:当前频道、私聊对象
/// </summary>
public class chatMsgData
{
	public static int currentChannel = 0;
	public static long currentChatPerson = 0;
}
