using System;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Fuben
{
	// The server hands a treasure map with the push 80401701 (after the map item is used); the test has it answer a request.
	[Collection("Engine")]
	public class TreasureMapTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public TreasureMapTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new TreasureMapProxy());
			PlayerData.getInstance().data.sceneId = 10100;
		}

		public void Dispose()
		{
			TreasureMapWindow.dispose();
			servers.Dispose();
		}

		void Receive(int state)
		{
			// Body 3 is the map's state; a state of 2 shows the treasure's place from bodies 4 and
			// 5 (3075, 11168).
			servers.Reply(10400903, "[{\"id\": 80401701, \"body\": {\"1\": 3, \"2\": 4, \"3\": " + state + ", \"4\": 3075, \"5\": 11168}}]");
			GameServers.RunFrames(2);
			ConnectionManager.getManager().getMainConnection().sendMsg(new BaseCmd(10400903));
			// The window is ready once its four pieces exist.
			Assert.True(GameServers.RunUntil(() => Pieces().Count == 4));
			GameServers.RunFrames(2);
		}

		static List<Image> Pieces()
		{
			GameObject win = Taps.Find("TreasureMapWindow");
			// Pieces are the images named "3-n", n being 1 to 4.
			return win == null ? new List<Image>() : win.GetComponentsInChildren<Image>().Where(i => i.name.StartsWith("3-")).ToList();
		}

		/// <summary>
		/// Pieces sit two to a row, 279 apart across and 205 down. Homes 1 to 4 are (179, -126),
		/// (458, -126), (179, -331) and (458, -331).
		/// </summary>
		static Vector2 Home(int n)
		{
			return new Vector2(179 + (n - 1) % 2 * 279, -126 - (n - 1) / 2 * 205);
		}

		static int At(Vector2 p)
		{
			return Pieces().FindIndex(i => (Vector2)i.transform.localPosition == p);
		}

		static void Swap(int a, int b)
		{
			Taps.Click(Pieces()[a].gameObject);
			Taps.Click(Pieces()[b].gameObject);
		}

		// The pieces come shuffled; swapping neighbours puts them home (a diagonal swap is refused); the finished map tells the server.
		[Fact]
		public void SwappingPiecesHomeFinishesTheMap()
		{
			bool finished = false;
			servers.Reply(10401702, "[{\"id\": 10401702}]");
			MsgUtil.addEventListener("10401702", evt => finished = true);
			Receive(1);
			Vector2 first = Pieces()[0].transform.localPosition;
			// This swaps with the piece diagonal to piece 0, which is refused, so piece 0 stays
			// put.
			Swap(0, Pieces().FindIndex(i => (Vector2)i.transform.localPosition == new Vector2(first.x == 179 ? 458 : 179, first.y == -126 ? -331 : -126)));
			Assert.Equal(first, (Vector2)Pieces()[0].transform.localPosition);
			// The loop stops once the finish is heard. A piece already home is skipped.
			for (int n = 0; n < 4 && !finished; n++)
			{
				int other = At(Home(n + 1));
				if (other == n) continue;
				Vector2 p = Pieces()[n].transform.localPosition;
				// A piece neither in its home's row nor in its column is diagonal to home. It is
				// first swapped along its row into the home's column, and then swapped with the
				// piece at home.
				if (p.x != Home(n + 1).x && p.y != Home(n + 1).y)
				{
					Swap(n, At(new Vector2(Home(n + 1).x, p.y)));
					other = At(Home(n + 1));
				}
				Swap(n, other);
			}
			Assert.True(GameServers.RunUntil(() => finished));
		}

		// A new map handed after a finished one shows just its own four pieces, and they swap as on a first map.
		[Fact]
		public void NewMapAfterAFinishedOneCanBePutTogether()
		{
			Receive(2);
			Receive(1);
			// The digit after "3-" is the piece's number. A piece off its home shows that the new
			// map came shuffled.
			Assert.True(GameServers.RunUntil(() => Pieces().Any(i => (Vector2)i.transform.localPosition != Home(i.name[2] - '0'))));
			GameServers.RunFrames(2);
			Assert.Equal(4, Pieces().Count);
			int a = At(Home(1)), b = At(Home(2));
			Swap(a, b);
			Assert.Equal(Home(2), (Vector2)Pieces()[a].transform.localPosition);
			Assert.Equal(Home(1), (Vector2)Pieces()[b].transform.localPosition);
		}

		// A map already put together shows where the treasure lies.
		[Fact]
		public void FinishedMapShowsTheTreasuresPlace()
		{
			Receive(2);
			Assert.Equal("宝藏在（3075，11168）", Taps.Text("TreasureMapWindow/content/pathLabel"));
			Assert.NotNull(Taps.Find("TreasureMapWindow/content/pathBtn"));
		}
	}
}
