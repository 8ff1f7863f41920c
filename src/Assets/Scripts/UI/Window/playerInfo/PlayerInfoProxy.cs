/*
 * Keeps PlayerData in step with the server: the 50100157 reply to sSlaughter and the 80100007 and
 * 80100008 pushes each write their fields into PlayerData, then send one notification.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 人物窗口:打开时向服务器要自己的杀戮值和属性,记到 PlayerData;
/// 服务器推来的钱(80100007,窗口听 "UpdateMoney")与经验、等级(80100008,主界面听 "updateExp",带原来的等级)也记到 PlayerData
/// </summary>
public class PlayerInfoProxy : Proxy
{
	public static string NAME = "PlayerInfoProxy";

	public PlayerInfoProxy() : base(NAME)
	{
		MsgUtil.addEventListener("50100157", rSlaughter);
		MsgUtil.addEventListener("80100007", onMoney);
		MsgUtil.addEventListener("80100008", onExp);
	}

	public void sSlaughter()
	{
		// The request is a bare command with no body.
		ConnectionManager.getConnection("default").sendMsg(new BaseCmd(10100157));
	}

	private void rSlaughter(object evt)
	{
		// An error reply changes nothing and sends no "rSlaughter".
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50100157 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100157)) as Proto50100157;
		RoleData data = PlayerData.getInstance().data;
		data.killValue = msg.killing_value;
		data.hp = msg.hp;
		data.maxHp = msg.max_hp;
		data.mp = msg.mp;
		data.maxMp = msg.max_mp;
		data.exp = msg.exp;
		data.attack_lower = msg.attack_lower;
		data.attack_upper = msg.attack_upper;
		data.defence_lower = msg.defence_lower;
		data.defence_upper = msg.defence_upper;
		data.hit = msg.hit;
		data.dodge = msg.dodge;
		data.crit = msg.crit;
		data.toughness = msg.toughness;
		data.lucky = msg.lucky;
		SendNotification("rSlaughter");
	}

	private void onMoney(object evt)
	{
		Proto80100007 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80100007)) as Proto80100007;
		MoneyVO money = PlayerData.getInstance().data.moneyData;
		// All four money fields are replaced together before "UpdateMoney" is sent.
		money.gold = msg.gold;
		money.bind_gold = msg.bind_gold;
		money.copper = msg.copper;
		money.bind_coppper = msg.bind_copper;
		SendNotification("UpdateMoney");
	}

	private void onExp(object evt)
	{
		Proto80100008 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80100008)) as Proto80100008;
		RoleData data = PlayerData.getInstance().data;
		// The level is read before it is overwritten so listeners of "updateExp" can compare; e.g.
		// going from 9 to 10 sends 9 while data.lvl already holds 10.
		int oldLvl = data.lvl;
		data.exp = msg.exp;
		data.lvl = msg.lvl;
		SendNotification("updateExp", oldLvl);
	}
}
