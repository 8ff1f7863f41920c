/// <summary>
/// 好友
/// </summary>
public class FriendVO
{
	public string name;
}
