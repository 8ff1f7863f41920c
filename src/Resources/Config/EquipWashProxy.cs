namespace AssemblyCSharp
{
	/// <summary>
	/// 装备洗练代理：EquipWashCommand 把洗练、保存、查询交给它
	/// </summary>
	public class EquipWashProxy : PureMVC.Patterns.Proxy
	{
		public const string NAME = "EquipWashProxy";

		public EquipWashProxy() : base(NAME)
		{
		}

		// 洗练、保存、查询的协议由装备模块补上
		public void sWashEquip(object data)
		{
		}

		public void sEquipWashSave(object data)
		{
		}

		public void sEquipWashInfo(object data)
		{
		}
	}
}
