namespace AssemblyCSharp
{
	/// <summary>
	/// 场景里物体的种类
	/// </summary>
	public class AnKind
	{
		public const int USER = 1;				//玩家
		public const int MONSTER = 2;			//怪物
		public const int NPC = 3;				//NPC
		public const int ACTIVITY_THING = 5;	//活动物件（特效）
	}
}
