namespace AssemblyCSharp
{
	/// <summary>
	/// 场景里活动物件（特效）的数据
	/// </summary>
	public class ActivityData
	{
		public long roleId;
		public int kind;
		public string category;
		public string srcCid;
		public int px;
		public int py;
		public object activityData;		//活动自带的数据
	}
}
