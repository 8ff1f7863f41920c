/*
 * Renders one auction listing as a row in a drag list. createChildren builds the background, item
 * icon, name and level labels, a two-line price label with a currency icon beside each line, and a
 * buy button. setData fills the row from an AuctionBrowseVO and turns it into a ToolVO, which is
 * kept so the buy button can hand it to OnBuyWindow. clean cleans the image and button and drops
 * the widget references.
 */
using UnityEngine;
using AssemblyCSharp;

public class AuctionListItem : DragListCell
{
	private UILabel itemPriceText;
	private UILabel itemNameText;
	private UILabel levelLabel;
	private PackImage itemImage;
	private Button buyBtn;
	private UISlicedSprite moneyIcon;
	private UISlicedSprite moneyIcon2;
	
	private ToolVO toolData;
	private UISprite bg;
	private AuctionBrowseVO auctionData;
	public AuctionListItem()
	{
	}

	protected override void createChildren()
	{
		base.createChildren();
		
		bg = UICreate.createUISprite(gameObject, "defaultBaseboard6", 326, 0);
		bg.SetDimensions(710, 104);
		bg.name = "bg";
		bg.depth = -1;
		
		GameObject imageHolder = new GameObject();
		this.itemImage = imageHolder.AddComponent<PackImage>();
		imageHolder.name = "itemImage";
		imageHolder.layer = this.gameObject.layer;
		imageHolder.transform.parent = this.gameObject.transform;
		itemImage.ShowSingleGrid = true;
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation(35, 0, -1);
		
		itemNameText = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemNameText.fontSize = 22;
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.transform.localPosition = new Vector3(170, 0);
		itemNameText.name = "itemNameText";
		
		levelLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		levelLabel.fontSize = 22;
		levelLabel.pivot = UIWidget.Pivot.Center;
		levelLabel.transform.localPosition = new Vector3(300, 0);
		levelLabel.name = "levelLabel";
		levelLabel.effectStyle = UILabel.Effect.None;
		// Color takes components from 0 to 1, so each 0–255 value is divided by 255; the price
		// label below uses the same color.
		levelLabel.color = new Color((float)119/255,(float)83/255,(float)87/255);
		
		// This label holds two lines, unit price and total, and spacingY keeps them lined up with
		// the two currency icons below.
		itemPriceText = UICreate.createLabel(gameObject, "", 360, -5, 100, 30, 20);
		itemPriceText.name = "itemPriceText";
		itemPriceText.fontSize = 22;
		itemPriceText.spacingY = 5;
		itemPriceText.effectStyle = UILabel.Effect.None;
		itemPriceText.color = new Color((float)119/255,(float)83/255,(float)87/255);

		// The two icons sit at y 15 and -15, one beside each line of the price label.
		moneyIcon = UICreate.createMoneyIcon(gameObject, 3, 420, 15, -0.01f, 0);
		moneyIcon2 = UICreate.createMoneyIcon(gameObject, 3, 420, -15, -0.01f, 0);

		buyBtn = UICreate.createButton(gameObject, LanUtil.getValue("100306"), 585, 0, 95, 40, 22);
		buyBtn.onClick = onBuyClick;
		buyBtn.name = "buyBtn";
		buyBtn.styleName = "ButtonEquip";
		buyBtn.setDepth(3);
	}
	
	private void onBuyClick(GameObject gameObject)
	{
		// toolData is set only in setData, so this relies on setData having run for this row.
		OnBuyWindow.getInstance().showWindow(toolData);
	}

	protected override void setData(object v)
	{
		// v must be an AuctionBrowseVO: the as-cast yields null for anything else, and the lines
		// below read auctionData without a check.
		auctionData			   = v as AuctionBrowseVO;
		itemImage.cellType = 2;
		
		// The second line is price times counts; for example, price 50 and counts 4 show 50 on the
		// first line and 200 on the second.
		this.itemPriceText.text      = LanUtil.getValue("100316") +  "      " + auctionData.price + "\n" + LanUtil.getValue("100317") + "      " + auctionData.price * auctionData.counts;
		moneyIcon.spriteName         = "money_" + auctionData.moneyType;
		moneyIcon.SetDimensions(25, 25);
		moneyIcon2.spriteName        = "money_" + auctionData.moneyType;
		moneyIcon2.SetDimensions(25, 25);
		// The shown item is a ToolVO built from the listing's item id, with the listing's count
		// and the listing itself attached.
		toolData                     = MoreUtil.PackVo(auctionData.id);
		toolData.bind                = 0;
		toolData.counts			     = auctionData.counts;
		toolData.auctionData         = auctionData;
		toolData.auctionData.moneyType = auctionData.moneyType;
		
		// Wash info is applied only when the built item is equipment and the listing carries equip
		// data.
		if (toolData is EquipVO && auctionData.equipInfo != null)
		{
			PackUtil.SetEquipWashInfo(toolData as EquipVO, auctionData.equipInfo);
		}
		
		itemImage.Value            = toolData;
		this.itemNameText.text     = ToolUtil.getItemNameWithColor(toolData);
		this.levelLabel.text       = toolData.use_lvl.ToString();
	}

	public override void clean()
	{
		if (moneyIcon != null) moneyIcon = null;
		if (moneyIcon2 != null) moneyIcon2 = null;
		if (itemImage != null) itemImage.Clean();
		if (bg != null)
		{
			bg = null;
		}
		if (buyBtn != null)
		{
			buyBtn.Clean();
			buyBtn = null;
		}
	}
}
