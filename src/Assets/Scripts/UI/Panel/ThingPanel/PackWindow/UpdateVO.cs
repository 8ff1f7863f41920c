using System.Collections.Generic;

/// <summary>
/// 背包格子的一次更新：类型（UpdateConfig）和更新的格子
/// </summary>
public class UpdateVO
{
	public string type;
	public List<PackUpdateVO> uList = new List<PackUpdateVO>();

	public UpdateVO(string type = null)
	{
		this.type = type;
	}
}
