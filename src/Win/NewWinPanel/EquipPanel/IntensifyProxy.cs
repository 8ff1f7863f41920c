/*
 * Sends equipment-intensify requests on the "default" connection. The two matching replies, heard
 * through MsgUtil listeners set in the constructor, are turned into Hashtable notifications for
 * IntensifyMediator. Each request reads its slot from a Hashtable body keyed id, packType and
 * index, and the intensify request also reads three flags. A reply with a nonzero error code is
 * dropped without notifying anyone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// 装备强化:强化信息(进度、消耗)与强化
/// </summary>
public class IntensifyProxy : Proxy
{
	public const string NAME = "IntensifyProxy";

	IConnection con;
	public IntensifyProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51400601", rGetIntensifyEquipInfo);
		MsgUtil.addEventListener("51400602", rIntensifyEquip);
	}

	public void sGetIntensifyEquipInfo(object body)
	{
		Hashtable ht = body as Hashtable;
		Proto11400601 proto = new Proto11400601();
		// Convert.ToInt32 turns a missing key (null) into 0, so an absent field is sent as 0
		// instead of failing.
		proto.item_id = Convert.ToInt32(ht["id"]);
		proto.pkg_type = Convert.ToInt32(ht["packType"]);
		proto.pkg_index = Convert.ToInt32(ht["index"]);
		con.sendMsg<Proto11400601>(proto);
	}

	private void rGetIntensifyEquipInfo(object evt)
	{
		ByteCode bc = evt as ByteCode;
		if (bc.getErrorCode() != 0)
			return;
		Proto51400601 proto = MsgUtil.unSerialize(bc.getBody(), typeof(Proto51400601)) as Proto51400601;
		Hashtable ht = new Hashtable();
		ht["intensifyValue"] = proto.intensify_value;
		ht["costGold"] = proto.cost_gold;
		ht["costCopper"] = proto.cost_copper;
		List<Hashtable> costItem = new List<Hashtable>();
		// Cost pairs are copied into Hashtables keyed id and count; no costs gives an empty list,
		// not null.
		foreach (ProtoPairObj obj in proto.cost_item)
		{
			Hashtable item = new Hashtable();
			item["id"] = obj.obj_id;
			item["count"] = obj.obj_value;
			costItem.Add(item);
		}
		ht["costItem"] = costItem;
		ht["costCopperToGold"] = proto.cost_copper_to_gold;
		ht["allGold"] = proto.all_gold;
		SendNotification("rGetIntensifyEquipInfo", ht);
	}

	public void sIntensifyEquip(object body)
	{
		Hashtable ht = body as Hashtable;
		Proto11400602 proto = new Proto11400602();
		proto.item_id = Convert.ToInt32(ht["id"]);
		proto.pkg_type = Convert.ToInt32(ht["packType"]);
		proto.pkg_index = Convert.ToInt32(ht["index"]);
		// Flags may be bools or ints in the body; true converts to 1, and false or a missing key
		// converts to 0.
		proto.auto_use = Convert.ToInt32(ht["autoUse"]);
		proto.one_key = Convert.ToInt32(ht["onekey"]);
		proto.use_perfect = Convert.ToInt32(ht["usePerfect"]);
		con.sendMsg<Proto11400602>(proto);
	}

	private void rIntensifyEquip(object evt)
	{
		ByteCode bc = evt as ByteCode;
		if (bc.getErrorCode() != 0)
			return;
		Proto51400602 proto = MsgUtil.unSerialize(bc.getBody(), typeof(Proto51400602)) as Proto51400602;
		Hashtable ht = new Hashtable();
		// Package type and index come from the reply, identifying which slot the server
		// intensified.
		ht["packType"] = proto.pkg_type;
		ht["index"] = proto.pkg_index;
		ht["intensifyValue"] = proto.intensify_value;
		ht["isUpgrade"] = proto.is_upgrade;
		SendNotification("rIntensifyEquip", ht);
	}
}
