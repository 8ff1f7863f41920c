namespace AssemblyCSharp
{
	/// <summary>
	/// 与服务器的连接:发送ICmd或Proto消息,回包经MsgUtil派发
	/// </summary>
	public interface IConnection
	{
		/// <summary>
		/// 连接ip:port,成功返回true;已有的连接先关闭
		/// </summary>
		bool connect(string ip, int port);
		void sendMsg<T>(T msg);
		void close();
	}
}
