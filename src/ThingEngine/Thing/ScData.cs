/// <summary>
/// 场景物件(不是角色)的数据:选中时头像面板不显示它
/// </summary>
public class ScData : ThingData
{
}
