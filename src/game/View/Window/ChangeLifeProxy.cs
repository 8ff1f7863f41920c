/*
 * Sends change-life and exchange requests on the default connection. Each of the five reply
 * messages is turned into a notification through reply, named for the request it answers.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 渡劫(转生):渡劫信息、渡劫;修为兑换:兑换信息、经验换修为、买修为丹
/// </summary>
public class ChangeLifeProxy : Proxy
{
	public static string NAME = "ChangeLifeProxy";
	IConnection con;

	public ChangeLifeProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51402701", evt => reply(evt, typeof(Proto51402701), "rEnterChangeLife"));
		MsgUtil.addEventListener("51402702", evt => reply(evt, typeof(Proto51402702), "rDoChangeLife"));
		MsgUtil.addEventListener("51402703", evt => reply(evt, typeof(Proto51402703), "rDoExchange"));
		MsgUtil.addEventListener("51402704", evt => reply(evt, typeof(Proto51402704), "rEnterExchange"));
		MsgUtil.addEventListener("51402705", evt => reply(evt, typeof(Proto51402705), "rQuickBuy"));
	}

	public void send(int typeId)
	{
		// Built from the type id alone, so these four requests carry no fields.
		con.sendMsg(new BaseCmd(typeId));
	}

	public void sQuickBuy(int itemId)
	{
		Proto11402705 msg = new Proto11402705();
		msg.item_id = itemId;
		con.sendMsg<Proto11402705>(msg);
	}

	private void reply(object evt, System.Type type, string name)
	{
		// Failed replies are dropped with no notification; successful bodies go out as the
		// deserialized object of the given type.
		if (((ByteCode)evt).getErrorCode() == 0)
			SendNotification(name, MsgUtil.unSerialize(((ByteCode)evt).getBody(), type));
	}
}
