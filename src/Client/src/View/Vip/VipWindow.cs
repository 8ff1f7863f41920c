/*
 * Builds the VIP window: a horizontal drag list with one VipItem cell per VipConfig key, labels
 * for the current VIP and the selected level's description, a gift item and a buy button.
 * Registering VipMediator and then sending "sVipInfo" starts the data flow, and later replies
 * arrive through the public methods here. currentType holds the selected level and is set by
 * changeInfo. The buy flow reads that level's "card" config value, asks for its price, and buys
 * only after the player confirms in the alert.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// vip窗口:左边各级vip(VipItem,买过的vip时装可以使用),右边选中一级的特权说明和礼包(VipGiftItem),
/// 上面当前vip与剩余天数,下面购买这一级的vip卡(先问价格,确认后购买)
/// </summary>
public class VipWindow : Window
{
	private VipMediator mediator;
	private DragList dragList;
	private VipGiftItem giftItem;
	private UILabel vipLabel;
	private UILabel descLabel;
	private Button buyBtn;
	private int currentType;
	private List<ProtoPairObj> fashionList = new List<ProtoPairObj>();

	protected override void OnStart()
	{
		setSize(1038, 598);
		name = "vip";

		dragList = new DragList(content, new Vector4(90, -270, 180, 500), DragList.Horizontal, "dragList");
		dragList.setCell<VipItem>(80, 170, 1, 1, 0, 0);
		dragList.setLocation(60, -60, -1);
		dragList.depth = getParentDepth() + 1;
		List<object> list = new List<object>();
		foreach (string key in VipConfig.getConfig().Keys)
		{
			Hashtable cell = new Hashtable();
			// Each cell's vipType is its config key parsed as an int (key "3" gives 3), and id is
			// its position in the list.
			cell["vipType"] = int.Parse(key);
			cell["id"] = list.Count;
			list.Add(cell);
		}
		dragList.setListData(list);

		vipLabel = UICreate.createLabel(content, "", 520, -60, 500, 30, 22);
		vipLabel.name = "vipLabel";
		descLabel = UICreate.createLabel(content, "", 260, -110, 380, 300, 20);
		descLabel.name = "descLabel";
		descLabel.pivot = UIWidget.Pivot.TopLeft;

		GameObject go = UICreate.createGameObject(content, 780, -150);
		go.name = "giftItem";
		giftItem = go.AddComponent<VipGiftItem>();

		buyBtn = UICreate.createButton(content, LanUtil.getValue(100306), 450, -520);
		buyBtn.name = "buyBtn";
		buyBtn.onClick = onBuyClick;

		// The mediator is registered before sVipInfo is sent, so it is in place before the request
		// goes out.
		mediator = new VipMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		AppFacade.getInstance().SendNotification("sVipInfo");
	}

	private Dictionary<string, object> typeConfig(int type)
	{
		return VipConfig.getConfig()[type.ToString()] as Dictionary<string, object>;
	}

	/// <summary>
	/// 当前vip(没有vip时提示),选中物品详情指定的一级,否则当前一级
	/// </summary>
	public void setVipInfo()
	{
		VipInfoVO info = VipDataCenter.vipInfo;
		// With vipType 0 the label is blank; otherwise it shows VIP plus vipType % 100 + 1, so
		// vipType 102 reads VIP3, followed by the formatted leftTimes.
		vipLabel.text = info.vipType == 0 ? "" : "VIP" + (info.vipType % 100 + 1) + "  " + string.Format(LanUtil.getValue(101001), info.leftTimes);
		int type = VipDataCenter.vipIndex > 0 ? VipDataCenter.vipIndex : info.vipType;
		// vipIndex is used once: a positive value selects that level, and it is then reset to -1
		// so the next call falls back to the player's own level.
		VipDataCenter.vipIndex = -1;
		// If the chosen type is not a config key, for example 0 when the player has no VIP, the
		// first key in the config's enumeration order is selected.
		changeInfo(VipConfig.getConfig().ContainsKey(type.ToString()) ? type : int.Parse(new List<string>(VipConfig.getConfig().Keys)[0]), true);
	}

	/// <summary>
	/// 选中一级vip:亮起它的格子,显示特权说明和礼包
	/// </summary>
	public void changeInfo(int type, bool autoScroll = false)
	{
		currentType = type;
		foreach (ListCell cell in dragList.list.cellList)
		{
			VipItem item = cell as VipItem;
			if (item != null && item.itemSprite != null)
				item.itemSprite.gameObject.SetActive(item.thisVipType == type);
		}
		descLabel.text = typeConfig(type)["desc"].ToString();
		giftItem.setData(type);
	}

	// 领到礼包:礼包图标飞出,按钮变成已领取
	public void flyImage()
	{
		giftItem.flyGift();
		GameObject panel = UICreate.createGameObject(content, 780, -150, -10);
		panel.name = "GiftsPanel";
		UISprite icon = UICreate.createUISprite(panel, "vip_gift");
		icon.name = "flyIcon";
		icon.gameObject.AddComponent<VipItemFly>();
		iTween.MoveTo(icon.gameObject, iTween.Hash("position", new Vector3(-300, -400, 0), "time", 0.5f, "islocal", true, "oncomplete", "SwithOutEnd"));
	}

	// 领取失败:按钮恢复
	public void flyImage2()
	{
		giftItem.flyGift2();
	}

	/// <summary>
	/// 已购买的vip时装:对应一级的格子显示"使用"按钮
	/// </summary>
	public void rGetFashion(object obj)
	{
		// Stores the list and passes it to every cell that has an activate button; a body of
		// another type makes fashionList null.
		fashionList = obj as List<ProtoPairObj>;
		foreach (ListCell cell in dragList.list.cellList)
		{
			VipItem item = cell as VipItem;
			if (item != null && item.activateBtn != null)
				item.SetBtnEnable(fashionList);
		}
	}

	// 使用中的那一级的"使用"按钮换成选中的样子
	public void rUseFashion()
	{
		foreach (ListCell cell in dragList.list.cellList)
		{
			VipItem item = cell as VipItem;
			if (item != null && item.activateBtn != null)
				item.activateBtn.Url = item.thisVipType == VipDataCenter.useFashionType ? item.activateBtn.SelectedUrl : UrlManager.ModuleAtlasPath("vip", "normalBtn", "uiatlas");
		}
	}

	private void onBuyClick(GameObject go)
	{
		// The "card" value in the selected level's config is the item id sent with the price
		// request.
		AppFacade.getInstance().SendNotification("sGetVipPrice", System.Convert.ToInt32(typeConfig(currentType)["card"]));
	}

	/// <summary>
	/// vip卡的价格:确认后购买
	/// </summary>
	public void buyHandler(object obj)
	{
		Hashtable data = obj as Hashtable;
		// The unboxing cast needs an int boxed under item_id.
		int itemId = (int)data["item_id"];
		MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100311"), data["price"], MoneyConfig.MONEY_TYPE_ARR[3], "", ToolUtil.getItemNameWithColor(MoreUtil.getVoById(itemId.ToString())), 1), delegate
		{
			// The purchase is sent only from the alert's confirm callback, using the item id
			// captured from this reply.
			AppFacade.getInstance().SendNotification("sBuyVipCard", itemId);
		});
	}

	public override void destroy()
	{
		if (giftItem != null)
			giftItem.Dispose();
		if (dragList != null)
		{
			dragList.dispose();
			dragList = null;
		}
		// Removing the mediator stops notifications from reaching this window before the base
		// destroy runs.
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		base.destroy();
	}
}
