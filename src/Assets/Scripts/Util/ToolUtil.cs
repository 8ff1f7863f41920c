using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 物品显示:品质颜色、带颜色的名字、背包分类、装备部位
/// </summary>
public class ToolUtil
{
	// 装备、时装的部位
	public const int PART_WEAPON = 1;
	public const int PART_CLOTH = 2;
	// 称号的部位(主称号)
	public const int PART_TITLE = 1;

	// 名字颜色 id(98 起) -> 颜色:98 红名、99 黄名
	public static Color[] nameColor = { Color.red, Color.yellow };

	// 品质(color) -> 颜色:白、绿、蓝、紫、橙、红
	public static string[] QuasInt = { "ffffff", "ffffff", "00ff00", "00b4ff", "ff00ff", "ff9600", "ff0000" };

	// 职业 -> 名字(0 为通用)
	public static string[] career = { "通用", "战士", "法师", "射手" };
	// 部位 -> 名字
	public static string[] partLabel = { "", "武器", "衣服", "头盔", "项链", "戒指", "腰带", "护手", "鞋子", "护符", "护腿", "时装", "翅膀" };
	// 品质 -> 名字
	public static string[] colorStr = { "白", "白", "绿", "蓝", "紫", "橙", "红" };
	// 套装属性类型 -> 属性字段
	public static string[] proType = { "attack", "defence", "health" };
	// 绑定状态 -> 说明:0 未绑定 1 绑定 2 不可交易
	public static string[] BIND_TYPE_ARR = { "未绑定", "已绑定", "绑定(不可交易)" };
	// 货币类型 -> 名字
	public static string[] Money = MoneyConfig.MONEY_TYPE_ARR;

	public static string getItemNameWithColor(ToolVO vo)
	{
		return FontConfig.makeColorStr(vo.name, QuasInt[vo.color]);
	}

	/// <summary>
	/// 品质(color)的颜色
	/// </summary>
	public static Color getPropsColor(int color)
	{
		int rgb = System.Convert.ToInt32(QuasInt[Mathf.Clamp(color, 0, QuasInt.Length - 1)], 16);
		return new Color32((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb, 255);
	}

	/// <summary>
	/// 掉落物拾取时的样子(物品配置 pickUpType):0、1 为污染物(没有闪光特效)
	/// </summary>
	public static int GetItemPickUpType(string id)
	{
		return JsonUtil.getInt(PackConfig.getConfig(), id + ".pickUpType");
	}

	/// <summary>
	/// 物品在背包的分类:1装备 2其他
	/// </summary>
	public static int getItemPackType(string id)
	{
		return JsonUtil.getMiniObject(PackConfig.getConfig(), id + ".part") != null ? 1 : 2;
	}

	/// <summary>
	/// 材料文字:带品质色的名字x需要数;type 为 2 时数目写成 背包里有的/需要的;checkEnough 时数目不够标红、够标绿。label 是显示它的标签
	/// </summary>
	public static string makeMaterialString(string id, int count, UILabel label, int type = 1, bool checkEnough = false)
	{
		label.supportEncoding = true;
		PackInfoVO info = PackListUtil.getInstance().getDragInfoVO(id);
		int has = info == null ? 0 : info.counts;
		string num = type == 2 ? has + "/" + count : count.ToString();
		if (checkEnough)
			num = FontConfig.makeColorStr(num, has >= count ? "00ff00" : "ff0000");
		return getItemNameWithColor(MoreUtil.PackVo(id)) + "x" + num;
	}

	/// <summary>
	/// 背包里这种材料够不够 count 个
	/// </summary>
	public static bool isEnoughMaterial(string id, int count)
	{
		return PackListUtil.getInstance().getVoInBag(id).counts >= count;
	}

	// isEnoughMaterial 的另一个名字
	public static bool isMaterialEnough(string id, int count)
	{
		return isEnoughMaterial(id, count);
	}

	/// <summary>
	/// 背包里有没有未绑定的这种材料
	/// </summary>
	public static bool IsHasUnBindMaterial(string id)
	{
		foreach (IToolVO vo in PackListUtil.getInstance().getDataProvides().Values)
		{
			if (vo.id == id && vo.bind == (int)BindType.UN_BIND)
				return true;
		}
		return false;
	}

	/// <summary>
	/// 装备名:带品质色,强化过的带 +强化等级
	/// </summary>
	public static string getEquipItemName(EquipVO vo)
	{
		string name = vo.intensifyLevel > 0 ? vo.name + " +" + vo.intensifyLevel : vo.name;
		return FontConfig.makeColorStr(name, QuasInt[vo.color]);
	}

	/// <summary>
	/// 装备(配置)的部位、职业
	/// </summary>
	public static int getEquipsPart(string id)
	{
		return JsonUtil.getInt(PackConfig.getConfig(), id + ".part");
	}

	public static int getEquipCareer(string id)
	{
		return JsonUtil.getInt(PackConfig.getConfig(), id + ".career");
	}

	/// <summary>
	/// 时装是衣服(部位2)还是武器
	/// </summary>
	public static bool getCloseORweaponByID(string id)
	{
		return getEquipsPart(id) == PART_CLOTH;
	}

	/// <summary>
	/// 是不是坐骑装备(物品 id 以 105 开头)
	/// </summary>
	public static bool isMountEquip(string id)
	{
		return id != null && id.StartsWith("105");
	}

	/// <summary>
	/// 能否存入军团仓库:装备(不含时装、坐骑装备)
	/// </summary>
	public static bool canPutInFactionWarehouse(string id)
	{
		return getItemPackType(id) == 1 && !isFashionOrNot(id) && !isMountEquip(id);
	}

	/// <summary>
	/// 是不是时装(物品 id 以 103 开头)
	/// </summary>
	public static bool isFashionOrNot(string id)
	{
		return id != null && id.StartsWith("103");
	}
}
