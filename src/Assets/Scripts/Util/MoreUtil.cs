/*
 * Builds item value objects from the item config, reading each field through an "id.field" key
 * path. An entry with a part key is treated as equipment and built by EquipVO; any other id
 * becomes a PropsVO filled field by field. equip skips the part check, while props and getVoById
 * just call PackVo.
 */
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 按物品id从物品配置(PackConfig)生成物品VO;装备生成EquipVO,其余为道具(PropsVO)
/// </summary>
public class MoreUtil
{
	/// <summary>
	/// 新的物品VO
	/// </summary>
	public static ToolVO PackVo(string id)
	{
		Dictionary<string, object> config = PackConfig.getConfig();
		if (JsonUtil.getMiniObject(config, id + ".part") != null)
		{
			EquipVO equip = new EquipVO();
			return equip.getInstanceEquipVo(equip, id);
		}
		PropsVO vo = new PropsVO();
		vo.id = id;
		vo.name = JsonUtil.getString(config, id + ".name");
		vo.des = JsonUtil.getString(config, id + ".des");
		vo.color = JsonUtil.getInt(config, id + ".color");
		vo.use_lvl = JsonUtil.getInt(config, id + ".use_lvl");
		vo.type = JsonUtil.getInt(config, id + ".type");
		vo.goldPrice = JsonUtil.getInt(config, id + ".goldPrice");
		vo.sysPrice = JsonUtil.getInt(config, id + ".sysPrice");
		vo.auction = JsonUtil.getInt(config, id + ".auction");
		vo.outputDes = JsonUtil.getString(config, id + ".outputDes") ?? "";
		// overlap is set only when the key exists, so entries without it keep the PropsVO default.
		if (JsonUtil.getMiniObject(config, id + ".overlap") != null)
			vo.overlap = JsonUtil.getInt(config, id + ".overlap");
		// Only a config value of exactly 1 enables batch use.
		vo.batchUse = JsonUtil.getInt(config, id + ".batchUse") == 1;
		vo.unUse = JsonUtil.getInt(config, id + ".unUse");
		vo.url = UrlManager.ModuleAtlasPath("toolIcon", id, "uiatlas");
		return vo;
	}

	/// <summary>
	/// 装备 id 的新 EquipVO
	/// </summary>
	public static ToolVO equip(string id)
	{
		EquipVO vo = new EquipVO();
		return vo.getInstanceEquipVo(vo, id);
	}

	/// <summary>
	/// 物品的配置属性
	/// </summary>
	// 道具的 VO（同 PackVo）
	public static ToolVO props(string id)
	{
		return PackVo(id);
	}

	public static ToolVO getVoById(string id)
	{
		return PackVo(id);
	}
}
