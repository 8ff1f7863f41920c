/*
 * Holds pack UI sizes and state, and runs the item-use flow. useThing picks one path per item: the
 * two listed ids go to ChangeNamePopUp, items flagged useShow play WeaponEffectPanel first, and
 * mount equipment goes to "sPutUpEquip". Batch-usable stacks of more than one open ToolUseWindow,
 * and everything else reaches useThingSendServer with a count of 1. SetEquipWashInfo and
 * toWashGroup copy server equipment data onto EquipVO.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

/// <summary>
/// 背包界面的状态与尺寸
/// </summary>
public class PackUtil
{
	private static PackUtil instance;

	// 物品图标与格子底图的尺寸
	public static int packImageWidth = 70;
	public static int packImageHeight = 70;
	public static int packBgWidth = 78;
	public static int packBgHeight = 78;

	// 从背包外打开时(使用物品)要打开的仙侣面板页
	public static bool isPackUse = false;
	// 格子类型:只看物品(奖励展示)
	public const int CELL_TYPE_12 = 12;
	public static int PetPanelIndex = 0;
	public static int fashionPanelIndex = 0;	//从背包打开时装窗口时选中的页

	// 批量出售:是否在选择中,选中的格子(背包序号 -> 物品)
	public bool isAllSale = false;
	public Dictionary<int, IToolVO> allSaleList = new Dictionary<int, IToolVO>();
	// 正在开启冷却的格子与它的特效
	public PackCellImage equipCoolDownImage;
	public bool isEquipeffectShow = false;
	// 打开背包时的页,-1为默认
	public int openPackPage = -1;
	public int initPageIndex = 1;
	public int packListIndex = 0;
	// 背包窗口的格子列表
	public PackListContainer packListContainer;

	/// <summary>
	/// 回主城:传送到场景表里 type 为 mainCity 的场景的复活点
	/// </summary>
	public static void EnterMainCity()
	{
		// The first main-city scene met in the config wins; if there is none, nothing happens.
		foreach (KeyValuePair<string, object> scene in WorldMapUtil.config)
		{
			if (JsonUtil.getString(scene.Value, "type") != "mainCity") continue;
			WorldMapUtil.endVo = new BaseVo();
			WorldMapUtil.endVo.sceneId = int.Parse(scene.Key);
			WorldMapUtil.endVo.posX = JsonUtil.getInt(scene.Value, "relive.posX");
			WorldMapUtil.endVo.posY = JsonUtil.getInt(scene.Value, "relive.posY");
			WorldMapUtil.transferPlayer();
			return;
		}
	}

	public static PackUtil getInstance()
	{
		if (instance == null)
			instance = new PackUtil();
		return instance;
	}

	/// <summary>
	/// 使用物品:可批量使用且不止一个的先选数量(ToolUseWindow),改名卡先输入新名字(ChangeNamePopUp),其余(含穿装备)直接使用一个
	/// </summary>
	// 正在播出场表演的物品
	private ToolVO showingThing;

	public void useThing(ToolVO vo)
	{
		if (vo.id == "204000025" || vo.id == "204000026")
		{
			ChangeNamePopUp.getInstance().data = vo;
			ChangeNamePopUp.getInstance().show();
			return;
		}
		// 带出场表演的物品(配置 useShow):先播表演(WeaponEffectPanel),表演完它再来使用
		if (JsonUtil.getInt(PackConfig.getConfig(), vo.id + ".useShow") == 1 && showingThing != vo)
		{
			// The first call for this object records it and starts the show. A later call with the
			// same object passes the check, clears showingThing and goes on to use the item.
			showingThing = vo;
			new UnityEngine.GameObject("WeaponEffectPanel").AddComponent<WeaponEffectPanel>().data = vo;
			return;
		}
		showingThing = null;
		// 坐骑装备穿到坐骑上
		if (ToolUtil.isMountEquip(vo.id))
		{
			// Only the cell index is sent for mount equipment.
			AppFacade.getInstance().SendNotification("sPutUpEquip", vo.index);
			return;
		}
		if (vo.batchUse && vo.counts > 1)
			ToolUseWindow.getInstance().showWindow(vo);
		else
			useThingSendServer(vo, 1);
	}

	/// <summary>
	/// 使用背包里这一格的物品count个
	/// </summary>
	public void useThingSendServer(ToolVO vo, int count)
	{
		Hashtable data = new Hashtable();
		data["packType"] = vo.packType;
		data["index"] = vo.index;
		data["count"] = count;
		// The body identifies the item only by pack type and cell, not by item id.
		AppFacade.getInstance().SendNotification("sUsePackItem", data);
	}

	/// <summary>
	/// 服务器发来的装备附加信息记到装备上
	/// </summary>
	public static void SetEquipWashInfo(EquipVO vo, ProtoEquip equip)
	{
		if (vo == null || equip == null) return;
		// An existing washInfo is reused, so values from an earlier call remain when the message
		// lacks base_polish.
		if (vo.washInfo == null) vo.washInfo = new EquipWashInfo();
		if (equip.base_polish != null)
		{
			vo.washInfo.processValue = equip.base_polish.process_value;
			vo.washInfo.currWashInfo = toWashGroup(equip.base_polish.cur_polish_info);
			vo.washInfo.singleWashInfo = toWashGroup(equip.base_polish.single_polish_info);
			// The batch list is rebuilt on each call rather than appended to.
			vo.washInfo.batchWashInfo = new List<List<EquipWashGroupVO>>();
			foreach (ProtoEquipPolishStruct batch in equip.base_polish.batch_polish_info)
				vo.washInfo.batchWashInfo.Add(toWashGroup(batch));
		}
		if (equip.extras_attr != null)
			vo.superInfo = toWashGroup(equip.extras_attr);
	}

	/// <summary>
	/// 服务器的一组洗练属性 -> 洗练属性VO
	/// </summary>
	public static List<EquipWashGroupVO> toWashGroup(ProtoEquipPolishStruct info)
	{
		List<EquipWashGroupVO> list = new List<EquipWashGroupVO>();
		// A null group yields an empty list rather than null.
		if (info == null) return list;
		foreach (ProtoEquipPolishAttrInfo attr in info.equip_polish_info)
		{
			EquipWashGroupVO wash = new EquipWashGroupVO();
			wash.attribute_type = attr.attr_type;
			wash.color = attr.color;
			wash.currPro = attr.cur_value;
			wash.index = attr.lock_index;
			wash.maxPro = attr.max_value;
			list.Add(wash);
		}
		return list;
	}

	/// <summary>
	/// 提示背包里新得到的、当前等级能穿的装备
	/// </summary>
	public static void popNewEquip()
	{
		int lvl = PlayerData.getInstance().data.lvl;
		foreach (IToolVO item in PackListUtil.getInstance().getDataProvides(0).Values)
		{
			EquipVO vo = item as EquipVO;
			if (vo == null || !vo.isNew || vo.use_lvl > lvl) continue;
			// Clearing isNew makes each item raise its alert only once.
			vo.isNew = false;
			OperateAlert.getInstance().show(string.Format(LanUtil.getValue("newEquip"), ToolUtil.getItemNameWithColor(vo)));
		}
	}
}
