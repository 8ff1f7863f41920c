/*
 * Talks to the server for equipment upgrades. The constructor takes the default connection and
 * registers handlers for both reply ids. The send methods issue the requests, and a reply with
 * error code 0 becomes a notification for the mediator. Failed replies are dropped without any
 * notification.
 */
using System;
using System.Collections;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// 装备升级:升级信息与升级
/// </summary>
public class UpgradeEquipProxy : Proxy
{
	public const string NAME = "UpgradeEquipProxy";

	IConnection con;
	public UpgradeEquipProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51400603", rGetUpgradeEquipInfo);
		MsgUtil.addEventListener("51400604", rUpgradeEquip);
	}

	public void sGetUpgradeEquipInfo()
	{
		con.sendMsg(new BaseCmd(11400603));
	}

	private void rGetUpgradeEquipInfo(object evt)
	{
		if ((evt as ByteCode).getErrorCode() == 0)
			SendNotification("rGetUpgradeEquipInfo");
	}

	public void sUpgradeEquip(object body)
	{
		Hashtable ht = body as Hashtable;
		Proto11400604 proto = new Proto11400604();
		// The body must be a Hashtable with id, packType, index and autoBuy; Convert.ToInt32 turns
		// a missing key (null) into 0 and throws on non-numeric text.
		proto.item_id = Convert.ToInt32(ht["id"]);
		proto.pkg_type = Convert.ToInt32(ht["packType"]);
		proto.pkg_index = Convert.ToInt32(ht["index"]);
		proto.auto_buy = Convert.ToInt32(ht["autoBuy"]);
		con.sendMsg<Proto11400604>(proto);
	}

	private void rUpgradeEquip(object evt)
	{
		ByteCode bc = evt as ByteCode;
		if (bc.getErrorCode() != 0)
			return;
		Proto51400604 proto = MsgUtil.unSerialize(bc.getBody(), typeof(Proto51400604)) as Proto51400604;
		// The flag is set before notifying, so code reacting to rUpgradeEquip already sees it as
		// true.
		UpgradeEquipUtil.isUpgrade = true;
		SendNotification("rUpgradeEquip", proto.aim_item_id);
	}
}
