/*
 * Runs a purchase dialog for extra attempts on the dungeon chosen in
 * FuBenListWindow.addSelectData. The quantity num changes through the add, reduce and batch
 * buttons or by typing into numInput. Each change clamps num to 1..left_buy_times and sends
 * sFubenAddTimes with the id, num and current gold. FreshData displays the public statics MyTitle
 * and ServerCost, and the static instance, set in the constructor and cleared in destroy, lets
 * other code reach the open window. The buy button sends one of two notifications, depending on
 * whether the id is 22000, and then closes the window.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using System.Linq;
using System;
using Proto;
using AssemblyCSharp;

public class FubenBuyWindow : Window {

	private CustomInlayButton add, reduce, batchAdd;
	private NumTextInput numInput;
	private UILabel lblCost, lblTime, lblTitle;
	private Button buyBtn;
	private UILabel lblCostNum;
	private UISprite bgImage;
	private UISlicedSprite moneySprite;
	private UISprite bgSprite;
	public static FubenBuyWindow instance;
	/// <summary>
	/// Records the quantity of the last purchase whose id is not 22000; it is set in OnClickBuy.
	/// </summary>
	public static int BuyNum = 1;
	public static string MyTitle = "";
	private int num = 1;
	/// <summary>
	/// Price of the first unit in SumPrice.
	/// </summary>
	public static int BuyCost = 1;
	/// <summary>
	/// Amount added to each following unit's price in SumPrice.
	/// </summary>
	private int price = 5;
	public static int ServerCost = 1;
	private int cost = 0;
	/// <summary>
	/// Upper bound the batch button uses together with left_buy_times; for id 22000 it is also
	/// shown as the remaining count.
	/// </summary>
	public static int MaxCanBuyNum = 1;
	public FubenBuyWindow(){
		FubenBuyWindow.instance = this;
	}

    protected override void OnStart(){
		InitUI();
	}
	
	private void InitUI()
	{
		content.transform.localPosition = new Vector3(170, -116);
		setBGStyle ("cellbg1");
		setSize(395, 267);

		bgImage = UICreate.createUISprite(content, "titleBg4", 27.5f, 80);
		bgImage.name = "bgImage";
		bgImage.depth = 1;
		bgImage.SetDimensions(306, 36);

		bgSprite = UICreate.createUISprite(content, "defaultBaseboard5", 27.5f, -33.3f);
		bgSprite.name = "bgSprite";
		bgSprite.depth = 0;
		bgSprite.SetDimensions(350, 180);
		
		add = UICreate.createCustomInlayButton(content,"add","add", "click_Mask","",115,-5,OnNumBtnClick,"mall");
		add.setSize (35, 35);
		add.setDepth(2);
		
		reduce = UICreate.createCustomInlayButton(content,"reduce","reduce","click_Mask","",-75,-5,OnNumBtnClick,"mall");
		reduce.setSize (35, 35);
		reduce.setDepth(2);
		
		batchAdd = UICreate.createCustomInlayButton(content,"batchAdd","batchAdd","click_Mask","",167,-5,OnNumBtnClick,"mall",false);
		batchAdd.fontSize = 20;
		batchAdd.setText (LanUtil.getValue("110563"),false);
		batchAdd.setSize (62, 35);
		batchAdd.setTextlabelPosition (Vector3.zero);
		batchAdd.setTextlabelColor (Color.white);
		batchAdd.setDepth(2);
		
		numInput = UICreate.CreateNumTextInput(content, "numInput",150,32,-55,-5,confirmInputMaxValue);
		numInput._depth = 2;
		// The input caps at 999, and MinMaxProtect then applies the tighter left_buy_times limit.
		numInput.setMax(999);
		numInput.text = 1;
		
		bgImage = UICreate.createUISprite(content, "defaultBoard7", 52, -43);
		bgImage.name = "totalBg";
		bgImage.depth = 2;
		bgImage.SetDimensions(85, 32);
		
		lblCost = UICreate.createLabel(content, LanUtil.getValue("110564"), -85, -48,100,30,20);
		lblCost.gameObject.name = "lblCost";
		lblCost.transform.localPosition = new Vector3(-85, -48, 0);
		lblCost.depth = 3;
		lblCost.color = Color.green;
		
		lblTime = UICreate.createLabel(content,LanUtil.getValue("110565"),-130,42,100,30,20);
		lblTime.gameObject.name = "lblTime";
		lblTime.depth = 3;
		lblTime.color = Color.green;
		
		lblTitle = UICreate.createLabel(content,"",0,0,100,30,20);
		lblTitle.gameObject.name = "lblTitle";
		lblTitle.pivot = UIWidget.Pivot.Center;
		lblTitle.transform.localPosition = new Vector3(27.5f, 80);
		lblTitle.depth = 3;
		lblTitle.fontSize = 22;
		lblTitle.effectStyle = UILabel.Effect.Outline;
		lblTitle.effectColor = new Color(147/255.0f,45/255.0f,205/255.0f);
		
		
		lblCostNum = UICreate.createLabel(content,"",0,0,100,30,20);
		lblCostNum.gameObject.name = "lblCostNum";
		lblCostNum.pivot = UIWidget.Pivot.Center;
		lblCostNum.transform.localPosition = new Vector3(50f, -43);
		lblCostNum.depth = 3;
		lblCostNum.effectStyle = UILabel.Effect.None;
		
		buyBtn = UICreate.createButton (content,LanUtil.getValue("110566"),28,-93,104,48,22);
		buyBtn.onClick = OnClickBuy;
		buyBtn.setDepth (2);
		
		moneySprite = UICreate.createMoneyIcon(content, 3, 120, -43);
		moneySprite.depth = 3;

		// Id 22000 gets a taller window, a remaining-count line and an extra tips label.
		if(JsonUtil.getInt(FuBenListWindow.addSelectData,"id") == 22000)
		{
			setSize(395, 305);
			lblTime.text = "当前可购买次数:" + MaxCanBuyNum;

			UILabel lblTips = UICreate.createLabel(content,"购买一次可获得60体力\nvip等级越高,可购买次数越多",-142, -147,100,30,20);
			lblTips.effectStyle = UILabel.Effect.None;
			lblTips.color = new Color(90/255.0f,70/255.0f,70/255.0f);
			
			lblTime.transform.localPosition = new Vector3(-141, 43, 0);
			lblTime.depth = 3;
		}

		//发送刷新消息
		Hashtable inputInfo = new Hashtable();
		inputInfo.Add("id",JsonUtil.getInt(FuBenListWindow.addSelectData, "id"));
		inputInfo.Add("num",num);
		inputInfo.Add("gold", PlayerData.getInstance().data.moneyData.gold);
		// The price for the starting quantity of 1 is requested right away, before any user input.
		AppFacade.getInstance().SendNotification("sFubenAddTimes",inputInfo);
		
		FreshData();
		// Styling of numInput's text is deferred by 0.1 seconds through Invoke, which finds setUI
		// by its name string, so renaming that method stops the call without a compile error.
		Invoke ("setUI", 0.1f);
		
	}

	private void setUI()
	{
		numInput.numTxt.effectStyle = UILabel.Effect.None;
		numInput.numTxt.color = (Color32)new Color32(90,70,70,255);
	}

	private void OnClickBuy(GameObject go)
	{
		// Id 22000 sends sBuyFubenStrength; any other id sends sBuyFubenTime and records BuyNum.
		if(JsonUtil.getInt(FuBenListWindow.addSelectData,"id") != 22000)
		{
			AppFacade.getInstance().SendNotification("sBuyFubenTime",num);
			BuyNum = num;
		}else{
			AppFacade.getInstance().SendNotification("sBuyFubenStrength",num);
		}

		// The window closes right after sending, without waiting for a result.
		destroy();
	}

	private void MinMaxProtect()
	{
		// The upper cap is applied first and the floor of 1 second, so num still ends at 1 when
		// left_buy_times is 0 or negative. Example: num 7 with 4 left becomes 4.
		num = Math.Min (num, JsonUtil.getInt(FuBenListWindow.addSelectData,"left_buy_times"));
		num = Math.Max (1, num);
	}
	
	private void OnNumBtnClick(GameObject go)
	{
		if (go.name == "add") {
			num ++;
		}
		if (go.name == "reduce") {
			num --;
		}
		if (go.name == "batchAdd") {
			int max = MaxCanBuyNum;
			int server = JsonUtil.getInt(FuBenListWindow.addSelectData,"left_buy_times");
			// The batch button sets num to the smaller of MaxCanBuyNum and left_buy_times (5 and 3
			// give 3) before the usual clamp.
			num = Mathf.Min (max, server);
		}
		MinMaxProtect ();

		//发送刷新消息
		Hashtable inputInfo = new Hashtable();
		inputInfo.Add("id",JsonUtil.getInt(FuBenListWindow.addSelectData, "id"));
		inputInfo.Add("num",num);
		inputInfo.Add("gold", PlayerData.getInstance().data.moneyData.gold);
		AppFacade.getInstance().SendNotification("sFubenAddTimes",inputInfo);

		FreshData ();
	}

	private int MaxCanBuy()
	{
		int num = JsonUtil.getInt(FuBenListWindow.addSelectData,"left_buy_times");
		// Counts how many units gold covers by stopping at the first i where i+1 units cost more
		// than gold. Example: BuyCost 10, price 5 and gold 30 give sums of 10, 25 and 45, so the
		// result is 2.
		for (int i = 0; i < num; i++) {
			if(PlayerData.getInstance().data.moneyData.gold < SumPrice(i+1))
			{
				return i;
			}
		}
		return num;
	}

	private int SumPrice(int myNum)
	{
		int sum = 0;
		int oo = BuyCost;

		// A single unit costs BuyCost; for more units each one costs price more than the last.
		// With BuyCost 10 and price 5, three units cost 10+15+20 = 45.
		if (myNum == 1)
			return BuyCost;

		for(int i= 0; i < myNum ;i++)
		{
			sum += oo;
			oo += price;
		}
		return sum;
	}

	public void FreshData()
	{
		lblTitle.text = MyTitle;

		numInput.text = num;

		cost = ServerCost;

		// The cost turns red when gold is below it; this only colours the label and does not block
		// buying.
		if(PlayerData.getInstance().data.moneyData.gold >= cost)
		{
			lblCostNum.color = new Color(90/255.0f,70/255.0f,70/255.0f);
		}else{
			lblCostNum.color = Color.red;
		}
		lblCostNum.text = cost.ToString();
	}

	private void confirmInputMaxValue()
	{
		// A typed value goes through the same clamp as the buttons and is written back before a
		// new price is requested.
		num = numInput.text;
		MinMaxProtect ();
		numInput.text = num;
		
		//服务器返回价格
		Hashtable inputInfo = new Hashtable();
		inputInfo.Add("id",JsonUtil.getInt(FuBenListWindow.addSelectData, "id"));
		inputInfo.Add("num",num);
		inputInfo.Add("gold", PlayerData.getInstance().data.moneyData.gold);
		AppFacade.getInstance().SendNotification("sFubenAddTimes",inputInfo);
	}
	public override void destroy(){
		base.destroy();
		// Clearing the static handle makes callers see null once the window is gone.
		FubenBuyWindow.instance = null;
	}
}
