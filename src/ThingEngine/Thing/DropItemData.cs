namespace AssemblyCSharp
{
	/// <summary>
	/// 场景里的掉落物：cid 为物品 id（0-3 为几种钱），amount 为钱数
	/// </summary>
	public class DropItemData : ThingData
	{
		public long id;				//掉落物的 id（拾取时发给服务器）
		public int amount;
		public int dropItemType;	//0 钱 1 物品
		public int protectTime;		//在此时刻（秒）之前只有掉落的主人能拾取
	}
}
