/*
 * Tracks the currently selected activity entry and runs a countdown label for it. It also builds
 * the shared window that lists activities as buttons and shows one of four content panels.
 * ServingActivityUtil keeps static state: the current PActTypeItem, a lazily loaded repeat list,
 * and the label fields that the frame timer callback reads. A window builds its UI and sends its
 * type in a notification. Message handlers then fill the button list, open the first activity and
 * switch panels by first_type. Four subclasses differ only in type, object name and their own
 * static instance.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using AssemblyCSharp;
using Proto;

public class ServingActivityUtil
{
    public const int SACount = 5; // 服务器提供的服务器活动个数
    public static Proto.PActTypeItem currActivityData; // 当前激活的活动条目

    /// <summary>
    /// Loaded from config on first use and kept for the rest of the session.
    /// </summary>
    private static List<object> canRepeatActIdList;

    public static int askFlowerWinType = 0; //1007活动随机类型 四个打开界面
    
    /// <summary>
    /// Copies priority only when the effective type from getType is 10004; otherwise
    /// askFlowerWinType keeps its previous value.
    /// </summary>
    public static void setAskFlowerWinType()
    {
        if(getType () == 10004)
        {
            askFlowerWinType = currActivityData.priority;
        }

    }

    /// <summary>
    /// The (long) cast matters because Contains compares boxed values, and a boxed int never equals
    /// a boxed long, so config entries match only if stored as long.
    /// </summary>
    public static bool isRepeated()
    {
        if (canRepeatActIdList == null)
        {
            canRepeatActIdList = JsonUtil.getMiniObject(ServingActivityConfig.getConfig(), "repeatAward") as List<object>;
        }

        return canRepeatActIdList.Contains((long)currActivityData.first_type);
    }

    /// <summary>
    /// For first_type 1007 the real type is carried in second_type; every other entry uses
    /// first_type directly.
    /// </summary>
    public static int getType()
    {
        if (currActivityData.first_type == 1007)
        {
            return currActivityData.second_type;
        }
        else
        {
            return currActivityData.first_type;
        }
    }

    /// <summary>
    /// Shared countdown state written by tickTimeLabel and read on every timer call of setleftTick,
    /// so only one countdown label can run at a time.
    /// </summary>
    private static UILabel label;
    private static long stopTick;
    private static long serverTick;
    private static string content;
    private static string endStr;
    private static string followStr;
    private static string activityStartEndTime;

    public static void tickTimeLabel(UILabel _label, string _content, PActTypeItem data, string _followStr, string _endStr = "")
    {
        label = _label;
        content = _content;
        stopTick = data.stop_tick;
        endStr = _endStr;
        followStr = _followStr;
        // Current time in seconds, advanced locally by setleftTick instead of being re-read from
        // the server.
        serverTick = Convert.ToInt64(data.times);
        activityStartEndTime = LanUtil.getValue(104702) + "：[00ff00]" + TimeTransform.getInstance().transSeconds13(data.start_tick, "MM月dd日HH:mm") + "-" + TimeTransform.getInstance().transSeconds13(data.stop_tick, "MM月dd日HH:mm") + "[-]  ";

        // Removing before adding keeps a single callback registered when the label is re-targeted;
        // calling setleftTick directly fills the label before the first timer tick.
        FrameTimerManager.getInstance("default").remove(setleftTick);
        ServingActivityUtil.setleftTick();
        FrameTimerManager.getInstance("default").add(30, int.MaxValue, setleftTick, null, 1);
    }

    /// <summary>
    /// Returns true when the numeric id appears in the configured light item list; the list is
    /// fetched again on each loop pass.
    /// </summary>
    public static bool showLighEffect(string _id)
    {
        int transId = Convert.ToInt32(_id);
        for (int i = 0; i < ServingActivityConfig.getLightItemIdList().Count; i++ )
        {
            if (transId == Convert.ToInt32(ServingActivityConfig.getLightItemIdList()[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Each call advances serverTick by one, so the countdown assumes the timer fires once per
    /// second.
    /// </summary>
    private static void setleftTick()
    {
        // An NGUI label that has been destroyed compares equal to null in Unity, so this stops the
        // timer once the window is gone.
        if (label == null)
        {
            FrameTimerManager.getInstance("default").remove(setleftTick);
            return;
        }
        label.text = activityStartEndTime;

        string time = "[ff0000]";
        // Example: left = 90061 gives 90061/86400 = 1 day, 90061/3600 % 24 = 1 hour, 90061/60 % 60
        // = 1 minute and 1 second, shown as 01, 01, 01, 01 with their unit labels.
        int left = Convert.ToInt32(stopTick - serverTick);
        if (left > 0)
        {
            if (left > 24 * 3600)
            {
                time = time + (left / 24 / 60 / 60).ToString("D2") + LanUtil.getValue(110365);
            }
            if (left > 3600)
            {
                time = time + (left / 60 / 60 % 24).ToString("D2") + LanUtil.getValue(110366);
            }
            if (left > 60)
            {
                time = time + (left / 60 % 60).ToString("D2") + LanUtil.getValue(110367);
            }
            time = time + (left % 60).ToString("D2") + LanUtil.getValue(110368) + "[-]";
            label.text += content + time;
            serverTick++;
        }
        else
        {
            // At zero or below the whole text becomes endStr, which replaces the start–end line,
            // and the timer is removed.
            label.text = endStr;
            FrameTimerManager.getInstance("default").remove(setleftTick);
        }
        label.text += "\n" + followStr;
    }

    
}


/// <summary>
/// Shared body of the activity windows; the subclass sets type, which picks the title text and is
/// sent in the panel info request.
/// </summary>
public class ServingActivityBaseWindow : Window 
{
    public static int currButtonCount = 0;
	public int type = 0;
    private UIAtlasSimpleBg rightBg = null;
    private UIAtlasSimpleBg titleBg = null;
    private UILabel title = null;
    private SimpleBg winBg = null;
    private UIAtlasSimpleBg bb5Left = null;
    private UIAtlasSimpleBg bb5Right = null;
    private UIAtlasSimpleBg cloth1 = null;
    private UIAtlasSimpleBg cloth2 = null;
    private UIAtlasSimpleBg lantern = null;
	private DragList dragList = null;
	private SANoLinePanel noLinePanel;
	private SAOneLinePanel oneLinePanel;
	private SACollectionPanel collectionPanel;
	private SAManyLinePanel manyLinePanel;
	private CustomInlayButton closeBtn = null;
    
    /// <summary>
    /// The window is built and then hidden at once; type must already be set because it goes out
    /// with the notification.
    /// </summary>
    protected override void OnStart()
    {
		initUI();
		gameObject.SetActive(false);
        AppFacade.getInstance().SendNotification("sGetActivityPanelInfo", type);

        PopupUtil.z = 100;
    }

    /// <summary>
    /// All four panels are created up front. Only manyLinePanel starts active, and setPanelInfo
    /// later decides which one shows.
    /// </summary>
    private void initUI()
    {
        setSize(1038, 598);

		noLinePanel = UICreate.create<SANoLinePanel>(content, 0, 0, 0);
		noLinePanel.name = "oneLinePanel";
		noLinePanel.gameObject.SetActive(false);

		oneLinePanel = UICreate.create<SAOneLinePanel>(content, 0, 0, 0);
		oneLinePanel.name = "oneLinePanel";
		oneLinePanel.gameObject.SetActive(false);

		collectionPanel = UICreate.create<SACollectionPanel>(content, 0, 0, 0);
		collectionPanel.name = "oneLinePanel";
		collectionPanel.gameObject.SetActive(false);

		manyLinePanel = UICreate.create<SAManyLinePanel>(content, 0, 0, 0);
		manyLinePanel.name = "manyLinePanel";

        winBg = UICreate.createSimpleBg(content,UrlManager.GetImagesPath("others/windowBg.png"),503,-270,0,0);

        bb5Left = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("servingActivity","bb5","uiatlas"), 45, -302, 13, 540);
        bb5Left.alpha = 0.5f;
        bb5Left.depth = 1;
        bb5Right = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("servingActivity", "bb5", "uiatlas"), 218, -302, 13, 540);
        bb5Right.alpha = 0.5f;
        bb5Right.depth = 1;

        lantern = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("servingActivity", "lantern", "uiatlas"), 1040, -86, 1, 1);
        cloth1 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("servingActivity", "cloth1", "uiatlas"), 13, -523, 1, 1);
        cloth1.depth = 2;
        cloth2 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("servingActivity", "cloth2", "uiatlas"), 887, -540, 1, 1);
        cloth2.depth = 2;

		// The stock close button is hidden and replaced by closeBtn, which is placed and layered
		// for this window.
		btnClose.gameObject.SetActive(false);
		closeBtn = UICreate.createCustomInlayButton(content, "closeBtn", "closebtn_up", "closebtn_press", "", 1039, -76, OnCloseClick);
		closeBtn.setDepth(10);

		rightBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("servingActivity", "bb4", "uiatlas"), 580, -278, 778, 478);
        // The title key is built by appending type, so type 4 reads key "111504".
        title = UICreate.createColorLabel(content, LanUtil.getValue("11150" + type), 458, 15, 100, 30, 20);
		title.fontSize = 24;
		title.gradientBottom = new Color32(255, 220, 110, 255);
		title.effectStyle = UILabel.Effect.Outline;
		title.effectColor = new Color32(70, 8, 0, 255);
		title.depth = 3;

		dragList = new DragList(gameObject, new Vector4(-2, -200, 200, 472), DragList.Horizontal, "dragList");
        dragList.setLocation(131, -132, 0);
        dragList.setCell<SAButtonListItem>(65, 168, 1, 1);
        dragList.depth = PopupUtil.getNewDepth();
    }

    private void OnCloseClick(GameObject go)
    {
        destroy();
    }

    private void Update()
    {
    }

    /// <summary>
    /// Releases each background created in initUI, then the base window, and finally unloads the
    /// module atlas resource.
    /// </summary>
    public override void destroy()
    {
        if (titleBg != null)
        {
            titleBg.Clean();
            titleBg = null;
        }
        if (rightBg != null)
        {
            rightBg.Clean();
            rightBg = null;
        }
		if (closeBtn != null)
		{
			closeBtn.dispose();
			closeBtn = null;
		}
		if (winBg != null)
		{
            winBg.Unload();
            winBg = null;
		}
        if (bb5Left != null)
        {
            bb5Left.Clean();
            bb5Left = null;
        }
        if (bb5Right != null)
        {
            bb5Right.Clean();
            bb5Right = null;
        }
        if (cloth1 != null)
        {
            cloth1.Clean();
            cloth1 = null;
        }
        if (cloth2 != null)
        {
            cloth2.Clean();
            cloth2 = null;
        }
        if (lantern != null)
        {
            lantern.Clean();
            lantern = null;
        }
        base.destroy();
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("servingActivity", "uiatlas"));
    }

    /// <summary>
    /// The tip shows only when the obj_value entries add up to more than zero; an empty reward list
    /// sums to 0 and hides it.
    /// </summary>
    internal void rDrawActivityAward(Proto51400008 msg)
    {
		int sum = 0;
		for (int i = 0; i < msg.reward_info.Count; i++)
		{
			sum += msg.reward_info[i].obj_value;
		}
 		setButtonTips(msg.act_index, 0 < sum);
	}

	/// <summary>
	/// The messages are copied into a List&lt;object&gt; because that is what the drag list takes.
	/// </summary>
	internal void setActivityButtonsInfo(Proto51400009 msg)
	{
		List <object>list = new List<object>();
		for (int i = 0; i < msg.act_list.Count; i++)
		{
			list.Add(msg.act_list[i]);
		}
		if(list.Count == 0)
		{
			oneLinePanel.gameObject.SetActive(false);
		}
		else
		{
			dragList.setListData(list);
			// Scrolling is enabled only with more than 7 buttons; the first activity is opened at
			// once so a panel appears without a click.
			dragList.uiDPanel.enabled = msg.act_list.Count > 7;
			AppFacade.getInstance().SendNotification("sOpenActivity", msg.act_list[0].act_index);
		}
	}

	/// <summary>
	/// Exactly one panel ends up active. For example, first_type 1014 or 1015 fills oneLinePanel,
	/// and any type not listed falls through to manyLinePanel.
	/// </summary>
	internal void setPanelInfo(PActTypeItem data)
	{
		setButtonTips(data.act_index, 0 < data.reward_count);
		int currIndex;
		if (data.first_type == 1017)
		{
			currIndex = 0;
			noLinePanel.setData(data);
		}
		else if (data.first_type == 1014 || data.first_type == 1015)
		{
			currIndex = 1;
			oneLinePanel.setData(data);
		}
		else if (data.first_type == 1032)
		{
			currIndex = 2;
			collectionPanel.setData(data);
		}
		else
		{
			currIndex = 3;
			manyLinePanel.setData(data);
		}

		noLinePanel.gameObject.SetActive(currIndex == 0);
		oneLinePanel.gameObject.SetActive(currIndex == 1);
		collectionPanel.gameObject.SetActive(currIndex == 2);
		manyLinePanel.gameObject.SetActive(currIndex == 3);
	}

	/// <summary>
	/// Only manyLinePanel handles cooldowns, and only while it is the visible panel.
	/// </summary>
	internal void coolDown()
	{
        if (this.manyLinePanel.gameObject.activeSelf)
			manyLinePanel.coolDown();
	}

	internal void showButtonsTips(List<int> actIndexList)
	{
		for (int i = 0; i < actIndexList.Count; i++)
			setButtonTips(actIndexList[i], true);
	}

	/// <summary>
	/// Updates only the first cell whose data has this act_index; cells without data are skipped,
	/// and no match means no change.
	/// </summary>
	private void setButtonTips(int act_index, bool show)
	{
		for (int i = 0; i < dragList.getTileList.cellList.Count; i++)
		{
			SAButtonListItem item = dragList.getTileList.cellList[i] as SAButtonListItem;
			if(item.data != null && item.data.act_index == act_index)
			{
				item.ShowTips(show);
				break;
			}
		}
	}
} 

#region 各种类型的界面
/// <summary>
/// Each subclass sets type before base.OnStart so the title and the request use it.
/// </summary>
public class OpenSAWindow : ServingActivityBaseWindow
{
	private static OpenSAWindow instance;

	protected override void OnStart()
	{
		instance = this;
		type = 1;
		base.OnStart();
	}

	/// <summary>
	/// Creates a new GameObject with the window component on first call; OnStart also stores
	/// instance, covering a component added some other way.
	/// </summary>
	public static OpenSAWindow getInstance()
	{
		if (instance == null)
		{
			GameObject gameObject = new GameObject();
			gameObject.name = "openServerActivity";
			instance = gameObject.AddComponent<OpenSAWindow>();
		}

		return instance;
	}

	/// <summary>
	/// True once an instance exists; nothing shown here clears it.
	/// </summary>
	public static bool isOpen()
	{
		return instance != null;
	}
}



public class CombineSAWindow : ServingActivityBaseWindow
{
	private static CombineSAWindow instance;
	
	protected override void OnStart()
	{
		instance = this;
		type = 2;
		base.OnStart();
	}
	
	/// <summary>
	/// Same lazy creation as OpenSAWindow, with type 2.
	/// </summary>
	public static CombineSAWindow getInstance()
	{
		if (instance == null)
		{
			GameObject gameObject = new GameObject();
			gameObject.name = "combineServerActivity";
			instance = gameObject.AddComponent<CombineSAWindow>();
		}
		
		return instance;
	}

	public static bool isOpen()
	{
		return instance != null;
	}
}

/// <summary>
/// Daily variant with type 4, so its title key is "111504".
/// </summary>
public class DailySAWindow : ServingActivityBaseWindow
{
	private static DailySAWindow instance;

	protected override void OnStart()
	{
		instance = this;
		type = 4;
		base.OnStart();
	}

	/// <summary>
	/// Creates the window object on first call and returns the cached one after that.
	/// </summary>
	public static DailySAWindow getInstance()
	{
		if (instance == null)
		{
			GameObject gameObject = new GameObject();
			gameObject.name = "dailyServerActivity";
			instance = gameObject.AddComponent<DailySAWindow>();
		}

		return instance;
	}

	public static bool isOpen()
	{
		return instance != null;
	}
}

/// <summary>
/// Festival variant with type 5, built the same way as the others.
/// </summary>
public class FestivalSAWindow : ServingActivityBaseWindow
{
	private static FestivalSAWindow instance;
	
	protected override void OnStart()
	{
		instance = this;
		type = 5;
		base.OnStart();
	}
	
	/// <summary>
	/// Creates the window object on first call and returns the cached one after that.
	/// </summary>
	public static FestivalSAWindow getInstance()
	{
		if (instance == null)
		{
			GameObject gameObject = new GameObject();
			gameObject.name = "festivalServerActivity";
			instance = gameObject.AddComponent<FestivalSAWindow>();
		}
		
		return instance;
	}
	
	public static bool isOpen()
	{
		return instance != null;
	}
}
#endregion

namespace AssemblyCSharp
{
	/// <summary>
	/// A drag list cell that shows one tool item in a LockImage, with an optional gold glow for
	/// items in the light list.
	/// </summary>
	public class SAAwardListCell : DragListCell
	{
		public LockImage itemImage = null;
		public ToolVO data = null;
		public UISlicedSprite itemBg = null;

		public override void clean()
		{
			base.clean();
		}

		/// <summary>
		/// Children are built only once, on the first call, when itemImage is still null; later
		/// calls reuse them.
		/// </summary>
		protected override void createChildren()
		{
			if (itemImage == null)
			{
                GameObject go = new GameObject();
                go.AddComponent<UIDragPanelContents>();
    			itemImage = go.AddComponent<LockImage>(); ;
    			go.name = "itemImage";
    			go.layer = this.gameObject.layer;
    			go.transform.parent = this.gameObject.transform;
    			itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
    			itemImage.setBoxColliderPro(Vector3.zero, new Vector3(100, PackUtil.packImageHeight));
    			itemImage.setLocation(40, 3, -1);
    			itemImage.cellType = 12;
    			itemImage.setPackImageDepth(2);
				itemBg = UICreate.createImageGrid(itemImage.gameObject, 0, 0);
				itemBg.depth = 1;
			}
			base.createChildren();
		}

		/// <summary>
		/// The effect is created only the first time a lit item arrives and is reused afterwards;
		/// it shows only when showTogether is also set.
		/// </summary>
		protected override void setData(object data)
		{
			this.data = data as ToolVO;
			base.setData(data);
			itemImage.Value = this.data;
            haveEffect = ServingActivityUtil.showLighEffect(this.data.id);
			if (effect == null && haveEffect)
            {
                effect = UICreate.createEffect(itemImage.gameObject, UrlManager.ModelPath("GUI_qianghua_gold", "effects/equipEffect"), 0, 0, 0);
            }
            if (effect != null) effect.gameObject.SetActive(haveEffect && showTogether);
			bgCollider.enabled = false;//跳过BaseDragListCell设置
		}
        private UIEffect effect;
        private bool haveEffect = false;
        public bool showTogether = false;
        /// <summary>
        /// The glow appears only when the caller allows it, showTogether is set and the current
        /// item is in the light list.
        /// </summary>
        public override void showEffect(bool canSelfShow)
        {
            if (effect != null) effect.gameObject.SetActive(canSelfShow && showTogether && haveEffect);
        }
	}
}
