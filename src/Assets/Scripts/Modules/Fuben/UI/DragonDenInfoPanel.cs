/// <summary>
/// 龙穴副本的信息面板
/// </summary>
public class DragonDenInfoPanel : FubenInfoPanel
{
	public static DragonDenInfoPanel instance;

	/// <summary>
	/// The newest panel is stored in instance, and OnDestroy resets it to null.
	/// </summary>
	public DragonDenInfoPanel()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
