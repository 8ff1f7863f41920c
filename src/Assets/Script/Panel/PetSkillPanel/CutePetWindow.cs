/// <summary>
/// 宠物窗口:打开时记下关闭按钮(新手引导指向它)
/// </summary>
public class CutePetWindow : Window
{
	public static Button closeButton;

	protected override void OnStart()
	{
		closeButton = btnClose;
	}
}
