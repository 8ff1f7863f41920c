/*
 * Shows one of the player's own auction listings in a drag list: icon, colored name, use level,
 * unit and total price, and either the time left or a relist button. setData turns the
 * AuctionBrowseVO into a ToolVO, which feeds the icon and the relist window, and attaches the
 * listing to it. The withdraw button sends the listing's market index in an sGetBackAuctionItem
 * notification. The relist button opens OnContinueWindow with the built ToolVO.
 */
using UnityEngine;
using AssemblyCSharp;

public class MyAuctionListItem : DragListCell {
	private UILabel itemPriceText;
	private UILabel itemNameText;
	private UILabel itemLevel;
	private PackImage itemImage;
	private UILabel leftTimeLabel;
	private Button getBackBtn;
	private Button continueBtn;
	private UISlicedSprite moneyIcon;
	private UISlicedSprite moneyIcon2;
	private ToolVO toolData;
	private UISprite list_bg;
	
	protected override void createChildren() {
		base.createChildren();
		// Two money icons at y 13 and -16 sit beside the two lines of the price label, one for the
		// unit price and one for the total.
		moneyIcon = UICreate.createMoneyIcon(gameObject, 3, 395, 13,-0.01f);
		moneyIcon2 = UICreate.createMoneyIcon(gameObject, 3, 395, -16,-0.01f);
		
		itemPriceText = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		itemPriceText.name = "itemPriceText";
		itemPriceText.pivot = UIWidget.Pivot.Left;
		itemPriceText.spacingY=10;
		itemPriceText.transform.localPosition = new Vector3(335f, -8, 0f);
		itemPriceText.effectStyle = UILabel.Effect.None;
		itemPriceText.color = new Color(119/255f, 83/255f, 87/255f);
		
		itemNameText = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		itemNameText.name = "itemNameText";
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.effectStyle = UILabel.Effect.Shadow;
		itemNameText.effectDistance = FontConfig.stroke_1;
		itemNameText.effectColor = FontConfig.itemnameColor;
		itemNameText.transform.localPosition = new Vector3(130, 0, 0);
		
		
		// The item icon is a bare GameObject that is parented to the cell and given the cell's
		// layer to match its sibling widgets.
		GameObject i = new GameObject();
		itemImage = i.AddComponent<PackImage>();
		itemImage.name = "itemImage";
		itemImage.ShowSingleGrid = true;
		i.layer = gameObject.layer;
		i.transform.parent = gameObject.transform;
		itemImage.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation (-22,0, -1);
		
		leftTimeLabel = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		leftTimeLabel.name = "leftTimeLabel";
		leftTimeLabel.pivot = UIWidget.Pivot.Center;
		leftTimeLabel.transform.localPosition = new Vector3(555, 0, 0);
		leftTimeLabel.gameObject.SetActive(false);
		leftTimeLabel.effectStyle = UILabel.Effect.None;
		leftTimeLabel.color = new Color(119/255f, 83/255f, 87/255f);
		
		itemLevel = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		itemLevel.name = "itemLevel";
		itemLevel.pivot = UIWidget.Pivot.Center;
		itemLevel.transform.localPosition = new Vector3(260, 0, 0);
		itemLevel.effectStyle = UILabel.Effect.None;
		itemLevel.color = new Color(119/255f, 83/255f, 87/255f);
		
		// Both action buttons start hidden; setData decides which ones to show.
		getBackBtn = UICreate.createButton(gameObject, LanUtil.getValue("100314"), 700, 0, 95, 40,22);
		getBackBtn.name = "getBackBtn";
		getBackBtn.styleName = "ButtonEquip";
		getBackBtn.onClick = onGetBackClick;
		getBackBtn.setDepth(1);
		getBackBtn.gameObject.SetActive(false);
		
		continueBtn = UICreate.createButton(gameObject, LanUtil.getValue("100315"), 560, 0, 95, 40,22);
		continueBtn.name = "continueBtn";
		continueBtn.onClick = onContinueClick;
		continueBtn.styleName = "ButtonEquip";
		continueBtn.setDepth(1);
		continueBtn.gameObject.SetActive(false);
		
		//背景
		list_bg = UICreate.createUISprite(gameObject, "defaultBaseboard6", 350, 0f);
		list_bg.SetDimensions(890, 104);
		list_bg.name = "list_bg";
		list_bg.depth = -1;
	}

	/// <summary>
	/// Listing shown by this cell; set in setData and read by the withdraw handler.
	/// </summary>
	private AuctionBrowseVO auctionData;
	private void onGetBackClick(GameObject gameObject)
	{
		AppFacade.getInstance().SendNotification("sGetBackAuctionItem",auctionData.market_index);
	}

	private void onContinueClick(GameObject gameObject)
	{
		OnContinueWindow.getInstance().showWindow(toolData);
	}

	protected override void setData(object v) {
		auctionData = v as AuctionBrowseVO;
		
		itemImage.cellType = 3;
		
		getBackBtn.gameObject.SetActive(true);
		
		// A listing with no time left (zero or negative) offers relisting instead of a countdown;
		// otherwise TimeTransform formats left_time for the label.
		if(auctionData.left_time<=0){
			continueBtn.gameObject.SetActive(true);
		}else{
			leftTimeLabel.gameObject.SetActive(true);
			leftTimeLabel.text = TimeTransform.getInstance().transSeconds3(auctionData.left_time, true);
		}
		
		// The first line is the unit price and the second is the total for the whole stack: price
		// 50 with counts 3 shows 150.
		itemPriceText.text = LanUtil.getValue("100316") + "       "+auctionData.price +"\n"+LanUtil.getValue("100317") +"       "+ (auctionData.price*auctionData.counts);
		
		moneyIcon.spriteName = "money_"+auctionData.moneyType;
		moneyIcon2.spriteName = "money_"+auctionData.moneyType;
		
		// Builds a fresh item VO from the listing's item id, then overrides its binding and count
		// with the listing's values before it reaches the icon.
		toolData = MoreUtil.PackVo(auctionData.id);
		toolData.bind = 0;
		toolData.counts = auctionData.counts;
		
		//如果是装备的话，还需要设置额外的信息。
		if(toolData is EquipVO && auctionData.equipInfo != null){
			PackUtil.SetEquipWashInfo((toolData as EquipVO),auctionData.equipInfo);
		}
		
		// OnContinueWindow receives toolData and can reach the listing through this field.
		toolData.auctionData = auctionData;
		
		itemImage.Value = toolData;
		
		itemNameText.text = ToolUtil.getItemNameWithColor(toolData);
		
		itemLevel.text = toolData.use_lvl + "";
		
	}
	
	public override void clean() {
		if(moneyIcon!=null)moneyIcon = null;
		if(moneyIcon2!=null)moneyIcon2 = null;
		
		if(itemImage != null)
			itemImage.Clean();
		
		if(list_bg!=null){
			list_bg = null;
		}
	}
}
