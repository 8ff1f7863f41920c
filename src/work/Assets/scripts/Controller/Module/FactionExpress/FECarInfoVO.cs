/// <summary>
/// Car map entry: type, id, world x/y and faction name.
/// </summary>
public class FECarInfoVO
{

	public int type;
	public long id;
	public int x;
	public int y;
	public string name;

}
