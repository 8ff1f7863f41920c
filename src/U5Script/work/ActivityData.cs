namespace AssemblyCSharp
{
	/// <summary>
	/// 场景里活动物件（特效）的数据
	/// </summary>
	public class ActivityData : ThingData
	{
		public object activityData;		//活动自带的数据
	}
}
