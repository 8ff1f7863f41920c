/*
 * Drives a feedback form tab. init builds the widgets once, guarded by isFinish, and sends
 * "sOpenFeedBack". setData fills the form with a stored type, title, content and contact line, and
 * falls back to the "sdkContact" config for the contact. The four check boxes in ckList act as a
 * single choice, and the chosen index plus one is the type sent. OnSubmit sends "sSubmitFb" with
 * isSubmit 1 once both texts are filled, while dispose sends it with isSubmit 0 when either text
 * is non-empty, then destroys the boxes and inputs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;
using System;
using System.Linq;

public class FeedBackPanel : MonoBehaviour,ITabbed {
	/// <summary>
	/// Set at the end of CreateUI; init checks it so the widgets are built only once per panel
	/// instance.
	/// </summary>
	private bool isFinish = false;
	private UILabel typeLabel;//类型label
	private CheckBox bugCk;//bugCheckbox
	private CheckBox suggestCk;//建议checkbox
	private CheckBox feedCK;
	private CheckBox otherCk;//其它CheckBox
	/// <summary>
	/// Holds the boxes in Add order: bug, feed, suggest, other. A box's position in this list is
	/// its type index, so changing the Add order changes the type each box sends.
	/// </summary>
	private List<CheckBox> ckList = new List<CheckBox> ();//复选数组
	private UISprite backFrame;
	private UILabel titleLabel;//标题label
	private TextInput titleInput;//标题文本框
	private UILabel contentLabel;//内容label
	private TextArea contentInput;//内容文本框
	private UILabel introLabel;//简介label
	private Button submitBtn;
	private UILabel contactLabel;//QQ
	/// <summary>
	/// Filled in Start, so Start must have run before setData takes the config fallback for the
	/// contact line.
	/// </summary>
	Dictionary<string ,object> contactConfig;

	void Start () {
		gameObject.name="FeedBackPanel";
		transform.localScale=new Vector3(1, 1, 1);
		if (ckList == null) ckList = new List<CheckBox> ();
		contactConfig = ConfigManager.getInstance ().getMiniJson("sdkContact") as Dictionary<string,object>;
	}
	private void CreateUI(){
		if (typeLabel == null) {//类型文本
			typeLabel = UICreate.createNormalLabel (gameObject, LanUtil.getValue(106652), 35, -26, 100, 30);
			typeLabel.name="typeLabel";
		}
		if (bugCk == null) {//bug图标
			bugCk = UICreate.createCheckBox (gameObject, LanUtil.getValue(106653), 135, -35);
			bugCk.onClick = OnCheckClick;
			bugCk.name="BUGCk";
			bugCk.setLabelColor(Color.white);
			ckList.Add (bugCk);
		}

		if (feedCK == null) {//提示文本
			feedCK= UICreate.createCheckBox (gameObject, LanUtil.getValue(106654), 285, -35);
			feedCK.name="feedCK";
			feedCK.onClick=OnCheckClick;
			feedCK.setLabelColor(Color.white);
			ckList.Add (feedCK);
		}
		if (suggestCk == null) {//提示文本
			suggestCk = UICreate.createCheckBox (gameObject, LanUtil.getValue(106655), 435, -35);
			suggestCk.name="suggestCk";
				suggestCk.onClick=OnCheckClick;
			suggestCk.setLabelColor(Color.white);
			ckList.Add (suggestCk);
		}
		if (otherCk == null) {//提示文本
			otherCk = UICreate.createCheckBox (gameObject, LanUtil.getValue(106656), 585, -35);
			otherCk.name="otherCk";
			otherCk.onClick=OnCheckClick;
			otherCk.setLabelColor(Color.white);
			ckList.Add (otherCk);
		}

		if (backFrame == null) {//背景图片
			backFrame = UICreate.createUISprite(gameObject, "defaultBaseboard5", 455, -234, null,null);
			backFrame.SetDimensions(902, 355);
			backFrame.name="backFrame";
			backFrame.depth = 0;
		}

		if (titleLabel == null) {//类型文本
			titleLabel = UICreate.createNormalLabel (gameObject,LanUtil.getValue(106657), 30, -84, 100, 30);
			titleLabel.name="titleLabel";
		}
		
		if (titleInput == null) {//标题input
			titleInput = UICreate.createInput(gameObject,90,-75,100,30);
			titleInput.setSize(440,27);
			titleInput.maxBytes =40;
			titleInput.maxChars = 40;
			titleInput.maxLines = 1;
			titleInput.setText ("");
			titleInput.name="titleInput";
			titleInput.color1=new Color(0.3529412f,0.27450982f,0.2784314f);
		}		
		if (contentLabel == null) {//内容文本
			contentLabel = UICreate.createNormalLabel (gameObject, LanUtil.getValue(106658), 30, -130, 100, 30);
			contentLabel.name="contentLabel";
		}	
		
		if (contentInput == null) {//内容input
			contentInput = UICreate.createArea(gameObject,90,-123,440,231);
			contentInput.name="contentInput";
			// Content allows 200 characters but 400 bytes over up to ten lines, and grows in
			// height as text is added.
			contentInput.maxBytes =400;
			contentInput.maxChars = 200;
			contentInput.maxLines = 10;
			contentInput.setText ("");
			contentInput.SetoverflowMethod(UILabel.Overflow.ResizeHeight);
			contentInput.color1=new Color(0.3529412f,0.27450982f,0.2784314f);
		}
		if (introLabel == null) {//简介文本
			introLabel = UICreate.createNormalLabel(gameObject, LanUtil.getValue(106659), 90, -373, 400, 30);
			introLabel.pivot =UIWidget.Pivot.TopLeft;
			introLabel.spacingY = 3;
			introLabel.name="introLabel";
		}
		if (contactLabel == null) {//客服QQ文本
			contactLabel = UICreate.createLabel(gameObject, "", 625, -190, 100, 30);
			contactLabel.spacingY = 10;
			contactLabel.name="contactLabel";
		}
		
		if (submitBtn == null) {//提交按钮
			submitBtn = UICreate.createButton(gameObject, LanUtil.getValue(106670), 605, -333, 104, 52, 22);
			submitBtn.onClick = OnSubmit;
			submitBtn.name="submitBtn";
		}
		isFinish = true;
	}

	private void OnSubmit(GameObject go){
		// Both title and content must be non-empty; each missing one shows its own alert and
		// nothing is sent.
		if(titleInput.getText()== null || string.IsNullOrEmpty(titleInput.getText())){
			OperateAlert.getInstance().show(LanUtil.getValue(106671));
			return;
		}
		if (contentInput.getText () == null || string.IsNullOrEmpty(contentInput.getText())) {
			OperateAlert.getInstance().show(LanUtil.getValue(106672));
			return;
		}

		Hashtable data = new Hashtable ();
		// Calls this class's own int GetType, which hides object.GetType. Index 0 becomes type 1,
		// so with no box selected the type sent is 1.
		data["type"] = GetType()+1;//留言类型
		data["title"] = titleInput.getText ();//标题
		data["content"] = contentInput.getText ();//详细内容
		// 1 marks a submit from the button; dispose sends the same notification with 0.
		data["isSubmit"] = 1;
		AppFacade.getInstance ().SendNotification ("sSubmitFb", data);//发送反馈信息
		// Replaces both inputs with new empty ones so the form is cleared after a send; the new
		// ones use slightly different sizes and offsets from those set in CreateUI.
		Destroy(titleInput.gameObject);
		Destroy(contentInput.gameObject);
		titleInput = null;
		contentInput = null;
		if (titleInput == null) {
			//标题input
			titleInput = UICreate.createInput(gameObject,90,-75,100,30);
			titleInput.setSize(444,30);
			titleInput.maxBytes =40;
			titleInput.maxChars = 40;
			titleInput.maxLines = 1;
			titleInput.setText ("");
			titleInput.name="titleInput";
		}		
		if (contentInput == null) {
			//内容input
			contentInput = UICreate.createArea(gameObject,90,-117,443,233);
			contentInput.name="contentInput";
			contentInput.maxBytes =400;
			contentInput.maxChars = 200;
			contentInput.maxLines = 10;
			contentInput.setText ("");
			contentInput.SetoverflowMethod(UILabel.Overflow.ResizeHeight);
			
		}	
	}

	/// <summary>
	/// 类型点击
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnCheckClick(GameObject go){
		// Clears every box and then selects the clicked one, so the four boxes behave as a single
		// choice.
		int length = ckList.Count;
		for(int i =0 ;i < length ; i++){
			CheckBox box= ckList[i];
			box.Selected = false;
		}
		go.GetComponent<CheckBox>().Selected = true;

	}
	//获取类型
	private int GetType(){
		// Returns the index of the last selected box, or 0 when none is selected; after
		// OnCheckClick or SetCheckSelect, at most one box is selected.
		int nowType = 0;
		foreach (CheckBox ck in ckList) {
			if (ck.Selected)
				nowType = ckList.IndexOf (ck);
		}
		return nowType;
	}
	public void init(){

		// The widgets are built before the notification is sent, because setData writes straight
		// into the inputs and contactLabel.
		if(!isFinish)
			CreateUI ();
		AppFacade.getInstance().SendNotification("sOpenFeedBack");//请求查看
	}

	public void dispose(){
		// Sends the form when at least one of title or content has text; an empty title with some
		// content still sends.
		if (!((titleInput.getText()== null && contentInput.getText()==null) || (string.IsNullOrEmpty (titleInput.getText ()) && string.IsNullOrEmpty (contentInput.getText ())))) {
			Hashtable data = new Hashtable ();
			data ["type"] = GetType () + 1;
			data ["title"] = titleInput.getText ();
			data ["content"] = contentInput.getText ();
			data ["isSubmit"] = 0;
			AppFacade.getInstance ().SendNotification ("sSubmitFb", data);
		}
		if (ckList != null && ckList.Count > 0) {
			int length = ckList.Count;
			for (int i = 0; i < length; i++) {
				CheckBox box = ckList [i];
				Destroy (box.gameObject);
				box = null;
			}
			ckList.Clear ();
			ckList = null;
		}
		if (titleInput != null) {
			Destroy (titleInput.gameObject);
			titleInput = null;
		}
		if (contentInput != null) {
			Destroy (contentInput.gameObject);
			contentInput = null;
		}
	}

	public bool isCreated(){
		return true;
	}

	public string getTitle(){
		return LanUtil.getValue(106651);
	}

	public string getEnglishTitle(){
		return "FeedBack";
	}

	/// <summary>
	/// Takes a 0-based index; ckList must hold more than type boxes, or the indexer throws.
	/// </summary>
	private void SetCheckSelect(int type){
		int length = ckList.Count;
		for(int i =0 ;i < length ; i++){
			CheckBox box= ckList[i];
			box.Selected = false;
		}
		ckList [type].Selected = true;
	}

	internal void setData(Hashtable data)
	{
		// A null table or a type of 0 or less selects the first box. Otherwise the 1-based type
		// becomes an index, so type 3 selects the third box, suggestCk.
		if (data == null || Convert.ToInt32 (data ["type"]) <=0) 
			SetCheckSelect (0);
		else
			SetCheckSelect (Convert.ToInt32 (data ["type"]) - 1);
		// With a non-null table, "title", "content" and "contact" must all be present, because
		// ToString is called on them directly.
		titleInput.Value = data == null ? "" : data ["title"].ToString ();
		contentInput.Value = data == null ? "" : data ["content"].ToString ();
		titleInput.color1 = new Color (0.3529412f, 0.27450982f, 0.2784314f);
		contentInput.color1 = new Color (0.3529412f, 0.27450982f, 0.2784314f);
		// A non-empty "contact" entry wins. Otherwise the line comes from contactConfig, read
		// under the current ServerConfig.channel when the config has that key, and under "other"
		// when it does not.
		if (data != null && data["contact"].ToString () != "") 
			contactLabel.text = data["contact"].ToString ();
		else{
			if(contactConfig.Keys.Contains(ServerConfig.channel)){

				for(int i = 0; i < contactConfig.Keys.Count; i++){
					// Finds again the key already confirmed by Contains, then reads
					// "<channel>.contact" once and stops.
					if(contactConfig.Keys.ToArray()[i].ToString() == ServerConfig.channel){
						contactLabel.text = JsonUtil.getString(contactConfig,ServerConfig.channel + ".contact");
						break;
					}
				}

			}else{
				contactLabel.text =  JsonUtil.getString(contactConfig,"other.contact");

			}
		}
	}

	internal void rSubmit (object body)
	{
		// body must be a boxed int; only state 1 shows alert 106673, and any other value is
		// ignored.
		int state = (int)body;
		if (state == 1) {
			OperateAlert.getInstance().show(LanUtil.getValue(106673));
		}
	}
}
