/// <summary>
/// 显示冷却的界面:冷却进行中按id通知已过去的百分比、剩余与总时间(秒)
/// </summary>
public interface ICoolDown
{
	/// <summary>
	/// The final call for an id has percent 100 and remainTime 0.
	/// </summary>
	void notifyCooling(string id, int percent, int remainTime, int totalTime);
}
