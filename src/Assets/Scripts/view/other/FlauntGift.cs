/*
 * Builds a panel that shows a gift bag item from a flaunt message: its name, level, description,
 * price and a grid of the items the bag contains. setDatas stores its arguments and returns until
 * initComponet has built the widgets, and initComponet then replays it. A full pass decodes a
 * Proto10002, looks the item up through MoreUtil.PackVo and reads the bag contents from the
 * itemGiftbag config. It lowers containMAXHeight section by section and sends the total height to
 * the FlauntWindow.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class FlauntGift : BasePanel
{
	public bool isCreate = false;
	private bool isWaiting = false;
	
	private UILabel itemNameText;
	private UILabel itemLvlText;
	private UILabel itemDesText;
	private UILabel itemPriceText;
	private UILabel itemlistDes;
	private ToolImage itemImage;
	private ToolImage tempitemImage;
	private UISprite moneySprite;
	private UISprite separatorSprite1,separatorSprite2,separatorSprite3;
	
	
	/// <summary>
	/// Running negative y offset that starts under the header and icon; its absolute value is the
	/// panel height.
	/// </summary>
	public int containMAXHeight = -110;
	
	private int thisID;
	private FlauntVO thisvo = null;
	private GameObject go;
	private List<object> giftList;

	private FlauntWindow flawin;
	
	
	void Start()
	{
		initComponet();
	}
	
	
	/// <summary>
	/// Creates the labels, icon, money icon and three 200-wide separators. The second and third
	/// separators and the price are positioned later by setDatas, and a deferred setDatas call is
	/// replayed at the end.
	/// </summary>
	public void initComponet()
	{
		itemNameText = UICreate.createLabel(gameObject, "",0,0,100,30,20);
		itemNameText.name = "itemNameText";
		itemNameText.transform.localPosition = new Vector3(114f,-15f,0f);
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.alignment = NGUIText.Alignment.Center;
		
		itemLvlText = UICreate.createLabel(gameObject, "",0,0,100,30,20);
		itemLvlText.name = "itemLvlText";
		itemLvlText.transform.localPosition = new Vector3(84f,-50f,0f);
		
		itemDesText = UICreate.createLabel(gameObject, "",0,0,100,30,20);
		itemDesText.name = "itemDesText";
		itemDesText.pivot = UIWidget.Pivot.TopLeft;
		itemDesText.lineWidth = 180;
		itemDesText.transform.localPosition = new Vector3(12f,-111.8f,0f);
		
		itemlistDes = UICreate.createLabel(gameObject, LanUtil.getValue(107497),0,0,100,30,20);
		itemlistDes.pivot = UIWidget.Pivot.TopLeft;
		itemlistDes.name = "itemlistDes";
		itemlistDes.lineWidth = 180;
		itemlistDes.transform.localPosition = new Vector3(22f,-111.8f,0f);
		
		go = UICreate.createGameObject(gameObject, 0, 0, 0);
		itemImage = go.AddComponent<ToolImage>();
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation(41, -62f, -1f);
		go.name = "items";

		itemImage.showItemCount = false;
		itemImage.enable = false;

		UICreate.createImageGrid(gameObject, itemImage.transform.localPosition.x, itemImage.transform.localPosition.y);

		itemPriceText = UICreate.createLabel(gameObject, LanUtil.getValue(105501)+"23450",0,0,100,30,20);
		itemPriceText.pivot = UIWidget.Pivot.TopLeft;
		itemPriceText.transform.localPosition = new Vector3(0f,0f,0f);
		itemPriceText.name = "itemPriceText";

		itemImage.showItemCount = false;
		
		moneySprite = UICreate.createMoneyIcon(gameObject, 1, 0f, 0f, -0.01f);
		
		separatorSprite1 = UICreate.createUISprite(gameObject, "cutoffRule", 0f,0f,null);
		separatorSprite1.transform.localPosition = new Vector3(109, -101.6f,0f);
		separatorSprite1.transform.localScale = new Vector3(1f,1f,1f);
		separatorSprite1.SetDimensions(200, 2);
		separatorSprite2 = UICreate.createUISprite(gameObject, "cutoffRule", 0f, 0f, null);
		separatorSprite2.transform.localScale = new Vector3(1f,1f,1f);
		separatorSprite2.SetDimensions(200, 2);
		separatorSprite3 = UICreate.createUISprite(gameObject, "cutoffRule", 0f, 0f, null);
		separatorSprite3.transform.localScale = new Vector3(1f,1f,1f);
		separatorSprite3.SetDimensions(200, 2);
		
		
		isCreate = true;
		
		if(isWaiting)
		{
			isWaiting = false;
			setDatas(thisvo, flawin);
		}
	}
	
	/// <summary>
	/// Returns at once for anything that is not a FlauntVO, and only stores the arguments if the
	/// widgets are not built yet.
	/// </summary>
	public void setDatas(object data, FlauntWindow fw)
	{
		
		FlauntVO vo = data as FlauntVO;
		if(vo == null) return;
		
		thisvo = vo;

		flawin = fw;

		if(!isCreate)
		{
			isWaiting = true;
			return;
		}
		
		// The payload is decoded as a Proto10002. Its item id is kept in thisID and its bind
		// status overrides the looked-up item's.
		Proto10002 proVO = MsgUtil.unSerialize(vo.msg,typeof(Proto10002)) as Proto10002;
		
		thisID = proVO.item_id;
		
		ToolVO tempVO = new ToolVO();
		
		tempVO = MoreUtil.PackVo(thisID+"");
		tempVO.bind = proVO.bind_status;


		
		itemNameText.text = ToolUtil.getItemNameWithColor(tempVO);
		
		itemLvlText.text = LanUtil.getValue("100546") + tempVO.use_lvl;
		
		itemDesText.text = tempVO.des;
		
		if(tempVO.sysPrice > 0){
			itemPriceText.text = LanUtil.getValue(105501) + tempVO.sysPrice;
			moneySprite.spriteName = "money_"+tempVO.sellMoneyType;
			moneySprite.gameObject.SetActive(true);
		}else{
			itemPriceText.text = LanUtil.getValue(105502);
			moneySprite.gameObject.SetActive(false);
		}
		
		itemImage.Value = tempVO;
		
		// The description height comes from the label's widget bounds scaled by its local y scale,
		// plus 10 pixels of spacing. For example, a 40-pixel description moves -110 to -160.
		float itemHeight = NGUIMath.CalculateRelativeWidgetBounds(itemDesText.transform).size.y * itemDesText.transform.localScale.y;
		containMAXHeight -= (int)itemHeight + 10;

		separatorSprite3.transform.localPosition = new Vector3(109f,containMAXHeight+0.5f,0f);
		
		
		containMAXHeight -= 10;
		
		itemlistDes.transform.localPosition = new Vector3(22f, containMAXHeight ,0f);
		// Leaves 50 pixels for the caption line above the contents grid.
		containMAXHeight -= 50;
		
		// Reads the bag's itemList from the itemGiftbag config using the key "<id>.itemList". Each
		// entry holds the item id at index 0, the count at index 1 and the bind status at index 2.
		giftList = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("itemGiftbag"),tempVO.id+".itemList") as List<object>;
		
		int len = giftList.Count;
		for(int  i = 0; i < len; i++)
		{
			go = UICreate.createGameObject(gameObject, 0, 0, 0);
			tempitemImage = go.AddComponent<ToolImage>();
			tempitemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			tempitemImage.setLocation(41, -62f, -1f);
			go.name = "items";

			ToolVO giftVO = MoreUtil.getVoById(JsonUtil.getInt(giftList,i+".0")+"");
			giftVO.counts = JsonUtil.getInt(giftList,i+".1");
			giftVO.bind = JsonUtil.getInt(giftList,i+".2");

			tempitemImage.Value = giftVO;
			
			// Places three icons per row, 55 pixels apart. Index 4 gives column 1 and row 1, so x
			// = 110 and y = offset - 55.
			tempitemImage.setLocation((i%3)*55+55, (-i/3)*55 + containMAXHeight ,0);
		}
		
		// Rows are counted with a ceiling and take 50 pixels each, so 4 items need 2 rows and 100
		// pixels.
		containMAXHeight -= Mathf.CeilToInt(len /3f) * 50;
		separatorSprite2.transform.localPosition = new Vector3(109f,containMAXHeight+0.5f,0f);

		containMAXHeight -= 10;//second line
		

		// The price label and money icon share the line just below the second separator.
		itemPriceText.transform.localPosition = new Vector3(120f, containMAXHeight+2 ,0f);
		moneySprite.transform.localPosition = new Vector3(175f, containMAXHeight-5,0f);

		containMAXHeight -= 20;//bind&column


		// Reports the absolute total to the window, then drops the reference.
		flawin.setBGsize(DataUtils.absInt(containMAXHeight));
		flawin = null;
	}
	
	public override int getHeight()
	{
		return DataUtils.absInt(containMAXHeight);
	}
}
