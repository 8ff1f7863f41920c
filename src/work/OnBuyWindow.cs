/*
 * Provides one purchase dialog for an auction listing, reached through getInstance. showWindow
 * stores a ToolVO that carries the listing and fills the controls shortly after. The number input
 * starts at the listed count and is capped by it, and each change recomputes the total. Buying
 * first shows a MyAlert confirmation; its confirm callback sends an sAuctionOnBuy notification
 * with the market index, item id and chosen count, then destroys the window.
 */
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

public class OnBuyWindow : Window
{
	public static OnBuyWindow instance;
	
	private ToolImage itemImage;
	private UILabel itemNameText;
	private NumTextInput numInput;
	private UILabel numText;
	private UISlicedSprite moneyIcon;
	private UISlicedSprite moneyIcon2;
	private UILabel costPerPriceText;
	private UILabel costTotalPriceText;
	private ToolVO data;
	
	public UIEventListener.VoidDelegate onClick;
	protected BoxCollider collider;
	private UILabel title;
	private UISprite titleBg;
	private UISprite Bg;
	private UISprite cutoff;
	
	protected override void OnStart()
	{ 
		initUI();
	} 
	
	protected void initUI()
	{
		setSize(355, 360);
		setBGStyle("cellbg1");
		
		Bg = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard2", 176f, -178f);
		Bg.SetDimensions(322,306);
		Bg.depth = 0;
		Bg.name = "Bg";
		
		cutoff = UICreate.createUISprite(Bg.gameObject, "cutoffRule", 0f, 10f);
		cutoff.SetDimensions(280,2);
		cutoff.depth = 1;
		
		titleBg = UICreate.createUISprite(imageContain.gameObject,"titleBg4",172f, -50f);
		titleBg.name = "TitleBg";
		titleBg.depth = 1;
		titleBg.SetDimensions(296,36);
		title = UICreate.createColorLabel(titleBg.gameObject, LanUtil.getValue(100306), -25, 0, 100, 30, 20);
		title.fontSize = 22;		
		title.depth = 2;
		
		GameObject o = new GameObject();
		itemImage = o.AddComponent<ToolImage>();
		itemImage.name = "itemImage";
		o.transform.parent = content.transform;
		itemImage.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation (75, -70, 0);
		itemImage.setPackImageDepth(3);
		itemImage.showItemCount = false;
		
		itemNameText = UICreate.createLabel(content,"",125,-53,100,30,20);
		itemNameText.name = "itemNameText";
		itemNameText.pivot = UIWidget.Pivot.Left;
		
		numText = UICreate.createLabel(content,LanUtil.getValue("100309"),50,-140,100,30,20);
		numText.pivot = UIWidget.Pivot.Left;
		numText.name = "numText";
		
		// setTotalPrice is passed as the input's callback, so the total line follows the entered
		// count.
		numInput = UICreate.CreateNumTextInput(content,"numInput",155,25,110,-138,setTotalPrice);
		
		moneyIcon = UICreate.createMoneyIcon(gameObject, 3, 115, -228,-0.01f);
		moneyIcon2 = UICreate.createMoneyIcon(gameObject, 3, 115, -258,-0.01f);
		
		costPerPriceText = UICreate.createLabel(content,LanUtil.getValue("100308"),50,-180,100,30,20);
		costPerPriceText.pivot = UIWidget.Pivot.Left;
		costPerPriceText.name = "costPerPriceText";
		
		costTotalPriceText = UICreate.createLabel(content,LanUtil.getValue("100307"),50,-210,100,30,20);
		costTotalPriceText.pivot = UIWidget.Pivot.Left;
		costTotalPriceText.name = "costTotalPriceText";
		
		Button btn = UICreate.createButton(content,"button",0,0,125,54,22);
		btn.setText(LanUtil.getValue("100310"));
		btn.setLocation(175,-250,-10);
		btn.setSize(100,50);
		btn.setDepth(2);
		btn.onClick = onBtnClick;
	}

	public void showWindow(ToolVO Value){
		show();
		data = Value;
		// setUI reads the controls made in initUI and the stored data; it runs through Invoke 0.1
		// seconds later instead of immediately.
		Invoke("setUI", 0.1f);
	}
	
	private void setUI()
	{
		itemImage.Value = data;
		itemNameText.text = ToolUtil.getItemNameWithColor(data);
		numText.text = LanUtil.getValue("100309");
		// The default quantity is the whole listed stack, which is also the most the input
		// accepts.
		numInput.text = data.auctionData.counts;
		numInput.setMax(data.auctionData.counts);
		moneyIcon.spriteName = "money_"+data.auctionData.moneyType;
		moneyIcon.SetDimensions(25,25);
		moneyIcon2.spriteName = "money_"+data.auctionData.moneyType;
		moneyIcon2.SetDimensions(25,25);
		costPerPriceText.text = LanUtil.getValue("100308")+"     "+data.auctionData.price;
		costTotalPriceText.text = LanUtil.getValue("100307")+"     "+data.auctionData.price*data.auctionData.counts;
	}

	private void onBtnClick(GameObject gameObject)
	{
		// The confirmation message is filled with the total for the chosen count, the money type
		// name taken from MONEY_TYPE_ARR by the listing's moneyType index, an empty string, the
		// colored item name and the count; confirming runs sendBuyNoti.
		MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100311"),data.auctionData.price*numInput.text,MoneyConfig.MONEY_TYPE_ARR[data.auctionData.moneyType],"",ToolUtil.getItemNameWithColor(data),numInput.text),sendBuyNoti,LanUtil.getValue(105801));
	}

	private void setTotalPrice()
	{
		// Uses the entered count rather than the listing count: a unit price of 20 with 4 entered
		// shows 80.
		costTotalPriceText.text = LanUtil.getValue("100307")+"     "+data.auctionData.price*numInput.text;
	}

	private void sendBuyNoti(){
		Hashtable param = new Hashtable();
		param.Add("market_index",data.auctionData.market_index);
		param.Add("id",data.auctionData.id);
		param.Add("count",numInput.text);
		AppFacade.getInstance().SendNotification("sAuctionOnBuy",param);
		// The window is destroyed right after the request is sent, so each purchase needs a fresh
		// showWindow.
		destroy();
	}
    public override void destroy()
    {
		base.destroy();
		itemImage.Clean();
		title.text = "";
		title = null;
		cutoff = null;
		titleBg = null;
		Bg = null;
       	// Clearing the static makes the next getInstance create a new window object.
       	instance = null;
    }

	public static OnBuyWindow getInstance()
	{
		if (instance == null) {
			GameObject a = new GameObject ();
			instance = a.AddComponent<OnBuyWindow> ();
			a.name = "OnBuyWindow";
		}
		return instance;
	}
}
