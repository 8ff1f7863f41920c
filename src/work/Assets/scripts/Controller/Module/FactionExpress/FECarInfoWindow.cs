/*
 * Shows the ranking window for the faction car event. OnStart runs initUI and then registers
 * FECarInfoMediator so rank replies reach setData. initUI builds the title, backgrounds, column
 * headers, a paged drag list of FECarInfoListCell rows and two buttons, and requests page 1 with
 * "s_FERankInfo". setData fills or appends the list. It then shows either a countdown driven by
 * the "default" frame timer or, when no time is left, the event's start–end windows from activity
 * config. destroy undoes the timer, mediator and salary-display changes made here.
 */
using System;
using Object = System.Object;
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using System.Collections;

class FECarInfoWindow:Window
{

	UIAtlasSimpleBg title;
	UIAtlasSimpleBg titleBg;
	UISprite modelBg;
	UISprite bgSprite;
	UILabel timeLal;
	UILabel rankLabel;
	UILabel factionLabel;
	UILabel pointLabel;
	UISprite boadSprite;
	DragList dragList;
	Button findButton;
	Button txtButton;
	int left_time;
	Dictionary<String,Object >config;
	Dictionary<String,Object >currConfig;
	List<Object >startTime;
	List<Object >endTime;

	public FECarInfoWindow () : base ()
	{
	}

	protected  override void  OnStart()
	{
		updateReaderQ(3400);
		setSize(757,463);
		setBGStyle("cellbg1");
		initUI ();
		// The mediator keeps a reference to this window; destroy removes it by its name string.
		AppFacade.getInstance().RegisterMediator(new FECarInfoMediator(this));
	}

	protected  override void OnLaterStart()
	{
		base.OnLaterStart();
	}

