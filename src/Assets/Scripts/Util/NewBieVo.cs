namespace AssemblyCSharp
{
	/// <summary>
	/// 新手引导的指示箭头:相对目标的偏移
	/// </summary>
	public class NewBieVo
	{
		public float x;
		public float y;
	}
}
