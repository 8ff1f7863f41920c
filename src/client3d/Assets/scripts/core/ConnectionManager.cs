/*
 * Keeps SocketConnections by name in the static manager and creates each on first request, so
 * callers such as proxies can hold one before it connects. startUpdate creates, once, a persistent
 * ConnectionUpdater whose per-frame update calls dispatch on every connection.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 按名字管理连接;"default"是与游戏服务器的主连接
	/// </summary>
	public class ConnectionManager
	{
		public const string MAIN = "default";
		/// <summary>
		/// Created eagerly with the class, so getManager never returns null.
		/// </summary>
		private static ConnectionManager manager = new ConnectionManager();
		private Dictionary<string, SocketConnection> connections = new Dictionary<string, SocketConnection>();
		private ConnectionUpdater updater;

		public static ConnectionManager getManager()
		{
			return manager;
		}

		/// <summary>
		/// 取连接,没有则建一个(未连接);代理在连上服务器之前就可以取
		/// </summary>
		public static IConnection getConnection(string name)
		{
			SocketConnection con;
			// Get-or-create: repeated calls with the same name return the same connection object.
			if (!manager.connections.TryGetValue(name, out con))
			{
				con = new SocketConnection();
				manager.connections[name] = con;
			}
			return con;
		}

		public IConnection getMainConnection()
		{
			return getConnection(MAIN);
		}

		/// <summary>
		/// 连接打开时调用:确保有常驻对象每帧派发收到的消息
		/// </summary>
		internal void startUpdate()
		{
			if (updater == null)
			{
				GameObject go = new GameObject("ConnectionManager");
				// DontDestroyOnLoad keeps message dispatch running across scene loads.
				Object.DontDestroyOnLoad(go);
				updater = go.AddComponent<ConnectionUpdater>();
			}
		}

		/// <summary>
		/// 每帧由ConnectionUpdater调用:把各连接收到的整包交给MsgUtil
		/// </summary>
		internal void update()
		{
			// Iterates a copy, so a handler that creates a connection during dispatch does not
			// break the loop.
			foreach (SocketConnection con in new List<SocketConnection>(connections.Values))
				con.dispatch();
		}
	}
}