	protected void initUI(){

		titleBg=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("faction","title_bg","uiatlas") , 406, -37);
		title=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("faction","title","uiatlas") , 406, -37);
		title.depth = 1;

		bgSprite = UICreate.createUISprite(content,"defaultBaseboard7",378,-203);
		bgSprite.SetDimensions (724, 366);
		bgSprite.name = "BgSprite";
		modelBg = UICreate.createUISprite(content,"defaultBaseboard3",443,-204);
		modelBg.depth = 1;
		modelBg.SetDimensions (579, 352);
		modelBg.name = "ModelBg";

		timeLal = UICreate.createLabel(content,"label",0,0,100,30,20);
		timeLal.transform.localPosition=new Vector3(19,-95,0);
		timeLal.depth = 2;
		timeLal.name="TimeLal";
		timeLal.effectStyle = UILabel.Effect.None;
		timeLal.fontSize = 24;

		rankLabel = UICreate.createLabel(content,LanUtil.getValue("102416"),0,0,100,30,20);
		rankLabel.transform.localPosition = new Vector3 (198, -54, 0);
		rankLabel.depth = 2;
		rankLabel.name = "rankLabel";
		factionLabel = UICreate.createLabel(content,LanUtil.getValue("102417"),0,0,100,30,20);
		factionLabel.transform.localPosition = new Vector3 (400, -54, 0);
		factionLabel.depth = 2;
		factionLabel.name = "factionLabel";
		pointLabel = UICreate.createLabel(content,LanUtil.getValue("102430"),0,0,100,30,20);
		pointLabel.transform.localPosition = new Vector3 (600, -54, 0);
		pointLabel.depth = 2;
		pointLabel.name = "pointLabel";

		boadSprite=UICreate.createUISprite(gameObject,"cutoffRule", 442 , -119);
		boadSprite.GetComponent<UISprite > ().SetDimensions (540, 3);
		boadSprite.name = "boadSprite";
		boadSprite.depth = 1;

		dragList = new DragList(content, new Vector4 (172, -106, 544, 299),DragList.Horizontal,"dragList");
		dragList.setCell<FECarInfoListCell>(47,535,1,1,173,16);
		dragList.setLocation (269, -116, -1);
		dragList.setBarVisible(false);
		dragList.depth = PopupUtil.getNewDepth();
		// With next-page loading on, the list calls newDataCallBack when it wants another page.
		dragList.isNeedToLoadNextData = true;
		dragList.autoRefreshNextPageCallBack = new VoidCallback (newDataCallBack);

		findButton = UICreate.createButton (content, LanUtil.getValue (102427), 86, -257, 125, 54, 22);
		findButton.onClick = findButtonClick;
	
		txtButton = UICreate.createButton (content, LanUtil.getValue (102428), 86, -342, 125, 54, 22);
		txtButton.onClick = txtButtonClick;

		// Asks for the first rank page. Page replies are handled by FECarInfoMediator, which
		// listens for "r_FERankInfo".
		AppFacade.getInstance().SendNotification("s_FERankInfo",1);

		// Hides the hall salary display while this window is open; destroy shows it again.
		if (HallPanel.instance != null)	HallPanel.instance.ShowSalary(false);
	}

	private void findButtonClick(GameObject obj)
	{
		AppFacade.getInstance().SendNotification("s_FECarPosition");
	}

	private void txtButtonClick(GameObject obj)
	{
		IntroduceWindow.getInstance(LanUtil.getValue("102429"),-1).show();
	}

	private void newDataCallBack()
	{
		// Once the current page has reached the page total, only an alert is shown and nothing is
		// requested; for example, currPage 3 with allPage 3 stops paging.
		if(FactionExpressUtil.currPage>=FactionExpressUtil.allPage)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100382"));
		}
		else
			AppFacade.getInstance().SendNotification("s_FERankInfo",FactionExpressUtil.CalcPageNum(1));
	}

	public void setData(Hashtable data)
	{
		// The first reply fills the empty list and later replies append, so pages pile up in the
		// order they arrive.
		if(dragList.getTileList.items.Count==0) {
			dragList.setListData(data["rank_set"]as List<object >);
		} else {
			dragList.addNewData(data["rank_set"]as List<object >);
		}
		left_time=(int)data["left_time"];

		if(left_time>0)
		{
			timeLal.text=string.Format(LanUtil.getValue(102425),TimeTransform.getInstance().transSeconds5(left_time));
			// onLeftTime is added to the default timer here and removed in destroy.
			FrameTimerManager.getTimer("default").add(1,0,onLeftTime);
		}
		else{
			timeLal.text=LanUtil.getValue(102431);
			// With no time left, the label lists start–end pairs from the activity config entry
			// instead of a countdown.
			config= ActivityConfig.getConfig();
			currConfig=JsonUtil.getMiniObject(config,"100000020") as Dictionary<string, object>;
			startTime=JsonUtil.getMiniObject(currConfig,"start_time") as List<Object>;
			endTime=JsonUtil.getMiniObject(currConfig,"end_time") as List<Object>;

			// endTime is indexed with startTime's count, so it needs at least as many entries as
			// startTime.
			for(int i=0;i<startTime.Count;i++)
			{
				// Each line is
				// start[i][0]:secondFill(start[i][1])-end[i][0]:secondFill(end[i][1]). For
				// example, start entry [20,0] and end entry [20,30] give "20:" + secondFill(0) +
				// "-20:" + secondFill(30) + "\n".
				timeLal.text+=JsonUtil.getInt(startTime,i+".0")+":"+TimeTransform.getInstance().secondFill(JsonUtil.getInt(startTime,i+".1"))+"-"
					+JsonUtil.getInt(endTime,i+".0")+":"+TimeTransform.getInstance().secondFill(JsonUtil.getInt(endTime,i+".1"))+"\n";
			}
		}
	}


	private void onLeftTime()
	{
		// Decrements the stored value and redraws it with the same format string that setData
		// uses.
		left_time--;
		timeLal.text=string.Format(LanUtil.getValue(102425),TimeTransform.getInstance().transSeconds5(left_time));

	}

	public override void destroy ()
	{
		if (titleBg != null) {
			titleBg.Unload ();
			titleBg = null;
		}
		// Removing the callback stops the timer from writing to this window's label after it is
		// destroyed.
		FrameTimerManager.getTimer("default").remove(onLeftTime);

		// Removed by name so later "r_FERankInfo" notifications no longer reach this window.
		AppFacade.getInstance().RemoveMediator("FECarInfoMediator");

		if (HallPanel.instance != null)	HallPanel.instance.ShowSalary(true);

		base.destroy();
	}
}
