/*
 * Lazily created singleton window for listing a bag item at auction. showWindow stores the item,
 * OnStart builds the form from it and asks for the last sale price, and the sale button sends the
 * listing notification and closes the window.
 */
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 把背包里的物品寄售到拍卖行:上次的成交单价与手续费,数量、单价、铜钱或元宝、是否广播
/// </summary>
public class OnSaleWindow : Window
{
	/// <summary>
	/// Held in a public static field and created on first getInstance call.
	/// </summary>
	public static OnSaleWindow instance;
	/// <summary>
	/// Must be set by showWindow before OnStart, which reads its id, counts and name.
	/// </summary>
	public ToolVO toolData;

	private NumTextInput numInput;
	private NumTextInput priceInput;
	private CheckBox copperBox;
	private CheckBox broadcastBox;
	private UILabel lastPriceText;
	private UILabel taxText;

	public static OnSaleWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<OnSaleWindow>();
			go.name = "OnSaleWindow";
		}
		return instance;
	}

	public void showWindow(ToolVO data)
	{
		toolData = data;
		show();
	}

	/// <summary>
	/// Builds the form and requests the item's last auction price.
	/// </summary>
	protected override void OnStart()
	{
		setSize(355, 400);
		setBGStyle("cellbg1");

		GameObject o = new GameObject("itemImage");
		o.transform.parent = content.transform;
		ToolImage itemImage = o.AddComponent<ToolImage>();
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation(75, -70, 0);
		itemImage.Value = toolData;

		UILabel itemNameText = UICreate.createLabel(content, ToolUtil.getItemNameWithColor(toolData), 125, -53, 100, 30, 20);
		itemNameText.name = "itemNameText";
		itemNameText.pivot = UIWidget.Pivot.Left;

		lastPriceText = createText("lastPriceText", "", -120);
		taxText = createText("taxText", "", -150);
		createText("numText", LanUtil.getValue("100309"), -185);
		numInput = UICreate.CreateNumTextInput(content, "numInput", 155, 25, 110, -185);
		// Quantity is capped at, and starts at, the number owned.
		numInput.setMax(toolData.counts);
		numInput.text = toolData.counts;
		createText("priceText", LanUtil.getValue("100308"), -220);
		priceInput = UICreate.CreateNumTextInput(content, "priceInput", 155, 25, 110, -220);

		// Indexes 1 and 3 of MONEY_TYPE_ARR match the money_type values 1 and 3 sent on sale.
		copperBox = UICreate.createCheckBox(content, MoneyConfig.MONEY_TYPE_ARR[1], 70, -255);
		copperBox.name = "copperBox";
		// Both boxes share groupName "money", so one currency is chosen at a time; copper is the
		// default.
		copperBox.groupName = "money";
		copperBox.Selected = true;
		CheckBox goldBox = UICreate.createCheckBox(content, MoneyConfig.MONEY_TYPE_ARR[3], 200, -255);
		goldBox.name = "goldBox";
		goldBox.groupName = "money";
		broadcastBox = UICreate.createCheckBox(content, LanUtil.getValue("100305"), 70, -290);
		broadcastBox.name = "broadcastBox";

		Button btn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
		btn.name = "saleBtn";
		btn.setText(LanUtil.getValue("100223"));
		btn.setLocation(175, -340, -10);
		btn.setSize(100, 50);
		btn.setDepth(2);
		// The click handler sends the listing and closes the window.
		btn.onClick = onSaleClick;

		Hashtable param = new Hashtable();
		param.Add("item_id", toolData.id);
		// Only the item id is sent in this request.
		AppFacade.getInstance().SendNotification("sGetLastAuctionPrice", param);
	}

	/// <summary>
	/// Adds a left-aligned label at x 50 and the given y, and returns it so the caller can keep a
	/// reference.
	/// </summary>
	private UILabel createText(string name, string text, int y)
	{
		UILabel label = UICreate.createLabel(content, text, 50, y, 100, 30, 20);
		label.name = name;
		label.pivot = UIWidget.Pivot.Left;
		return label;
	}

	// 上次的成交单价(铜钱、元宝)与手续费(百分比)
	public void rGetLastAuctionPrice(Hashtable data)
	{
		// Expects "last_copper", "last_gold" and "tax" keys in data.
		lastPriceText.text = string.Format(LanUtil.getValue("100303"), data["last_copper"], data["last_gold"]);
		taxText.text = string.Format(LanUtil.getValue("100304"), data["tax"]);
	}

	// 寄售(sale_type 1:物品),货币 1 铜钱 3 元宝
	private void onSaleClick(GameObject go)
	{
		Hashtable param = new Hashtable();
		param.Add("sale_type", 1);
		// Sends 1 for copper and 3 for gold.
		param.Add("money_type", copperBox.Selected ? 1 : 3);
		param.Add("money_amount", priceInput.text);
		// Sends the item's bag index and the quantity from the input.
		param.Add("item_index", toolData.index);
		param.Add("count", numInput.text);
		param.Add("broadcast", broadcastBox.Selected ? 1 : 0);
		AppFacade.getInstance().SendNotification("sAuctionOnSale", param);
		// The window closes as soon as the request is sent.
		destroy();
	}
}
