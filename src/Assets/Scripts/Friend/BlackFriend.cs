/*
 * Shows the blacklist as a tab. init builds the drag list once and then asks for data with the
 * "sBlackInfo" notification. setData is then called with a List<object>, fills the list and shows
 * the empty tip only when that list is empty. dispose disposes the list and resets IsCreated, so
 * the next init builds it again.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class BlackFriend : MonoBehaviour, ITabbed
{
    private DragList dragList;
    private UILabel tipLabel;
    private object data;
    private bool IsCreated = false;
    private UISprite bgSprite;

    void Start()
    {
        this.name = "BlackFriend";
        this.transform.localScale = Vector3.one;
    }

    protected void CreateUI()
    {
        if (dragList == null)
        {
            // This is a static flag, and it is cleared before setCell creates the FriendItem
            // cells.
            FriendItem.showSendFlowerButton = false;
            dragList = new DragList(gameObject,new Vector4(400f,-148f,886f,396f),DragList.Horizontal,"dragList");
            dragList.setCell<FriendItem>(105,438,2,1,183f,0);
            dragList.setLocation(53,-67,-2);
            dragList.setBarVisible(false);
            dragList.depth = PopupUtil.getNewDepth();
        }
        // This runs on every CreateUI call, even when the list already exists, and records a fresh
        // depth in shared FriendUtil state.
        FriendUtil.friendMenuDepth = PopupUtil.getNewDepth();
        IsCreated = true;
    }

    public void setNoDataTip(bool isShow)
    {
        if (tipLabel == null)
        {
            tipLabel = UICreate.CreateTipLabel(gameObject, LanUtil.getValue(100033), 470, -210);
            tipLabel.fontSize = 30;
            tipLabel.depth = PopupUtil.getNewDepth();
        }
        tipLabel.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// The tip is shown first. If the list has not been built yet, the data is only stored and the
    /// tip stays visible.
    /// </summary>
    public void setData(object d)
    {
        data = d;
        setNoDataTip(true);
        if (dragList != null)
        {
            dragList.setListData(d as System.Collections.Generic.List<object>);
            setNoDataTip((d as List<object>).Count > 0 ? false : true);
        }
    }

    public void init()
    {
        if(!IsCreated)
            CreateUI();
        AppFacade.getInstance().SendNotification("sBlackInfo");
        FriendUtil.currentWinIndex = FriendUtil.TYPE_BLACK_WINDOW;
    }

    /// <summary>
    /// Resetting IsCreated together with dragList makes init call CreateUI again after a dispose.
    /// </summary>
    public void dispose()
    {
        if (tipLabel != null)
        {
            tipLabel = null;
        }
        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
            IsCreated = false;
        }
        if (bgSprite != null)
        {
            bgSprite = null;
        }
    }

    public bool isCreated()
    {
        return true;
    }

    public string getTitle()
    {
        return LanUtil.getValue(100002);
    }
    public string getEnglishTitle()
    {
        return "BlackFriend";
    }
}
