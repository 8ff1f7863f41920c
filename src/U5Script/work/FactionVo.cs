/// <summary>
/// 帮派信息
/// </summary>
public class FactionVo
{
	public int index;			//仙盟序号，0 为没有仙盟
	public string name = "";
	public int lvl;
	public int position;		//职位 FactionUtil.LEADER_TYPE 等
	public int currentExp;
	public int totalExp;
	public bool hasFaction;
}
