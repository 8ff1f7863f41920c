/*
 * A debug tab that lists protocol messages as text. Start builds the UI and sets onMsg as the
 * DebugConfig message callback. Each message becomes a line made of its type, id and error code,
 * followed by its data with hyphens removed. Lines are added to a static buffer that keeps only
 * the last 2500 characters, and ids listed in the filter box are skipped. The label appears only
 * after the scroll container's completion callback, so earlier messages build up in the buffer and
 * show on the next message.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
/// <summary>
/// 输出面板
/// 协议输出
/// </summary>
public class OutPutPanel : MonoBehaviour,ITabbed
{

	private UILabel txtMessage;
	private UIPanel txtPanel;
	private UIDraggablePanel draggable;
	private TextInput txtFilter;
	private ScrollContainer container;
	private UIInput input;
	private bool inited = false;

    /// <summary>
    /// Static, so the checkbox state is kept across panel instances and restored when a new panel
    /// is created.
    /// </summary>
    private static bool isReceive = false;
    /// <summary>
    /// Static buffer shared by every instance, so text collected earlier shows again in a new
    /// panel.
    /// </summary>
    private static string msgStr = "";


	/// <summary>
	/// 注册传输监听，
	/// 创建组件
	/// </summary>
	void Start () {
		createChildren();
		DebugConfig.msgFun = onMsg;
	}
	/// <summary>
	/// recv回调
	/// </summary>
	/// <param name="msgObj"></param>
	/// <param name="type"></param>
	/// <param name="ba"></param>
    private void onMsg(object msgObj,string type,string ba)
    {
        int id;
        // Only a ByteCode message supplies an error code; the other kinds keep 0.
        int errorCode=0;

        if (msgObj is AssemblyCSharp.ByteCode)
        {
            id = (msgObj as AssemblyCSharp.ByteCode).getTypeId();
            errorCode = (msgObj as AssemblyCSharp.ByteCode).getErrorCode();
        }
        else if (msgObj is AssemblyCSharp.BaseCmd)
        {
            id = (msgObj as AssemblyCSharp.BaseCmd).getTypeId();
        }
        else {
            // For other message objects, the id is the text of ToString() after its first 11
            // characters; int.Parse throws if that text is not a whole number.
            id = int.Parse(msgObj.ToString().Substring(11,msgObj.ToString().Length-11));

        }

        string str = type + " " + id + ":";
        if (txtFilter != null && txtFilter.label != null)
        {
            // The filter is a comma-separated list of ids, and a matching id drops the message.
            // For example, "50001,50002" hides both ids, and there is no trimming, so " 50002"
            // does not match.
            string[] ss = txtFilter.getText().Split(new Char[] { ',' });
            for (int i = 0; i < ss.Length; i++)
            {
                if (ss[i] == id.ToString()) return;
            }
        }

        // The data string loses its hyphens, so "0A-1B-2C" is shown as "0A1B2C".
        ba = ba.Replace("-", "");

        str =str+errorCode+"\n"+ ba;
        msgStr += (str + "\n");
        // Keeps only the last 2500 characters, so the oldest text is lost first and the first line
        // kept may start partway through.
        if (msgStr.Length > 2500)
            msgStr = msgStr.Substring(msgStr.Length - 2500);
        if (txtMessage != null)
        {
            txtMessage.text = msgStr;
            // The input's value is set to the same buffer as the label.
            input.value = msgStr;
        }
    }
    /// <summary>
    /// 创建UI
    /// </summary>
    protected void createChildren() {
        this.gameObject.transform.localScale = Vector3.one;
        container = UICreate.createScrollContainer(this.gameObject);
        container.setSize(370, 330);
        container.setLocation(8, -6, 0);
        // This container is used only for its completion callback, and addChild destroys it right
        // away.
        container.onComplete = this.addChild;

        txtFilter = UICreate.createInput(this.gameObject, 4, -340, 380, 30);
        txtFilter.color1 = Color.blue;
        Button btnClean = UICreate.createButton(this.gameObject,"清 除",155,-388,104,50,22);
        btnClean.onClick = onClear;

        CheckBox chkShow = UICreate.createCheckBox(this.gameObject,"开始",36,-388);
        chkShow.onStateChange = onSelect;
        // Restores the last selection from the static isReceive field.
        chkShow.Selected = isReceive;

		txtPanel = UICreate.create<UIPanel>(this.gameObject, 0, 0, 0);
        txtPanel.name = "MsgPanel";
        txtPanel.clipping = UIDrawCall.Clipping.SoftClip;
        txtPanel.clipRange = new Vector4(182, -172, 380, 330);
        txtPanel.depth = 50;
        draggable = txtPanel.gameObject.AddComponent<UIDraggablePanel>();
    }
    /// <summary>
    /// 添加消息文本框
    /// </summary>
    /// <param name="g"></param>
    private void addChild(GameObject g) {
        // The text goes in the soft-clipped MsgPanel built in createChildren, not in the scroll
        // container.
        UnityEngine.Object.Destroy(container.gameObject);

        txtMessage = UICreate.createLabel(txtPanel.gameObject, "", 0, 0, 100, 30, 20);
        txtMessage.pivot = UIWidget.Pivot.BottomLeft;
        txtMessage.transform.localPosition = new Vector3(7, -335, 0);
        txtMessage.SetDimensions(370, 330);
        // The label grows in height as text is added, and the draggable panel lets the user scroll
        // through it.
        txtMessage.overflowMethod = UILabel.Overflow.ResizeHeight;
        txtMessage.leftAnchor.target = this.gameObject.transform;
        txtMessage.rightAnchor.target = this.gameObject.transform;
        txtMessage.rightAnchor.SetVertical(txtPanel.transform, 370);

        UIDragPanelContents content = UICreate.create<UIDragPanelContents>(txtPanel.gameObject, 192, -172, 0);
        input = content.gameObject.AddComponent<UIInput>();
        input.label = txtMessage;
        UISprite sp = content.gameObject.AddComponent<UISprite>();
        sp.depth = 4;
        UIAnchor an = sp.gameObject.AddComponent<UIAnchor>();
        an.runOnlyOnce = false;
        content.name = "drag";
        // The collider matches the 370×330 clip area, so drags anywhere in the panel scroll the
        // text.
        BoxCollider col = content.gameObject.AddComponent<BoxCollider>();
        col.size = new Vector3(370, 330, 1);
        content.draggablePanel = draggable;
    }
    private void initFilterText() {
        txtFilter.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
        // Puts 50001 in the filter box, so that message id is hidden by default.
        txtFilter.setText("50001");
    }
    private void onClear(GameObject g)
    {
        // Empties the buffer as well as the label, so the next message starts a new log; calling
        // this before addChild has run throws.
        txtMessage.text = "";
        msgStr = "";
    }
    private void onSelect(bool s) {
        // Toggles the global debug flag along with the checkbox state.
        DebugConfig.isDebug = s;
        isReceive = s;
    }
    #region ITabbed 成员
    /// <summary>
    /// 初始化标签
    /// </summary>
    public void init() {
        // Sets the default filter only the first time the tab is initialised.
        if (!inited) {
            initFilterText();
            inited = true;
        }
    }

    public void dispose() {
    }

    public bool isCreated() {
        return true;
    }

    public string getTitle() {
        return "输出";
    }
    public string getEnglishTitle() {
        return "tab2";
    }
    #endregion 
}
