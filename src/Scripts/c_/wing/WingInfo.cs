/// <summary>
/// 一只仙羽:id、等级、当前等级的进度
/// </summary>
public class WingInfo
{
	public int wingId;
	public int wingLvl;
	public int wingProcess;
}
