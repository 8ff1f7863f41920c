namespace AssemblyCSharp
{
	/// <summary>
	/// 角色工具
	/// </summary>
	public class AnUtil
	{
		/// <summary>
		/// 职业、性别对应的人物模型资源名，如 1 职业 1 性别为 10001
		/// </summary>
		public static string getUserCId(int career, int gender)
		{
			return career + "000" + gender;
		}
	}
}
