/// <summary>
/// 装备品质(color)
/// </summary>
public enum EquipColor
{
	WHITE = 1,
	BLUE = 3,
	PURPLE = 4,
	ORANGE = 5,
	RED = 6
}
