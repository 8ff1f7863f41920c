/// <summary>
/// 四象副本的信息面板
/// </summary>
public class FourXiangInfoPanel : FubenInfoPanel
{
	public static FourXiangInfoPanel instance;

	/// <summary>
	/// Each new panel overwrites instance, and OnDestroy sets it back to null.
	/// </summary>
	public FourXiangInfoPanel()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
