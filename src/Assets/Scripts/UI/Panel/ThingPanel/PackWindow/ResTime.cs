/// <summary>
/// 界面时间(秒):窗口打开的动画时长
/// </summary>
public class ResTime
{
	public const float UI_SHOW_TIME = AssemblyCSharp.MainWinUtil.showWinTime;
}
