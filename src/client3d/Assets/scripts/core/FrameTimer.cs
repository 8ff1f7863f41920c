/// <summary>
/// 按帧计时(FrameTimerManager.getInstance)的常用帧数
/// </summary>
public class FrameTimer
{
	// 每秒的帧数:按秒刷新的倒计时每隔这么多帧回调一次
	public const int DEFAULT_FRAME_RATE = 30;
}
