/*
 * Sends the two compound requests over the default connection and turns their replies into
 * notifications. The info reply goes out deserialized as Proto51401601. The compound reply is
 * repacked into a Hashtable with type, id and amount keys. A reply with a non-zero error code
 * sends nothing.
 */
using System;
using System.Collections;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// 合成:按合成类型取可合成的物品,合成物品
/// </summary>
public class CompoundProxy : Proxy
{
	public const string NAME = "CompoundProxy";

	IConnection con;
	public CompoundProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		// The reply listeners are registered here, so replies are handled only once this proxy
		// exists.
		MsgUtil.addEventListener("51401601", rGetCompoundInfo);
		MsgUtil.addEventListener("51401602", rCompoundItem);
	}

	public void sGetCompoundInfo(int type)
	{
		Proto11401601 proto = new Proto11401601();
		proto.shop_type = type;
		con.sendMsg<Proto11401601>(proto);
	}

	private void rGetCompoundInfo(object evt)
	{
		ByteCode bc = evt as ByteCode;
		if (bc.getErrorCode() == 0)
			SendNotification("rGetCompoundInfo", MsgUtil.unSerialize(bc.getBody(), typeof(Proto51401601)));
	}

	public void sCompoundItem(object body)
	{
		// body must be a Hashtable with type, id, payType and amount. Each value goes through
		// Convert.ToInt32, so a string "3" becomes 3 and a missing key becomes 0.
		Hashtable ht = body as Hashtable;
		Proto11401602 proto = new Proto11401602();
		proto.shop_type = Convert.ToInt32(ht["type"]);
		proto.item_id = Convert.ToInt32(ht["id"]);
		proto.pay_type = Convert.ToInt32(ht["payType"]);
		proto.amount = Convert.ToInt32(ht["amount"]);
		con.sendMsg<Proto11401602>(proto);
	}

	private void rCompoundItem(object evt)
	{
		ByteCode bc = evt as ByteCode;
		if (bc.getErrorCode() != 0)
			return;
		Proto51401602 proto = MsgUtil.unSerialize(bc.getBody(), typeof(Proto51401602)) as Proto51401602;
		Hashtable ht = new Hashtable();
		ht["type"] = proto.shop_type;
		ht["id"] = proto.item_id;
		ht["amount"] = proto.amount;
		SendNotification("rCompoundItem", ht);
	}
}
