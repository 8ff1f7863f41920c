/*
 * Static accessors that each fetch one named JSON config from ConfigManager as a string-keyed
 * dictionary, or null if it is not one. Nothing is cached here, so each call goes back to
 * ConfigManager. isIllusionMount scans the mount config's illusionMount list.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 坐骑进化配置(Resources/config/mountEvolution.json:坐骑id -> 挂点特效,illusionMount 幻化坐骑id列表),
/// 宠物模型配置(petEvolution.json),宠物成长配置(petGrowUp.json:aptitude 资质档,title 称号等级,成长等级 -> 属性加成 property),
/// 宠物灵魄配置(petSoul.json)
/// </summary>
public class MountEvolutionConfig
{
	public static Dictionary<string, object> getConfig()
	{
		return ConfigManager.getInstance().getMiniJson("mountEvolution") as Dictionary<string, object>;
	}

	public static Dictionary<string, object> getPetConfig()
	{
		return ConfigManager.getInstance().getMiniJson("petEvolution") as Dictionary<string, object>;
	}

	// 宠物技能配置:技能、各技能格的开启等级、技能书
	public static Dictionary<string, object> getSkillConfig()
	{
		return ConfigManager.getInstance().getMiniJson("petSkill") as Dictionary<string, object>;
	}

	// 宠物灵魄配置(petSoul.json):灵魄等级 -> 升到下一级的数值、炼魂消耗的灵魄丹与铜钱
	public static Dictionary<string, object> getSoulConfig()
	{
		return ConfigManager.getInstance().getMiniJson("petSoul") as Dictionary<string, object>;
	}

	public static Dictionary<string, object> getGrowUpConfig()
	{
		return ConfigManager.getInstance().getMiniJson("petGrowUp") as Dictionary<string, object>;
	}

	/// <summary>
	/// 是否幻化坐骑
	/// </summary>
	public static bool isIllusionMount(string srcCid)
	{
		// Ids are compared as strings through Convert.ToString, so a JSON number 1001 matches
		// "1001". A missing or non-list entry gives false.
		List<object> ids = JsonUtil.getMiniObject(getConfig(), "illusionMount") as List<object>;
		return ids != null && ids.Exists(id => Convert.ToString(id) == srcCid);
	}
}
