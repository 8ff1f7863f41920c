using AssemblyCSharp;

/// <summary>
/// 地图工具
/// </summary>
public class MapUtil
{
	/// <summary>
	/// 当前是否在野外或主城（场景 id 1xxxx，副本都在 20000 以上），这些场景里可以做 action
	/// </summary>
	public static bool isBaseScene(V2Action action)
	{
		return PlayerData.getInstance().data.sceneId / 10000 == 1;
	}
}
