/// <summary>
/// Tool view object with defence, tenacity and dodge strings. Its constructor copies the listed
/// fields from an existing ToolVO, sharing the proList list rather than cloning it, then stores the
/// three strings. Fields it does not copy, such as shortDes, attack_min or isNew, keep their
/// defaults.
/// </summary>
public class KeepsakeVO:ToolVO
{
	public string defence;
	public string tenacity;
	public string dodge;
	
	public KeepsakeVO (string defence, string tenacity, string dodge, ToolVO vo)
	{
		packType = vo.packType;
		index = vo.index;
		id = vo.id;
		counts = vo.counts;
		url = vo.url;
		tooltip = vo.tooltip;
		bind = vo.bind;
		suitInfo = vo.suitInfo;
		name = vo.name;
		goldPrice = vo.goldPrice;
		sysPrice = vo.sysPrice;
		sellMoneyType = vo.sellMoneyType;
		shopData = vo.shopData;
		mallData = vo.mallData;
		des = vo.des;
		outputDes = vo.outputDes;
		color = vo.color;
		use_lvl = vo.use_lvl;
		auctionData = vo.auctionData;
		auction = vo.auction;
		serverMore = vo.serverMore;
		overlap=vo.overlap;
		cannotDestroy = vo.cannotDestroy;
		type = vo.type;
		winIndex = vo.winIndex;
		referenceId = vo.referenceId;
		batchUse = vo.batchUse;
		vipType=vo.vipType;
		
		proList=vo.proList;
		this.defence = defence;
		this.tenacity = tenacity;
		this.dodge = dodge;
	}
}
