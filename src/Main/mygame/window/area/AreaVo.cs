namespace AssemblyCSharp
{
	/// <summary>
	/// 竞技场上的一个对手(isEmptyData 时为空位)
	/// </summary>
	public class AreaVo
	{
		public UsData data;
		public int rank;
		public int fighting;
		public bool isEmptyData = false;
	}
}
