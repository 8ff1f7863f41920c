/// <summary>
/// 调试:isDebug 时连接把收发的每条协议交给 msgFun(消息, "send"/"recv", 包体的十六进制)
/// </summary>
public class DebugConfig
{
	public delegate void MsgFun(object msgObj, string type, string ba);

	public static bool isDebug = false;
	public static MsgFun msgFun;

	public static void output(object msgObj, string type, byte[] body)
	{
		// Nothing is formatted unless debugging is on and a handler is set. The body is passed as
		// dash-separated hex pairs such as 0A-FF.
		if (isDebug && msgFun != null)
			msgFun(msgObj, type, System.BitConverter.ToString(body));
	}
}
