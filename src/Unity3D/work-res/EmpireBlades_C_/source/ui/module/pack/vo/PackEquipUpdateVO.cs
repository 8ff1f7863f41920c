/*
 * Equipment part of a pack update: enhancement level, luck, fashion, wash data and inlaid gem
 * pairs; both gem lists start empty.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class PackEquipUpdateVO
{
	public int intensity_level;
	public FashionVo fashionVo;
	public int luckValue;
	public List<EquipWashGroupVO> superInfo;
	public EquipWashInfo washInfo;
	public List<ProtoPairObj> jewel_list = new List<ProtoPairObj>();
	public List<ProtoPairObj> specialJewel = new List<ProtoPairObj>();
	
}
