/*
 * Sends equipment wash, save and info requests on the "default" connection and turns each server
 * reply into a Hashtable notification. The reply handlers are registered in the constructor. They
 * return silently on a nonzero error code, so listeners hear nothing for a failed request. The
 * info request and its reply share infoItem and infoBatch. The reply handler reads both back from
 * these fields, so a reply is applied to the item and batch flag of the most recent sEquipWashInfo
 * call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Proto;

namespace AssemblyCSharp
{
	/// <summary>
	/// 装备洗练代理：EquipWashCommand 把洗练、保存、查询交给它
	/// </summary>
	public class EquipWashProxy : PureMVC.Patterns.Proxy
	{
		public const string NAME = "EquipWashProxy";

		private IConnection con;
		// 查询洗练信息的装备(回复的属性记到它上面)与是否为批量洗练查询
		private EquipVO infoItem;
		/// <summary>
		/// Set in sEquipWashInfo and echoed under "is_batch" in the info notification; 1 selects
		/// the batch list.
		/// </summary>
		private int infoBatch;

		public EquipWashProxy() : base(NAME)
		{
			con = ConnectionManager.getConnection("default");
			MsgUtil.addEventListener("51400605", rWashEquip);
			MsgUtil.addEventListener("51400606", rEquipWashSave);
			MsgUtil.addEventListener("51400607", rEquipWashInfo);
		}

		// 洗练(单次或批量)
		public void sWashEquip(object data)
		{
			Hashtable ht = data as Hashtable;
			Proto11400605 proto = new Proto11400605();
			// A missing key reads as null from the Hashtable, and Convert.ToInt32 turns null into
			// 0. A missing "lockList", or one that is not a List<int>, sends a null lock list.
			proto.item_id = Convert.ToInt32(ht["id"]);
			proto.pkg_type = Convert.ToInt32(ht["type"]);
			proto.pkg_index = Convert.ToInt32(ht["index"]);
			proto.is_special = Convert.ToInt32(ht["is_special"]);
			proto.is_batch = Convert.ToInt32(ht["is_batch"]);
			proto.is_auto_buy = Convert.ToInt32(ht["is_auto_buy"]);
			proto.lock_list = ht["lockList"] as List<int>;
			con.sendMsg<Proto11400605>(proto);
		}

		private void rWashEquip(object evt)
		{
			ByteCode bc = evt as ByteCode;
			if (bc.getErrorCode() != 0)
				return;
			Proto51400605 proto = MsgUtil.unSerialize(bc.getBody(), typeof(Proto51400605)) as Proto51400605;
			Hashtable ht = new Hashtable();
			ht["id"] = proto.item_id;
			ht["luck_num"] = proto.luck_num;
			ht["washResult"] = proto.wash_result;
			SendNotification("rWashEquip", ht);
		}

		// 保存洗出的属性(批量时 index 为选中的一组)
		public void sEquipWashSave(object data)
		{
			Hashtable ht = data as Hashtable;
			Proto11400606 proto = new Proto11400606();
			proto.item_id = Convert.ToInt32(ht["id"]);
			proto.pkg_type = Convert.ToInt32(ht["type"]);
			// Here "packIndex" is the bag slot and "index" is the chosen batch group, unlike
			// sWashEquip, where "index" is the bag slot.
			proto.pkg_index = Convert.ToInt32(ht["packIndex"]);
			proto.is_batch = Convert.ToInt32(ht["is_batch"]);
			proto.lock_list = ht["lockList"] as List<int>;
			proto.batch_index = Convert.ToInt32(ht["index"]);
			con.sendMsg<Proto11400606>(proto);
		}

		private void rEquipWashSave(object evt)
		{
			ByteCode bc = evt as ByteCode;
			if (bc.getErrorCode() != 0)
				return;
			Proto51400606 proto = MsgUtil.unSerialize(bc.getBody(), typeof(Proto51400606)) as Proto51400606;
			Hashtable ht = new Hashtable();
			ht["id"] = proto.item_id;
			ht["info"] = proto.info;
			SendNotification("rWashSave", ht);
		}

		// 查询装备的洗练属性
		public void sEquipWashInfo(object data)
		{
			Hashtable ht = data as Hashtable;
			infoItem = ht["item"] as EquipVO;
			Proto11400607 proto = new Proto11400607();
			// If "item" is not an EquipVO, infoItem has already been overwritten with null and
			// this line throws before anything is sent.
			proto.item_id = Convert.ToInt32(infoItem.id);
			proto.pkg_type = infoItem.packType;
			proto.pkg_index = infoItem.index;
			proto.is_batch = infoBatch = Convert.ToInt32(ht["is_batch"]);
			con.sendMsg<Proto11400607>(proto);
		}

		private void rEquipWashInfo(object evt)
		{
			ByteCode bc = evt as ByteCode;
			if (bc.getErrorCode() != 0)
				return;
			Proto51400607 proto = MsgUtil.unSerialize(bc.getBody(), typeof(Proto51400607)) as Proto51400607;
			ProtoEquip equip = new ProtoEquip();
			equip.base_polish = proto.base_polish;
			// Only base_polish is copied into a fresh ProtoEquip, which PackUtil applies to the
			// infoItem remembered from the request.
			PackUtil.SetEquipWashInfo(infoItem, equip);
			Hashtable ht = new Hashtable();
			ht["id"] = proto.item_id;
			ht["luckValue"] = proto.base_polish.process_value;
			ht["is_batch"] = infoBatch;
			// Any batch flag other than 1, for example 0, wraps the single cur_polish_info result
			// in a one-element list.
			if (infoBatch == 1)
				ht["info"] = proto.base_polish.batch_polish_info;
			else
				ht["info"] = new List<ProtoEquipPolishStruct> { proto.base_polish.cur_polish_info };
			SendNotification("rEquipWashInfo", ht);
		}
	}
}
