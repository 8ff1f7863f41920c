/// <summary>
/// 场景特效物件的数据：没有头像，头像面板不显示它
/// </summary>
public class ScData : ThingData
{
}
