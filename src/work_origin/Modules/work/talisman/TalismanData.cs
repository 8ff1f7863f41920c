/*
 * Static state and helpers shared by the talisman screens. Config tables load lazily and are
 * cached, and the class holds the selected cell, the last star values and the level caps.
 * GetLvlName turns a level into a localized name. ToVo copies a protocol message into a
 * TalismanVo. GetForceWithTalisman reads per-level attribute values from the config and folds them
 * into one combat power number.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AssemblyCSharp;

public class TalismanData
{
	public static int lastRankStar = -1;//空为-1
	public static int lastQualityStar = -1;//空为-1
	
	/// <summary>
	/// Loaded on the first getConfig call and reused after that. If getMiniJson returns no
	/// dictionary, the field stays null and the next call tries again.
	/// </summary>
	private static Dictionary<string, object> config = null;
	public static Dictionary<string, object> getConfig()
	{
		if (config == null)
		{
			config = ConfigManager.getInstance().getMiniJson("talisman") as Dictionary<string, object>;
		}
		return config;
	}

	private static Dictionary<string, object> skillConfig;
	public static Dictionary<string, object> SkillConfig()
	{
		if (skillConfig == null)
		{
			skillConfig = ConfigManager.getInstance().getMiniJson("player_skill") as Dictionary<string, object>;
		}

		return skillConfig;
	}
	
	//最大强化等级
	public static int maxUpgradeLvl = 70;
	//最大升品等级
	public static int maxSoulLvl = 20;
	
	//当前选择的法符
	public static TalismanItem selectItem;

	//得到等级名 isUpgrade:强化 else升品
	public static string GetLvlName(int lvl, bool isUpgrade = true)
	{
		// first is the tens digit plus one and second is the ones digit. For example, lvl 23 gives
		// first 3 and second 3, so the key lookups use 108433 twice.
		int first = lvl / 10 + 1;
		int second = lvl % 10;

		if (isUpgrade)
		{
			// At or above the cap of 70, the name is fixed: key 108437 (70/10 = 7) paired with key
			// 108440.
			if (lvl < maxUpgradeLvl)
			{
				if (second != 0) return string.Format(LanUtil.getValue("108429"), LanUtil.getValue(108430+first), LanUtil.getValue(108430 + second));
				else return string.Format(LanUtil.getValue("108428"), LanUtil.getValue(108430 + first));
			}
			else return string.Format(LanUtil.getValue("108429"), LanUtil.getValue(108430 + maxUpgradeLvl / 10), LanUtil.getValue(108440));
		}
		else
		{
			// Quality names take their first part from base 108420. For example, lvl 10 gives
			// first 2 and second 0, so the result is key 108422 alone.
			if (lvl < maxSoulLvl)
			{
				if (second != 0) return string.Format(LanUtil.getValue("108430"), LanUtil.getValue(108420 + first), LanUtil.getValue(108430 + second));
				else return LanUtil.getValue(108420 + first);
			}
			else return string.Format(LanUtil.getValue("108430"), LanUtil.getValue(108420 + maxSoulLvl / 10), LanUtil.getValue(108440));
		}
	}

	//协议里的法宝转成界面数据 isUpgrade:强化 else升品
	public static TalismanVo ToVo(Proto.ProtoTalisman p, bool isUpgrade)
	{
		TalismanVo vo = new TalismanVo();
		vo.id = p.id;
		vo.activityState = p.state;
		vo.rankLvl = p.rank_lvl;
		vo.rankGrade = p.rank_grade;
		vo.rankStar = p.rank_star;
		vo.rankValue = p.rank_value;
		vo.qualityLvl = p.quality_lvl;
		vo.qualityGrade = p.quality_grade;
		vo.qualityStar = p.quality_star;
		vo.qualityValue = p.quality_value;
		// srcId is not set here. TalismanItem.setData fills it in later from the rank grade.
		vo.skillId = JsonUtil.getInt(getConfig(), p.id + ".skillId");
		vo.skillLvl = p.skill_lvl;
		vo.isUpgrade = isUpgrade;
		return vo;
	}

	//计算法符战力
	public static int GetForceWithTalisman(TalismanVo data)
	{
		// Null data gives a power of 0.
		if (data == null) return 0;
		
		double force = 0;


		//计算属性
		Dictionary<string, int> attribute = new Dictionary<string, int>
		{
			{"attack", 0}, {"health", 0}, {"defence", 0}, {"crit", 0}, 
			{"hit", 0}, {"dodge", 0}, {"toughness", 0}, {"magic", 0}
		};
		Dictionary<string, object> rankInfo;
		int lvl = 0;
		// isUpgrade chooses both the config table (rankInfo or qualityInfo) and the level used for
		// lookups.
		if (data.isUpgrade)
		{
			rankInfo = JsonUtil.getMiniObject(getConfig(), data.id + ".rankInfo") as Dictionary<string, object>;
			lvl = data.rankLvl;
		}
		else
		{
			rankInfo = JsonUtil.getMiniObject(getConfig(), data.id + ".qualityInfo") as Dictionary<string, object>;
			lvl = data.qualityLvl;
		}

		Dictionary<string, object> pro = JsonUtil.getMiniObject(rankInfo, "pro") as Dictionary<string, object>;
		for (int i = 0; i < pro.Count; i++)
		{
			string key = pro.Keys.ToArray()[i];
			// Each attribute key in "pro" is read at "<key>.<lvl>" and merged into the attribute
			// totals.
			int value = JsonUtil.getInt(pro, key + "." + lvl);
			IntensifyUtil.ReCalculatePro(attribute, key, value);
		}

		// (defence + defence) / 2 uses integer division, so it equals defence. Example: attack
		// 100, defence 40, health 1000, hit 10 and all else 0 gives 100 + 40 + 20 = 160, then 160
		// + 20 = 180, doubled to 360.
		force += attribute["attack"] + (attribute["defence"] + attribute["defence"])/2 + attribute["health"]/50f + attribute["magic"]/100f;
		force += attribute["hit"] * 2 + attribute["dodge"] * 2 + attribute["crit"] + attribute["toughness"];
		force *= 2;
		// The cast truncates any fraction left by the health and magic terms.
		return (int)force;
	}
}
