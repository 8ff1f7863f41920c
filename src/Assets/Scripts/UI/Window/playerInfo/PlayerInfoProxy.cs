using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 人物窗口:打开时向服务器要自己的杀戮值和属性,记到 PlayerData
/// </summary>
public class PlayerInfoProxy : Proxy
{
	public static string NAME = "PlayerInfoProxy";

	public PlayerInfoProxy() : base(NAME)
	{
		MsgUtil.addEventListener("50100157", rSlaughter);
	}

	public void sSlaughter()
	{
		ConnectionManager.getConnection("default").sendMsg(new BaseCmd(10100157));
	}

	private void rSlaughter(object evt)
	{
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
}
