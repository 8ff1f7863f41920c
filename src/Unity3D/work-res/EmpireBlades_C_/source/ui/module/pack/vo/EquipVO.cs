/*
 * Equipment view object that extends ToolVO with slot, stat, enhancement, gem, wash and guild
 * damage data. getInstanceEquipVo fills a given EquipVO from the pack config entry for an item id.
 * Optional stats are copied only when the entry has the key, so absent keys keep the current
 * values (0 by default, -1 for referenceId). isWashed reports whether the first current wash entry
 * holds a nonzero value.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class EquipVO : ToolVO
{
	public int part = 0;								//装备部位

	public int career = 0;								//星座

	public string _srcCid = "";							//装备的原型ID

	public Dictionary<string,object> efffects;			//宝石镶嵌效果
	
	public int attack = 0;								//攻击
	
	public int defence = 0;								//防御
	
	public int hp = 0;									//生命
	
	public int hit = 0;									//命中
	
	public int dodge = 0;								//闪避
	
	public int crit = 0;								//暴击
	
	public int toughness = 0;							//韧性
	
	public int magic = 0;								//魔兵
	
	public int intensifyLevel = 0;						//强化等级
	
	public int luckValue = 0; 							// 幸运值

	public List<ProtoPairObj> jewel_list = new List<ProtoPairObj>();					//镶嵌的组Id和宝石Id

	public List<ProtoPairObj> specialJewel = new List<ProtoPairObj>();	//稀世宝石		

	public EquipWashInfo washInfo;						//洗练属性信息

	public List<EquipWashGroupVO> superInfo = new List<EquipWashGroupVO>();					//极品洗练属性数据……

	public FashionVo fashionVo;							//时装

	public float increaseHrut;							//增加公会伤害

	public float reduceHurt;							//减免公会伤害

	public string material;								//套装材料ＩＤ

	public EquipVO (): base ()
	{
			// Every equipment instance turns on serverMore, which ToolVO leaves false by default.
			serverMore = true;
	}



		public bool isWashed ()
		{
				bool wash = false;
				if (washInfo != null) {
						// Both a non-empty currWashInfo list and a nonzero currPro on its first
						// entry are needed; a null washInfo gives false.
						wash = (washInfo.currWashInfo.Count > 0 && washInfo.currWashInfo [0].currPro != 0);
				}
				return wash;
		}

		//	克隆原型
		public string srcCid {
				get { return _srcCid; }
				set{ _srcCid  = value; }
		}

	//拿到具体装备的实例
	public EquipVO getInstanceEquipVo (EquipVO vo, string id)
	{
		// Writes into the vo argument and returns it, leaving this instance untouched; each dotted
		// key built from id reads one field of that item's config.
		Dictionary<string,object> config = PackConfig.getConfig ();
		vo.id = id;
		vo.name = JsonUtil.getString (config, id + ".name");
		vo.part = JsonUtil.getInt (config, id + ".part");
		vo.des = JsonUtil.getString (config, id + ".des");
		vo.use_lvl = JsonUtil.getInt (config, id + ".use_lvl");
		vo.career = JsonUtil.getInt (config, id + ".career");
		vo.color = JsonUtil.getInt (config, id + ".color");
		// The optional keys below are read from the raw entry with TryGetValue, and present values
		// are parsed from their text with int.Parse, which throws on non-integer text.
		var configObj = JsonUtil.getMiniObject (config, id) as Dictionary<string, object>;
		//克隆原型
		System.Object tempObj;
		if (configObj.TryGetValue ("referenceId", out tempObj)) {
				vo.referenceId = int.Parse (tempObj.ToString ());
		}
		if (configObj.TryGetValue ("srcCid", out tempObj)) {
						vo.srcCid = tempObj.ToString ();
		}

		// A missing effects entry leaves efffects as it was instead of clearing it.
		if (JsonUtil.getMiniObject (config, id + ".effects") != null) {
			vo.efffects = JsonUtil.getMiniObject (config, id + ".effects") as Dictionary<string, object>;
		}
		if (configObj.TryGetValue ("vipType", out tempObj)) {
						vo.vipType = int.Parse (tempObj.ToString ());
				}

		if (configObj.TryGetValue ("attack", out tempObj)) {
			vo.attack = int.Parse (tempObj.ToString ());
		}
		if (configObj.TryGetValue ("defence", out tempObj)) {
			vo.defence = int.Parse (tempObj.ToString ());
		}
		if (configObj.TryGetValue ("health", out tempObj)) {
			// The config key is "health" but the value fills hp.
			vo.hp = int.Parse (tempObj.ToString ());
		}
		if (configObj.TryGetValue ("hit", out tempObj)) {
			vo.hit = int.Parse (tempObj.ToString ());
		}
		if (configObj.TryGetValue ("dodge", out tempObj)) {
			vo.dodge = int.Parse (tempObj.ToString ());
		}
		if (configObj.TryGetValue ("crit", out tempObj)) {
			vo.crit = int.Parse (tempObj.ToString ());
		}
		if (configObj.TryGetValue ("toughness", out tempObj)) {
			vo.toughness = int.Parse (tempObj.ToString ());
		}
		if (configObj.TryGetValue ("attack_min", out tempObj)) {
			vo.attack_min = int.Parse (tempObj.ToString ());
		}
		if (configObj.TryGetValue ("attack_max", out tempObj)) {
			vo.attack_max = int.Parse (tempObj.ToString ());
		}
		if (configObj.TryGetValue ("defence_min", out tempObj)) {
			vo.defence_min = int.Parse (tempObj.ToString ());
		}
		if (configObj.TryGetValue ("defence_max", out tempObj)) {
			vo.defence_max = int.Parse (tempObj.ToString ());
		}
		// A configured referenceId names the icon; with the default -1 the item id itself is used,
		// e.g. id "2001" with no referenceId loads the icon named "2001".
		vo.url = UrlManager.ModuleAtlasPath ("toolIcon", ((vo.referenceId == -1) ? id : vo.referenceId.ToString ()), "uiatlas");
			return vo;
	}
}
