/*
 * Shows the faction member list as a paged, scrolling table under a row of localized column
 * headings. init builds the UI once, then asks for page 1 with an "sMemberManager" notification
 * and hides the faction menu. The reply comes back through setData, which replaces the rows for
 * page 1 and appends rows for later pages. When the list asks for more, callBack requests the next
 * page until totalPages is passed. currentPage and totalPages are shared by these paths and are
 * overwritten by each reply.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using System.Collections;
using UnityEngine;

public class  MemberManagerPanel: FactionBasePanel{

	/// <summary>
	/// 1-based page index; set from each reply's "pageNow" and advanced by callBack before a
	/// request.
	/// </summary>
	private int currentPage = 1;
	/// <summary>
	/// Page count from the last reply; zero until the first reply arrives.
	/// </summary>
	private int totalPages ;

	public  DragList dragList;
	private UILabel nameLabel;
	private  UILabel levelLabel;
	private  UILabel contributeLabel;
	private  UILabel fightLabel;
	private  UILabel stateLabel;
	private  UILabel operateLabel;
	private UISprite titleBg;

	protected override void   createChildren(){
		base.createChildren();
	}

	private void initUI() {

        // isInitOver stops the headings and list from being built twice when init runs again.
        if (isInitOver) return;
        isInitOver = true;

		//table names
		titleBg = UICreate.createUISprite(gameObject, "titleBg6", 327, -31, null, null);
		titleBg.SetDimensions(670, 36);
    	// Placed above the existing children; each heading label created after it takes the next
    	// depth, so the headings draw over this background.
    	titleBg.depth = NGUITools.CalculateNextDepth(gameObject)+1;

		if(nameLabel==null){
			// The six heading labels share size, outline colour and y = -33, and differ only in
			// name, x position and text key.
			nameLabel  = UICreate.createLabel(this.gameObject,"label" ,0,0,100,30,20);
			nameLabel.depth =  NGUITools.CalculateNextDepth(this.gameObject);
			nameLabel.name = "nameLabel";
			nameLabel.transform.localPosition = new UnityEngine.Vector3(45, -33, 0);
			nameLabel.text = LanUtil.getValue(100714);
			nameLabel.effectColor = new Color32((byte)147, (byte)45, (byte)205 , (byte)(255 * 1));
			nameLabel.effectStyle = UILabel.Effect.Outline;
			LanUtil.ChangeToLabel(nameLabel ,this.gameObject);
		}

	if(levelLabel ==null){
			levelLabel  = UICreate.createLabel(this.gameObject,"label" ,0,0,100,30,20);
			levelLabel.depth =  NGUITools.CalculateNextDepth(this.gameObject);
			levelLabel.name = "levelLabel";
			levelLabel.transform.localPosition = new UnityEngine.Vector3(170, -33, 0);
			levelLabel.text = LanUtil.getValue(100719);
			levelLabel.effectColor = new Color32((byte)147, (byte)45, (byte)205 , (byte)(255 * 1));
			levelLabel.effectStyle = UILabel.Effect.Outline;
	}

	if(contributeLabel ==null){
			contributeLabel  = UICreate.createLabel(this.gameObject,"label" ,0,0,100,30,20);
			contributeLabel.depth =  NGUITools.CalculateNextDepth(this.gameObject);
			contributeLabel.name = "contributeLabel";
			contributeLabel.transform.localPosition = new UnityEngine.Vector3(255, -33, 0);
			contributeLabel.text = LanUtil.getValue(100720);
			contributeLabel.effectColor = new Color32((byte)147, (byte)45, (byte)205 , (byte)(255 * 1));
			contributeLabel.effectStyle = UILabel.Effect.Outline;
	}
	if(fightLabel ==null){
			fightLabel  = UICreate.createLabel(this.gameObject,"label" ,0,0,100,30,20);
			fightLabel.depth =  NGUITools.CalculateNextDepth(this.gameObject);
			fightLabel.name = "fightLabel";
			fightLabel.transform.localPosition = new UnityEngine.Vector3(400, -33, 0);
			fightLabel.text = LanUtil.getValue(100721);
			fightLabel.effectColor = new Color32((byte)147, (byte)45, (byte)205 , (byte)(255 * 1));
			fightLabel.effectStyle = UILabel.Effect.Outline;
	}
	if(stateLabel ==null){
			stateLabel  = UICreate.createLabel(this.gameObject,"label" ,0,0,100,30,20);
			stateLabel.depth =  NGUITools.CalculateNextDepth(this.gameObject);
			stateLabel.name = "stateLabel";
			stateLabel.transform.localPosition = new UnityEngine.Vector3(505, -33, 0);
			stateLabel.text = LanUtil.getValue(100722);
			stateLabel.effectColor = new Color32((byte)147, (byte)45, (byte)205 , (byte)(255 * 1));
			stateLabel.effectStyle = UILabel.Effect.Outline;
	}
	if(operateLabel ==null){
			operateLabel  = UICreate.createLabel(this.gameObject,"label" ,0,0,100,30,20);
			operateLabel.depth =  NGUITools.CalculateNextDepth(this.gameObject);
			operateLabel.name = "operateLabel";
			operateLabel.transform.localPosition = new UnityEngine.Vector3(570, -33, 0);
			operateLabel.text =  LanUtil.getValue(100723);
			operateLabel.effectColor = new Color32((byte)147, (byte)45, (byte)205 , (byte)(255 * 1));
			operateLabel.effectStyle = UILabel.Effect.Outline;
	}

		if(dragList ==null){
		    dragList = new  DragList(this.gameObject, new UnityEngine.Vector4(210,-145,619,355)  , DragList.Horizontal, "dragList");
		    dragList.setCell<MemberManListItem>(56,619,1,1,215,0);
		    dragList.setLocation(114, -82, -1);
		    dragList.setBarLocation(642,-232, -1);
		    dragList.setAutoRefreshPos(195, -375);
					// callBack is registered as the list's next-page callback, used together with
					// isNeedToLoadNextData.
					dragList.isNeedToLoadNextData = true;
		dragList.autoRefreshNextPageCallBack  = callBack;
		dragList.depth = FactionUtil.dragListDepth+1;
		dragList.onComplete = OnComplete;
		}

	}

	private void OnComplete(GameObject go){
		// Only the first page snaps the scroll view back to the origin; appended pages keep the
		// current scroll position.
		if(currentPage ==1)
			SpringPanel.Begin(dragList.myDragScrollList.gameObject, new Vector3(0, 0, 0), 15);
	}

	private void callBack(){
        // The page is advanced before the check: with totalPages 3 and currentPage 3, it becomes
        // 4, no request is sent and the alert shows instead.
        currentPage++;
        if (currentPage <= totalPages)
        {
            AppFacade.getInstance().SendNotification("sMemberManager", currentPage);
        }else{
        	OperateAlert.getInstance().show(LanUtil.getValue(100715));
        }
	}



	public void DelaySetDraglistPostion(){
		if(currentPage ==1)
			SpringPanel.Begin(dragList.myDragScrollList.gameObject, new Vector3(0, 0, 0), 15);
	}

	/// <summary>
	/// result must hold "list" as a List&lt;object&gt; and boxed ints under "pageNow" and
	/// "totalPages"; any other boxed type makes the casts throw. Calls made before initUI are
	/// ignored because dragList is still null.
	/// </summary>
	public void setData(Hashtable result){
		if(dragList == null)
			return;
        List<object> tableList = result["list"] as List<object>;
        currentPage = (int)result["pageNow"];
        totalPages = (int)result["totalPages"];

        // Page 1 replaces the rows, so a fresh request resets the list; later pages are appended
        // after the existing rows.
        if (currentPage == 1)
        {
            dragList.setListData(tableList);
        }
        else
        {
            dragList.addNewData(tableList);
        }
        dragList.refresh();
	}

	/// <summary>
	/// Feeds six sample records through setData as page 1 of 10, with no server round trip.
	/// </summary>
	public void test(){
		List<object> result = new List<object>();
		for (int i = 0; i < 6; i++)
		{
			MemberItemVO vo = new MemberItemVO();
			vo.id = i;
			vo.name = "asfasdf";
			vo.post = 1;
			vo.lv = 100;
			vo.fighting = 9999999;
			vo.currentDonate = 1000;
			vo.totalDonate = 100000;
			vo.leftTime = i > 10?0: 2000;
			result.Add(vo);
		}
		Hashtable table = new Hashtable();
		table["pageNow"] = 1;
		table["totalPages"] = 10;
		table["list"] = result;
		setData(table);
	}

	public override void init(){
		initUI();
		// Always starts from page 1; the reply arrives through setData.
		AppFacade.getInstance().SendNotification("sMemberManager", 1);
		AppFacade.getInstance().SendNotification("rHideFactionMenu");
       
	}

	public override void dispose(){
	}



	public bool isCreated(){
		return true;
	}

	public override string getTitle(){
		return LanUtil.getValue("100718");
	}

	public override string getEnglishTitle(){
		return "MemberManagerPanel";
	}

	/// <summary>
	/// dispose does nothing, so this is where the list is disposed and the heading labels and
	/// background go back to the UI pool.
	/// </summary>
	public override void clean(){


        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }

        UIPool.retrunUILabel(nameLabel);
        UIPool.retrunUILabel(levelLabel);
        UIPool.retrunUILabel(contributeLabel);
        UIPool.retrunUILabel(fightLabel);
        UIPool.retrunUILabel(stateLabel);
        UIPool.retrunUILabel(operateLabel);
        UIPool.retrunUISprite(titleBg);
		
	}
}
