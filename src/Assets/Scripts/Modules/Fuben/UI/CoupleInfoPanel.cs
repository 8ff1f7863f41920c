/// <summary>
/// 情侣副本的信息面板
/// </summary>
public class CoupleInfoPanel : FubenInfoPanel
{
	public static CoupleInfoPanel instance;

	/// <summary>
	/// Each constructed panel becomes instance, and OnDestroy clears the field.
	/// </summary>
	public CoupleInfoPanel()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
