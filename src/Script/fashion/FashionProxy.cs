/*
 * Handles the server traffic for fashions and titles. Each s-method sends one request on the
 * default connection, and the r-handler that the constructor registered for the reply decodes it.
 * Fashion and title lists both end in an "rFashionList" notification with a Hashtable of type and
 * list; title lists use TITLE_TYPE in place of a fashion type. fashionTypes maps each fashion id
 * to the type it was listed under, and refreshType carries that type from a buy or make-permanent
 * request to its reply, which requests the type again. Title replies also update the player's
 * current title and FashionUtil.titleProp.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 时装与称号:某一类时装(未拥有的带商城价格)、直接购买时装、时装转永久;称号列表、使用/卸下称号、
/// 一个称号的信息、获得新称号(弹出称号窗口)
/// </summary>
public class FashionProxy : Proxy
{
	public static string NAME = "FashionProxy";
	/// <summary>
	/// Put in the "type" slot of the table that rTitleInfo sends.
	/// </summary>
	public const int TITLE_TYPE = 22;
	IConnection con;
	// 时装id -> 它所在的那一类(买到后重新取这一类)
	private Dictionary<int, int> fashionTypes = new Dictionary<int, int>();
	/// <summary>
	/// Type found for the id in the last buy or make-permanent request; the matching reply requests
	/// this type again.
	/// </summary>
	private int refreshType;

	public FashionProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50101101", rFashionList);
		MsgUtil.addEventListener("50101102", rTitleInfo);
		MsgUtil.addEventListener("50101103", rChangeTitle);
		MsgUtil.addEventListener("50101104", rChangeTitle);
		MsgUtil.addEventListener("50101105", rOneTitle);
		MsgUtil.addEventListener("80101101", rNewTitle);
		MsgUtil.addEventListener("50101106", rBuyFashion);
		MsgUtil.addEventListener("50101107", rFashionForever);
	}

	public void sFashionList(int type)
	{
		Proto10101101 msg = new Proto10101101();
		msg.type = type;
		con.sendMsg<Proto10101101>(msg);
	}

	// 时装做成物品(未拥有的带商城价格,从时装页购买);属性加成给属性面板
	private void rFashionList(object evt)
	{
		// A failed reply is dropped, with no notification.
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50101101 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50101101)) as Proto50101101;
		List<object> list = new List<object>();
		foreach (ProtoFashion fashion in msg.fashion_list)
		{
			ToolVO vo = MoreUtil.PackVo(fashion.id.ToString());
			// Each listed id is recorded against this list's type; an id seen again overwrites the
			// entry.
			fashionTypes[fashion.id] = msg.type;
			// Only unowned fashions get mall data, carrying price and shop type, so they can be
			// bought from the panel.
			if (fashion.owned == 0)
			{
				MallItemVO mall = new MallItemVO();
				mall.id = fashion.id;
				mall.shop_type = fashion.shop_type;
				mall.money_type = 3;
				mall.curr_price = fashion.price;
				mall.isFashionPanel = true;
				vo.mallData = mall;
			}
			list.Add(vo);
		}
		// The property dictionary is replaced as a whole with each reply.
		FashionUtil.fashionPro = toDictionary(msg.pro_list);
		Hashtable table = new Hashtable();
		table["type"] = msg.type;
		table["list"] = list;
		SendNotification("rFashionList", table);
	}

	public void sTitleInfo()
	{
		con.sendMsg(new BaseCmd(10101102));
	}

	// 称号的名字、说明、获取途径取自 config/title.json;正在使用的记到玩家身上
	private void rTitleInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50101102 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50101102)) as Proto50101102;
		List<object> list = new List<object>();
		// The current title is removed first, so if no title in the reply has is_current 1, the
		// player ends up with none.
		PlayerData.getInstance().data.titleList.Remove(ToolUtil.PART_TITLE);
		foreach (ProtoTitle title in msg.title_list)
		{
			TitleVo vo = toTitleVo(title);
			// If several titles were marked current, the last one in the list stays.
			if (vo.is_current == 1)
				PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE] = vo;
			list.Add(vo);
		}
		FashionUtil.titleProp = toDictionary(msg.pro_list);
		Hashtable table = new Hashtable();
		table["type"] = TITLE_TYPE;
		table["list"] = list;
		SendNotification("rFashionList", table);
	}

	public void sChooseTitle(TitleVo vo)
	{
		Proto10101103 msg = new Proto10101103();
		msg.id = vo.id;
		con.sendMsg<Proto10101103>(msg);
	}

	public void sDropTitle(TitleVo vo)
	{
		Proto10101104 msg = new Proto10101104();
		msg.id = vo.id;
		con.sendMsg<Proto10101104>(msg);
	}

	// 界面先改了勾选;服务器不同意时重新取称号列表
	private void rChangeTitle(object evt)
	{
		// A successful reply does nothing, which keeps the state the UI already set.
		if (((ByteCode)evt).getErrorCode() != 0)
			sTitleInfo();
	}

	public void sOneTitle(int id)
	{
		Proto10101105 msg = new Proto10101105();
		msg.id = id;
		con.sendMsg<Proto10101105>(msg);
	}

	private void rOneTitle(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50101105 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50101105)) as Proto50101105;
		TitlePanel.setTitleInfo(toTitleVo(msg.title));
	}

	// 获得新称号:排进称号窗口,没有打开时打开
	private void rNewTitle(object evt)
	{
		// Unlike the other handlers, this one doesn't check the error code before decoding.
		Proto80101101 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80101101)) as Proto80101101;
		TitleWindow.addData(toTitleVo(msg.title));
		// The title is always queued, and the window is opened only when it isn't already showing.
		if (!TitleWindow.isShowing)
			SendNotification("menuOpen", new ModuleParam("titleauto"));
	}

	public void sBuyFashionDirectly(int id)
	{
		// TryGetValue sets refreshType to 0 for an id that was never listed, so the reply then
		// requests type 0.
		fashionTypes.TryGetValue(id, out refreshType);
		Proto10101106 msg = new Proto10101106();
		msg.item_id = id;
		con.sendMsg<Proto10101106>(msg);
	}

	// 买到了:重新取这一类时装
	private void rBuyFashion(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		sFashionList(refreshType);
	}

	public void sChangeFashionToForever(ToolVO vo)
	{
		Proto10101107 msg = new Proto10101107();
		// vo.id is converted to an int with Convert.ToInt32 and used both as the item id and as
		// the fashionTypes key.
		msg.item_id = System.Convert.ToInt32(vo.id);
		fashionTypes.TryGetValue(msg.item_id, out refreshType);
		con.sendMsg<Proto10101107>(msg);
	}

	// 转为永久了:重新取这一类时装
	private void rFashionForever(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
			sFashionList(refreshType);
	}

	private TitleVo toTitleVo(ProtoTitle title)
	{
		TitleVo vo = new TitleVo();
		vo.id = title.id;
		vo.type = title.type;
		vo.is_current = title.is_current;
		vo.serverLeftTime = title.left_time;
		// A left_time of 0 marks the title as permanent; any other value makes it timed.
		vo.permant = title.left_time == 0 ? 1 : 0;
		string key = title.id.ToString();
		// Text is looked up under keys made from the id, e.g. id 7 reads "7.name", "7.desc" and
		// "7.output".
		vo.name = JsonUtil.getString(TitleConfig(), key + ".name");
		vo.desc = JsonUtil.getString(TitleConfig(), key + ".desc");
		vo.output = JsonUtil.getString(TitleConfig(), key + ".output");
		return vo;
	}

	private static Dictionary<string, object> TitleConfig()
	{
		// The config is fetched anew on each call, so toTitleVo reads it three times per title.
		return ConfigManager.getInstance().getMiniJson("title") as Dictionary<string, object>;
	}

	private static Dictionary<int, int> toDictionary(List<ProtoPairObj> pairs)
	{
		Dictionary<int, int> dic = new Dictionary<int, int>();
		foreach (ProtoPairObj pair in pairs)
			dic[pair.obj_id] = pair.obj_value;
		return dic;
	}
}
