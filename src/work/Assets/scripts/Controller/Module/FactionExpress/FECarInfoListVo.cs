/// <summary>
/// Rank list row: rank, faction name, resource value, league id, pixel position.
/// </summary>
class FECarInfoListVO
{

	public int item_rank;
	public string item_name;
	//资源值
	public int item_resource;
	public long league_id;
	public int pixel_x;
	public int pixel_y;

}
