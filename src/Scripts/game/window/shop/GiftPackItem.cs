/*
 * Builds and fills a shop detail panel for a gift pack: name, level, description with bind type, a
 * grid of the contained items and the sell price. As with a two-step setup, a setDatas call that
 * arrives before initComponet parks its arguments, and initComponet replays it once the widgets
 * exist. Layout walks containMAXHeight downward; its absolute value sizes the detail window and is
 * returned by getHeight. The money icon is positioned later through a FrameTimerManager callback
 * that measures the price label.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class GiftPackitem : BasePanel
{
	/// <summary>
	/// Y cursor for the layout, starting just below the header and icon and becoming more negative
	/// as sections are placed.
	/// </summary>
	public int containMAXHeight = -110;
	public bool isCreate = false;
	
	private int thisID;
	private ToolVO tempData = null;
	private bool isWaiting = false;
	private UILabel itemNameText;
	private UILabel itemLvlText;
	private UILabel itemDesText;
	private UILabel itemPriceText;
	private UILabel itemlistDes;
	private ToolImage itemImage;
	private ToolImage tempitemImage;
	private UISprite moneySprite;
	private GameObject go;
	private UISprite separatorSprite1;
	private UISprite separatorSprite2;
	private UISprite separatorSprite3;
	private List<object> giftList;
	
	private ItemDetailWindow flawin;
	// Use this for initialization
	void Start () {
		initComponet();
	}
	
	public void initComponet(){
		itemNameText = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		itemNameText.alignment = NGUIText.Alignment.Center;
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.transform.localPosition = new Vector3(114f, -15f, 0);
		
		itemLvlText = UICreate.createBlackLabel(gameObject,"",0,0,100,30,20);
		itemLvlText.transform.localPosition = new Vector3(84f, -50f, 0);
		
		itemDesText = UICreate.createBlackLabel(gameObject,"",0,0,100,30,20);
		itemDesText.pivot = UIWidget.Pivot.TopLeft;
		itemDesText.transform.localPosition = new Vector3(22f, -111.8f, 0);
		itemDesText.SetDimensions(180,100);
		itemDesText.spacingY = 4;
		itemDesText.overflowMethod = UILabel.Overflow.ClampContent;
		
		itemlistDes = UICreate.createBlackLabel(gameObject,LanUtil.getValue(107497),0,0,100,30,20);
		itemlistDes.pivot = UIWidget.Pivot.TopLeft;
		itemlistDes.transform.localPosition = new Vector3(22f, -111.8f, 0);
		itemlistDes.SetDimensions(180,100);
		itemlistDes.spacingY = 7;
		itemlistDes.overflowMethod = UILabel.Overflow.ClampContent;
		
		go = UICreate.createGameObject(gameObject,0,0,0);
		itemImage = go.AddComponent<ToolImage>();
		//计算图片位置，使其居中 
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation(41f, -62f, -1f);
		go.name = "items";
		itemImage.showItemCount = false;
		itemImage.enable = false;
		
		itemPriceText = UICreate.createLabel(gameObject, LanUtil.getValue(105001)+"  23450", 0, 0, 100, 30, 20);
		// The TopRight pivot makes the label's position its right edge, so setMoneyLocaiton
		// subtracts the measured width to find its left edge.
		itemPriceText.pivot = UIWidget.Pivot.TopRight;
		itemPriceText.transform.localPosition = new Vector3(0, 0, 0);
		itemImage.showItemCount = false;
		
		moneySprite = UICreate.createMoneyIcon(gameObject, 1, 0, 0, -0.01f);
		moneySprite.gameObject.SetActive(false);
		
		separatorSprite1 = UICreate.createUISprite(gameObject,"cutoffRule2",0,0);
		separatorSprite1.transform.localPosition = new Vector3(109f,- 101.6f,0);
		separatorSprite1.SetDimensions(238,2);
		
		separatorSprite2 = UICreate.createUISprite(gameObject,"cutoffRule2",0,0);
		separatorSprite2.SetDimensions(238,2);
		
		separatorSprite3 = UICreate.createUISprite(gameObject,"cutoffRule2",0,0);
		separatorSprite3.SetDimensions(238,2);
		isCreate = true;
		if (isWaiting) {
			isWaiting = false;
			setDatas (tempData, flawin);
		}
	}
	
	/// <summary>
	/// Lays out one gift pack and resizes flawin's background to the final cursor. A null item is
	/// ignored, and before initComponet has run the call is only recorded for replay.
	/// </summary>
	public void setDatas(ToolVO data, ItemDetailWindow fw){
		if(data == null) return;
		tempData = data;
		flawin = fw;
		if(!isCreate){
			isWaiting = true;
			return;
		}
		tempData = null;
		itemNameText.text = ToolUtil.getItemNameWithColor(data);
		itemLvlText.text = LanUtil.getValue("100546") + data.use_lvl;
		if(data.use_lvl > 1000)
			itemLvlText.text = LanUtil.getValue("100546") + string.Format(LanUtil.getValue(107538), data.use_lvl / 1000,  data.use_lvl % 1000);
		// The bind type is printed under the description, so the height read below includes it.
		itemDesText.text = data.des + "\n" + ToolUtil.BIND_TYPE_ARR[data.bind];
		if(data.sysPrice > 0){
			
			itemPriceText.text = LanUtil.getValue(105501) + "   " + data.sysPrice;
			moneySprite.spriteName = "money_" + data.sellMoneyType;
		}else{
			itemPriceText.text = LanUtil.getValue(105502);
		}
		itemImage.Value = data;
		float temp = itemDesText.printedSize.y;
		// Worked example: a description 60 high moves the cursor from -110 to -180. Separator3
		// sits at -179.5, the list heading at -190, and the grid starts at -240.
		containMAXHeight -= ((int)temp+10);
		separatorSprite3.transform.localPosition = new Vector3(109f, containMAXHeight + 0.5f, 0);
		containMAXHeight -= 10;
		
		itemlistDes.transform.localPosition = new Vector3(22f,containMAXHeight,0);
		containMAXHeight -= 50;
		
		//礼包设置
		giftList = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("itemGiftbag"), data.id + ".itemList") as List<object>;
		int length = giftList.Count;
		for (int i = 0 ; i < length; i += 1) {
			go = UICreate.createGameObject(gameObject,0,0,0);
			tempitemImage = go.AddComponent<ToolImage>();
			//计算图片位置，使其居中 
			tempitemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			tempitemImage.setLocation(41f, -62f, -1f);
			go.name = "items";
			ToolVO _itemVO = MoreUtil.getVoById(JsonUtil.getInt(giftList, i + ".0").ToString());
			_itemVO.counts = JsonUtil.getInt(giftList, i + ".1");
			_itemVO.bind = JsonUtil.getInt(giftList, i + ".2");
			tempitemImage.Value = _itemVO;
			// Three icons per row, 55 apart from x 55; for example, i = 4 lands at x 110, one row
			// (55) below the cursor.
			tempitemImage.setLocation(i % 3 * 55 + 55, - i / 3 * 55 + containMAXHeight, 0);
		}
		// The cursor drops 50 per row, rounding the row count up; for example, 4 items make 2 rows
		// and drop 100.
		containMAXHeight -= Mathf.CeilToInt(length / 3f) * 50;
		separatorSprite2.transform.localPosition = new Vector3(109f, containMAXHeight + 0.5f, 0);
		containMAXHeight -= 10;
		
		// Places the price label's right edge at x 205 on the current row.
		itemPriceText.transform.localPosition = new Vector3(205f, containMAXHeight, 0);
		//是否出售
		if(data.sysPrice > 0){
			
			FrameTimerManager.getInstance().add(5, 1, setMoneyLocaiton);
		}else{
			moneySprite.gameObject.SetActive(false);
		}
		containMAXHeight -= 25;
		flawin.setBGsize(DataUtils.absInt(containMAXHeight), 0);
		
		flawin = null;
	}
	
	/// <summary>
	/// The cursor has already moved 25 past the price row when this runs, so adding 25 recovers
	/// that row, and the icon goes 7.5 below it. Its x is 55 right of the label's left edge, found
	/// from the scaled rendered width.
	/// </summary>
	private void setMoneyLocaiton() {
		float temp = NGUIMath.CalculateRelativeWidgetBounds(itemPriceText.transform).size.x * itemPriceText.transform.localScale.x;
		moneySprite.transform.localPosition = new Vector3(itemPriceText.transform.localPosition.x - temp + 55f, containMAXHeight - 7.5f + 25, 0f);
		moneySprite.gameObject.SetActive(true);
	}
	
	public override int getHeight(){
		return DataUtils.absInt(containMAXHeight);
	}
}
