/*
 * Static selection state shared by the ranking cells: the chosen rank row and image tab with their
 * cells, where -1 means none; getConfig loads "rankHang" once and caches it, loading again while
 * the cache is null.
 */
using System.Collections.Generic;
using AssemblyCSharp;

public class RankDataCenter
{
    /// <summary>
    /// manager cache data
    /// </summary>
    public static int currentSelectedIndex = -1;
    public static int currentSelectedImage = -1;
    public static RankingListCell currentSelectedIndexCell = null;
    public static RankImageCell currentSelectedImageCell = null;
    //获取Config
    private static Dictionary<string, object> config = null;
    public static Dictionary<string, object> getConfig()
    {
        if (config == null)
        {
            config = ConfigManager.getInstance().getMiniJson("rankHang") as Dictionary<string, object>;
        }
        return config;
    }
}
