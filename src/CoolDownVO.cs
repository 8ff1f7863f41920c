/// <summary>
/// 物品冷却
/// </summary>
public class CoolDownVO
{
	public string id;
	/// <summary>
	/// Percent elapsed. Only values 0 to 99 are stored, because any other value clears the entry.
	/// </summary>
	public int percent;
	/// <summary>
	/// Holds whatever setCellCoolDown passes as remainTime.
	/// </summary>
	public int elapsedTime;
	public int totalTime;
}
