/*
 * Builds an item tooltip panel inside a FlauntWindow using NGUI widgets. initComponet creates the
 * widgets, and setDatas turns a FlauntVO message into a Proto10002, looks the item up by its ID
 * and fills the widgets. If data arrives before the widgets exist, it is stored and initComponet
 * replays setDatas once creation is finished. Layout runs downward: containMAXHeight starts at
 * -140, and each text block is placed at the current value before the value is lowered by that
 * block's printed height. The final value sets the window background size and the result of
 * getHeight.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;


public class FlauntItem : BasePanel {

	
	//是否创建了实例
	public bool isCreate = false;
	
	/// <summary>
	/// Set when setDatas is called before initComponet has run; initComponet then replays the call
	/// with tempData.
	/// </summary>
	private bool isWaiting = false;
	
	//背景板
	private UISprite bgSprite;
	
	//图片
	private UISprite nameBg;
	
	//名称
	private UILabel itemNameText;
	//等级
	private UILabel itemLvlText;
	//包裹介绍
	private UILabel itemDesText;
	//是否绑定物品
	private UILabel itemBindText;
	//价格
	private UILabel itemPriceText;
	//图片
	private ToolImage itemImage;
	//货币类型图片
	private UISprite moneySprite;
	//物品ID
	private int thisID;
	
	private UILabel itemlistDes;
	
	//分隔线1
	private UISprite separatorSprite1;
	//分隔线2
	private UISprite separatorSprite2;
	
	//花纹装饰1
	private UISprite flowBoard1;
	//花纹装饰2
	private UISprite flowBoard2;
	//花纹装饰3
	private UISprite flowBoard3;
	//花纹装饰4
	private UISprite flowBoard4;
	
	
	private GameObject go;
	/// <summary>
	/// The window given to setDatas; the four corner decorations are parented to its gameObject,
	/// and it is cleared at the end of setDatas.
	/// </summary>
	private FlauntWindow flawin;
	/// <summary>
	/// Running y cursor for the layout, negative going down; each setDatas call lowers it further
	/// from its current value.
	/// </summary>
	public int containMAXHeight = -140;
	
	/// <summary>
	/// Holds the data for a deferred setDatas call until the widgets exist.
	/// </summary>
	object tempData = null;
	
	void Start()
	{
		initComponet();
	}
	
	public void initComponet()
	{
		nameBg = UICreate.createUISprite(gameObject, "titleBg6", 175,-25, null, null);
		nameBg.SetDimensions(300,30);
		nameBg.name = "nameBg";
		nameBg.depth = 0;
		
		bgSprite = UICreate.createUISprite (gameObject, "defaultBaseboard3", 0,0, null, null);
		bgSprite.pivot = UIWidget.Pivot.BottomLeft;
		bgSprite.transform.localPosition = new Vector3 (15, -42,0);
		bgSprite.name = "bg";
		bgSprite.depth = 0;
		
		
		// The corner flowers belong to the window, not the item, and use negative scales to mirror
		// one sprite into each corner; setDatas positions them once the window size is known.
		flowBoard4 = UICreate.createUISprite(flawin.gameObject, "flowerDecorate1", 0,0, null, null);
		flowBoard4.SetDimensions(32,25);
		flowBoard4.transform.localScale = new Vector2(-1,1);
		
		flowBoard3 = UICreate.createUISprite(flawin.gameObject, "flowerDecorate1", 0,0, null, null);
		flowBoard3.SetDimensions(32,25);
		
		flowBoard2 = UICreate.createUISprite(flawin.gameObject, "flowerDecorate1", 0,0, null, null);
		flowBoard2.SetDimensions(32,25);
		
		flowBoard2.transform.localScale = new Vector2(1,-1);
		
		flowBoard1 = UICreate.createUISprite(flawin.gameObject, "flowerDecorate1", 0,0, null, null);
		flowBoard1.SetDimensions(32,25);
		flowBoard1.transform.localScale = new Vector2(-1,-1);
		

		
		itemNameText = UICreate.createLabel (gameObject, "", 0,0, 100, 30, 20);
		itemNameText.alignment = NGUIText.Alignment.Center;
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.transform.localPosition = new Vector3 (175,-25,0); 
		itemNameText.name = "itemNameText";
		itemNameText.depth = 1;
		
		//创建图片
		go = UICreate.createGameObject(gameObject, 0,0,0);
		itemImage = go.AddComponent<ToolImage>();
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation(65,-90,0);
		go.name = "itemImage";
		itemImage.setPackImageDepth(2);
		itemImage.showItemCount = false;

		itemImage.enable = false;


		separatorSprite1 = UICreate.createUISprite (gameObject, "cutoffRule",0,0, null, null);
		separatorSprite1.name = "separatorSprite1";
		separatorSprite1.transform.localPosition = new Vector3 (175,-135,0);
		separatorSprite1.SetDimensions(300,3);
		
		//等级
		itemLvlText = UICreate.createLabel (gameObject, "", 0,0, 100, 30, 20);
		itemLvlText.transform.localPosition = new Vector3 (115,-92,0);
		itemLvlText.name = "itemLvlText";
		itemLvlText.depth = 2;
		itemLvlText.effectStyle = UILabel.Effect.Outline;	
		itemLvlText.effectColor = new Color(147f/255f,45f/255f,205f/255f);
			
		itemDesText  = UICreate.createNormalLabel(gameObject, "", 0,0,100,30,20);
		itemDesText.pivot = UIWidget.Pivot.BottomLeft;
		itemDesText.overflowMethod = UILabel.Overflow.ShrinkContent;
		itemDesText.name = "itemDesText";
		itemDesText.SetDimensions(300,20);
		itemDesText.spacingY = 4;
		

		
		itemBindText  = UICreate.createNormalLabel(gameObject, "",22,-170,100,30,20);
	
		itemBindText.name = "itemBindText";
		
		
		separatorSprite2 = UICreate.createUISprite (gameObject, "cutoffRule",0,0, null, null);
		separatorSprite2.name = "separatorSprite3";
		
		separatorSprite2.SetDimensions(300,3);
		
		//物品介绍文字
		itemlistDes  = UICreate.createNormalLabel(gameObject, LanUtil.getValue(105500),0,0,100,30,20);
		itemlistDes.pivot = UIWidget.Pivot.BottomLeft;
		itemlistDes.name = "itemlistDes";
		itemlistDes.spacingY = 7;
		itemlistDes.overflowMethod = UILabel.Overflow.ShrinkContent;
		itemlistDes.SetDimensions(300,20);
		itemlistDes.color = Color.white;

		itemPriceText  = UICreate.createLabel(gameObject, LanUtil.getValue(105501) + "  23450", 0,0,100,30,20);
		itemPriceText.pivot = UIWidget.Pivot.BottomLeft;
		itemPriceText.name = "itemPriceText";
		itemPriceText.effectStyle = UILabel.Effect.None;
		
		// The icon is a child of the price label so it moves with it; it stays hidden unless the
		// item has a buy-back price.
		moneySprite = UICreate.createMoneyIcon (itemPriceText.gameObject,1,0,0,-0.01f,0);


		moneySprite.gameObject.SetActive(false);
		
		// isCreate must be true before the replay, because setDatas checks it to decide whether to
		// defer.
		isCreate = true;
		
		if (isWaiting)
		{
			isWaiting = false;
			setDatas(tempData,flawin);
		}
	}
	
	//设置数据
	public void setDatas(object data,FlauntWindow fw)
	{
		// Null data is ignored and leaves all state unchanged.
		if(data == null) return;
		tempData = data;
		flawin = fw;
		
		if(!isCreate)
		{
			isWaiting = true;
		}
		else
		{
			tempData = null;
			//消息体转换
			FlauntVO flavo = data as FlauntVO;
			Proto10002 pro = MsgUtil.unSerialize(flavo.msg, typeof(Proto10002)) as Proto10002;
			//包裹中的物品ID
			thisID = pro.item_id;

			ToolVO t = new ToolVO();
			//由物品ID获取对应的物品
			t = MoreUtil.PackVo(thisID+"");
			//绑定状态
			t.bind = pro.bind_status;
			itemImage.Value = t;
			itemNameText.text = ToolUtil.getItemNameWithColor(t);
			itemLvlText.text = LanUtil.getValue("100546") + t.use_lvl;
			itemDesText.text = t.des;
			itemDesText.gameObject.AddComponent<HreflLabel>();
			itemDesText.gameObject.transform.localPosition = new Vector3(30,containMAXHeight,0);
			containMAXHeight -= (int)itemDesText.printedSize.y+10;
			itemBindText.text = ToolUtil.BIND_TYPE_ARR[t.bind];
			itemBindText.transform.localPosition = new Vector3(30,containMAXHeight,0);
			containMAXHeight -= (int)itemBindText.printedSize.y-2;
			separatorSprite2.transform.localPosition = new Vector3 (175,containMAXHeight,0);
			containMAXHeight -= 5;
			itemlistDes.text = HtmlUtil.Color(LanUtil.getValue(100584) + t.outputDes,HtmlUtil.yellow);
			itemlistDes.transform.localPosition = new Vector3(30,containMAXHeight,0);
			itemlistDes.gameObject.AddComponent<HreflLabel>();
			// With no output description the cursor moves by printedSize-25, so a 20-high line
			// raises it by 5 and pulls the price closer.
			if (t.outputDes == "")
				containMAXHeight -= (int)itemlistDes.printedSize.y-25;
			else
				containMAXHeight -= (int)itemlistDes.printedSize.y+5;
			itemPriceText.transform.localPosition = new Vector3(30,containMAXHeight,0);
			//回购价格大于0时显示价格和货币类型图标
			if(t.sysPrice>0)
			{
				//如果回购价格大于0显示回购价格和显示回购类型
				itemPriceText.text = LanUtil.getValue(105501) + "    " +t.sysPrice;
				moneySprite.spriteName = "money_"+t.sellMoneyType;
				moneySprite.transform.localPosition = new Vector3(65,-10,0);
				moneySprite.gameObject.SetActive(true);
			}
			else
			{
				//如果回购价格不大于0只显示回购价格
				itemPriceText.text = LanUtil.getValue(105502) ;
				moneySprite.gameObject.SetActive(false);
			}
			
			
			// Bottom margin before the total height is used.
			containMAXHeight -= 35;
			
			// The window takes the full absolute height, and the item background is 30 smaller in
			// both width and height.
			fw.setBGsize(DataUtils.absInt(containMAXHeight));
			bgSprite.SetDimensions(fw.width-30,DataUtils.absInt(containMAXHeight)-30);
			
			// With 32x25 sprites this gives (20, -16), since integer division makes 25/-2 equal
			// -12.
			flowBoard1.transform.localPosition = new Vector2(flowBoard1.width/2+4,flowBoard1.height/-2-4);
			flowBoard2.transform.localPosition = new Vector2(fw.w-flowBoard2.width/2-4,flowBoard2.height/-2-4);
			flowBoard3.transform.localPosition = new Vector2(fw.w-flowBoard3.width/2-4,fw.h*-1+flowBoard3.height/2-15);
			flowBoard4.transform.localPosition = new Vector2(flowBoard4.width/2+4,fw.h*-1+flowBoard4.height/2-15);
		
			flawin = null;
		}
	}
	
	/// <summary>
	/// Valid only after setDatas has laid out the content; before that it returns the starting 140.
	/// </summary>
	public override int getHeight()
	{
		return DataUtils.absInt(containMAXHeight);
	}
	

}
