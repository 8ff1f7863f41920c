namespace AssemblyCSharp
{
	/// <summary>
	/// 场景里角色操作发给服务器的消息
	/// </summary>
	public class PlayerConnect
	{
		public const int COLLECT_INTERRUPT = 10200106;	//采集被打断

		public static void sCollectInterrupt()
		{
			ConnectionManager.getConnection("default").sendMsg<BaseCmd>(new BaseCmd(COLLECT_INTERRUPT));
		}
	}
}
