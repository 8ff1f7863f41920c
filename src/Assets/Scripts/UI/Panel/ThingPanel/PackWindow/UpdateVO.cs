/*
 * One batch of cell changes: its UpdateConfig type, pack type, cell count and the changed cells.
 */
using System.Collections.Generic;

/// <summary>
/// 背包格子的一次更新：类型（UpdateConfig）和更新的格子
/// </summary>
public class UpdateVO
{
	public string type;
	// 背包类型与更新的格子数
	public int source;
	public int count;
	public List<PackUpdateVO> uList = new List<PackUpdateVO>();

	public UpdateVO(string type = null)
	{
		this.type = type;
	}
}
