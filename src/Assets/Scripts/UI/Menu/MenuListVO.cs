/// <summary>
/// 人物弹出菜单的对象:点到的人物
/// </summary>
public class MenuListVO
{
	public long roleID;
	/// <summary>
	/// Starts as an empty string, so an unset name is never null.
	/// </summary>
	public string roleName = "";
	public int roleLevel;
	public int type;
}
