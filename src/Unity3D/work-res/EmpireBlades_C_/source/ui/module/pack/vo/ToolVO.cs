using System.Collections.Generic;

public class ToolVO:ToolBaseVO
{
	public string name;						//名称
	public string des;						//描述
	public int color;						//颜色
	public int use_lvl;						//物品等级
	public int type;						//类型
	public int winIndex;					//窗口
	public int vipType;
	public List<object> proList;			//效果
	public string shortDes;					//自定义描述
	public string tooltip;					//提示类型(ToolTipType)
	public Proto.ProtoSuit suitInfo;		//套装信息
	public int goldPrice = 0;				//回收价格
	/// <summary>
	/// A value of 0 makes PetEggItem show the not-for-sale text and hide the coin icon.
	/// </summary>
	public int sysPrice = 0;				//系统售价 0为不可出售
	public int sellMoneyType = 0;			//int	1:金币 2:绑元 3:游戏币 5:声望
	public ShopItemVO shopData = null;
	public MallItemVO mallData = null;
	public string outputDes = "";
	public AuctionBrowseVO auctionData = null;	//拍卖属性
	public int auction = 0;
	public bool serverMore = false;		//是否排除服务器发送过来的属性	默认不排除，只针对与装备类
	/// <summary>
	/// The default of 1 means items do not stack unless config raises this value.
	/// </summary>
	public int overlap = 1;				//物品堆叠上限		-1可以无限叠加		1不能叠加		1+可叠加
	public int cannotDestroy = 0;		//0可以销毁　　1不可以销毁
	/// <summary>
	/// -1 means no reference ID; EquipVO compares against -1 when choosing the icon ID.
	/// </summary>
	public int referenceId = -1;		//如果有这个字段，载入图标及道具，使用这个ID而不是默认的ID。如果没有这个ID，使用默认的ID
	public bool batchUse = false;			//是否是批量使用
	public int attack_min = 0;
	public int attack_max = 0;
	public int defence_min = 0;
	public int defence_max = 0;

	public bool isNew = false;			//道具提示是否是新的
	public int tried_part = 0;			//玩家已经试过的时装，等于0表示已经试过或没有这个功能
	public ToolVO () : base (0, -1, null, 0)
	{
			
	}
	
}
