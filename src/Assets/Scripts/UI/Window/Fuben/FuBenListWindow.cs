/*
 * Builds one row per dungeon in the "fuben" config that has a "left" key, filtered by currType
 * when that is set. Each row is named after its config key, and the buttons find their dungeon
 * through their parent's name. After the rows are built, refresh fills the counts from config. A
 * mediator is then registered and "sFubenList" sent, so later "rFubenList" notifications refresh
 * the labels; destroy removes that mediator.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 副本列表窗口：副本配置里有次数（left）的副本，各显示剩余次数（打开时要选中的副本标出），可买次数、进入（斩妖副本进它的章节窗口，组队副本进队伍窗口）
	/// </summary>
	public class FuBenListWindow : Window
	{
		public static int SelectFuBenId = 0;	//打开时要选中的副本
		public string currType = "";
		public static Dictionary<string, object> addSelectData;	//要买次数的副本（副本配置加 id）

		private FuBenListMediator mediator;
		private Dictionary<string, UILabel> leftLabels = new Dictionary<string, UILabel>();

		public void setType(string type)
		{
			currType = type;
		}

		protected override void OnStart()
		{
			setBGStyle("cellbg1");
			setSize(600, 420);
			int y = -40;
			foreach (KeyValuePair<string, object> pair in config)
			{
				Dictionary<string, object> fuben = pair.Value as Dictionary<string, object>;
				if (!fuben.ContainsKey("left") || (currType != "" && JsonUtil.getString(fuben, "type") != currType))
					continue;
				// Writes the key into the shared config entry itself, which is how addSelectData
				// gets its id.
				fuben["id"] = pair.Key;
				GameObject row = UICreate.createGameObject(content, 30, y);
				row.name = pair.Key;
				if (pair.Key == SelectFuBenId.ToString())
					UICreate.createUISprite(row, "itemSelect", 270, -10).SetDimensions(560, 60);
				UICreate.createLabel(row, JsonUtil.getString(fuben, "name"), 0, 0, 100, 30, 22).name = "lblName";
				leftLabels[pair.Key] = UICreate.createLabel(row, "", 160, 0, 100, 30, 20);
				leftLabels[pair.Key].name = "lblLeft";
				Button add = UICreate.createButton(row, LanUtil.getValue("110566"), 380, -10, 100, 48, 22);
				add.name = "btnAdd";
				add.onClick = onAdd;
				Button enter = UICreate.createButton(row, LanUtil.getValue(107813), 490, -10, 100, 48, 22);
				enter.name = "btnEnter";
				enter.onClick = onEnter;
				// Rows start at y = -40 and go down 70 each, so the third row sits at -180.
				y -= 70;
			}
			refresh();
			mediator = new FuBenListMediator(this);
			AppFacade.getInstance().RegisterMediator(mediator);
			AppFacade.getInstance().SendNotification("sFubenList");
		}

		private static Dictionary<string, object> config
		{
			get { return ConfigManager.getInstance().getMiniJson("fuben") as Dictionary<string, object>; }
		}

		public void refresh()
		{
			// Counts are read from config again on every call, not from any notification body.
			foreach (KeyValuePair<string, UILabel> pair in leftLabels)
				pair.Value.text = "剩余次数：" + JsonUtil.getInt(config, pair.Key + ".left");
		}

		private void onAdd(GameObject go)
		{
			addSelectData = JsonUtil.getMiniObject(config, go.transform.parent.name) as Dictionary<string, object>;
			new GameObject("FubenBuyWindow").AddComponent<FubenBuyWindow>().show();
		}

		private void onEnter(GameObject go)
		{
			string id = go.transform.parent.name;
			string type = JsonUtil.getString(config, id + ".type");
			// The type string picks the route: the zhanyao type opens its chapter window, and the
			// team type stores the id and config in FuBenTeamWindow before opening it. Any other
			// type sends the id with two zeros as a challenge request.
			if (type == LanUtil.getValue("102318"))
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenZhanYao"));
			else if (type == LanUtil.getValue("102620"))
			{
				FuBenTeamWindow.selectedId = int.Parse(id);
				FuBenTeamWindow.myData = JsonUtil.getMiniObject(config, id) as Dictionary<string, object>;
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenTeam"));
			}
			else
				AppFacade.getInstance().SendNotification("sExchallengeFuben", new List<int> { int.Parse(id), 0, 0 });
			destroy();
		}

		public override void destroy()
		{
			// SelectFuBenId is cleared, so the next open highlights nothing unless it is set
			// again.
			SelectFuBenId = 0;
			base.destroy();
			AppFacade.getInstance().RemoveMediator(FuBenListMediator.NAME);
		}
	}
}
