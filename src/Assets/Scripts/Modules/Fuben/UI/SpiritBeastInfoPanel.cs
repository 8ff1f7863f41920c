/// <summary>
/// 灵兽副本的信息面板
/// </summary>
public class SpiritBeastInfoPanel : FubenInfoPanel
{
	public static SpiritBeastInfoPanel instance;

	/// <summary>
	/// Construction stores this panel in instance, and OnDestroy clears it again.
	/// </summary>
	public SpiritBeastInfoPanel()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
