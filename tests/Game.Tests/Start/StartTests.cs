using System;
using System.IO;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests.Start
{
	// The start as the player runs it: its scene table and its typed commands, the servers in-process.
	[Collection("Engine")]
	public class StartTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own engine reset,
		/// ports and data copy. Field initializers run before the constructor body, so the data
		/// folder already exists when the constructor edits it.
		/// </summary>
		readonly GameServers servers = new GameServers();

		public StartTests()
		{
			// The shipped server list names the game server's default port; the one in-process listens elsewhere.
			string list = Path.Combine(servers.Data, "http", "jalsalor", "api", "check_session.php", "xmb.txt");
			// Only the per-test copy is edited; the shipped data keeps its port for the next
			// instance.
			File.WriteAllText(list, File.ReadAllText(list).Replace("8091", servers.GamePort.ToString()));
			AppFacade.getInstance().RemoveProxy(CreateRoleProxy.NAME);
			AppFacade.getInstance().RegisterProxy(new PlayerInfoProxy());	// the reset took its listeners (the money push)
			// Scene changes the game asks for go through the test's scene table. Dispose sets this
			// back to null so later classes in the collection do not inherit it.
			EngineLoop.SceneLoader = Scenes.Load;
		}

		public void Dispose()
		{
			EngineLoop.SceneLoader = null;
			servers.Dispose();
		}

		// The active object at the end of this path (its last parts), as the player's commands find it.
		static GameObject Shown(string path)
		{
			// The first match in root order wins. A path matches the whole path, or its trailing
			// parts after a "/", so "btnStart" never matches "xbtnStart".
			return EngineLoop.RootObjects.SelectMany(r => r.GetComponentsInChildren<Transform>()).Select(t => t.gameObject)
				.FirstOrDefault(g => PathOf(g) == path || PathOf(g).EndsWith("/" + path));
		}

		static string PathOf(GameObject go)
		{
			// Builds the path from names up to the root, e.g. "MainPanel/topRight/setting".
			return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
		}

		static void Await(Func<bool> condition, string what)
		{
			// Fails the test with the message once RunUntil's 30 s pass.
			Assert.True(GameServers.RunUntil(condition), "never happened: " + what);
		}

		/// <summary>
		/// Throws unless roleNameInput is present, so callers check for it first, as the &amp;&amp;
		/// in the waits does.
		/// </summary>
		static string RoleName() { return Shown("roleNameInput").GetComponent<UIInput>().label.text; }

		[Fact]
		public void SignInPickServerNameRoleReachesTheHudAndItsIconOpensAWindow()
		{
			Scenes.Load(Scenes.First);
			// StartPanel takes a sign-in only after its first 5 real seconds; past them it signs in by itself at start.
			Await(() => Shown("startBoard") != null
				|| Shown("btnStart")?.GetComponent<UISprite>().spriteName == "start_btn" && Time.realtimeSinceStartup > 5.2f, "the login button");
			// Click only when the board has not already come up by itself.
			if (Shown("startBoard") == null) Program.Run("click StartPanel/btnStart");
			Await(() => Shown("startBoard") != null, "the server list");
			Program.Run("click startBoard/gameObject");
			// The typed name must go in after the suggested one has filled the input.
			Await(() => Shown("roleNameInput") != null && RoleName() == "云中客", "the random name");
			Assert.Equal("test", Application.loadedLevelName);

			Program.Run("type roleNameInput Hero01");
			Program.Run("click ConfirmButton");
			// The panel closes only once the server has taken the name.
			Await(() => Shown("CreateRolePanel") == null, "the name taken");
			Assert.Equal("Hero01", PlayerData.getInstance().data.nickname);
			Assert.Equal("[Hero01]", Shown("topLeft/npcHeadPanel/nameLabel").GetComponent<UILabel>().text);
			// Gold and copper arrive by the money push, which needs the PlayerInfoProxy registered
			// in the constructor.
			Assert.Equal(100, PlayerData.getInstance().data.moneyData.gold);
			Assert.Equal(20000, PlayerData.getInstance().data.moneyData.copper);
			Assert.NotNull(GlobalVar.player);
			Assert.Equal("setting_normal", Shown("MainPanel/topRight/topRightPanel/setting/bg")?.GetComponent<UISprite>().spriteName);

			Program.Run("click setting");
			Await(() => Shown("SettingWindowPanel/frameGo/titleLabel") != null, "the setting window");
			Assert.Equal("系统设置", Shown("SettingWindowPanel/frameGo/titleLabel").GetComponent<UILabel>().text);
		}

		// A name the filter list holds is refused before sending; one the server refuses comes back with an error code.
		[Theory]
		[InlineData("GM007", false)]
		[InlineData("Hero01", true)]
		public void RefusedRoleNameShowsTheAlertAndKeepsThePanel(string name, bool serverRefuses)
		{
			// Only the server-refusal case changes the reply. A filtered name never reaches the
			// server.
			if (serverRefuses) servers.Reply(10100003, "[{\"id\": 50100003, \"error\": 1}]");
			servers.Connect();
			// Cleared so the last assertion shows that nothing set it.
			PlayerData.getInstance().data.nickname = "";
			// Loads the scene directly without sign-in; Connect has already opened the connection.
			Scenes.Load("test");
			Await(() => Shown("roleNameInput") != null && RoleName() == "云中客", "the random name");

			Program.Run("type roleNameInput " + name);
			Program.Run("click ConfirmButton");
			Await(() => Shown("OperateAlert/gameObject") != null, "the alert");
			Assert.Equal("[ffee02]名字含有非法字符，请重新输入[-]", Shown("OperateAlert/gameObject").GetComponent<UILabel>().text);
			Assert.NotNull(Shown("CreateRolePanel"));
			Assert.Equal("", PlayerData.getInstance().data.nickname);
		}
	}
}
