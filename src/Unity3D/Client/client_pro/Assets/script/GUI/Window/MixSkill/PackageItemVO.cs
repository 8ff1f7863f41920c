/// <summary>
/// Row data for LeftItem. ID "0" gives an empty row.
/// </summary>
public class PackageItemVO
{
	/// <summary>
	///　物品Id 
	/// </summary>
	public string ID;
	/// <summary>
	///物品数量 
	/// </summary>
	public int count;
}
