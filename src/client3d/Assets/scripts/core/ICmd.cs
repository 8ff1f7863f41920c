namespace AssemblyCSharp
{
	/// <summary>
	/// 无消息体的命令:只有类型id(见BaseCmd)
	/// </summary>
	public interface ICmd
	{
		void setTypeId(int id);
		int getTypeId();
	}
}
