/// <summary>
/// 新手传送的目的地:地图 id、名字、坐标
/// </summary>
public class NewBieMapVo
{
	public int mapId;
	public string mapName;
	public int x;
	public int y;
}
