/// <summary>
/// 太虚副本的信息面板
/// </summary>
public class TaiXuInfoPanel : FubenInfoPanel
{
	public static TaiXuInfoPanel instance;

	/// <summary>
	/// Each constructed panel becomes instance, and destruction resets it to null.
	/// </summary>
	public TaiXuInfoPanel()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
