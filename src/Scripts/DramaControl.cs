/// <summary>
/// 剧情控制：播剧情时 canMove 为假，角色不能走动
/// </summary>
public class DramaControl
{
	public static DramaControl instance = new DramaControl();

	public bool canMove = true;

	public static DramaControl getInstance()
	{
		return instance;
	}
}
