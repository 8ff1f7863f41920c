/*
 * Implements a chat-channel picker. Start adds a collider to this object's sprite, builds a hidden
 * panel holding a background, three divider lines and four clickable labels, and finds the
 * ChatWindow five parents up. A click on the button toggles the panel. A click on a label stores
 * its index in static fields, sets ChatUtil.isHorn for index 0, asks the chat window to open the
 * channel mapped through chIndexs, and then closes the panel. OnDisable closes the panel if it is
 * still open.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class ChannelChange : MonoBehaviour {

	/// <summary>
	/// The language entry is split on commas, and Start reads indexes 0 to 3, so the entry needs at
	/// least four parts.
	/// </summary>
	private string[] chNames = LanUtil.getValue(110239).Split(',');//频道名称数组

	private List<UILabel> labelList;
	private GameObject content;

	private ChatWindow chatWindow;//聊天窗口
	private BoxCollider bc;
	/// <summary>
	/// Maps a label index to the value given to OpenOtherChatWindow; labels 0 and 1 both map to 1.
	/// Being static, it is shared by every picker.
	/// </summary>
	public static int[] chIndexs = new int[]{1,1,2,3};
	/// <summary>
	/// Stays -1 until a label is clicked.
	/// </summary>
	public static int currSelectIndex = -1;
	private int basedepth = 1;//基础层级 本程序大量需要
	private UISlicedSprite sp;

	// Use this for initialization
	void Start () {
        sp = this.gameObject.GetComponent<UISlicedSprite>();
        bc = this.gameObject.AddComponent<BoxCollider>();
        bc.center = new Vector3(sp.width / 2, 0);
		bc.size = new Vector3(80,50);
		UIEventListener.Get(this.gameObject).onClick = showOrHide;     //频道切换按钮的响应

		content = UICreate.createGameObject(this.gameObject,40,107,0);//内容包括4个频道的显示
		content.AddComponent<UIPanel>().depth=10;
		content.SetActive(false);//开始时候应该是看不到这部分内容的

		UISprite mbgText = UICreate.createUISprite(content,"defaultBaseboard5",0,0);
		mbgText.SetDimensions(108,155);
		mbgText.depth=basedepth;

		//----------分隔线---------
		for(int i=0;i<3;i++)
		{
			// Dividers sit at y 39, 1 and -37, between the label rows at 57, 19, -19 and -57.
			UISprite sj = UICreate.createUISprite(content,"cutoffRule",0,39-i*38);
			sj.SetDimensions(88,3);
			sj.depth=basedepth+1;
		}
		//----------分隔线---------
		//--------4个频道切换------------
		for(int i=0;i<4;i++)
        {
            UILabel clabel = UICreate.createLabel(content, chNames[i], 0, 0, 100, 30, 20);
			clabel.pivot = UIWidget.Pivot.Center;
            clabel.transform.localPosition = new Vector3(0, (float)(57 - i * 38));
            clabel.depth= basedepth+1;
			clabel.text = chNames[i];
			// The label's name is its index, so channelChange can parse the chosen channel back
			// out of the clicked object.
			clabel.name = i+"";
            clabel.applyGradient = true;
            clabel.gradientBottom = new Color32(255, 174, 24, 255);
            clabel.effectStyle = UILabel.Effect.Outline8;
			BoxCollider boxone = clabel.gameObject.AddComponent<BoxCollider>();
            boxone.size = new Vector3(108, 39);
			boxone.center = new Vector3(0,0);
			UIEventListener.Get(boxone.gameObject).onClick=channelChange;
		}
		//--------4个频道切换------------

		Transform par = this.transform.parent.parent.parent.parent.parent;
		chatWindow = par.gameObject.GetComponent<ChatWindow>();
	}


	private void showOrHide(GameObject go)//其实更改bc的方法应在各个window的OnDisable中
	{
        // While either activity check is true the toggle returns early, so the panel keeps its
        // current state.
        if (FuBenUtil.isPeakPromot() || FuBenUtil.isPeakEliminate()) //猎魔活动中禁止切换频道
            return;
        content.SetActive(!content.activeSelf);
        // While open, the collider grows to 1280 by 1000, so a click outside the list still
        // reaches this handler and closes the panel.
        bc.size = content.activeSelf ? new Vector3(1280,1000) : new Vector3(80,50);//开启时让bc延展为全屏
	}

	private void channelChange(GameObject go)//频道切换按钮的响应
    {
        // Index 0 is the only one that sets the horn flag; every other index clears it.
        ChatUtil.isHorn = int.Parse(go.name) == 0;
        currSelectIndex = int.Parse(go.name);
		chatWindow.OpenOtherChatWindow(chIndexs[int.Parse(go.name)]);
		showOrHide(go);
    }


	void OnDisable()
	{
		// Closes the panel and shrinks the collider before the object is disabled. In the activity
		// states checked by showOrHide, the call returns without hiding.
		if(content.gameObject.activeSelf)
			showOrHide(null);
	}
}
