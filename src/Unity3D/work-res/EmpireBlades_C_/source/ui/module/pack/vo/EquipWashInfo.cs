using System.Collections.Generic;

/// <summary>
/// 装备洗练属性
/// </summary>
public class EquipWashInfo
{
	public List<EquipWashGroupVO> currWashInfo = new List<EquipWashGroupVO>();	//当前洗练属性
}
