namespace AssemblyCSharp
{
	/// <summary>
	/// 场景物件的消息：light 为真时玩家刚被雷电劈死，死亡窗口显示这个死因后复位
	/// </summary>
	public class ThingProxy
	{
		public static bool light;
	}
}
