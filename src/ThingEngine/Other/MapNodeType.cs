/// <summary>
/// 地图格子的值:小于 WALK_MIN_VALUE 的不可走
/// </summary>
public class MapNodeType
{
	public const int WALK_MIN_VALUE = 1;
}
