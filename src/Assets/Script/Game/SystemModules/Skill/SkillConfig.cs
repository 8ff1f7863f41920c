using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 人物技能配置(player_skill.json:技能 id -> 名字、说明、各级效果、冷却、消耗、isMulit 群攻)
/// </summary>
public class SkillConfig
{
	public static int dragItemDepth = 100;	//拖动中的技能图标所在面板的深度

	public static Dictionary<string, object> getConfig()
	{
		return ConfigManager.getInstance().getMiniJson("player_skill") as Dictionary<string, object>;
	}
}
