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
	public int rank;			//排名
	public int indexShow;		//列表中显示的序号
	public string leaderName = "";	//盟主名字
	public int count;			//成员数
	public int fighting;		//战斗力
	public string intro = "";	//仙盟宣言
	public int isApply;			//0 可申请，1 已申请，2 不可申请
	public int leftRecruitTime;	//招募冷却剩余秒数
}
