/// <summary>
/// AI 副本的信息面板
/// </summary>
public class AIFubenInfoPanel : FubenInfoPanel
{
	public static AIFubenInfoPanel instance;

	/// <summary>
	/// Each new panel overwrites instance, and OnDestroy sets it back to null.
	/// </summary>
	public AIFubenInfoPanel()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
