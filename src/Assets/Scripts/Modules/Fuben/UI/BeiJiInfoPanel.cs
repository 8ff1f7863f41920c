/// <summary>
/// BeiJi 副本的信息面板
/// </summary>
public class BeiJiInfoPanel : FubenInfoPanel
{
	public static BeiJiInfoPanel instance;

	/// <summary>
	/// Every construction replaces instance, and destroying a panel nulls it.
	/// </summary>
	public BeiJiInfoPanel()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
