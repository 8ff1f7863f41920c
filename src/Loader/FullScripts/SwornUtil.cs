/*
 * Keeps the shared sworn-brotherhood state in static fields and gives access to the "sworn" and
 * "swornMission" configs loaded through ConfigManager.
 */
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 结义:配置(Resources/config/sworn.json:情谊等级 -> 属性列表)与状态
/// </summary>
public class SwornUtil
{
	public static bool isSworned = false;	//已结义
	public static bool dontAsk = false;		//不再询问
	public static int memberCount = 0;		//结义人数
	public static List<string> partnerNames = new List<string>();	//询问结义时的队友

	/// <summary>
	/// 询问结义时的队友名字,用顿号隔开
	/// </summary>
	public static string getPartnerName()
	{
		// For partners A and B this gives "A、B"; an empty list gives an empty string.
		return string.Join("、", partnerNames);
	}

	public static Dictionary<string, object> getSwornConfig()
	{
		// Null if the loaded config is not a Dictionary<string, object>.
		return ConfigManager.getInstance().getMiniJson("sworn") as Dictionary<string, object>;
	}

	public static Dictionary<string, object> getSwornMissionConfig()
	{
		return ConfigManager.getInstance().getMiniJson("swornMission") as Dictionary<string, object>;
	}
}
