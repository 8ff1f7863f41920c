/// <summary>
/// 天地宝库窗口底部自己的排行
/// </summary>
public class FactionFightingItemCell : FactionFightingPersonListItem
{
	/// <summary>
	/// Public, and hides rather than overrides the inherited setData; passes the value to setValue.
	/// </summary>
	public new void setData(object v)
	{
		setValue(v);
	}
}
