/// <summary>
/// 经验副本的信息面板
/// </summary>
public class ExpInfoPanel : FubenInfoPanel
{
	public static ExpInfoPanel instance;

	/// <summary>
	/// Construction stores this panel in instance, and destruction nulls it.
	/// </summary>
	public ExpInfoPanel()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
