/// <summary>
/// 分页按钮组(ButtonList)的页:锻造
/// </summary>
public class HELP_PAGE
{
	public const int EQUIP_UPGRADE = 7;
}
