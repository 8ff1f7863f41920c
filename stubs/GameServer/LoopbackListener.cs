// Part of the servers' stand-in: a TCP listener on 127.0.0.1 that serves each client on its own thread.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
	public abstract class LoopbackListener
	{
		protected readonly string dataDir;
		TcpListener listener;

		protected LoopbackListener(string dataDir) { this.dataDir = dataDir; }

		// Listens on 127.0.0.1:port (0 picks a free port) and returns the port.
		public int Start(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}

		public void Stop() { listener.Stop(); }

		protected abstract void Serve(TcpClient client);

		void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					new Thread(() => Serve(client)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
			catch (InvalidOperationException) { }	// stopped before this thread began to accept
		}
	}
}
