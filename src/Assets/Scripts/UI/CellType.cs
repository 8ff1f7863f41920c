/// <summary>
/// 物品格子的类型(点开的物品详情按它给按钮):0 背包 8 身上的装备 12 只看 31 宠物技能书选择
/// </summary>
public class CellType
{
	public const int PACKAGE = 0;
	public const int HAVE_EQUIP = 8;
	public const int NOBORDER64 = 12;
	public const int MIX_SKILL_PANEL = 12;
	public const int MIX_PANEL = 31;
}
