/*
 * Fetches the player_skill config from ConfigManager on every call, or null if it is not a
 * string-keyed dictionary. Also holds one shared drag depth value.
 */
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 技能配置(Resources/config/player_skill.json:技能id -> 名字、描述、冷却、各级效果),技能窗口拖动图标的层级
/// </summary>
public class SkillConfig
{
	public static int dragItemDepth;

	public static Dictionary<string, object> getConfig()
	{
		return ConfigManager.getInstance().getMiniJson("player_skill") as Dictionary<string, object>;
	}
}
