/// <summary>
/// 小地图上的商车图标：商车、起点NPC、终点NPC
/// </summary>
public enum FECarMapIconType
{
	CAR,
	NPC_1,
	NPC_2
}
