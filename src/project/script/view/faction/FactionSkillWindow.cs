/*
 * A singleton skill window. OnStart registers FactionSkillMediator, loads the skill config once
 * into FactionUtil, builds the list and labels, and then sends sFactionSkill. returnSkills lists
 * every configured skill and returnInitItem fills one cell's level by id. returnUpgradeSkills
 * merges new levels, and destroy removes the mediator.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 帮派技能窗口:技能列表(配置 factionSkill)按已学等级显示下一级的花费,点一项看说明
/// </summary>
public class FactionSkillWindow : Window
{
	private static FactionSkillWindow instance;
	private DragList dragList;
	private UILabel nameLabel;
	private UILabel descLabel;
	private UILabel currDescLabel;
	private UILabel donateLabel;
	private Hashtable skillLvs = new Hashtable();	//技能 id -> 已学等级

	public static FactionSkillWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<FactionSkillWindow>();
			go.name = "FactionSkillWindow";
		}
		return instance;
	}

	/// <summary>
	/// 帮派图标点开
	/// </summary>
	public void callShow()
	{
		show();
	}

	// 列表里的技能数
	public int length
	{
		get { return dragList == null ? 0 : dragList.list.items.Count; }
	}

	protected override void OnStart()
	{
		setSize(800, 500);
		setBGStyle("cellbg1");
		// Paired with RemoveMediator in destroy.
		AppFacade.getInstance().RegisterMediator(new FactionSkillMediator(this));
		// Loaded once and kept in FactionUtil, so it is shared across openings.
		if (FactionUtil.skillConfig == null)
			FactionUtil.skillConfig = ConfigManager.getInstance().getMiniJson("factionSkill") as Dictionary<string, object>;

		dragList = new DragList(content, new Vector4(300, -200, 600, 420), DragList.Horizontal, "dragList");
		dragList.setCell<FactionSkillListItem>(145, 300, 2, 1, 85, -35);
		dragList.setLocation(20, -10, 0);
		dragList.depth = getParentDepth() + 1;

		nameLabel = UICreate.createLabel(content, "", 640, -20, 140, 30, 22);
		nameLabel.name = "nameLabel";
		descLabel = UICreate.createLabel(content, "", 640, -60, 140, 120, 20);
		descLabel.name = "descLabel";
		currDescLabel = UICreate.createLabel(content, "", 640, -200, 140, 120, 20);
		currDescLabel.name = "currDescLabel";
		donateLabel = UICreate.createLabel(content, "", 640, -420, 140, 30, 20);
		donateLabel.name = "donateLabel";

		// Sent last, after every label and the list exist, so the reply can fill them.
		AppFacade.getInstance().SendNotification("sFactionSkill");
	}

	// 已学等级到了:按配置列出所有技能
	public void returnSkills(Hashtable skills)
	{
		// Keeps the caller's Hashtable itself, not a copy; returnUpgradeSkills writes into it.
		skillLvs = skills;
		List<object> list = new List<object>();
		// One list entry per configured skill, in dictionary order, whether the skill is learned
		// or not.
		foreach (KeyValuePair<string, object> skill in FactionUtil.skillConfig)
		{
			FactionSkillItemVO vo = new FactionSkillItemVO();
			vo.id = skill.Key;
			vo.name = JsonUtil.getString(skill.Value, "name");
			list.Add(vo);
		}
		// Resets the static counter on FactionSkillListItem before the list is refilled.
		FactionSkillListItem.count = 0;
		dragList.setListData(list);
		showDonate();
	}

	// 单元拿到技能时:按已学等级填下一级
	public void returnInitItem(string id)
	{
		FactionSkillListItem item = getItem(id);
		if (item != null)
			item.updateData(skillLvs.ContainsKey(id) ? (int)skillLvs[id] : 0, true, true);
	}

	// 学会了:那一项升一级
	public void returnUpgradeSkills(Hashtable skill)
	{
		foreach (DictionaryEntry e in skill)
		{
			// Written back so that later returnInitItem calls see the new level.
			skillLvs[e.Key] = e.Value;
			FactionSkillListItem item = getItem((string)e.Key);
			if (item != null)
				item.updateData((int)e.Value, true, true);
		}
		showDonate();
	}

	public void returnClickSkill(FactionSkillItemVO vo)
	{
		// Shows vo.lv minus one, so a vo with lv 3 reads as 2 before the localized suffix.
		nameLabel.text = vo.name + " " + (vo.lv - 1) + LanUtil.getValue(100660);
		descLabel.text = vo.desc;
		currDescLabel.text = vo.currDesc;
	}

	private void showDonate()
	{
		// Reads FactionUtil.currentDonate, which FactionShopProxy also updates on each shop info
		// reply.
		donateLabel.text = LanUtil.getValue("100658") + FactionUtil.currentDonate;
	}

	private FactionSkillListItem getItem(string id)
	{
		// A linear scan of the list's cells; returns null when no cell holds the id.
		foreach (ListCell cell in dragList.list.cellList)
		{
			FactionSkillListItem item = cell as FactionSkillListItem;
			if (item != null && item.isThisId(id))
				return item;
		}
		return null;
	}

	public override void destroy()
	{
		// The mediator is removed before the list is disposed and the window torn down.
		AppFacade.getInstance().RemoveMediator(FactionSkillMediator.NAME);
		dragList.dispose();
		base.destroy();
	}
}
