namespace AssemblyCSharp
{
	/// <summary>
	/// 场景里宠物的数据:资质和成长等级决定名字颜色和称号
	/// </summary>
	public class PetData : AnData
	{
		public int ability;			//资质
		/// <summary>
		/// The class comment says this works with ability to pick the name colour and title.
		/// </summary>
		public int growth_lvl;		//成长等级
	}
}
