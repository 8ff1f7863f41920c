/*
 * Builds and fills the good-friend tab: a horizontal drag list of FriendItem cells, a tip shown
 * when the list is empty and, only when the strength feature is open, buttons for giving and
 * collecting strength, with labels for the counts. init builds the UI once, requests the friend
 * list with sGoodFriendInfo and marks the good-friend window as current, which FriendMenu's go
 * button checks. The list arrives through setData and strength data through SetPower, which also
 * fills the labels. dispose drops the list and clears IsCreated, so the next init builds the UI
 * again.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using Proto;
public class FriendPanel : MonoBehaviour,ITabbed {
	
	private DragList dragList;
	private UILabel tipLabel;
	private object data;
	private bool IsCreated = false;
	private UISprite bgSprite;
    //赠送次数
    private UILabel lblCanSend;
    //领取次数
    private UILabel lblCanGet;
    private UILabel lblDes;
    //红点
    private UISprite redPoint;
    //当前体力
    private UILabel lblCurrent;

    //一键领取按钮
    private Button btnAutoGet;
    //一键赠送
    private Button btnAutoSend;
    //领取剩余次数
    private UILabel btnGetNum;

	/// <summary>
	/// Gives the object a fixed name and resets its scale to one.
	/// </summary>
	private void Start () {
		this.gameObject.name = "FriendPanel";
		this.transform.localScale=Vector3.one;
	}

	/// <summary>
	/// Every widget is created behind a null check. After dispose, only the cleared fields are
	/// built again, and labels that still exist are reused.
	/// </summary>
	protected void CreateUI() {
        if (dragList == null)
		{
			// The static flag is set before the cells are declared.
			FriendItem.showSendFlowerButton = true;
			dragList = new DragList(gameObject,new Vector4(400,-109,886,318),DragList.Horizontal , "dragList");
			dragList.setCell<FriendItem>(105, 438, 2, 1, 183);
			dragList.setLocation(53,-67,-2);
			dragList.setBarVisible (false);
			dragList.depth = PopupUtil.getNewDepth();
		}
	    // The four labels are created whether or not the strength feature is open, but only
	    // setLabel fills their text.
	    if (lblCanSend == null)
	    {
	        lblCanSend = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
	        lblCanSend.depth = NGUITools.CalculateNextDepth(gameObject);
	        lblCanSend.name = "lblCanSend";
	        lblCanSend.fontSize = 20;
            lblCanSend.transform.localPosition = new Vector3(43, -350, 0);
            lblCanSend.SetDimensions(150, 30);
            lblCanSend.color = Color.yellow;
	    }
        if (lblCanGet == null)
        {
            lblCanGet = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            lblCanGet.depth = NGUITools.CalculateNextDepth(gameObject);
            lblCanGet.name = "lblCanGet";
            lblCanGet.fontSize = 20;
            lblCanGet.transform.localPosition = new Vector3(43, -378, 0);
            lblCanGet.SetDimensions(150, 30);
            lblCanGet.color = Color.yellow;
        }
        if (lblDes == null)
        {
            lblDes = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            lblDes.depth = NGUITools.CalculateNextDepth(gameObject);
            lblDes.name = "lblDes";
            lblDes.fontSize = 20;
            lblDes.transform.localPosition = new Vector3(43, -405, 0);
            lblDes.SetDimensions(150, 30);
            lblDes.color = Color.yellow;
        }
        if (lblCurrent == null)
        {
            lblCurrent = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            lblCurrent.depth = NGUITools.CalculateNextDepth(gameObject);
            lblCurrent.name = "lblCurrent";
            lblCurrent.fontSize = 20;
            lblCurrent.transform.localPosition = new Vector3(280, -405, 0);
            lblCurrent.SetDimensions(150, 30);
            lblCurrent.color = Color.yellow;
        }



        // The strength buttons exist only when the feature is open. SetPower returns early when it
        // is closed, so it never reaches the missing buttons.
        if (btnAutoGet == null && MainWinUtil.isOpenStrength)
        {
            btnAutoGet = UICreate.createButton(gameObject, "一键领取体力", 801, -374, 172, 54, 22);
            btnAutoGet.setDepth(NGUITools.CalculateNextDepth(gameObject));
            btnAutoGet.onClick = new UIEventListener.VoidDelegate(ClickAutoGet);
            btnAutoGet.name = "btnAutoGet";
            // The count label and red dot are children of btnAutoGet, so they move and hide along
            // with it.
            if (btnGetNum == null)
            {
                btnGetNum = UICreate.createLabel(btnAutoGet.gameObject, "label", 0, 0, 100, 30, 20);
                btnGetNum.depth = NGUITools.CalculateNextDepth(gameObject);
                btnGetNum.name = "btnGetNum";
                btnGetNum.fontSize = 20;
                btnGetNum.transform.localPosition = new Vector3(75,18, 0);
                // This fixed depth of 8 replaces the computed depth set a few lines above.
                btnGetNum.depth = 8;
                btnGetNum.text = "";
            }
            if (redPoint == null)
            {
                redPoint = UICreate.createUISprite(btnAutoGet.gameObject, "tipsIcon", 81, 19);
                redPoint.depth = 7;
                redPoint.gameObject.name = "redPoint";
                redPoint.SetDimensions(30,30);
            }
        }
        if (btnAutoSend == null && MainWinUtil.isOpenStrength)
        {
            btnAutoSend = UICreate.createButton(gameObject, "一键赠送体力", 603, -374, 172, 54, 22);
            btnAutoSend.setDepth(NGUITools.CalculateNextDepth(gameObject));
            btnAutoSend.onClick = new UIEventListener.VoidDelegate(ClickAutoSend);
            btnAutoSend.name = "btnAutoSend";
        }

        // Reserves a new popup depth for the friend menu through FriendUtil each time the UI is
        // built.
        FriendUtil.friendMenuDepth = PopupUtil.getNewDepth();
		IsCreated = true;
	}

    /// <summary>
    /// Collect-all sends sGetAuto with 1, and give-all sends sSendAuto with 0. Only the
    /// notification is sent here; the counts change when new data reaches SetPower.
    /// </summary>
    private void ClickAutoGet(GameObject go)
    {
        AppFacade.getInstance().SendNotification("sGetAuto",1);
    }

    private void ClickAutoSend(GameObject go)
    {
        AppFacade.getInstance().SendNotification("sSendAuto",0);
    }

	/// <summary>
	/// The tip label, with localized key 100035, is created the first time this is called and only
	/// shown or hidden after that.
	/// </summary>
	public void setNoDataTip(bool isShow)
	{
	    if (tipLabel == null)
	    {
	        tipLabel = UICreate.CreateTipLabel(gameObject, LanUtil.getValue(100035), 470, -210);
	        tipLabel.fontSize = 30;
	        tipLabel.depth = PopupUtil.getNewDepth();
	    }
	    tipLabel.gameObject.SetActive(isShow);
	}
	
	/// <summary>
	/// The list is handed to dragList, and the tip shows when it has no items. If CreateUI has not
	/// run yet, the data is only stored.
	/// </summary>
	public void setData(object d)
	{
		this.data=d;
        if (dragList != null)
        {
			dragList.setListData(d as List<object>);
			setNoDataTip((d as List<object>).Count > 0 ? false : true);
        }
    }

    /// <summary>
    /// Enables collect-all only when can_get_times is not zero, and then shows the count and red
    /// dot. A count of 10 or more moves the count from x 75 to x 70, so 3 sits at 75 and 12 at 70.
    /// </summary>
    public void SetPower(object body)
    {
        if (!MainWinUtil.isOpenStrength) return;
        setLabel(body as Proto50100163);
        btnAutoGet.enable = ((body as Proto50100163).can_get_times == 0 ? false : true);
        if ((body as Proto50100163).can_get_times != 0)
        {
            btnGetNum.text = (body as Proto50100163).can_get_times.ToString();
            btnGetNum.gameObject.transform.localPosition =new Vector3(75, 18, 0);
            if((body as Proto50100163).can_get_times >= 10)
                btnGetNum.gameObject.transform.localPosition = new Vector3(70, 18, 0);

            btnGetNum.gameObject.SetActive(true);
            redPoint.gameObject.SetActive(true);
        }
        else
        {
            btnGetNum.gameObject.SetActive(false);
            redPoint.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each label shows a current value over a total taken from the same message. The description
    /// uses NGUI [u] markup, and a 100 by 30 BoxCollider centered at x 127 makes it clickable.
    /// </summary>
    public void setLabel(Proto50100163 body)
    {
        lblCanSend.text = string.Format("可赠送体力次数:{0}/{1}", body.give_times, body.total_give_times);
        lblCanGet.text = string.Format("可领取体力次数:{0}/{1}", body.get_times, body.total_get_times);
        lblDes.text = "体力可用于[u]夜袭之战[/u]副本";
        lblCurrent.text = string.Format("当前体力:{0}/{1}", body.cur_strength, body.total_strength);
        BoxCollider box = lblDes.gameObject.AddComponent<BoxCollider>();
        box.size = new Vector3(100, 30);
        box.center=new Vector3(127,0);
        UIEventListener.Get(lblDes.gameObject).onClick = delegate(GameObject go) {
            // The click opens the dungeon list preselected to 22000, but only in a normal scene
            // and only when function 22000 is open.
            if (!FuBenUtil.isNormalScene()) return;
            if (MainWinUtil.IsOpenedFunction("22000"))
            {
                FuBenListWindow.SelectFuBenId = 22000;
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenList"));
            };
        };

    }

	/// <summary>
	/// The UI is built only on the first call or after dispose. Every call requests the friend list
	/// again and sets the current window to the good-friend type.
	/// </summary>
	public void init()
	{
		if (!IsCreated) CreateUI ();
        AppFacade.getInstance().SendNotification("sGoodFriendInfo");
        FriendUtil.currentWinIndex = FriendUtil.TYPE_GOODFRIEND_WINDOW;
	}
	
	
	/// <summary>
	/// Disposes the drag list and clears the kept references, then resets IsCreated so init
	/// rebuilds what was cleared.
	/// </summary>
	public void dispose()
	{
		if (tipLabel != null)
		{
			tipLabel=null;
		}
	    if (dragList !=null)
	    {
			dragList.dispose ();
			dragList=null;
	    }
	    if (bgSprite != null)
	    {
	        bgSprite = null;
	    }
		IsCreated = false;
	}
	
	public bool isCreated()
	{
		return true;
	}
	
	/// <summary>
	/// The tab title comes from localized key 100000; the English title is a fixed string.
	/// </summary>
	public string getTitle()
	{
		return LanUtil.getValue(100000);
	}
	public string getEnglishTitle()
	{
		return "GoodFriend";
	}
}
