using AssemblyCSharp;

/// <summary>
/// 货币类型
/// </summary>
public class MoneyConfig
{
	// 货币类型与图标 money_<类型> 一致: 0 绑定铜钱, 1 铜钱, 2 绑定元宝, 3 元宝; 仙盟商店的兑换方式另有 4 仙盟贡献, 5 物品
	public const int FACTION_MONEY = 4;
	public const int PACKAGE_ITME = 5;

	// 货币类型 -> 名字
	public static string[] MONEY_TYPE_ARR = { "绑定铜钱", "铜钱", "绑定元宝", "元宝", "仙盟贡献", "物品" };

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
			case 0: return money.bind_coppper >= price;
			case 1: return money.copper >= price;
			case 2: return money.bind_gold >= price;
			case 3: return money.gold >= price;
			default: return false;
		}
	}
}
