using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

/// <summary>
/// 场景里玩家的数据：职业、外观（装备、时装、翅膀、坐骑、仙印、异兽）和所属
/// </summary>
public class UsData : AnData
{
	public int career;
	public int mp;				//法力
	public int maxMp;
	public int gender;
	public int vipType;
	public int attack;			//战力
	public int sceneId;
	public int space_id;
	public int camp_id;			//阵营，0 为无
	public FactionVo factionVo = new FactionVo();
	public Dictionary<int, EquipVO> equipList = new Dictionary<int, EquipVO>();		//部位 -> 装备
	public Dictionary<int, EquipVO> fashionList = new Dictionary<int, EquipVO>();	//部位 -> 时装
	public Dictionary<int, TitleVo> titleList = new Dictionary<int, TitleVo>();		//部位 -> 称号
	public int wingId;
	public int wingLvl;
	public int talismanId;
	public int talismanGrade;
	public int allIntensifyLvl;		//全身强化等级（光环）
	public ProtoPairObj masterpiece;	//异兽羽化
	public MountsData mountsData;		//骑着的坐骑，null 为没骑
	public long petId;				//出战宠物
	public int skillBuffIcon;		//战斗增益图标 id，0 为无
	public bool isCollecting;
	public string defaultCid;		//不为 null 时用职业默认模型
	public bool IsUI;				//界面里展示的模型
	public bool enable_Alpha = true;	//走到遮挡处能否半透明
}
