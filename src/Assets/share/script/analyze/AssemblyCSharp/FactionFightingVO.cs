/*
 * The two sides of a duel plus shared timing. The a-fields and b-fields mirror each other one for
 * one, and currState switches between the preparation and duel stages.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 天地宝库对决双方(a 先手, b 后手)的数据
	/// </summary>
	public class FactionFightingVO
	{
		public int leftTime;		//剩余时间
		public int currState;		//1准备中阶段 2对决阶段
		public int totalTime;		//总时长 单位sec

		public long aID;
		public string aName;
		public int aSex;
		public int aForce;
		public int aCarrer;
		public int aLv;
		public int aHp;
		public int aMaxHp;
		public int aMp;
		public int aMaxMp;

		public long bID;
		public string bName;
		public int bSex;
		public int bForce;
		public int bCarrer;
		public int bLv;
		public int bHp;
		public int bMaxHp;
		public int bMp;
		public int bMaxMp;
	}
}
