/// <summary>
/// 分页按钮组(ButtonList)的页:锻造
/// </summary>
public enum AppConstant
{
	INTENSIFY_FUNC = 7
}
