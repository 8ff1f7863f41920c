using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// BOSS 系统的数据：每页（floor）的 BOSS 列表，收到列表时的服务器时间（秒）
	/// </summary>
	public class InfoVO
	{
		private static InfoVO instance;

		public static int now_floor;		//选中 BOSS 的页，进 BOSS 之家时记下
		public int time_tick;
		public Dictionary<int, List<ProtoBossVO>> AllList = new Dictionary<int, List<ProtoBossVO>>();
		public Dictionary<int, List<ProtoBossVO>> SpecialList = new Dictionary<int, List<ProtoBossVO>>();	//BOSS 之家里显示的列表

		public static InfoVO Instance
		{
			get
			{
				if (instance == null)
					instance = new InfoVO();
				return instance;
			}
		}
	}
}
