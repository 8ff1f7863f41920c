/*
 * Sends the VIP requests on the default connection and turns each reply into shared state plus a
 * notification. The info reply fills the shared VipDataCenter.vipInfo and the player's vipType,
 * then sends "rVipInfo" and the fashion list. A card-use reply marks isBuyVip and asks for the
 * info again. The gift request remembers its type in giftType because the gift reply's body is
 * never read.
 */
using System.Collections;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// vip系统:vip信息(礼包、已购买的vip时装)、领取礼包、vip卡价格与购买、使用vip时装
/// </summary>
public class VipProxy : Proxy
{
	public static string NAME = "VipProxy";
	IConnection con;
	/// <summary>
	/// Set by sGetlift and read by rGetGift; only the most recently requested type is kept.
	/// </summary>
	private int giftType;

	public VipProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50100901", rVipInfo);
		MsgUtil.addEventListener("50100902", rGetGift);
		MsgUtil.addEventListener("50100903", rUseVipCard);
		MsgUtil.addEventListener("50100904", rUseFashion);
		MsgUtil.addEventListener("50100905", rGetVipPrice);
	}

	public void sVipInfo()
	{
		con.sendMsg(new BaseCmd(10100901));
	}

	private void rVipInfo(object evt)
	{
		// On error nothing is written and no notification is sent.
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50100901 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100901)) as Proto50100901;
		VipInfoVO vo = VipDataCenter.vipInfo;
		vo.vipType = msg.vip_type;
		vo.leftTimes = msg.left_times;
		vo.isHaveGift = msg.is_have_gift;
		vo.need_gold = msg.need_gold;
		vo.gold = msg.gold;
		vo.vip_gift = msg.vip_gift;
		// The VIP type is also copied into the player's data, so code reading PlayerData sees the
		// same level.
		PlayerData.getInstance().data.vipType = msg.vip_type;
		SendNotification("rVipInfo");
		// The fashion list is the notification body; VipWindow.rGetFashion expects it as a
		// List<ProtoPairObj>.
		SendNotification("rGetFashion", msg.fashion_list);
	}

	public void sGetlift(int vipType)
	{
		giftType = vipType;
		Proto10100902 msg = new Proto10100902();
		msg.vip_type = vipType;
		con.sendMsg<Proto10100902>(msg);
	}

	// 领取成功:这一级的礼包不能再领;失败:按钮恢复
	private void rGetGift(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
		{
			SendNotification("rGetGiftsError");
			return;
		}
		// Every gift whose vip_type matches the remembered type is marked as taken by setting
		// isHasGift to 0.
		foreach (ProtoVipGift gift in VipDataCenter.vipInfo.vip_gift)
		{
			if (gift.vip_type == giftType)
				gift.isHasGift = 0;
		}
		SendNotification("rGetGifts");
	}

	public void sUseVipCard(int itemId)
	{
		Proto10100903 msg = new Proto10100903();
		msg.item_id = itemId;
		con.sendMsg<Proto10100903>(msg);
	}

	// 买到vip卡后重新取vip信息
	private void rUseVipCard(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		VipDataCenter.isBuyVip = true;
		SendNotification("rBuyVipCard");
		sVipInfo();
	}

	public void sUseFashion(int vipType)
	{
		Proto10100904 msg = new Proto10100904();
		msg.vip_type = vipType;
		con.sendMsg<Proto10100904>(msg);
	}

	private void rUseFashion(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
		{
			// A failed use resets the shared useFashionType to -1 and sends no notification.
			VipDataCenter.useFashionType = -1;
			return;
		}
		SendNotification("rUseFashion");
	}

	public void sGetVipPrice(int itemId)
	{
		Proto10100905 msg = new Proto10100905();
		msg.item_id = itemId;
		con.sendMsg<Proto10100905>(msg);
	}

	private void rGetVipPrice(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50100905 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100905)) as Proto50100905;
		// The reply is repacked into a Hashtable with item_id, vip_type and price;
		// VipWindow.buyHandler reads item_id and price from it.
		Hashtable data = new Hashtable();
		data["item_id"] = msg.item_id;
		data["vip_type"] = msg.vip_type;
		data["price"] = msg.price;
		SendNotification("rGetVipPrice", data);
	}
}
