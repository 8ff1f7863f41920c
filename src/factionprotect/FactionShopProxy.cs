/*
 * Wraps the faction shop's server calls: sGetFactionShopInfo and sExchangeFactionShop send
 * requests, and replies are handled only on error code zero. An info reply sets the shared
 * FactionUtil.currentDonate and is sent on as a Hashtable notification. An exchange reply requests
 * fresh info for the remembered type.
 */
using System.Collections;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 帮派商店:已购数量、帮贡与兑换
/// </summary>
public class FactionShopProxy : Proxy
{
	public const string NAME = "FactionShopProxy";
	IConnection con;
	/// <summary>
	/// Type of the last exchange sent, reused to refresh that shop page when the reply arrives.
	/// </summary>
	private int exchangeType;

	public FactionShopProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50100640", rGetFactionShopInfo);
		MsgUtil.addEventListener("50100641", rExchangeFactionShop);
	}

	public void sGetFactionShopInfo(int type)
	{
		Proto10100640 msg = new Proto10100640();
		msg.type = type;
		con.sendMsg<Proto10100640>(msg);
	}

	private void rGetFactionShopInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
		{
			Proto50100640 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100640)) as Proto50100640;
			FactionUtil.currentDonate = msg.contribution;
			Hashtable data = new Hashtable();
			data["type"] = msg.type;
			data["currentContri"] = msg.contribution;
			data["list"] = msg.buy_set;
			SendNotification("rGetFactionShopInfo", data);
		}
	}

	public void sExchangeFactionShop(Hashtable ht)
	{
		Proto10100641 msg = new Proto10100641();
		// ht must hold boxed ints under type, id and count, or these casts throw.
		msg.type = (int)ht["type"];
		msg.item_id = (int)ht["id"];
		msg.count = (int)ht["count"];
		exchangeType = msg.type;
		con.sendMsg<Proto10100641>(msg);
	}

	// 兑换成功后重新取已购数量和帮贡
	private void rExchangeFactionShop(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
		{
			sGetFactionShopInfo(exchangeType);
		}
	}
}
