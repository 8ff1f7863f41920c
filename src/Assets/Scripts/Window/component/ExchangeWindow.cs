/*
 * Window for spending lingqiNum on whole units of xianqi at five each. showWindow stores both
 * counts before show. initUI builds the labels, the numeric input, the frame and six cloud images
 * from those counts, and confirmInputValue keeps the input affordable and refreshes the cost
 * label. The exchange button sends the sXianqiExchange notification with the chosen number and
 * closes the window, and destroy also releases the cloud images. getInstance creates a single
 * instance lazily.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class ExchangeWindow : Window
{
	public static	ExchangeWindow instance;
	public int lingqiNum=0;
	public int xianqiNum=0;
	private UILabel lblLingqi;
	private UILabel lblXianqi;
	private UILabel lblExchangeRate;
	private UILabel lblExchangeNum;
	
	private UILabel lblLingqiExchange;
	private UILabel lblXianqiExchange;
	
	private NumTextInput inputExchangeNum;
	private UISprite frame;
	private groupSprite bgBlue;
	private Button btnExchange;
	
	private List<UIAtlasSimpleBg> cloudList;
	protected override void OnStart ()
	{
		initUI();
		updateReaderQ(3410);
	}
	
	/// <summary>
	/// Six x,y positions are used in pairs: even rows place the ling images and odd rows place the
	/// xian images.
	/// </summary>
	int[,] qiPoints = new int[,]{{42,6},{42,-27},{215,-53},{158,-53},{64,-127},{64,-160}};
	
	private void initUI(){
		setSize(324,332);
		setBGStyle("cellbg1");
		er.depth = -2;
		lblLingqi = UICreate.createLabel(content,string.Format(LanUtil.getValue(108010),lingqiNum),0,0,100,30,20);
		lblLingqi.depth = 1;
		lblLingqi.name = "lblLingqi";
		lblLingqi.effectStyle = UILabel.Effect.None;
		lblLingqi.transform.localPosition = new Vector3(60,2);
		
		lblXianqi = UICreate.createLabel(content,string.Format(LanUtil.getValue(108011),xianqiNum),0,0,100,30,20);
		lblXianqi.depth = 1;
		lblXianqi.name = "lblXianqi";
		lblXianqi.effectStyle = UILabel.Effect.None;
		lblXianqi.transform.localPosition = new Vector3(60,-29);
		
		lblExchangeRate = UICreate.createLabel(content,LanUtil.getValue(108013),0,0,100,30,20);
		lblExchangeRate.depth = 1;
		lblExchangeRate.name = "lblExchangeRate";
		lblExchangeRate.effectStyle = UILabel.Effect.None;
		lblExchangeRate.transform.localPosition = new Vector3(45,-56);
		
		lblExchangeNum = UICreate.createLabel(content,LanUtil.getValue(108014),0,0,100,30,20);
		lblExchangeNum.depth = 1;
		lblExchangeNum.name = "lblExchangenum";
		lblExchangeNum.effectStyle = UILabel.Effect.None;
		lblExchangeNum.transform.localPosition = new Vector3(122,-101);
		
		// The cost label starts at 5 when at least one unit is affordable and at 0 otherwise,
		// matching the input's initial value of 1 or 0.
		lblLingqiExchange = UICreate.createLabel(content,string.Format(LanUtil.getValue(108010),((lingqiNum>=5)?5:0)),0,0,100,30,20);
		lblLingqiExchange.depth = 1;
		lblLingqiExchange.name = "lblLingqiExchange";
		lblLingqiExchange.effectStyle = UILabel.Effect.None;
		lblLingqiExchange.transform.localPosition = new Vector3(81,-130);
		
		
		lblXianqiExchange = UICreate.createLabel(content,LanUtil.getValue(108015),0,0,100,30,20);
		lblXianqiExchange.depth = 1;
		lblXianqiExchange.name = "lblXianqiExchange";
		lblXianqiExchange.effectStyle = UILabel.Effect.None;
		lblXianqiExchange.transform.localPosition = new Vector3(80,-161);
		
		inputExchangeNum = UICreate.CreateNumTextInput(content,"numInput",120,25,127,-161,confirmInputValue);
		inputExchangeNum.text = 1;
		if(lingqiNum<5)
			inputExchangeNum.text = 0;
		// Typed values are capped at 99, and confirmInputValue then caps them again by what
		// lingqiNum pays for.
		inputExchangeNum.setMax(99);
		
		frame = UICreate.createUISprite(content, "defaultBaseboard5", 0, 0);
		frame.type = UISprite.Type.Sliced;
		frame.name = "Frame";
		frame.SetDimensions(270, 102);
		frame.transform.localPosition = new Vector3(161, -130, 0);
		
		bgBlue = UICreate.creategroupSprite(imageContain.gameObject, "defaultBaseboard7", 162,-137,300,226);
		bgBlue.depth    = -1;
		bgBlue.transform.localPosition = new Vector3(162, -138);
		bgBlue.name = "bgBlue";
		bgBlue.setSize(300, 226);	
		
		btnExchange = UICreate.createButton(content, LanUtil.getValue(108016),0,0,125,54,22);
		btnExchange.name = "btnExchange";
		btnExchange.FontSize = 22;
		btnExchange.transform.localPosition = new Vector3(161,-235);
		btnExchange.onClick = onBtnClick;
		
		cloudList = new List<UIAtlasSimpleBg>();
		for(int i=0;i<3;i++){
			UIAtlasSimpleBg bg = UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("flyUp", "ling", "uiatlas"),qiPoints[i*2,0],qiPoints[i*2,1],1,1);
			bg.depth = 1;
			cloudList.Add(bg);
			UIAtlasSimpleBg bg2 = UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("flyUp", "xian", "uiatlas"),qiPoints[i*2+1,0],qiPoints[i*2+1,1],1,1);
			bg2.depth = 1;
			cloudList.Add(bg2);
		}
		
	}
	
	private void onBtnClick(GameObject go){
		// A zero amount only shows an alert and keeps the window open.
		if(inputExchangeNum.text == 0){
			OperateAlert.getInstance().show(LanUtil.getValue(LanUtil.getValue(108017)));
			return;
		}
		// TrainingCommand routes this notification to TrainingProxy.sXianqiExchange with the int
		// body.
		AppFacade.getInstance().SendNotification("sXianqiExchange",inputExchangeNum.text);
		destroy();
	}
	
	private void confirmInputValue(){
		// Each unit costs 5, so with lingqiNum 23 an input of 7 (cost 35) becomes 23/5 = 4 and the
		// label shows 20.
		if(inputExchangeNum.text*5 > lingqiNum){
			inputExchangeNum.text = lingqiNum/5;
		}
		lblLingqiExchange.text = string.Format(LanUtil.getValue(108010),inputExchangeNum.text*5);
	}
	
	public static ExchangeWindow getInstance(){
		if(instance == null){
			GameObject go = new GameObject();
			instance = go.AddComponent<ExchangeWindow>();
			go.name = "ExchangeWindow";
		}
		return instance;
	}

	public void showWindow(int _lingqiNum, int _xianqiNum)
	{
		// These counts must be set before initUI runs, because the labels and the input read them
		// only there.
		lingqiNum = _lingqiNum;
		xianqiNum = _xianqiNum;
		show();
	}
	
	public override void destroy ()
	{
		base.destroy ();
		// initUI fills cloudList, so destroy expects the window to have started.
		foreach(UIAtlasSimpleBg bg in cloudList){
			bg.Clean();
		}
		cloudList.Clear();
	}
}
