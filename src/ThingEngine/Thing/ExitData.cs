/// <summary>
/// 传送点的数据:传送到的场景
/// </summary>
public class ExitData : ThingData
{
	public int sceneId;
}
