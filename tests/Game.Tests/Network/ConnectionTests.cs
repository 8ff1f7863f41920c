/*
 * Runs the client connection against a GameListener on loopback. Each test scripts the answer by
 * writing a JSON file named after the request id, sends the request, then pumps engine frames
 * until a listener on the reply id has caught it. Listeners are cleared before and after each test
 * so one test's handlers do not see another's replies, and the temporary data folder is deleted at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using AssemblyCSharp;
using GameServer;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Game.Tests.Network
{
	[ProtoContract]
	public class Proto19990001
	{
		[ProtoMember(1)] public int type;
		[ProtoMember(2)] public string text;
	}

	[ProtoContract]
	public class Proto59990001
	{
		[ProtoMember(1)] public int type;
		[ProtoMember(2)] public string text;
		[ProtoMember(3)] public List<int> values = new List<int>();
	}

	/// <summary>
	/// Tests in one xUnit collection run one after another, which these tests need since they share
	/// static engine and connection state.
	/// </summary>
	[Collection("Engine")]
	public class ConnectionTests : IDisposable
	{
		readonly string data = Path.Combine(Path.GetTempPath(), "gs-" + Guid.NewGuid().ToString("N"));
		readonly GameListener server;
		readonly IConnection con;
		readonly List<ByteCode> received = new List<ByteCode>();

		public ConnectionTests()
		{
			EngineLoop.Reset();
			MsgUtil.removeAllEventListener();
			Directory.CreateDirectory(Path.Combine(data, "game"));
			server = new GameListener(data);
			// Port 0 lets the system pick a free port; the port in use comes back and is what the
			// client connects to.
			int port = server.Start(0);
			con = ConnectionManager.getConnection("default");
			Assert.True(ConnectionManager.getManager().getMainConnection().connect("127.0.0.1", port));
		}

		public void Dispose()
		{
			con.close();
			server.Stop();
			MsgUtil.removeAllEventListener();
			EngineLoop.Reset();
			Directory.Delete(data, true);
		}

		/// <summary>
		/// Scripts the answer to a request: a JSON array of messages, each with its id, an optional
		/// error code and a body keyed by field number.
		/// </summary>
		void Reply(int requestId, string json) { File.WriteAllText(Path.Combine(data, "game", requestId + ".json"), json); }

		/// <summary>
		/// Stops once anything arrives or after 5 s; a timeout throws nothing here but shows up as
		/// an empty list in the asserts that follow.
		/// </summary>
		void RunFramesUntilReceived()
		{
			var clock = Stopwatch.StartNew();
			while (received.Count == 0 && clock.ElapsedMilliseconds < 5000)
			{
				EngineLoop.RunFrame();
				Thread.Sleep(5);
			}
		}

		[Fact]
		public void ProtoRequestReachesServerAndItsReplyReachesTheListener()
		{
			// The body's keys 1, 2 and 3 match the ProtoMember numbers of Proto59990001, so it
			// decodes to type 5, text 好 and values 1 and 300.
			Reply(19990001, "[{\"id\": 59990001, \"error\": 0, \"body\": {\"1\": 5, \"2\": \"好\", \"3\": [1, 300]}}]");
			MsgUtil.addEventListener("59990001", evt => received.Add((ByteCode)evt));

			con.sendMsg<Proto19990001>(new Proto19990001 { type = 5, text = "x" });
			RunFramesUntilReceived();

			ByteCode bc = Assert.Single(received);
			Assert.Equal(0, bc.getErrorCode());
			var msg = (Proto59990001)MsgUtil.unSerialize(bc.getBody(), typeof(Proto59990001));
			Assert.Equal(5, msg.type);
			Assert.Equal("好", msg.text);
			Assert.Equal(new[] { 1, 300 }, msg.values);
		}

		[Fact]
		public void ReplyWithErrorCodeReachesTheListenerAsSuch()
		{
			Reply(19990002, "[{\"id\": 59990002, \"error\": 3}]");
			MsgUtil.addEventListener("59990002", evt => received.Add((ByteCode)evt));

			con.sendMsg(new BaseCmd(19990002));
			RunFramesUntilReceived();

			ByteCode bc = Assert.Single(received);
			Assert.Equal(59990002, bc.getTypeId());
			Assert.Equal(3, bc.getErrorCode());
			// A reply with no body in its JSON gives an empty body, not a null one.
			Assert.Empty(bc.getBody());
		}

		// A reply that loads the next level (entering the game) holds the packets after it until that level is loaded:
		// the pushes that came with it reach the new scene's HUD.
		[Fact]
		public void PacketsAfterALevelLoadWaitForTheLevel()
		{
			Reply(19990003, "[{\"id\": 59990003}, {\"id\": 59990002}]");
			// Loading a level inside the first reply's handler is what the second packet has to
			// wait for.
			MsgUtil.addEventListener("59990003", evt => Application.LoadLevel("test"));
			string level = null;
			MsgUtil.addEventListener("59990002", evt => { level = Application.loadedLevelName; received.Add((ByteCode)evt); });

			con.sendMsg(new BaseCmd(19990003));
			RunFramesUntilReceived();

			// The second handler saw the new level's name, so it ran only after the load had
			// finished.
			Assert.Equal("test", level);
		}
	}
}
