/*
 * Holds the wing state in static fields that every reader shares. maxLvl is not stored but read
 * from the wing config on each access.
 */
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 仙羽数据:穿着的仙羽、仙羽技能、已激活的仙羽、升级前的等级
/// </summary>
public class WingVO
{
	public static int currentWingId;
	public static int wingSkillId;
	public static int wingSkillLvl;
	public static List<WingInfo> wingInfoList = new List<WingInfo> ();
	public static int lastLvl;

	// 仙羽的最高等级(配置)
	public static int maxLvl {
		get { return JsonUtil.getInt (WingConfig.getConfig (), "maxLvl"); }
	}
}
