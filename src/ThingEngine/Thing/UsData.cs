/// <summary>
/// 场景里玩家的数据
/// </summary>
public class UsData : ThingData
{
}
