/// <summary>
/// 窗口左侧分页按钮组(ButtonList)的类型
/// </summary>
public class ButtonListConst
{
	public const int PACK = (int)ButtonList.ListType.PACK;
}
