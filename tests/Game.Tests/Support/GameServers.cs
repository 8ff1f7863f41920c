using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using AssemblyCSharp;
using GameServer;
using UnityEngine;

namespace Game.Tests.Support
{
	// The game server and centre stand-ins in-process on free ports, over a copy of their shipped data folder,
	// with the client pointed at them; the engine is reset before and after.
	public sealed class GameServers : IDisposable
	{
		/// <summary>
		/// A fresh folder per instance, so no two instances or leftover runs share data.
		/// </summary>
		public readonly string Data = Path.Combine(Path.GetTempPath(), "gs-" + Guid.NewGuid().ToString("N"));
		public readonly int GamePort, CentrePort;
		readonly GameListener game;
		readonly CentreHttp centre;

		public GameServers()
		{
			EngineLoop.Reset();
			// Every listener goes, including the proxies'. Each test registers its proxies again
			// after this.
			MsgUtil.removeAllEventListener();
			// the windows the reset took never closed: none is left hiding the HUD
			typeof(MainWinUtil).GetField("iconPanels", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new List<string>());
			Copy(ShippedData(), Data);
			game = new GameListener(Data);
			// Port 0 lets the system choose a free port; Start returns the one chosen.
			GamePort = game.Start(0);
			centre = new CentreHttp(Data);
			CentrePort = centre.Start(0);
			ServerConfig.center_server = "127.0.0.1:" + CentrePort;
		}

		public void Dispose()
		{
			// The client's connection is closed before its server stops.
			ConnectionManager.getManager().getMainConnection().close();
			game.Stop();
			centre.Stop();
			EngineLoop.Reset();
			// Deleted last, because the servers read from it until they stop.
			Directory.Delete(Data, true);
		}

		// Leaves (or replaces) the replies to a request id, in the stand-in's format.
		public void Reply(int requestId, string json)
		{
			// Overwrites any earlier reply for the id. The file holds a JSON array of the messages
			// sent back.
			File.WriteAllText(Path.Combine(Data, "game", requestId + ".json"), json);
		}

		public void Connect()
		{
			// connect reports failure by returning false; throwing stops the test in its setup.
			if (!ConnectionManager.getManager().getMainConnection().connect("127.0.0.1", GamePort))
				throw new InvalidOperationException("no game server");
		}

		// Runs frames until the condition holds (at most 30 s of real time); returns whether it held.
		public static bool RunUntil(Func<bool> condition, int milliseconds = 30000)
		{
			var clock = Stopwatch.StartNew();
			// The condition is checked before each frame, so one that already holds returns true
			// without running a frame.
			while (!condition())
			{
				if (clock.ElapsedMilliseconds > milliseconds) return false;
				EngineLoop.RunFrame();
				// 33 ms between frames, about 30 a second, lets the servers' replies arrive and
				// real time advance.
				Thread.Sleep(33);
			}
			return true;
		}

		public static void RunFrames(int n)
		{
			// Runs exactly n frames with no pause between them.
			for (int i = 0; i < n; i++) EngineLoop.RunFrame();
		}

		// Found above the binaries, or above this source file when the binaries are built elsewhere (--artifacts-path).
		static string ShippedData([CallerFilePath] string source = "")
		{
			// Walks up from each start folder until one holds Game.slnx.
			foreach (string start in new[] { AppContext.BaseDirectory, Path.GetDirectoryName(source) })
				for (string dir = start; !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
					if (File.Exists(Path.Combine(dir, "Game.slnx"))) return Path.Combine(dir, "stubs", "GameServer", "data");
			throw new DirectoryNotFoundException("stubs/GameServer/data");
		}

		static void Copy(string from, string to)
		{
			foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
				Directory.CreateDirectory(dir.Replace(from, to));
			// game and http always exist, even when the shipped data lacks them; Reply writes into
			// game.
			Directory.CreateDirectory(Path.Combine(to, "game"));
			Directory.CreateDirectory(Path.Combine(to, "http"));
			foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
				File.Copy(file, file.Replace(from, to));
		}
	}
}
