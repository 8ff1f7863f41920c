/*
 * Builds a panel with three tabs, driven by the public field type: 1 is the score list, 0 the tool
 * list and 2 the unreturned-tool list. Each tab shows the list stored under that key in
 * HunterPanelData.dic, inside a DragList of HunterPanelItem cells. Start creates every widget,
 * fills the list and footer for type 1, and starts a countdown from HunterPanelData.time. A tab
 * click changes type, resizes the list and refreshes the list, footer and button highlights, but
 * leaves the running countdown alone. CountDown runs on the shared "default" frame timer until the
 * time reaches zero, and OnDestroy unregisters it.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class HunterPanel : MonoBehaviour {
	private UISprite myBg;

    private UILabel lblLeftTime;
    private UILabel lblSelfText;
	private UILabel lblStone;
	private UILabel lblNickName;
	/// <summary>
	/// Assigned in Start and cleared in OnDestroy, so it is null before Start has run and after the
	/// panel is destroyed.
	/// </summary>
	public static HunterPanel instance;
	private UILabel lblBig;

	private UISprite titleBg;
	private UISprite line;

	private UISprite btnScore;
	private UILabel scoreLabel;
	private UISprite btnTool;
	private UILabel toolLabel;
	private UISprite btnBackTool;
	private UILabel backToolLabel;

	/// <summary>
	/// Remaining activity seconds; CountDown decrements it once per call.
	/// </summary>
	public int type = 1; //0为工具组，1为积分组，2为未归还组
    private long time = 0;
	private DragList dragList;

	void Start () {
		instance = this;
        // The panel is added first, so every widget created below renders at depth 4.
        this.gameObject.AddComponent<UIPanel>().depth = 4;

		line = UICreate.createUISprite(gameObject,"cutoffRule",86,-207);
		line.SetDimensions(281f,3f,1f);
		line.type = UIBasicSprite.Type.Sliced;

		titleBg = UICreate.createUISprite(gameObject,"titleBg6",115,17);
		titleBg.SetDimensions(281f,31f,1f);
		titleBg.type = UIBasicSprite.Type.Sliced;

		myBg = UICreate.createUISprite(gameObject,"task_bg",0,0);
		myBg.pivot = UIWidget.Pivot.TopLeft;
		myBg.SetDimensions(248,305);
		// With a TopLeft pivot, this position places the background's top-left corner at (0,43).
		myBg.transform.localPosition = new Vector3(0,43);

        lblLeftTime = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30, 20);
        lblLeftTime.pivot = UIWidget.Pivot.Center;
        lblLeftTime.transform.localPosition = new Vector3(115, 15, 0);
        lblLeftTime.gameObject.name = "lblLeftTime";
        lblLeftTime.fontSize = 20;
        lblLeftTime.effectStyle = UILabel.Effect.Outline;
        lblLeftTime.effectColor = new Color(147.0f / 255.0f, 45.0f / 255.0f, 205.0f / 255.0f);

        lblSelfText = UICreate.createLabel(this.gameObject, "", 183, -241, 100, 30, 20);
        lblSelfText.gameObject.name = "lblSelfText";
        lblSelfText.pivot = UIWidget.Pivot.Left;
        lblSelfText.transform.localPosition = new Vector3(151, -234);

        lblNickName = UICreate.createLabel(this.gameObject, "", 68, -241, 100, 30, 20);
        lblNickName.gameObject.name = "lblNickName";
        lblNickName.pivot = UIWidget.Pivot.Left;
        lblNickName.transform.localPosition = new Vector3(22, -234);

        lblNickName.text = PlayerData.getInstance().data.nickname;

		btnScore = UICreate.createUISprite(this.gameObject,"task_btn_on",40,-21);
		btnScore.SetDimensions(80,38);btnScore.depth=1;
		// ClickBtn switches on the GameObject name, so these three names must match its case
		// labels exactly.
		btnScore.name = "btnScore";
		btnScore.type = UIBasicSprite.Type.Sliced;
		// NGUI needs a collider for clicks to reach the UIEventListener; it is sized to the
		// sprite's width and height.
		BoxCollider sc = btnScore.gameObject.AddComponent<BoxCollider>();
		sc.size = new Vector3(btnScore.width,btnScore.height,1);
		btnScore.gameObject.AddComponent<UIEventListener>().onClick = ClickBtn;
		scoreLabel = UICreate.createLabel(btnScore.gameObject,"积分",0,0,100,30,20);
		scoreLabel.depth= btnScore.depth+1;
		scoreLabel.pivot = UIWidget.Pivot.Center;
		scoreLabel.effectStyle = UILabel.Effect.Outline;
		scoreLabel.effectDistance = new Vector2(2,2);
		scoreLabel.transform.localPosition = Vector3.zero;
		scoreLabel.fontSize = 21;
		scoreLabel.color = FontConfig.gray;
		scoreLabel.effectColor = FontConfig.purple1;

		btnTool = UICreate.createUISprite(this.gameObject,"task_btn_on",119,-21);
		btnTool.SetDimensions(80,38);btnTool.depth=1;
		btnTool.name = "btnTool";
		btnTool.type = UIBasicSprite.Type.Sliced;
		sc = btnTool.gameObject.AddComponent<BoxCollider>();
		sc.size = new Vector3(btnTool.width,btnTool.height,1);
		btnTool.gameObject.AddComponent<UIEventListener>().onClick = ClickBtn;
		toolLabel = UICreate.createLabel(btnTool.gameObject,"道具",0,0,100,30,20);
		toolLabel.depth= btnScore.depth+1;
		toolLabel.pivot = UIWidget.Pivot.Center;
		toolLabel.effectStyle = UILabel.Effect.Outline;
		toolLabel.effectDistance = new Vector2(2,2);
		toolLabel.transform.localPosition = Vector3.zero;
		toolLabel.fontSize = 21;
		toolLabel.color = FontConfig.gray;
		toolLabel.effectColor = FontConfig.purple1;

		btnBackTool = UICreate.createUISprite(this.gameObject,"task_btn_on",204,-21);
		btnBackTool.SetDimensions(92,38);btnBackTool.depth=1;
		btnBackTool.name = "btnBackTool";
		btnBackTool.type = UIBasicSprite.Type.Sliced;
		sc = btnBackTool.gameObject.AddComponent<BoxCollider>();
		sc.size = new Vector3(btnBackTool.width,btnBackTool.height,1);
		btnBackTool.gameObject.AddComponent<UIEventListener>().onClick = ClickBtn;
		backToolLabel = UICreate.createLabel(btnBackTool.gameObject,"未回收道具",0,0,100,30,20);
		backToolLabel.depth= btnScore.depth+1;
		backToolLabel.pivot = UIWidget.Pivot.Center;
		backToolLabel.effectStyle = UILabel.Effect.Outline;
		backToolLabel.effectDistance = new Vector2(2,2);
		backToolLabel.transform.localPosition = Vector3.zero;
		backToolLabel.fontSize = 16;
		backToolLabel.color = FontConfig.gray;
		backToolLabel.effectColor = FontConfig.purple1;

		// This clip rectangle must match the small layout set in SetType, which tab switches
		// restore.
		dragList = new DragList(this.gameObject,new Vector4(0,-64,244,148),DragList.Horizontal,"dragList");
		dragList.setCell<HunterPanelItem>(30,240,1,1,0,0);
		dragList.setLocation(114,-64,0);
		dragList.isHorizontalPage = false;
		dragList.depth = 10;
		dragList.refresh();
		// Dragging starts off because the default tab (type 1) uses the small, fixed layout.
		dragList.dragable(false);

		// Order matters: the list and footer are filled for the default type, the countdown
		// starts, and then the highlight for type 1 is applied.
		SetData();
		SetSelfData(HunterPanelData.time);
		SetBtnAlpha();
	}

	/// <summary>
	/// Resets the scroll position, then picks the clip size: large and draggable for the unreturned
	/// tab, small and fixed for the others.
	/// </summary>
	private void SetType(bool isBig){
		// Springing the scroll list back to zero keeps a new tab from opening at the previous
		// tab's scroll offset.
		SpringPanel.Begin(dragList.myDragScrollList.gameObject,Vector3.zero,15);
		if(isBig){
			// The taller rectangle (206 high, centred at -93) uses the space left empty when
			// ShowLabel(false) hides the footer row for type 2.
			dragList.updateClipRange(new Vector4(0,-93,244,206));
			dragList.dragable(true);
		}else{
            dragList.updateClipRange(new Vector4(0, -64, 244, 148));
			dragList.dragable(false);
		}
	}

	public void ShowBigLabel(){
		// Placed under MainPanel.topMiddle, 200 units below it. Each call creates a new label, and
		// the field keeps only the latest one.
		lblBig = UICreate.createLabel(MainPanel.topMiddle,"label",0,-200,100,30,20);
		lblBig.fontSize = 30;
		lblBig.pivot = UIWidget.Pivot.Center;
		lblBig.text = "你对宝物的饥渴，使你造成的伤害增加30%！";
		lblBig.color = Color.yellow;
		// Destruction is scheduled 10 seconds after the call.
		GameObject.Destroy(lblBig,10);
	}

	/// <summary>
	/// A name that matches no case leaves type unchanged, but the data, footer and highlights are
	/// still refreshed.
	/// </summary>
	void ClickBtn(GameObject go){
				switch(go.name){
						case "btnScore":type = 1;SetType(false);break;
						case "btnTool":type = 0;SetType(false);break;
						case "btnBackTool":type = 2;SetType(true);break;
				}
				SetData();
				// Passing false keeps the stored time and does not register CountDown again, so
				// the 0 is ignored.
				SetSelfData(0,false);
				SetBtnAlpha();
		}

	public void SetData(){
        List<object> templist;
        // When the dictionary has no entry for the current type, the list keeps the data it
        // already shows.
        if (HunterPanelData.dic.TryGetValue(type, out templist))
		    dragList.setListData(templist);
		
	}

	private void ShowLabel(bool isShow){
		line.gameObject.SetActive(isShow);
		lblSelfText.gameObject.SetActive(isShow);
		lblNickName.gameObject.SetActive(isShow);
	}

	/// <summary>
	/// Each button is lit only when type equals its key, so exactly one is lit for types 0 to 2 and
	/// none for any other value.
	/// </summary>
	private void SetBtnAlpha(){
				btnScore.spriteName = type == 1?"task_btn_on":"task_btn_off";
				scoreLabel.color= type == 1?Color.white:FontConfig.gray;
				scoreLabel.effectStyle = type == 1?UILabel.Effect.Outline:UILabel.Effect.None;

				btnTool.spriteName = type == 0?"task_btn_on":"task_btn_off";
				toolLabel.color= type == 0?Color.white:FontConfig.gray;
				toolLabel.effectStyle = type == 0?UILabel.Effect.Outline:UILabel.Effect.None;

				btnBackTool.spriteName = type == 2?"task_btn_on":"task_btn_off";
				backToolLabel.color= type == 2?Color.white:FontConfig.gray;
				backToolLabel.effectStyle = type == 2?UILabel.Effect.Outline:UILabel.Effect.None;
				
		}

	/// <summary>
	/// Type 1 shows the score and type 0 the count, each with the line and nickname visible. Type 2
	/// hides the whole footer, and any other type leaves the labels as they are.
	/// </summary>
	public void SetSelfData(long tempTime,bool isUpateTime=true){
        if(isUpateTime)time = tempTime;
				switch(type){
					case 1:
							lblSelfText.text = HunterPanelData.score+"";
							ShowLabel(true);
							break;
					case 0:
							lblSelfText.text = HunterPanelData.count+"";
							ShowLabel(true);
							break;
					case 2:
							ShowLabel(false);
							break;
				}
        // Each call with isUpateTime true adds CountDown to the timer again. Start makes that call
        // once, and ClickBtn passes false.
        if(isUpateTime)
		  FrameTimerManager.getTimer("default").add(1,0,CountDown);
		}

	/// <summary>
	/// Until the first call, lblLeftTime keeps its creation text. For example, a time of 3661
	/// becomes 3660 and is formatted by transSeconds6.
	/// </summary>
	void CountDown(){
			if(time > 0){
						--time;
						lblLeftTime.text = string.Format("活动剩余时间:{0}",TimeTransform.getInstance().transSeconds6((int)time));
				}else{
						FrameTimerManager.getTimer("default").remove(CountDown);
				}
		}

	void OnDestroy(){
		FrameTimerManager.getTimer("default").remove(CountDown);
		instance = null;
	}
	
	
}
