/*
 * Builds and drives the faction fighting window. OnStart creates the UI: a left panel with the
 * result feed and the enter button, a right panel with the paged personal ranking, a countdown
 * label, tip links and the player's own-rank cell. It then registers the mediator and sends
 * notifications whose names match the proxy's request methods. The public methods apply reply data
 * to the UI. rGetFactionFightingPlayerList keeps the paging fields in sync, and the drag callbacks
 * step through pages from them. destroy stops the timers, disposes the lists, sends the close
 * request, removes the mediator and unloads the atlas.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections;
using System.Collections.Generic;

public class FactionFightingWindow : Window {
    /// <summary>
    /// Set only by getInstance. Other code checks it for null before touching the window.
    /// </summary>
    public static FactionFightingWindow instance;
	
	private FactionFightingMediator mediator;

	private DragList personList;
	private DragList factionList;
	private DragList infoList;
	private Button enterBtn;
	private UILabel countdownText;
	private FactionFightingItemCell cell;

	private int personCurrentPage=1;
	private int personTotalPage=1;
	
	/// <summary>
	/// Static seconds left on the opening countdown; destroy resets it to 0.
	/// </summary>
	public static int beginingLeftTime = 0;
	private UILabel beginingLeftTimeLbl;
	
	private GameObject freeEffect;

	//断线重连问题
	int time  = 0;

	protected override void OnStart ()
    {
		// The UI is built before the mediator is registered and the open request is sent, so the
		// reply handlers always find the lists, enterBtn and cell in place.
		initUI();
		this.mediator = new FactionFightingMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		AppFacade.getInstance().SendNotification("sOpenFactionFightingWindow");
	}

	public override void destroy ()
	{
		beginingLeftTime = 0;
		// Removing the timer stops beginingCountDown from running against a destroyed label.
		FrameTimerManager.getTimer ("default").remove (beginingCountDown);
		// initUI never creates factionList, so it can be null here.
		if(factionList!=null)
		{
			factionList.dispose();
			factionList = null;
		}
		personList.dispose();
		personList = null;
		
		infoList.dispose();
		infoList = null;
		base.destroy();
		AppFacade.getInstance().SendNotification("sCloseFactionFightingWindow");
		AppFacade.getInstance().RemoveMediator("FactionFightingMediator");

		// 卸载场景
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("factionfighting", "uiatlas"));
	}
	
	private void initUI()
	{
		this.setSize(1038,598);

		//最外层背景图片
		UISprite bgImage = UICreate.createUISprite (content, "defaultBaseboard5");
		bgImage.name = "bg";
		bgImage.transform.localPosition = new Vector3(500,-290);
		bgImage.SetDimensions(930,482);
		bgImage.depth=-1;

		//左边背景图片
		bgImage = UICreate.createUISprite (content, "defaultBaseboard5");
		bgImage.name = "bgImage1";
		bgImage.pivot = UIWidget.Pivot.Top;
		bgImage.transform.localPosition = new Vector3(268,-98);
		bgImage.SetDimensions (447, 335);
		bgImage.depth = 0;

		//左边背景标题图片
		UISprite titleBgImage=UICreate.createUISprite(bgImage.gameObject,"titleBg4",0,24);
		titleBgImage.SetDimensions(306,36);
		titleBgImage.depth = 1;
		titleBgImage.name = "titleBg1";

		//左边背景标题
		UILabel l=UICreate.createLabel(titleBgImage.gameObject,LanUtil.getValue(100815),0,0,100,30,20);
		l.pivot = UIWidget.Pivot.Center;
		l.transform.localPosition=Vector3.zero;
		l.depth=2;
		l.fontSize=24;
		l.effectStyle=UILabel.Effect.Outline;
		l.effectColor=new Color (0.5764706f, 0.1764706f, 0.8039216f);

		//创建信息
		infoList=new DragList(bgImage.gameObject,new Vector4(150,-143,350,310),DragList.Horizontal,"dragList");
		infoList.setCell<FactionFightingInfoListItem>(50,310,1,1,175,-20);
		infoList.setBarVisible(false);
		infoList.setLocation(-150,-19,-1);
		infoList.isHorizontalPage = false;
		infoList.depth=getParentDepth()+1;

		//进入按钮
		enterBtn = UICreate.createButton(bgImage.gameObject, "button", 0, 0, 125, 54, 22);
		enterBtn.setText(LanUtil.getValue("100803"));
		enterBtn.name = "enterBtn";
		enterBtn.setSize(100,40);
		enterBtn.setLocation(160,-405,-10);
		enterBtn.onClick = this.onEnterClick;
		enterBtn.effectStyle (UILabel.Effect.Outline,new Color (15/255f, 67/255f, 94/255f));


		//右边背景图片
		bgImage = UICreate.createUISprite (content, "defaultBaseboard5");
		bgImage.name = "bgImage2";
		bgImage.SetDimensions (457, 425);
		bgImage.pivot = UIWidget.Pivot.Top;
		bgImage.transform.localPosition = new Vector3(727,-98);
		bgImage.depth = 0;
		
		titleBgImage=UICreate.createUISprite(bgImage.gameObject,"titleBg4",0,24);
		titleBgImage.SetDimensions(306,36);
		titleBgImage.depth = 1;
		titleBgImage.name = "titleBg2";
		
		l=UICreate.createLabel(titleBgImage.gameObject,LanUtil.getValue(100690),0,0,100,30,20);
		l.pivot = UIWidget.Pivot.Center;
		l.transform.localPosition=Vector3.zero;
		l.depth=2;
		l.fontSize=24;

		//标题
		l.effectStyle=UILabel.Effect.Outline;
		l.effectColor=new Color (0.5764706f, 0.1764706f, 0.8039216f);


		//标题
		l = UICreate.createLabel(bgImage.gameObject,LanUtil.getValue(100813), -210, -15, 100, 30, 20);
		l.depth = 1;
		l.name = "titleLabel1";
		l.effectStyle = UILabel.Effect.Outline;
		l.effectColor = new Color (0.5764706f, 0.1764706f, 0.8039216f);
		
		LanUtil.ChangeToLabel(et,bgImage.gameObject);
		
		l = UICreate.createLabel(bgImage.gameObject,LanUtil.getValue(100816), -100, -15, 100, 30, 20);
		l.depth = 1;
		l.name = "titleLabel2";
		l.effectStyle = UILabel.Effect.Outline;
		l.effectColor = new Color (0.5764706f, 0.1764706f, 0.8039216f);

		l = UICreate.createLabel(bgImage.gameObject,LanUtil.getValue(100817), 20, -15, 100, 30, 20);
		l.depth = 1;
		l.name = "titleLabel3";
		l.effectStyle = UILabel.Effect.Outline;
		l.effectColor = new Color (0.5764706f, 0.1764706f, 0.8039216f);
		
		l = UICreate.createLabel(bgImage.gameObject,LanUtil.getValue(100818), 153, -15, 100, 30, 20);
		l.depth = 1;
		l.name = "titleLabel4";
		l.effectStyle = UILabel.Effect.Outline;
		l.effectColor = new Color (0.5764706f, 0.1764706f, 0.8039216f);


		//线
		titleBgImage = UICreate.createUISprite(bgImage.gameObject,"cutoffRule",0,-32);
		titleBgImage.SetDimensions(430,3);
		titleBgImage.depth = 1;

		//创建个人信息
		personList=new DragList(bgImage.gameObject,new Vector4(210,-175,460,350),DragList.Horizontal,"dragList");
		personList.setCell<FactionFightingPersonListItem>(45,450,1,1,210,-10);
		personList.setLocation(-210,-50,-1);
		personList.setBarVisible(false);
		personList.isHorizontalPage = false;
		personList.depth=getParentDepth()+1;
		personList.isNeedToLoadNextData=true;
		personList.isNeedToLoadLastData=true;
		personList.autoRefreshNextPageCallBack = nextPagepersonListCallBack;
		personList.autoRefreshLastPageCallBack = lastPagepersonListCallBack;


		countdownText = UICreate.createLabel(content,"",40,-400,100,30,20);
		countdownText.name = "countdownText";
		countdownText.pivot=UIWidget.Pivot.TopLeft;
		countdownText.transform.localPosition=new Vector3(45,-400,0);
		countdownText.color = HtmlUtil.fontBule;

		UICreate.createHyLabel(content,LanUtil.getValue("100811"),85f,-510f,onRoleTipClick).effectStyle=UILabel.Effect.None;
		UICreate.createHyLabel(content,LanUtil.getValue("100812"),205f,-510f,onRewardTipClick).effectStyle=UILabel.Effect.None;

		// The opening countdown is only shown when ImageOperaAlert still has more than 1 second
		// left, and it starts one lower. For example, _time 5 starts it at 4.
		if (ImageOperaAlert.instance != null && ImageOperaAlert.instance._time - 1 > 0) {
			beginingLeftTimeLbl = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
			beginingLeftTimeLbl.fontSize = 25;
			beginingLeftTimeLbl.pivot = UIWidget.Pivot.Center;
			beginingLeftTimeLbl.color = new Color32(255, 210, 23, 255);
			beginingLeftTimeLbl.effectStyle = UILabel.Effect.None;
			beginingLeftTimeLbl.spacingY = 10;
			beginingLeftTimeLbl.transform.localPosition = new Vector3(200, -200);
			beginingLeftTime = ImageOperaAlert.instance._time - 1;
			FrameTimerManager.getTimer ("default").add (1,0,beginingCountDown);
		}
		
		GameObject obj=UICreate.createGameObject(content);
		obj.transform.localPosition=new Vector3(518,-495,0);
		// Shows the player's own rank. rGetFactionFightingPlayerList shows or hides it.
		cell = obj.AddComponent<FactionFightingItemCell>();
		
		// The feed is filled from the shared list now, so results that arrived before the window
		// opened are shown.
		onFactionFightingResultListNoti ();
	}

	//开始倒计时 
	private void beginingCountDown() {
		// The label shows the value before decrementing. Starting at 4, it shows 4, 3, 2, 1; after
		// 1 the label is destroyed and the timer removed.
		beginingLeftTimeLbl.text = string.Format(LanUtil.getValue(100814), beginingLeftTime + "\n");
		if (--beginingLeftTime <= 0){
			beginingLeftTime = 0;
			GameObject.Destroy(beginingLeftTimeLbl.gameObject);
			beginingLeftTimeLbl = null;
			FrameTimerManager.getTimer ("default").remove (beginingCountDown);
		}
	}

	private void nextPagepersonListCallBack()
	{
		// The page is incremented first and rolled back if it passes the total. With page 3 of 3
		// it becomes 4, returns to 3 and shows an alert instead of sending a request.
		personCurrentPage++;
		if(personCurrentPage>personTotalPage)
		{
			personCurrentPage--;
			OperateAlert.getInstance().show(LanUtil.getValue(100715));
		}
		else
		{
			AppFacade.getInstance().SendNotification("sGetFactionFightingPlayerList",personCurrentPage);
		}
	}
	private void lastPagepersonListCallBack()
	{
		// Nothing is requested when already on the first page.
		if(personCurrentPage<=1)
		{
			return;
		}
		personCurrentPage--;
		if(personCurrentPage<1)
			personCurrentPage=1;
		AppFacade.getInstance().SendNotification("sGetFactionFightingPlayerList",personCurrentPage);
	}
	void onRoleTipClick(GameObject go) {
		IntroduceWindow.getInstance(FactionUtil.config["factionFightingRuleDesc"].ToString()).show();
	}
	void onRewardTipClick(GameObject go) {
		IntroduceWindow.getInstance(FactionUtil.config["factionFightingRewardDesc"].ToString()).show();
	}

	private void sendNoti ()
	{
		// Re-requests whatever page is current, initially 1.
		AppFacade.getInstance ().SendNotification ("sGetFactionFightingPlayerList", personCurrentPage);
	}
	private void delaySet ()
	{
		List<object> list = new List<object> ();
		for (int i = 0; i < 10; i++) {
			list.Add (i);
		}
		personList.setListData (list);
		factionList.setListData (list);
		infoList.setListData (list);
	}
	private void onEnterClick (GameObject gameObject)
	{
		AppFacade.getInstance ().SendNotification ("sRegisterFactionFighting");
		// The effect is removed on click, whatever the registration reply turns out to be.
		if (freeEffect != null) 
		{
			Destroy(freeEffect);
			freeEffect = null;
		}
	}
	private void onAwardClick (GameObject gameObject)
	{
		AppFacade.getInstance ().SendNotification ("sGetFactionFightingAward");
	}

	public void rRegisterFactionFighting ()
	{
		enterBtn.enable = false;
	}

	public void rGetFactionFightingAward ()
	{
		OperateAlert.getInstance().show(LanUtil.getValue("100810"));
	}

	public void rGetFactionFightingPlayerList (object data)
	{
		if (data==null)
			return;

		Hashtable vo = data as Hashtable;
		// The server's page numbers overwrite the local paging state, so the drag callbacks step
		// from the page that was actually returned.
		personCurrentPage=(int)vo["currPage"];
		personTotalPage=(int)vo["totalPage"];
		personList.setListData(vo["itemList"] as List<object>);
		personList.refresh();
		
		FactionFightingPersonListItemVO info = vo["myInfo"] as FactionFightingPersonListItemVO;
		// The own-rank cell only appears when myInfo exists and has a non-empty name.
		if(info!=null && info.playerName!="")
		{
			cell.gameObject.SetActive(true);
			cell.setData(vo["myInfo"]);
		}
		else
			cell.gameObject.SetActive(false);
	}

	public void rGetFactionFightingFactionList (object data)
	{
	}

	public void onFactionFightingResultListNoti ()
	{
		// The feed is bound to the shared list. Dragging is allowed only above 6 entries, for
		// example 7 entries makes it draggable and 6 does not.
		infoList.setListData(FactionFightingUtil.resultList);

		if (FactionFightingUtil.resultList.Count > 6)
			infoList.dragable(true);
		else
			infoList.dragable(false);
		infoList.setBarValue(1);
	}

	public void setUIData (object data)
	{
		Hashtable vo = data as Hashtable;
		// When hadSign is 0 the enter button is hidden. Otherwise it is shown and the effect asset
		// is loaded, with freeLoad as the callback.
		if ((int)vo["hadSign"] == 0)
		{
			enterBtn.gameObject.SetActive(false);
		}
		else
		{
			enterBtn.gameObject.SetActive(true);

			LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath ("GUI_tianDiBaoKu", "effects"), freeLoad, null, null, null, 2);
		}
		// The countdown is started before the current player page is requested.
		setCountDown((int)vo["leftTime"]);
		sendNoti ();
	}

	public void freeLoad (LoadParam param)
	{
		// The effect is parented under this window and positioned. Every child gets render queue
		// 3400, then the first child is repositioned and rescaled.
		freeEffect = Instantiate (param.assetbundle.Load ("GUI_tianDiBaoKu")) as GameObject;
		freeEffect.transform.parent = this.gameObject.transform;
		freeEffect.transform.localPosition = new Vector3 (572, -437.5f,-10f);
		freeEffect.transform.localScale = new Vector3 (0.8f, 1f, 1f);
		EffectUitl.resetShader (freeEffect.transform);
		int count = freeEffect.transform.childCount;
		for (int i = 0; i < count; i++) {
			freeEffect.transform.GetChild(i).renderer.material.renderQueue = 3400;
		}
		Transform trans = freeEffect.transform.GetChild (0);
		trans.localPosition = new Vector3 (-180, -114, 0);
		trans.localScale = new Vector3 (130, 100, 100);
		// The loaded resource is released once the effect has been instantiated from it.
		LoadManager.getInstance ().removeResource (param.url);
	}
	
	public void setCountDown (int sec)
	{
		time = sec;
		// The label is only updated for a positive value. InvokeRepeating is started once thanks
		// to the IsInvoking guard, so later calls just reset time.
		if (time > 0) setText(TimeTransform.getInstance().transSeconds6(time));

		if (time > 0 && !IsInvoking("countDown")) {
			InvokeRepeating ("countDown", 1, 1);
		}
	}

	private void countDown ()
	{
		// Starting from 2: the first tick makes it 1, the next makes it 0, and the tick after that
		// cancels the repeat. The label is still refreshed on every tick, including the last.
		if (time <= 0)
			stopCountDown ();
		else
			time--;
		setText(TimeTransform.getInstance().transSeconds6(time));
	}
	
	private void stopCountDown ()
	{
		// CancelInvoke with no argument cancels every Invoke pending on this component.
		CancelInvoke ();
	}
	
	public void setText (string str)
	{
		countdownText.text = str;
	}

	public void showWindow()
	{
		show ();
	}

    /// <summary>
    /// The first call creates a new GameObject carrying the window; later calls return that same
    /// instance.
    /// </summary>
    public static FactionFightingWindow getInstance()
    {
        if (instance == null)
        {
            GameObject m_object = new GameObject();
            instance = m_object.AddComponent<FactionFightingWindow>();
            m_object.name = "FactionFightingWindow";
        }
        return instance;
    }
}
