/// <summary>
/// "hideAllMainPanel" 的参数:显示主界面(1)或全部隐藏(2)
/// </summary>
public class HideMainPanelType
{
	public const int TYPE_SHOW = 1;
	public const int TYPE_ALL = 2;
}
