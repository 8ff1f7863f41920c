// Stand-in for the game's servers: starts the game server (GameListener) and the centre http server (CentreHttp)
// on 127.0.0.1. Usage: GameServer [gamePort [httpPort [dataDir]]]; defaults from GAME_SERVER_PORT (8091),
// GAME_CENTER_PORT (8090), GAME_SERVER_DATA (this project's data folder). Runs until killed (Ctrl+C).
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int gamePort = args.Length > 0 ? int.Parse(args[0]) : Setting("GAME_SERVER_PORT", 8091);
			int httpPort = args.Length > 1 ? int.Parse(args[1]) : Setting("GAME_CENTER_PORT", 8090);
			string data = args.Length > 2 ? args[2] : Environment.GetEnvironmentVariable("GAME_SERVER_DATA") ?? DefaultData();
			new GameListener(data).Start(gamePort);
			new CentreHttp(data).Start(httpPort);
			Console.WriteLine("game server on 127.0.0.1:" + gamePort + ", centre http on 127.0.0.1:" + httpPort + ", data " + Path.GetFullPath(data));
			Thread.Sleep(Timeout.Infinite);
		}

		static int Setting(string name, int fallback)
		{
			string value = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(value) ? fallback : int.Parse(value);
		}

		// The data folder beside this source file, so edits there are read without a rebuild.
		static string DefaultData([CallerFilePath] string source = "")
		{
			return Path.Combine(Path.GetDirectoryName(source), "data");
		}
	}
}
