/*
 * Read-only shortcuts to the player's current scene id, as a string, and the map cell size.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 当前地图
	/// </summary>
	public class MapConfig
	{
		// 当前场景id
		public static string currSceneId
		{
			get { return PlayerData.getInstance().data.sceneId.ToString(); }
		}

		// 地图格子的大小（像素）
		public static int cellWidth
		{
			get { return MapUtil.cellWidth; }
		}
	}
}
