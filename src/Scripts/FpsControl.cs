/// <summary>
/// 帧率控制：isAutoCheckScene 为真时按场景自动调帧率，剧情副本里关掉
/// </summary>
public class FpsControl
{
	public static bool isAutoCheckScene = true;
}
