/*
 * Sends bag requests over the "default" connection and turns the replies and the 80100301 push
 * into client state. Each s-method builds one request from an int or a Hashtable. Each reply
 * handler is registered in the constructor; it drops a reply whose error code is not zero,
 * unserializes the body and writes to PackListUtil or PlayerInfoUtil before notifying views. Use,
 * sell, drop and take-off have no reply handler here, so their results reach the client only
 * through the push. aUpdatePackItem routes that push by pack type 1, 7 or 2, and the static
 * converters build PackUpdateVO lists for it and for other callers.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 背包:物品、格子开启、整理、使用/出售/丢弃;格子变化由服务器推送(80100301)
/// </summary>
public class PackProxy : Proxy
{
	public static string NAME = "PackProxy";
	/// <summary>
	/// Fetched once in the constructor and shared by every request this proxy sends.
	/// </summary>
	IConnection con;

	public PackProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50100301", rGetPackInfo);
		MsgUtil.addEventListener("50100302", rGetPackCellOpenInfo);
		MsgUtil.addEventListener("50100303", rOpenPackCell);
		MsgUtil.addEventListener("50100304", rPackSort);
		MsgUtil.addEventListener("80100301", aUpdatePackItem);
	}

	public void sGetPackInfo(int packType)
	{
		Proto10100301 msg = new Proto10100301();
		msg.pack_type = packType;
		con.sendMsg<Proto10100301>(msg);
	}

	private void rGetPackInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50100301 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100301)) as Proto50100301;
		// Pack type 1 goes to the worn-equipment data item by item and sends no notification; any
		// other type replaces the whole cell list and its open count.
		if (msg.pack_type == 1)
		{
			// 身上的装备
			foreach (PackUpdateVO u in toUpdateList(msg.pack_type, msg.item_list))
				PlayerInfoUtil.setEquipInfo(u);
			return;
		}
		PackListUtil.getInstance().setDataProvides(msg.open_count, toUpdateList(msg.pack_type, msg.item_list));
		SendNotification("rGetPackInfo");
	}

	// 格子开启信息;fromClick 为玩家点了未开启的格子
	private bool fromClick;

	/// <summary>
	/// The reply carries no such flag, so fromClick is stored before sending and
	/// rGetPackCellOpenInfo copies whatever value the latest call stored.
	/// </summary>
	public void sGetPackCellOpenInfo(Hashtable data)
	{
		fromClick = (bool)data["fromClick"];
		Proto10100302 msg = new Proto10100302();
		msg.pack_type = (int)data["packType"];
		msg.index = (int)data["index"];
		con.sendMsg<Proto10100302>(msg);
	}

	private void rGetPackCellOpenInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50100302 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100302)) as Proto50100302;
		// Repacks the reply into a Hashtable with the keys the listening view reads, adding back
		// the stored fromClick.
		Hashtable info = new Hashtable();
		info["index"] = msg.index;
		info["goldCost"] = msg.gold_cost;
		info["leftTime"] = msg.left_time;
		info["totalTime"] = msg.total_time;
		info["addexp"] = msg.add_exp;
		info["fromClick"] = fromClick;
		SendNotification("rGetPackCellOpenInfo", info);
	}

	public void sOpenPackCell(Hashtable data)
	{
		Proto10100303 msg = new Proto10100303();
		msg.pack_type = (int)data["packType"];
		msg.index = (int)data["index"];
		con.sendMsg<Proto10100303>(msg);
	}

	private void rOpenPackCell(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50100303 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100303)) as Proto50100303;
		// Only the open count is updated; the item list in PackListUtil is left as it was.
		PackListUtil.getInstance().packCounts = msg.open_count;
		SendNotification("rOpenPackCell");
	}

	public void sPackSort(int packType)
	{
		Proto10100304 msg = new Proto10100304();
		msg.pack_type = packType;
		con.sendMsg<Proto10100304>(msg);
	}

	private void rPackSort(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50100304 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100304)) as Proto50100304;
		PackListUtil.getInstance().setDataProvides(msg.open_count, toUpdateList(msg.pack_type, msg.item_list));
		SendNotification("rPackSort");
	}

	/// <summary>
	/// Use, sell and drop all read packType, index and count as boxed ints; a missing key or a
	/// value of another type makes the cast throw.
	/// </summary>
	public void sUsePackItem(Hashtable data)
	{
		Proto10100305 msg = new Proto10100305();
		msg.pack_type = (int)data["packType"];
		msg.index = (int)data["index"];
		msg.count = (int)data["count"];
		con.sendMsg<Proto10100305>(msg);
	}

	public void sSellItem(Hashtable data)
	{
		Proto10100306 msg = new Proto10100306();
		msg.pack_type = (int)data["packType"];
		msg.index = (int)data["index"];
		msg.count = (int)data["count"];
		con.sendMsg<Proto10100306>(msg);
	}

	public void sDropPackItem(Hashtable data)
	{
		Proto10100307 msg = new Proto10100307();
		msg.pack_type = (int)data["packType"];
		msg.index = (int)data["index"];
		msg.count = (int)data["count"];
		con.sendMsg<Proto10100307>(msg);
	}

	// 批量出售:选中的格子逐个出售,格子由推送刷新
	public void sSaleAllItem()
	{
		// Sends one sell request per selected item, always with pack type 2, then empties the
		// selection; the cells themselves change only when the push arrives.
		foreach (IToolVO vo in PackUtil.getInstance().allSaleList.Values)
		{
			Proto10100306 msg = new Proto10100306();
			msg.pack_type = 2;
			msg.index = vo.index;
			msg.count = vo.counts;
			con.sendMsg<Proto10100306>(msg);
		}
		PackUtil.getInstance().allSaleList.Clear();
		SendNotification("onBagSelected", -1);
	}

	// 卸下身上的装备:身上与背包的格子由推送刷新
	public void sGetoffEquip(Hashtable data)
	{
		Proto10100308 msg = new Proto10100308();
		msg.pack_type = (int)data["packType"];
		msg.index = (int)data["index"];
		// The id arrives as a string and is parsed here; a non-numeric string makes int.Parse
		// throw.
		msg.id = int.Parse((string)data["id"]);
		con.sendMsg<Proto10100308>(msg);
	}

	// 背包格子变化:新增与数量变化为ADD,删除为DEL(带上格子原来的物品和数量)
	private void aUpdatePackItem(object evt)
	{
		Proto80100301 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80100301)) as Proto80100301;
		if (msg.pack_type == 1)
		{
			// 身上的装备换了(升级、升橙后)
			foreach (ProtoPackUpdate u in msg.update_list)
			{
				// Action 2 removes the worn item at that index from both equipment maps; any other
				// action sets it.
				if (u.action == 2)
				{
					// 卸下
					PlayerInfoUtil.equipList.Remove(u.item.index);
					PlayerData.getInstance().data.equipList.Remove(u.item.index);
				}
				else
					PlayerInfoUtil.setEquipInfo(toUpdateVO(msg.pack_type, u.item));
			}
			return;
		}
		if (msg.pack_type == 7)
		{
			// 身上的坐骑装备穿上、卸下
			List<ProtoItem> on = new List<ProtoItem>();
			List<ProtoDelItem> off = new List<ProtoDelItem>();
			// Items are split by action before either util is called, so all removals run before
			// all put-ons.
			foreach (ProtoPackUpdate u in msg.update_list)
			{
				if (u.action == 2)
					off.Add(new ProtoDelItem { del_index = u.item.index });
				else
					on.Add(u.item);
			}
			if (off.Count > 0) MountEquipUtil.getOffMountEquip(off);
			if (on.Count > 0) MountEquipUtil.putOnMountEquip(on);
			return;
		}
		if (msg.pack_type != 2)
			return;
		UpdateVO add = new UpdateVO(UpdateConfig.ADD);
		UpdateVO del = new UpdateVO(UpdateConfig.DEL);
		foreach (ProtoPackUpdate u in msg.update_list)
		{
			PackUpdateVO vo = toUpdateVO(msg.pack_type, u.item);
			if (u.action == 2)
			{
				// The DEL entry takes its id and count from the cell as the client still holds it,
				// and a cell the client does not have is skipped; e.g. cell 5 holding 3 of item
				// 1001 gives a DEL entry with id 1001 and count 3.
				IToolVO old = PackListUtil.getInstance().getData(vo.index);
				if (old == null)
					continue;
				vo.id = old.id;
				vo.count = old.counts;
				del.uList.Add(vo);
			}
			else
				add.uList.Add(vo);
		}
		// Deletions are applied and announced before additions, and an empty batch sends nothing;
		// e.g. two removed cells and one new give a DEL with count 2, then an ADD with count 1.
		foreach (UpdateVO vo in new UpdateVO[] { del, add })
		{
			if (vo.uList.Count == 0)
				continue;
			vo.source = msg.pack_type;
			vo.count = vo.uList.Count;
			PackListUtil.getInstance().update(vo);
			SendNotification("RefreshPackItem", vo);
		}
	}

	// 服务器的物品 -> 格子更新(仓库也用)
	public static List<PackUpdateVO> toUpdateList(int packType, List<ProtoItem> items)
	{
		List<PackUpdateVO> list = new List<PackUpdateVO>();
		foreach (ProtoItem item in items)
			list.Add(toUpdateVO(packType, item));
		return list;
	}

	public static PackUpdateVO toUpdateVO(int packType, ProtoItem item)
	{
		PackUpdateVO vo = new PackUpdateVO(packType, item.index, item.id.ToString(), item.amount, item.bind);
		if (item.equipment != null)
		{
			// 装备的强化、洗练、镶嵌
			EquipVO equip = new EquipVO();
			// Wash and super data are filled into a throwaway EquipVO by PackUtil and copied over,
			// while refine level, luck and jewels come straight from the proto.
			PackUtil.SetEquipWashInfo(equip, item.equipment);
			vo.equipData = new PackEquipUpdateVO();
			vo.equipData.intensity_level = item.equipment.refine_level;
			vo.equipData.luckValue = item.equipment.luck_value;
			vo.equipData.jewel_list = item.equipment.jewel_lists;
			vo.equipData.specialJewel = item.equipment.special_jewels;
			vo.equipData.washInfo = equip.washInfo;
			vo.equipData.superInfo = equip.superInfo;
		}
		return vo;
	}
}
