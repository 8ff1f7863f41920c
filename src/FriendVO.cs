/// <summary>
/// 好友
/// </summary>
public class FriendVO
{
	public long id;
	public string name;
	public int career;				//职业 1..
	public int lvl;					//等级,大于1000为转生(转数*1000+等级)
	public string factionName = "";	//帮派名
	public int intimacy;			//亲密度
	public bool isOnline;
	public int name_color;			//名字颜色 98..
	public int posX;				//所在位置
	public int posY;
	public int sceneId;				//所在场景
	public int is_give_strength;	//1 可赠送体力
	public int priority;			//菜单类型 1 好友 2 陌生人 3 黑名单 4 推荐 5 仇人 6 附近
}
