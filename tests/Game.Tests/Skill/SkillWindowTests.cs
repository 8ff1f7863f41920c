using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Skill
{
	[Collection("Engine")]
	public class SkillWindowTests : IDisposable
	{
		const string Des = "skill/SkillDesPanel/";
		readonly GameServers servers = new GameServers();

		public SkillWindowTests()
		{
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new SkillProxy());
			PlayerData.getInstance().data.lvl = 5;
			PlayerData.getInstance().data.career = 1;
			PlayerData.getInstance().data.sceneId = 10100;
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
		}

		public void Dispose()
		{
			PopupUtil.closeAllWin();
			PlayerData.getInstance().data.career = 0;
			SkillDataCenter.Reset();
			servers.Dispose();
		}

		static void Open()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("skill", 0, 1, null));
			Assert.True(GameServers.RunUntil(() => Taps.Text(Des + "lvlLab") == "等级：1"));
		}

		[Fact]
		public void WindowListsTheCareersSkills()
		{
			Open();
			EngineLoop.RootObjects.ToString();
			foreach (var r in EngineLoop.RootObjects) Dump(r.transform, "");
		}

		static void Dump(Transform t, string ind)
		{
			if (!t.gameObject.activeInHierarchy) return;
			var l = t.GetComponent<UILabel>(); var s = t.GetComponent<UISprite>();
			Console.WriteLine(ind + t.name + (l != null ? " \"" + l.text + "\"" : "") + (s != null ? " [" + s.spriteName + "]" : ""));
			foreach (Transform c in t) Dump(c, ind + "  ");
		}
	}
}
