/*
 * Popup that previews the rewards of one sworn mission chest and lets the player draw them.
 * getInstance creates it once under the window root with its own panel depth, and Start builds the
 * fixed widgets. showWindow fills the title and reward icons from the mission config. Because
 * showWindow can run before Start, the gray state and title are kept in fields and applied again
 * when initUI finishes. Drawing sends the award request and a mission panel refresh, then disposes
 * the popup.
 */
using UnityEngine;
using System; using System.Collections; using System.Collections.Generic;
using AssemblyCSharp;

public class SwornChestPreview : BasePanel {
	public static SwornChestPreview instance;

	private string titleStr;
	private UILabel lblTitle;
	
	private UISprite bg;
	private UISprite titleBg;
	private UISprite fillBg;
	private Button btnGetAward;
	private Button btnClose;
	private List<ToolImage> imageList = new List<ToolImage>();
	public int starLvl =  0;
	public int index = 0;
	/// <summary>
	/// When true, getAward does nothing; showWindow sets it and defaults it to true.
	/// </summary>
	bool gray = false;
	void Start () {
		initUI ();
	}


	private void initUI() {
		name = "SwornChestPreview";
		bg = UICreate.createUISprite(gameObject, "cellbg1", 0, 0);		
		bg.depth = -1;
		bg.name = "Background";
		bg.pivot = UIWidget.Pivot.Top;
		bg.transform.localPosition = new Vector3(0, 100);
		bg.SetDimensions(431, 258);
		
		lblTitle = UICreate.createLabel (gameObject, "", -54, 60, 100, 30, 20);
		lblTitle.name = "lblTitle";
		lblTitle.effectStyle = UILabel.Effect.None;
		lblTitle.depth = 2;
		
		titleBg = UICreate.createUISprite(gameObject,"titleBg4",0,60);
		titleBg.SetDimensions(300,33);
		titleBg.depth = 1;
		
		fillBg = UICreate.createUISprite(gameObject,"defaultBaseboard2",0,0);
		fillBg.SetDimensions(406,169);
		
		btnGetAward = UICreate.createButton (gameObject, LanUtil.getValue(102501), -7, -116);
		btnGetAward.setSize (105, 50);
		btnGetAward.onClick = getAward;
		// Applies a gray state stored by an earlier showWindow call, made when the button did not
		// exist yet.
		if (gray) btnGetAward.SetBtnGray (gray);

        btnClose = UICreate.createButton(gameObject, "", 204, 95);
        btnClose.name = "closeButton";
        btnClose.setSize(73, 72);
        btnClose.isClickSound = false;
        btnClose.styleName = "closeButton";
        btnClose.setDepth(2);

        UIEventListener listener = UIEventListener.Get(btnClose.gameObject);
        // Closing only disposes the popup; no award is requested.
        listener.onClick = (g) =>
        {
            dispose();
        };
		updateLabel ();
	}
	
	private void getAward(GameObject go) {
		if(gray) return;
		// Requests the award for this chest index, then asks for the mission panel again so it
		// shows the new state.
		AppFacade.getInstance().SendNotification("sDrawSwornMissionAward", index);
		AppFacade.getInstance().SendNotification("sOpenSwornMissionPanel");
		dispose ();
	}
	
	private void updateLabel() {
		if (lblTitle != null) {
			lblTitle.text = titleStr;
		}
	}
	
	public void showWindow(int starLvl, int index, bool gray = true) {
		this.starLvl = starLvl;
		this.index = index;
		this.gray = gray;
		if (btnGetAward!=null) btnGetAward.SetBtnGray (gray);
		titleStr = string.Format (LanUtil.getValue(108029), starLvl);
		// Rewards for the chest are read from reward_list.<index>; each entry is a list of item
		// id, count and bind flag, in that order.
		List<object> awardsInfo = JsonUtil.getMiniObject(SwornUtil.getSwornMissionConfig(), "reward_list." + index) as List<object>;
		// Icons from an earlier call are destroyed first, so repeated calls don't stack them.
		foreach (ToolImage ti in imageList) {
			Destroy(ti.gameObject);
		}
		imageList.Clear ();
		for (int i=0; i<awardsInfo.Count; i++) {
			List<object> goods = awardsInfo[i] as List<object>;
			ToolVO vo = MoreUtil.getVoById(Convert.ToString(goods[0]));
			vo.counts = Convert.ToInt32(goods[1]);
			vo.bind = Convert.ToInt32(goods[2]);
			
			ToolImage image = UICreate.create<ToolImage>(gameObject);
			image.name = "image" + i;
			image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			// Icons are placed 100 units apart starting at x -150: -150, -50, 50 and so on.
			image.setLocation(-150 + i * 100, -20 , 0);
			image.setPackImageDepth(3);
			image.cellType = 12;
			image.Value = vo;
			imageList.Add(image);
		}
		updateLabel ();
	}
	
	public override void dispose() {
		if(this != null)Destroy (gameObject);
		foreach (ToolImage ti in imageList) {
			Destroy(ti.gameObject);
		}
		imageList.Clear ();
		base.dispose ();
	}
	
	public static SwornChestPreview getInstance() {
		if (instance == null) {
			instance = UICreate.create<SwornChestPreview>(DataUtils.getWindowUIGo);
			instance.name = "SwornChestPreview";
			instance.transform.localPosition = new Vector3(46, -2);
			UIPanel panel = instance.gameObject.AddComponent<UIPanel>();
			panel.depth = PopupUtil.getNewDepth();
		}
		return instance;
	}

} 
