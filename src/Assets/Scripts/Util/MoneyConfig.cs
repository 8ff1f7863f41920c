using AssemblyCSharp;

/// <summary>
/// 货币类型
/// </summary>
public class MoneyConfig
{
	public const int GOLD = 1;
	public const int BIND_GOLD = 2;
	public const int COPPER = 3;
	public const int BIND_COPPER = 4;
	public const int REPUTATION = 5;
	public const int FACTION_MONEY = 6;
	public const int PACKAGE_ITME = 7;

	// 货币类型 -> 名字
	public static string[] MONEY_TYPE_ARR = { "", "元宝", "绑定元宝", "铜钱", "绑定铜钱", "声望", "仙盟贡献", "物品" };

	/// <summary>
	/// 金额文字;checkEnough 时角色的钱不够标红、够标绿。type:3 元宝,4 铜钱(绑定的与不绑定的合计)
	/// </summary>
	public static string makeMoneyString(int num, int type, bool checkEnough = false)
	{
		if (!checkEnough)
			return num.ToString();
		MoneyVO money = PlayerData.getInstance().data.moneyData;
		int has = type == 3 ? money.gold : money.copper + money.bind_coppper;
		return FontConfig.makeColorStr(num.ToString(), has >= num ? "00ff00" : "ff0000");
	}

	/// <summary>
	/// 角色的这种货币够不够price
	/// </summary>
	public static bool isEnoughMoney(int price, int type)
	{
		MoneyVO money = PlayerData.getInstance().data.moneyData;
		switch (type)
		{
			case GOLD: return money.gold >= price;
			case BIND_GOLD: return money.bind_gold >= price;
			case COPPER: return money.copper >= price;
			case BIND_COPPER: return money.bind_coppper >= price;
			default: return false;
		}
	}
}
