/*
 * Holds one item's refining state: its luck progress, the saved attribute groups, and the unsaved
 * results of a single refine or a batch refine.
 */
using System.Collections.Generic;

/// <summary>
/// 装备洗练属性
/// </summary>
public class EquipWashInfo
{
	public int processValue;	//洗练进度(幸运值)
	public List<EquipWashGroupVO> currWashInfo = new List<EquipWashGroupVO>();	//当前洗练属性
	public List<EquipWashGroupVO> singleWashInfo = new List<EquipWashGroupVO>();	//单次洗练未保存的属性
	public List<List<EquipWashGroupVO>> batchWashInfo = new List<List<EquipWashGroupVO>>();	//批量洗练未保存的属性组
}
