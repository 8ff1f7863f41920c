/*
 * Keeps one window instance, created on its own GameObject when first requested. showWindow stores
 * the item, shows the window and runs setUI 0.1 s later, because setUI writes into controls that
 * OnStart creates. Changing the quantity recomputes the total and an enough flag against the
 * matching currency. The give button checks the name and that flag, then asks for confirmation
 * before sending sMallGivePresent.
 */
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 商城物品赠送给好友:物品、单价、数量、总价,好友名字(输入或从好友名单选),赠送前确认
/// </summary>
public class MallGivePresentWindow : Window
{
	private static MallGivePresentWindow instance;
	public ToolVO toolData;

	private MallGivePresentMediator mediator;
	private ToolImage itemImage;
	private UILabel itemNameText;
	private UILabel priceText;
	private NumTextInput numInput;
	private UILabel costTotalPriceText;
	private TextInput nameInput;
	private bool enough = false;

	public static MallGivePresentWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<MallGivePresentWindow>();
			go.name = "MallGivePresentWindow";
		}
		return instance;
	}

	public void showWindow(ToolVO data)
	{
		toolData = data;
		show();
		Invoke("setUI", 0.1f);
	}

	protected override void OnStart()
	{
		setSize(340, 510);
		itemImage = UICreate.create<ToolImage>(content, 72, -60);
		itemImage.name = "itemImage";
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.showItemCount = false;
		itemNameText = UICreate.createLabel(content, "", 125, -40);
		itemNameText.name = "itemNameText";
		UICreate.createLabel(content, LanUtil.getValue("100926"), 35, -130).name = "priceLabel";
		priceText = UICreate.createLabel(content, "", 200, -130);
		priceText.name = "priceText";
		// The number input calls setTotalPrice on every change, and input is capped at 999 on the
		// next line.
		numInput = UICreate.CreateNumTextInput(content, "numInput", 95, 25, 77, -180, setTotalPrice);
		numInput.setMax(999);
		UICreate.createLabel(content, LanUtil.getValue("100930"), 35, -230).name = "totalLabel";
		costTotalPriceText = UICreate.createLabel(content, "", 200, -230);
		costTotalPriceText.name = "costTotalPriceText";
		UICreate.createLabel(content, LanUtil.getValue("100000"), 35, -290).name = "nameLabel";
		nameInput = UICreate.createInput(content, 0, 0, 100, 30);
		nameInput.name = "nameInput";
		nameInput.transform.localPosition = new Vector3(150, -290, -1);
		nameInput.setSize(180, 30);
		nameInput.setText("");
		Button friendBtn = UICreate.createButton(content, LanUtil.getValue("100003"), 170, -350);
		friendBtn.name = "friendBtn";
		friendBtn.onClick = delegate(GameObject go) { FriendPopup.show("mallGive"); };
		Button giveBtn = UICreate.createButton(content, LanUtil.getValue("100907"), 170, -415);
		giveBtn.name = "giveBtn";
		giveBtn.onClick = onGiveClick;

		// The mediator is registered only after all controls exist.
		mediator = new MallGivePresentMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}

	private void setUI()
	{
		itemImage.Value = toolData;
		itemNameText.text = ToolUtil.getItemNameWithColor(toolData);
		priceText.text = toolData.mallData.curr_price.ToString();
		numInput.text = 1;
		setTotalPrice();
	}

	/// <summary>
	/// 总价;钱不够时标红
	/// </summary>
	public void setTotalPrice()
	{
		// Returns early when called before setUI has set the item or before OnStart has built the
		// label.
		if (toolData == null || costTotalPriceText == null)
			return;
		int total = toolData.mallData.curr_price * numInput.text;
		MoneyVO money = PlayerData.getInstance().data.moneyData;
		// money_type 1 reads copper, 2 reads bind_gold and any other value reads gold. For
		// example, a price of 20 × 3 = 60 against 50 copper is not enough, so the total shows in
		// red.
		int have = toolData.mallData.money_type == 1 ? money.copper : toolData.mallData.money_type == 2 ? money.bind_gold : money.gold;
		enough = total <= have;
		costTotalPriceText.text = enough ? total.ToString() : HtmlUtil.Color(total.ToString(), "ff0000");
	}

	/// <summary>
	/// 选中的好友(好友名单给 FriendVO,查找给名字)
	/// </summary>
	public void setTargetName(object data)
	{
		FriendVO friend = data as FriendVO;
		// A FriendVO gives its name. Any other body is used as a name string.
		nameInput.setText(friend != null ? friend.name : data as string);
	}

	private void onGiveClick(GameObject go)
	{
		string target = nameInput.getText();
		if (string.IsNullOrEmpty(target))
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100017"));
			return;
		}
		// Uses the flag as computed by the last setTotalPrice call.
		if (!enough)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("102216"));
			return;
		}
		Hashtable table = new Hashtable();
		table["shop_type"] = toolData.mallData.shop_type;
		// toolData.id is a string and must parse as an int.
		table["item_id"] = int.Parse(toolData.id);
		table["item_amount"] = numInput.text;
		table["role_name"] = target;
		// Reaching here means enough is true, so the total label holds the plain number without
		// red markup.
		MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100311"), costTotalPriceText.text, MoneyConfig.MONEY_TYPE_ARR[toolData.mallData.money_type], "", ToolUtil.getItemNameWithColor(toolData), numInput.text), delegate
		{
			// The table is captured by the callback and sent only when the player confirms.
			AppFacade.getInstance().SendNotification("sMallGivePresent", table);
		}, LanUtil.getValue("100907") + target);
	}

	public override void destroy()
	{
		if (mediator != null)
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		base.destroy();
	}
}
