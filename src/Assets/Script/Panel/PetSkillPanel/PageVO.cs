/// <summary>
/// Carries one bag cell's item id and count; id "0" marks an empty slot.
/// </summary>
public class PageVO
{
	public string ID;
	public int count;
	
	
}
