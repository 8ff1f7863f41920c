using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 地图工具：场景、格子和场景里的 NPC
/// </summary>
public class MapUtil
{
	public static int cellWidth = 32;		//地图格子的大小（像素）
	public static int cellHeight = 32;
	public static int[][] gridData;			//当前地图每格的值（行、列），没有地图数据时为 null

	/// <summary>
	/// 当前是否在野外或主城（场景 id 1xxxx，副本都在 20000 以上），这些场景里可以做 action
	/// </summary>
	public static bool isBaseScene(V2Action action)
	{
		return PlayerData.getInstance().data.sceneId / 10000 == 1;
	}

	/// <summary>
	/// 像素点所在的格子
	/// </summary>
	public static Vector2 getCellPoint(int x, int y)
	{
		return new Vector2(x / cellWidth, y / cellHeight);
	}

	/// <summary>
	/// 格子的值（可走、遮挡等），地图外或没有地图数据时为 -1
	/// </summary>
	public static int getPointValue(int x, int y)
	{
		if (gridData == null || y < 0 || y >= gridData.Length || x < 0 || gridData[y] == null || x >= gridData[y].Length)
			return -1;
		return gridData[y][x];
	}

	/// <summary>
	/// 场景用的地图资源号(场景配置的 src,没有时为场景 id)
	/// </summary>
	public static int getSceneSrc(int sceneId)
	{
		int src = JsonUtil.getInt(ConfigManager.getInstance().getMiniJson("scene"), sceneId + ".src");
		return src != 0 ? src : sceneId;
	}

	/// <summary>
	/// 场景里的 NPC（场景配置的 npcs：npc id -> 名字、说明、坐标），没有时为 null
	/// </summary>
	public static object getNpcs(int sceneId)
	{
		return JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("scene"), sceneId + ".npc");
	}
}
