/*
 * Dialog for choosing how many of a contribution-priced faction shop item to exchange. showWindow
 * stores the item. If initUI has already run, setUI fills the fields 0.1 s later; if not, initUI
 * calls showWindow again with the stored item. setUI sets the quantity to as many units as the
 * current contribution affords, capped at the item's remaining times, and shows unit and total
 * cost. Confirming sends "sExchangeFactionShop" with type, id and count, then destroys the window.
 */
using System;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

public class FactionShopBuyWindow:Window
{
	private static FactionShopBuyWindow instance;
	private UISprite bgImage;
	private UIAtlasSimpleBg titleImage;
	private UISlicedSprite itemBg;
	private UILabel priceText;
	private NumTextInput numInput;
	private UILabel costTotalPriceText;
	private FactionShopListVO data;
	private UILabel priceLabel;
	private UILabel numLabel;
	private UILabel totalLabel;
	/// <summary>
	/// Becomes true at the end of initUI and tells showWindow whether the labels exist for setUI to
	/// fill.
	/// </summary>
	private bool isWinShow=false;
	
	protected override void OnStart ()
	{
		initUI();
	}
	
	private void initUI(){
		setBGStyle("cellbg1");
		setSize(350,230);
		
		bgImage=UICreate.createUISprite(content,"defaultBaseboard3",175,-40);
		bgImage.SetDimensions(305,140);
		
		priceLabel=UICreate.createLabel(content,"priceLabel",45,2);
		priceLabel.text=LanUtil.getValue(100712);
		priceLabel.depth=1;
		
		numLabel=UICreate.createLabel(content,"numLabel",45,-35);
		numLabel.text=LanUtil.getValue(12);
		numLabel.depth=1;
		
		totalLabel=UICreate.createLabel(content,"totalLabel",45,-80);
		totalLabel.text=LanUtil.getValue(100711);
		totalLabel.depth=1;
		
		priceText=UICreate.createLabel(content,"",168,0);
		priceText.pivot=UIWidget.Pivot.Right;
		priceText.name="numText";
		
		numInput=UICreate.CreateNumTextInput(content,"numInput",130,25,95,-35,confirmInputMaxValue);
		numInput.setMax(999);
		
		costTotalPriceText=UICreate.createLabel(content,"",168,-82);
		costTotalPriceText.pivot=UIWidget.Pivot.Right;
		costTotalPriceText.name="costTotalPriceText";
		
		Button btn=UICreate.createButton(content,"button",0,0,125,54,22);
		btn.setText(LanUtil.getValue(11));
		btn.setLocation(185,-140,-10);
		btn.onClick=onBtnClick;
		
		updateReaderQ(3410);
		
		isWinShow=true;
		// Replays an item passed to showWindow before Start; if no item was stored, the window is
		// shown empty.
		showWindow(data);
	}
	private void onBtnClick(GameObject gameObject){
		Hashtable ht=new Hashtable();
		ht["type"]=this.data.shopType;
		ht["id"]=Int32.Parse(data.id);
		ht["count"]=numInput.text;
		AppFacade.getInstance().SendNotification("sExchangeFactionShop",ht);
		this.destroy();
	}
	
	public void showWindow(FactionShopListVO itemData) {
		//显示出来
		show();
		if(itemData==null) return;
		data=itemData;
		if(isWinShow==true){
			Invoke("setUI",0.1f);
		}
	}
	
	private void setUI(){
		priceText.text = LanUtil.getValue("100309");
		// Integer division gives the affordable count. Example: contribution 250 at cost 100 gives
		// 2; contribution 50 gives 0, so the quantity falls back to 1.
		if (FactionShopWindow.instance.currentContri / data.donateCost > 0)
			numInput.text = FactionShopWindow.instance.currentContri / data.donateCost;
		else
			numInput.text = 1; 
		// Example: with 2 affordable and times 1, the quantity becomes 1, and the input's max is
		// also set to times.
		if(!(numInput.text<data.times)) numInput.text=data.times;
		numInput.setMax(data.times);
		priceText.text = data.donateCost.ToString();
		costTotalPriceText.text = (data.donateCost * Convert.ToInt32(numInput.text)).ToString();
	}
	
	private void setTotalPrice() {
		costTotalPriceText.text = (data.donateCost * numInput.text).ToString();
	}
	
	private void confirmInputMaxValue() {
		// Zero quantity shows an alert and leaves the total unchanged; any other value is capped
		// at times before the total is recomputed.
		if(numInput.text==0){
			OperateAlert.getInstance().show(LanUtil.getValue(100710));
		}else{
			if (numInput.text > data.times) {
				numInput.text = data.times;
			}
			setTotalPrice();
		}
	}
	
	public override void destroy ()
	{
		base.destroy ();
	}
	
	/// <summary>
	/// getInstance adds the window to a new GameObject the first time; later calls return the same
	/// component.
	/// </summary>
	public static FactionShopBuyWindow getInstance(){
		if(instance==null){
			GameObject go=new GameObject();
			instance=go.AddComponent<FactionShopBuyWindow>();
			go.name="FactionShopBuyWindow";
		}
		return instance;
	}
}
