/*
 * Equipment list beside the forging windows, with one tab for worn items and one for bag items.
 * RefreshData builds an EquipListData for each item and feeds them to the DragList. Worn items are
 * listed by part 1 to 12, and bag equipment is listed in slot order without mount and fashion
 * items. Each entry is tagged with the static type, which the host window sets to its forging
 * function. Static checks report whether an item can be intensified, upgraded, inlaid or raised to
 * orange. dispose clears the selection shared through PlayerEquipBase.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 锻造窗口旁的装备列表:分页"装备"(身上穿的,按部位)与"背包"(背包里的装备),
/// 每件一格(EquipListCell),点一格选中它并通知窗口(TransEquipInfo,洗练为 sEquipWashInfo)
/// </summary>
public class PlayerEquipPanel : PlayerEquipBase
{
	public static HandleType type;
	public int showType;
	// 当前分页:0 身上的装备,1 背包里的装备
	public new int selectIndex = 0;
	private DragList dragList;
	private List<Button> tabs = new List<Button>();

	protected override void OnStart()
	{
		string[] names = { LanUtil.getValue("100217"), LanUtil.getValue("100200") };
		for (int i = 0; i < names.Length; i++)
		{
			Button tab = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
			tab.setText(names[i]);
			tab.name = "tab" + i;
			tab.setSize(125, 54);
			tab.setLocation(70 + i * 140, 0, -10);
			tab.onClick = onTabClick;
			tabs.Add(tab);
		}
		dragList = new DragList(gameObject, new Vector4(140, -260, 290, 400), DragList.Horizontal, "equipList");
		dragList.setCell<EquipListCell>(100, 280, 1, 4, 83, 0);
		dragList.setLocation(0, -45, 0);
		dragList.setBarVisible(false);
		RefreshData();
	}

	private void onTabClick(GameObject go)
	{
		// Tabs are named "tab0" and "tab1", so Substring(3) yields the tab index. Renaming the
		// tabs breaks this.
		selectIndex = int.Parse(go.name.Substring(3));
		RefreshData();
	}

	/// <summary>
	/// 按当前分页重新列出装备
	/// </summary>
	public void RefreshData()
	{
		// Calls made before OnStart do nothing, so a tab set beforehand only takes effect when
		// OnStart calls RefreshData.
		if (dragList == null)
			return;
		for (int i = 0; i < tabs.Count; i++)
			tabs[i].Selected = i == selectIndex;
		List<object> list = new List<object>();
		if (selectIndex == 0)
		{
			// Parts are checked in order from 1 to 12, and parts with nothing equipped are
			// skipped.
			for (int part = 1; part <= 12; part++)
			{
				if (PlayerInfoUtil.equipList.ContainsKey(part))
					list.Add(newData(PlayerInfoUtil.equipList[part]));
			}
		}
		else
		{
			List<EquipVO> equips = new List<EquipVO>();
			foreach (IToolVO vo in PackListUtil.getInstance().getDataProvides().Values)
			{
				EquipVO equip = vo as EquipVO;
				if (equip != null && !ToolUtil.isMountEquip(equip.id) && !ToolUtil.isFashionOrNot(equip.id))
					equips.Add(equip);
			}
			// 按背包格子的顺序
			equips.Sort((a, b) => a.index - b.index);
			foreach (EquipVO equip in equips)
				list.Add(newData(equip));
		}
		dragList.setListData(list);
	}

	private EquipListData newData(EquipVO vo)
	{
		EquipListData data = new EquipListData();
		data.equipVo = vo;
		// The type is copied when each entry is created, so a change of type shows only after
		// RefreshData.
		data.type = type;
		return data;
	}

	// 还能强化:没到最高强化等级
	public static bool IsCanIntensify(EquipVO vo)
	{
		return vo.intensifyLevel < IntensifyConfig.intensifyMax;
	}

	public static bool IsCanUpgrade(EquipVO vo)
	{
		return UpgradeEquipWindow.isCanUpgrade(vo);
	}

	// 打开的镶嵌窗口里这件装备有空着的开启孔
	public static bool isCanInlay(EquipVO vo)
	{
		InlayMediator mediator = AppFacade.getInstance().RetrieveMediator(InlayMediator.NAME) as InlayMediator;
		// This is false whenever no inlay mediator is registered, meaning the inlay window is not
		// open.
		return mediator != null && mediator.view.canInlay(vo);
	}

	// 升橙配置(13.uprising_cost)里有这件装备的等级、品质、部位的材料
	public static bool isCanToOrange(EquipVO vo)
	{
		List<object> costs = JsonUtil.getMiniObject(ToOrangeWindow.objData, "uprising_cost") as List<object>;
		// A missing cost list or a color below purple answers false.
		if (costs == null || vo.color < (int)EquipColor.PURPLE)
			return false;
		for (int i = 0; i < costs.Count; i++)
		{
			// The first row whose equip_lvl equals use_lvl decides the answer. Within that row,
			// the color is offset by 4 and the part by 1, so color 5 on part 3 looks up
			// "item.1.2".
			if (JsonUtil.getInt(costs, i + ".equip_lvl") == vo.use_lvl)
				return JsonUtil.getMiniObject(costs, i + ".item." + (vo.color - 4) + "." + (vo.part - 1)) != null;
		}
		return false;
	}

	public override void dispose()
	{
		if (dragList != null)
		{
			dragList.dispose();
			dragList = null;
		}
		PlayerEquipBase.selectCell = null;
		// Resets the shared selection so the next forging window starts with nothing selected.
		PlayerEquipBase.selectIndex = -1;
	}
}
