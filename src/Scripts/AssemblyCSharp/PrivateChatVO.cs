namespace AssemblyCSharp
{
	/// <summary>
	/// 私聊的对象
	/// </summary>
	public class PrivateChatVO
	{
		public string roleID;
		public string roleName;
	}
}
