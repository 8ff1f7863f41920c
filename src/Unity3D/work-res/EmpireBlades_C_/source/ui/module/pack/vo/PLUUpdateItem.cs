/// <summary>
/// Pairs a pack slot index with its new data. action selects add, update or delete using the codes
/// below.
/// </summary>
public class PLUUpdateItem
{
	public int index;
	public PackUpdateVO data;
	public int action;		//0: add 1: update 2: delete
}
