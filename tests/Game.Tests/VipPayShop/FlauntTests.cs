using System;
using AssemblyCSharp;
using Game.Tests.Pack;
using Game.Tests.Support;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Game.Tests.VipPayShop
{
	// Flaunting an item in chat: the bag's item detail 炫耀 (sSendFlaunt, 10102001) and the flaunt as the server puts it
	// in the channel (50102001), shown in the flaunt window by its type.
	[Collection("Engine")]
	public class FlauntTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public FlauntTests()
		{
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new PackProxy());
			AppFacade.getInstance().RegisterProxy(new FlauntProxy());
			// Removed so the flaunt window opened in a test does not meet a mediator left under
			// this name.
			AppFacade.getInstance().RemoveMediator(FlauntMediator.NAME);
			PlayerData.getInstance().data.lvl = 10;
		}

		public void Dispose()
		{
			// EachKindOfItemHasItsPanel sets career and category on the shared player data.
			PlayerData.getInstance().data.career = 0;
			PlayerData.getInstance().data.category = null;
			servers.Dispose();
		}

		static string Name(string panel)
		{
			return Taps.Text(panel + "/itemNameText");
		}

		[Fact]
		public void FlauntingABagItemShowsItAsTheChannelGetsIt()
		{
			PackTests.OpenBag();
			Taps.Click(PackTests.Page + "item0/cell0");
			Assert.True(GameServers.RunUntil(() => Taps.Find("itemDetail/onFlauntBtn") != null));
			GameServers.RunFrames(2);
			Taps.Click("itemDetail/onFlauntBtn");
			Assert.True(GameServers.RunUntil(() => Name("FlauntItem") == "[00ff00]强化石[-]"));
		}

		[Fact]
		public void RefusedFlauntShowsNothing()
		{
			servers.Reply(10102001, "[{\"id\": 50102001, \"error\": 2}]");
			AppFacade.getInstance().SendNotification("sSendFlaunt", new FlauntSendVO { goods_id = 110010001, type = 10002 });
			// Gives a late flaunt panel time to show before its absence is asserted.
			GameServers.RunFrames(40);
			Assert.Null(Taps.Find("FlauntItem"));
		}

		static void Show(int type, object item)
		{
			var stream = new System.IO.MemoryStream();
			// The flaunt carries its item as protobuf bytes in msg; the non-generic serializer
			// writes the object by its runtime type.
			Serializer.NonGeneric.Serialize(stream, item);
			// The flaunt module is opened before the info is pushed to it.
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("flaunt"));
			AppFacade.getInstance().SendNotification("rGetFlauntInfo", new FlauntVO { type = type, msg = stream.ToArray() });
		}

		// each type and kind of item has its own panel
		[Theory]
		[InlineData(10001, 101110001, "FlauntEquip")]
		[InlineData(10002, 110020001, "FlauntGift")]
		[InlineData(10002, 300200001, "FlauntEgg")]
		[InlineData(10003, 103010002, "FlauntFashion")]
		public void EachKindOfItemHasItsPanel(int type, int id, string panel)
		{
			// an equipment's flaunt carries its wash state; a fashion is put on its career's model (blank here), loaded before
			var equip = new Proto.Proto10001 { item_id = id, extras_attr = new Proto.ProtoEquipPolishStruct(),
				base_polish = new Proto.ProtoEquipBasePolish { cur_polish_info = new Proto.ProtoEquipPolishStruct(), single_polish_info = new Proto.ProtoEquipPolishStruct() } };
			PlayerData.getInstance().data.career = 1;
			PlayerData.getInstance().data.category = "roles";
			bool loaded = false;
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("10001", "roles"), p => loaded = true);
			Assert.True(GameServers.RunUntil(() => loaded));
			// Type 10001 takes the equipment message, 10002 Proto10002, any other type Proto10003.
			Show(type, type == 10001 ? equip : type == 10002 ? new Proto.Proto10002 { item_id = id } : (object)new Proto.Proto10003 { item_id = id });
			// The name is null until the panel exists, so it is checked before Contains.
			Assert.True(GameServers.RunUntil(() => Name(panel) != null && Name(panel).Contains(MoreUtil.getVoById(id.ToString()).name)));
		}
	}
}
