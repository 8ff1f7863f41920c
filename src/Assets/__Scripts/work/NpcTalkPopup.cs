/*
 * Shows a bottom-anchored dialogue strip for NPC and drama conversations: the speaker's name,
 * typewritten text, a 3D model of the current speaker, skip and over buttons, and task award
 * icons. Lines come from setTaskList (the reply to the "sNpcTaskList" request sent in show) or
 * from DramaPopup in show. Widgets are built over several frames by initUI, so isGotData and the
 * static instance let whichever of data or UI arrives second start playback. Playback cycles
 * PlayNextTalking → TypeWord finishes → OnOver → frame timer → PlayNextTalking, and clicks on the
 * parent can speed it up. EndTalking then acts on the task state and either closes through destroy
 * or hands control back through onPlayEnd.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using System.Linq;

using UnityEngine;
using AssemblyCSharp;

public class NpcTalkPopup : Popup
{
    /// <summary>
    /// Strip height in screen pixels. Start moves the popup down by (-fullScreenHeight + 145) /
    /// parentScale / 2, so with a height of 640 and a scale of 1 it sits at y = -247.5.
    /// </summary>
    private const int BG_HEIGHT = 145;
    //大小设置层,最底层
    private const int LAYER_1 = -470;
    //底层
    private const int LAYER_2 = -450;
    //中间层
    private const int LAYER_3 = -100;
    //顶层
    private const int LAYER_4 = 200;

	/// <summary>
	/// Set true in Awake, Start and show, and set false only in destroy.
	/// </summary>
	public static bool isOpen = false;

    /// <summary>
    /// Set when a speech list arrives, from setTaskList or from show's drama branch. initUI checks
    /// it so that data arriving before the widgets exist still starts playback once they are built.
    /// </summary>
    private bool isGotData = false;
    /// <summary>
    /// Index of the line on screen. It starts at -1 so that the first PlayNextTalking moves to 0.
    /// </summary>
    private int dramaIndex = -1;
    /// <summary>
    /// Set by ShowAward. A second EndTalking in FULFILLED state then sends delivery instead of
    /// rebuilding the award row.
    /// </summary>
    private bool isShowAward = false;
    /// <summary>
    /// Copied from DramaPopup. destroy restores the main panels only when this is true.
    /// </summary>
    private bool isShowUI = true;
    /// <summary>
    /// Holds the wanted button visibility for when data arrives before initUI has created the
    /// buttons.
    /// </summary>
    private bool isShowSkip = false;
    private bool isShowOver = false;
    /// <summary>
    /// Seconds left before the talk is skipped automatically. OnSkipClick resets it to 10.
    /// </summary>
    private int skipCount = 10;
    /// <summary>
    /// Npc id of the last non-player speaker handled by SwitchModel. It lets the same model be
    /// reused and is also checked before showing the pointer.
    /// </summary>
    private string lastNpcID = "";
    
    /// <summary>
    /// Assigned only at the end of initUI and cleared in destroy. A non-null value therefore means
    /// the widgets exist, which setTaskList, Click and loadNpcComplete rely on.
    /// </summary>
    public static NpcTalkPopup instance;
    /// <summary>
    /// Static UI camera taken in LaterLoad. destroy disables it, and ActiveClick turns it back on
    /// 20 frames later.
    /// </summary>
    private static UICamera uiCamera;
    
	/// <summary>
	/// 协议关系
	/// </summary>
	private NpcTalkMediator mediator;

    //背景
    private UISprite talkBg;
    //说话人名字
    private UILabel talkTitle;
    //说话内容
    private TypeWord lblNpcSpeak;

    GameObject dragon;
    /// <summary>
    /// Pointer effect loaded in LaterLoad. It is shown when a line finishes and hidden when the
    /// next one starts.
    /// </summary>
    private GameObject mouse;

    /// <summary>
    /// player is the local player's model (speaker "u"), npcPlayer the other speaker's model.
    /// destroy removes both.
    /// </summary>
    private UsData modelData;
    private GameObject lastModel;
    private GameObject player;
    private GameObject npcPlayer;

    /// <summary>
    /// First task from setTaskList. Its state decides what EndTalking sends.
    /// </summary>
    private TaskVO curTask;
    /// <summary>
    /// Lines to play. A null value means nothing is left to say, and Click then closes the popup
    /// once 2 seconds have passed since time.
    /// </summary>
    private DramaVO[] speakList;
    private GameObject award;

    private ThingData thingData;
    /// <summary>
    /// Callback borrowed from DramaPopup. It is fired at most once, in EndTalking or destroy, and
    /// nulled right after.
    /// </summary>
    UIEventListener.VoidDelegate onPlayEnd;

    ModelPlayer playerModel;
    
    Button skipButton;
    UILabel lblCount;

    Button overBtn;
    UILabel lblOver;

    /// <summary>
    /// Time.time when the UI was built or a task was delivered. Click ignores closing within 2
    /// seconds of it.
    /// </summary>
    private float time;
    private string lastPlayerID;
    private GameObject modelParent;
    
    void Awake()
    {
        isOpen = true;
    }

    protected void Start()
    {
        isOpen = true;
        // initUI spreads over several frames, so everything below runs before the widgets exist.
        StartCoroutine(initUI());
		
		// 注册各种协议关系
		mediator = new NpcTalkMediator("NpcTalkMediator", this);
		AppFacade.getInstance().RegisterMediator(mediator);

        // Hides the main panels with mode 2. destroy sends mode 1 when isShowUI is true.
        AppFacade.getInstance().SendNotification("hideAllMainPanel",2);
		
        OnLaterStart();
        transform.localScale = Vector3.one;
        transform.localPosition = new Vector3(0, (-GlobalVar.fullScreenHeight + BG_HEIGHT)/(getParent().transform.localScale.y) / 2, 0);
        // In drama mode the strip takes DramaPopup's settings. Its parent panel is re-parented
        // under the anchor UI with a render queue starting at 3100, and the strip is pulled 500
        // units forward in z.
        if (DramaPopup.instance != null)
        {
            isShowUI = DramaPopup.instance.isShowUI;
            onPlayEnd = DramaPopup.instance.onPlayEnd;
            
            UIPanel panel = getParent().GetComponent<UIPanel>();
            if (panel == null) panel = NGUITools.AddChild<UIPanel>(getParent().gameObject);
            panel.transform.parent = DataUtils.getAnchorUIGo.transform;
            panel.renderQueue = UIPanel.RenderQueue.StartAt;
            panel.startingRenderQueue = 3100;
			transform.localPosition += new Vector3(0, 0, -500);
        }

        StartCoroutine(LaterLoad());
    }

    protected IEnumerator initUI()
    {
        // The background spans the full width plus 10 px at about 66% opacity, on the top layer.
        talkBg = UICreate.createUISprite(gameObject, "black_bg", 0, 0);
        talkBg.transform.localPosition = new Vector3(0, -2, LAYER_4); 
        talkBg.SetDimensions((int)(GlobalVar.fullScreenWidth/GlobalVar.winScale + 10), (int)(BG_HEIGHT/GlobalVar.winScale));
        talkBg.color = new Color(255f / 255f, 255f / 255f, 255f / 255f, 0.658823529411765f);
        talkBg.depth = 1;



        // Each yield spreads one widget's creation onto the next frame.
        yield return 0;
        talkTitle = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
        talkTitle.transform.localPosition = new Vector3(-160, 45, LAYER_2);
        talkTitle.fontSize = 20;
        talkTitle.color = new Color(255f / 255f, 255f / 255f, 0f / 255f);
        talkTitle.depth = 2;

        yield return 0;
        lblNpcSpeak = UICreate.create<TypeWord>(gameObject, 0, 0);
        lblNpcSpeak.name = "TalkContent";
        lblNpcSpeak.transform.localPosition = new Vector3(-160, 10, LAYER_2);
        // The typewriter calls OnOver with itself as sender when it finishes a line on its own.
        lblNpcSpeak.onOver = OnOver;
        lblNpcSpeak.setType("horizontal");
        
        
        yield return 0;
        skipButton = UICreate.createButton(gameObject, "", 200, 90, 125, 54, 22);//公用atlas
        skipButton.name = "skipButton";
        skipButton.setDepth(2);
        skipButton.onClick = OnSkipClick;
        skipButton.atlas = MyUISettings.atlas2;
        skipButton.styleName = "skipButton2";
        skipButton.setSize(207, 33);
        skipButton.gameObject.SetActive(isShowSkip);
        
        // Countdown digits drawn on the skip button, refreshed by skipCountDown.
        lblCount = UICreate.createLabel(skipButton.gameObject, skipCount.ToString(), 40, -1, 100, 30);
        lblCount.color = Color.red;
        lblCount.name = "lblCount";
        lblCount.depth = 5;

        overBtn = UICreate.createButton(gameObject, "", 394, 438, 125, 54, 22);//公用atlas
        overBtn.name = "over";
        overBtn.setDepth(5);
        // The over button shares the skip handler, so both end the whole conversation.
        overBtn.onClick = OnSkipClick;
        overBtn.atlas = MyUISettings.atlas2;
        overBtn.styleName = "skipButton";
        overBtn.setSize(53, 53);
        overBtn.gameObject.SetActive(isShowOver);
        
        lblOver = UICreate.createLabel(overBtn.gameObject, LanUtil.getValue(110468), -80, -40, 100, 30);
        lblOver.color = Color.red;
        lblOver.name = "lblOver";
        lblOver.depth = 5;


        time = Time.time;
        // Only now is instance set, which tells setTaskList that the UI can play lines directly.
        instance = this;
        lightShader = Shader.Find("Custom/TaskModel");

        // If data came first, setTaskList could not play because instance was null, so playback
        // starts here. A speech list that is still null closes the popup.
        if (isGotData)
        {
            if (speakList == null) destroy();
            else PlayNextTalking();
        }

        // Clicks land on the parent object, whose collider show enlarges to 2000x2000. In scene
        // "60100" the handler is attached 0.5 s later through delay.
        if (MapConfig.currSceneId == "60100") Invoke("delay", 0.5f);
        else UIEventListener.Get(getParent().gameObject).onClick = Click;
        yield return 0;
    }

    private void delay()
    {
        UIEventListener.Get(getParent().gameObject).onClick = Click;
    }

    /// <summary>
    /// Runs once a second through InvokeRepeating from setTaskList or show. Reaching zero acts like
    /// pressing skip.
    /// </summary>
    void skipCountDown()
    {
        skipCount--;
        lblCount.text = skipCount.ToString();
        if (skipCount <= 0)
        {
            OnSkipClick(null);
        }
    }

    /// <summary>
    /// With no task for the NPC, opens the delivery or faction express view when the player is in
    /// that mode.
    /// </summary>
    void AddButton()
    {
        if (FuBenUtil.isInSelfDelivery())
        {
            DeliveryNPCTalk.GetInstance().Show();
        }
        else if (FuBenUtil.isInFactionExpress())
            FECarChooseView.GetInstance().Show();
    }

    void OnSkipClick(GameObject g)
    {
        EndTalking();
        skipCount = 10;
    }

    /// <summary>
    /// Sender null means Click forced the full text, and the next line follows after 70 frames.
    /// Otherwise check runs after 7 frames. The pointer is shown unless the last speaker id is
    /// "804000701".
    /// </summary>
    public void OnOver(GameObject g)
    {
        if (mouse != null && lastNpcID != "804000701") mouse.SetActive(true);
        if (g == null) FrameTimerManager.getTimer().add(7 * 10, 1, PlayNextTalking);
        else FrameTimerManager.getTimer().add(7, 1, check);
    }

    /// <summary>
    /// While the typewriter still reports playing, this clears this component's pending invokes and
    /// retries a second later, so only one check stays queued.
    /// </summary>
    void check()
    {
        
        if (lblNpcSpeak.isPlaying())
        {
            CancelInvoke();
            Invoke("check", 1);
        }
        else
        {
            PlayNextTalking();
        }
    }

    /// <summary>
    /// Three cases: with no lines it closes after 2 s. If the line is complete, pending advances
    /// are cancelled so the next line is not played twice, then it advances at once. Otherwise the
    /// whole text is shown and an advance is scheduled.
    /// </summary>
    public void Click(GameObject go)
    {
        if (instance == null) return;
        if (speakList == null)
        {
            if (Time.time - time > 2) destroy();
        }
        else if (lblNpcSpeak.isEnd)
        {
            FrameTimerManager.getTimer().remove(PlayNextTalking);
            FrameTimerManager.getTimer().remove(check);
            CancelInvoke("check");
            PlayNextTalking();            
        }
        else
        {
            lblNpcSpeak.setText(speakList[dramaIndex].speak);
            lblNpcSpeak.isEnd = true;
            OnOver(null);
        }
        
    }

	/// <summary>
	/// After the last line, EndTalking runs. In drama mode, empty lines are stepped over by
	/// recursion but still switch the model. For example, lines ["a","",""] at index 0 visit 1 and
	/// 2, then reach 3 == Length and end. Outside drama mode, empty lines are shown as blank.
	/// </summary>
	private void PlayNextTalking()
    {
		if (dramaIndex + 1 == speakList.Length)
		{
			EndTalking();
		}
        else if (speakList[dramaIndex + 1].speak == "" && DramaPopup.instance != null)
        {
            dramaIndex++;
            SwitchModel();
            PlayNextTalking();
        }
		else
		{
			// The pre-increment moves dramaIndex before SwitchModel reads speakList[dramaIndex].
			lblNpcSpeak.setData(speakList[++dramaIndex], true);
            SwitchModel();
            if (mouse != null) mouse.SetActive(false);
		}
	}

	/// <summary>
	/// Acts on curTask.state, then either hands off to onPlayEnd or closes. FULFILLED returns early
	/// both times: first to show the award, then to deliver and wait for FlyGift or a click.
	/// </summary>
	private void EndTalking()
	{
        if (curTask != null)
        {
            switch (curTask.state)
            {
                case TaskState.AVAIL:
			        AppFacade.getInstance().SendNotification("sAcceptTask", curTask.id);
                    AudioUtil.playFinishTask(false);

                    EffectAlert.show("System_TaskAccepted001");
			        break;
		        case TaskState.FULFILLED:
			        if (isShowAward)
			        {
			            // Resetting time and nulling speakList makes Click close the popup no
			            // sooner than 2 s after delivery.
			            time = Time.time;
			            speakList = null;
			            AppFacade.getInstance().SendNotification("sDeliverTask", curTask.id);
                        AudioUtil.playFinishTask(true);
			        }
			        else
			        {
			            // When the last line was the player's ("u"), SwitchModel never updated
			            // lastNpcID, so the two differ. Blanking both makes the next SwitchModel
			            // relight the previous NPC model, dim the player and show the line's
			            // npcName.
			            if (!speakList[dramaIndex].npcId.Equals(lastNpcID))//最后一个人物
			            {
			                lastNpcID = speakList[dramaIndex].npcId = "";
			            }
			            SwitchModel();
			            ShowAward();
			        }
			        return;
		        case TaskState.UNDONE:
			        AppFacade.getInstance().SendNotification("dramaTaskFinish", curTask.id);
			        break;
            }
        }
        else
        {
            // Without a task, TaskPanel's current task id 100100004 triggers startDelay(1).
            if (TaskPanel.instance.getTaskID() == 100100004)
            {
                TaskPanel.instance.startDelay(1);
            }
        }
        // A drama ending on an empty line with a callback keeps the popup: the text is cleared and
        // onPlayEnd fires once. Every other ending destroys it.
        if (speakList[speakList.Length - 1].speak == "" && DramaPopup.instance != null && DramaPopup.instance.onPlayEnd != null)
        {
            lblNpcSpeak.label.text = "";
            talkTitle.text = "";
            if (mouse != null) mouse.SetActive(false);
            if (onPlayEnd != null)
            {
                onPlayEnd(null);
                onPlayEnd = null;
            }
        }
        else destroy();
	}

	/// <summary>
	/// Only the first task is used. Talk config index 1 is for an AVAIL task and 2 for any other
	/// state. Without configured lines, the task's npcTalkText becomes a single line, and a
	/// 10-second skip countdown starts.
	/// </summary>
	public void setTaskList(List<TaskVO> list)
	{
        isGotData = true;
        if (list.Count != 0)
        {
            curTask = list[0];
            TaskUtil.autoFill(curTask);
            
            if(fillData(curTask.id.ToString(), curTask.state == TaskState.AVAIL ? 1 : 2) == null)
            {
                SetSingleSpeak(curTask.npcTalkText);
            }
            if (skipButton != null) skipButton.gameObject.SetActive(true);
            else isShowSkip = true;
            InvokeRepeating("skipCountDown", 1, 1);
        }
        else
        {
            // With no task, the single line is the selected NPC's "desc" from the current scene's
            // NPC data.
            Dictionary<string, object> npcdic = MapUtil.getNpcs(PlayerData.getInstance().data.sceneId) as Dictionary<string, object>;
            SetSingleSpeak(JsonUtil.getString(npcdic, NpcTalkConfig.selectNpcId + ".desc"));
            AddButton();
        }
        // Plays at once only when initUI has finished. Otherwise initUI starts playback through
        // isGotData.
        if (instance != null)
		{
            PlayNextTalking();
		}
	}

    /// <summary>
    /// Replaces speakList with one line. It falls back to npc id 801010006 when no NPC is selected
    /// and reads the name from the "robot" config.
    /// </summary>
    void SetSingleSpeak(string speakText)
    {
        int npcId = NpcTalkConfig.selectNpcId;
        if (npcId == 0) npcId = 801010006;
        speakList = new DramaVO[1];
        speakList[0] = new DramaVO();
        speakList[0].npcId = npcId.ToString();
        speakList[0].speak = speakText;
        speakList[0].npcName = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), npcId + ".name");
    }

	/// <summary>
	/// Builds the award row once, guarded by award. It hides the text, adds one icon per goods
	/// entry and one per nonzero currency or experience, and lets a horizontal UIGrid with 90 px
	/// cells lay them out on a panel at parent depth + 2.
	/// </summary>
	void ShowAward()
	{
        if (award != null) return;
        isShowAward = true;
        talkTitle.text = LanUtil.getValue("101904");
        lblNpcSpeak.gameObject.SetActive(false);
        award = UICreate.createGameObject(gameObject, -130, -10, LAYER_2);
        award.name = "award";
        award.AddComponent<UIPanel>().depth = getParentDepth() + 2;
        int count = 0;
        ToolImage ti;

        int len = curTask.award.goods.Count;
        for (int i = 0; i < len; i++)
        {
            TaskGoodVO vo = (TaskGoodVO)curTask.award.goods[i];
            ToolVO tvo = new ToolVO();
            tvo = MoreUtil.PackVo(vo.cid.ToString());
            tvo.bind = vo.bind;
            ToolImage image = UICreate.create<ToolImage>(award, 0, 0);
            image.Value = tvo;
            image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            image.counts = vo.count;
            image.cellType = Cell.icon_type_3_line;
            image.ShowSingleGrid = true;
            count++;
        }
		
		//是否显示金币
		if(curTask.award.gold != 0)
        {		
            ti = UICreate.create<ToolImage>(award, 0, 0);
            ti.Value = MoreUtil.PackVo("205910004");
            ti.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            ti.counts =	curTask.award.gold;		
            ti.ShowSingleGrid = true;
            count++;
        }
		//是否显示充值rmb
		if(curTask.award.gift != 0)
        {
            ti = UICreate.create<ToolImage>(award, 0, 0);
            ti.Value = MoreUtil.PackVo("205910003");
            ti.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            ti.counts =	curTask.award.gift;											
            ti.ShowSingleGrid = true;
            count++;
        }
        //是否显示铜币
		if(curTask.award.copper != 0)
        {
            ti = UICreate.create<ToolImage>(award, 0, 0);
            ti.Value = MoreUtil.PackVo("207000002");
            ti.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			ti.counts = curTask.award.copper;	
            ti.ShowSingleGrid = true;
            count++;
        }
		//是否显示寄售银币
		if(curTask.award.b_copper != 0)
        {
            ti = UICreate.create<ToolImage>(award, 0, 0);
			ti.Value = MoreUtil.PackVo("207000001");
            ti.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            ti.counts = curTask.award.b_copper;	
            ti.ShowSingleGrid = true;
            count++;
        }
		//是否显示经验
        if (curTask.award.experience != 0)
        {
            ti = UICreate.create<ToolImage>(award, 0, 0);
            ti.Value = MoreUtil.PackVo("207000006");
            ti.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            ti.counts = curTask.award.experience;
            ti.ShowSingleGrid = true;
            count++;
        }
        //显示精气奖励
		if(curTask.award.anima != 0 )
        {
            ti = UICreate.create<ToolImage>(award, 0, 0);
            ti.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            ti.counts = curTask.award.anima;
            ti.ShowSingleGrid = true;
            count++;
        }
        UIGrid grid = award.AddComponent<UIGrid>();
        grid.arrangement = UIGrid.Arrangement.Horizontal;
        grid.cellWidth = 90;
	}
    /// <summary>
    /// Static. With isFly set, the award is moved under the window root and each icon is tweened
    /// for 1.6 s toward the main panel's top-left plus (55, -50), leaving the popup's hierarchy
    /// before it is destroyed. The popup is destroyed in both cases.
    /// </summary>
    public static void FlyGift(bool isFly)
    {
        if (instance == null || instance.award == null) return;

        if(isFly)
        {
            instance.award.name = "GiftsPanel";
            instance.award.transform.parent = DataUtils.getWindowUIGo.transform;
            instance.award.transform.localScale = Vector3.one;
            instance.award.transform.localPosition = Vector3.zero;
            for (int i = 0; i < instance.award.transform.childCount; i++)
            {
                Transform child = instance.award.transform.GetChild(i);
                child.gameObject.AddComponent<VipItemFly>();
                iTween.MoveTo(child.gameObject, iTween.Hash(new object[] { "position", MainPanel.topLeft.transform.localPosition + new Vector3(55, -50, -1), "time", 1.6, "islocal", true, "oncomplete", "SwithOutEnd" }));
            }
            EffectAlert.show("System_Taskfinished001");
        }
        instance.destroy();
    }

    /// <summary>
    /// The 2000x2000 collider makes the parent catch clicks anywhere for Click.
    /// </summary>
    public override void show()
    {
		isOpen = true;
        base.show();
        BoxCollider box = getParent().GetComponent<BoxCollider>();
        box.size = new Vector3(2000, 2000);
        if (mediator != null) AppFacade.getInstance().RegisterMediator(mediator);

        if (DramaPopup.instance != null)
        {
            isShowUI = DramaPopup.instance.isShowUI;
            isGotData = true;
            speakList = DramaPopup.instance.getData();
            // Drama id 0 shows no buttons, 1 to 2 show the over button, and anything higher shows
            // skip with the 10-second countdown.
            int i = int.Parse(DramaPopup.instance.dramaID);
            if (i == 0)
            {
                isShowOver = false;
                isShowSkip = false;
            }
            else if (i <= 2)
            {
                isShowOver = true;
                isShowSkip = false;
            }
            else
            {
                isShowSkip = true;
                InvokeRepeating("skipCountDown", 1, 1);
            }
        }
        else if (NpcTalkConfig.selectNpcId == 0)
        {
            destroy();
        }
        else
        {
            // Asks for the selected NPC's tasks. The answer is expected in setTaskList.
            AppFacade.getInstance().SendNotification("sNpcTaskList", NpcTalkConfig.selectNpcId);
        }
    }

	/// <summary>
	/// Stops the countdown and timers, fires onPlayEnd before clearing DramaPopup, removes the
	/// parent's click listener and the mediator, and switches uiCamera off for 20 frames through
	/// ActiveClick.
	/// </summary>
	public override void destroy()
	{
        CancelInvoke("skipCountDown");
        FECarChooseView.GetInstance().DistroySubviews();
        DeliveryNPCTalk.GetInstance().DistroySubviews();
		isOpen = false;

        instance = null;
        speakList = null;
        if (onPlayEnd != null)
        {
            onPlayEnd(null);
            DramaPopup.Destory();
            onPlayEnd = null;
        }
        DramaPopup.instance = null;
        FrameTimerManager.getTimer().remove(PlayNextTalking);
        FrameTimerManager.getTimer().remove(check);
        if (transform.parent != null) Destroy(getParent().GetComponent<UIEventListener>());
        base.destroy();
        if (isShowUI) AppFacade.getInstance().SendNotification("hideAllMainPanel", 1);
        AppFacade.getInstance().RemoveMediator("NpcTalkMediator");
        if (uiCamera != null)
        {
            uiCamera.enabled = false;
            FrameTimerManager.getInstance().add(20, 1, ActiveClick);
        }
        if (player != null) Destroy(player);
        if (npcPlayer != null) Destroy(npcPlayer);
	}

    public static void ActiveClick()
    {
        if (uiCamera != null) uiCamera.enabled = true;
    }

    /// <summary>
    /// Unity's overloaded this == null is true once the component is destroyed, so a late load
    /// returns there. The pointer sits on the bottom layer at (245, -32) with render queue 3800,
    /// hidden until a line ends.
    /// </summary>
    private void LoadedMouse(LoadParam param)
    {
        if (this == null) return;
        if (mouse == null) mouse = Instantiate(param.assetbundle.Load("GUI_xinshou_zhiyin", typeof(GameObject))) as GameObject;
        mouse.transform.parent = gameObject.transform;
        mouse.name = "direction";
        mouse.transform.localScale = Vector3.one;
        mouse.transform.localPosition = new Vector3(245, -32, LAYER_1);
        mouse.transform.GetChild(0).renderer.material.renderQueue = 3800;
        EffectUitl.resetShader(mouse.transform, false);

        LoadManager.getInstance().removeResource(param.url);
        mouse.SetActive(false);
    }

    /// <summary>
    /// Waits a frame, takes the UI camera and sets its near clip to -5, then loads the pointer
    /// effect on the next frame.
    /// </summary>
    IEnumerator LaterLoad()
    {
        yield return 0;
        GameObject camObj = DataUtils.getUIRootCamera;
        if (camObj != null)
        {
            uiCamera = camObj.GetComponent<UICamera>();
            Camera cam = camObj.GetComponent<Camera>();
            cam.nearClipPlane = -5;
        }

        yield return 0;
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xinshou_zhiyin", "effects"), LoadedMouse);
        yield return 1;
    }

    /// <summary>
    /// Speaker "u2" uses the first other user in the scene whose nickname equals npcName, or the
    /// local player if none match. Appearance fields go into a fresh UI-only UsData with a blank
    /// nickname, placed at (384, -166) with scale 2.6.
    /// </summary>
    GameObject LoadPlayer()
    {
        UsData data = PlayerData.getInstance().data;
        DramaVO vo = speakList[dramaIndex];
        if (vo.npcId == "u2")
        {
            Dictionary<string, ThingPlayer> dict = ThingUtil.things();
            foreach (KeyValuePair<string, ThingPlayer> kvp in dict)
            {
                UserPlayer ply = kvp.Value as UserPlayer;
                if (ply != null && ply.data.nickname == vo.npcName)
                {
                    data = ply.usData;
                    break;
                }
            }
        }
        
        UsData mdata = new UsData();
        mdata.career = data.career; 
        mdata.cid = data.cid; 
		mdata.srcCid = data.srcCid; 
        mdata.category = data.category;
        mdata.nickname = "";
        mdata.hp = 1;
        mdata.kind = AnKind.USER; 
        mdata.fashionList = data.fashionList;
        mdata.equipList = data.equipList;
        mdata.wingId = data.wingId;
        mdata.wingLvl = data.wingLvl; 
        mdata.IsUI = true;
        mdata.dir = 0;
        playerModel = new ModelPlayer();
        playerModel.init(gameObject, new Vector3(384, -166, LAYER_3), new Vector3(10, 180, 0), mdata, null, 2.6f);
        playerModel.updateBody(mdata);
        return playerModel.Avatar.gameObject;
    }

    /// <summary>
    /// Reads material and model_src from the "robot" config by npc id, with model_src falling back
    /// to srcCid. The bundle loads asynchronously into loadNpcComplete.
    /// </summary>
    void loadNpc(string npcId)
    {
        thingData = new ThingData();
        thingData.cid = npcId;
        object material = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("robot"), thingData.cid + ".material");
        if(material != null) thingData.material = material.ToString();
        object modelSrc = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("robot"), thingData.cid + ".model_src");
        thingData.modelSrc = (modelSrc != null) ? modelSrc.ToString() : thingData.srcCid;
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(thingData.srcCid, thingData.category), loadNpcComplete);
    }
    
    void loadEffect(string effectSrc)
    {
        if (string.IsNullOrEmpty(effectSrc)) return;
        // Splits at the last "/": "effects/fire" gives name "fire" and category "effects".
        string name = effectSrc.Substring(effectSrc.LastIndexOf("/") + 1);
        string category = effectSrc.Substring(0, effectSrc.LastIndexOf("/"));
        npcPlayer = UICreate.createEffect(gameObject, UrlManager.ModelPath(name, category)).gameObject;
        npcPlayer.transform.localPosition = modelOffset(name);
    }

    /// <summary>
    /// The result is dropped when the popup closed meanwhile, thingData is missing, or the bundle
    /// lacks the model. Otherwise the model is placed with the taskModel config.
    /// </summary>
    void loadNpcComplete(LoadParam param)
    {
        if (instance == null || thingData == null || thingData.modelSrc == null || !param.assetbundle.Contains(thingData.modelSrc))
        {
            LoadManager.Instance.RemoveResource(param.url, loadNpcComplete);
            return;
        }
            

        npcPlayer = Instantiate(param.assetbundle.Load(thingData.modelSrc, typeof(GameObject))) as GameObject;
        if (thingData.material != null)
        {
            npcPlayer.transform.GetChild(0).renderer.material.mainTexture = param.assetbundle.Load(thingData.material, typeof(Texture)) as Texture;
        }
        npcPlayer.transform.parent = transform;
        npcPlayer.transform.localScale = Vector3.one * modelScale(thingData.modelSrc);
        npcPlayer.transform.localEulerAngles = modelRotate(thingData.modelSrc);
        npcPlayer.transform.localPosition = modelOffset(thingData.modelSrc);
        LoadManager.Instance.RemoveResource(param.url, loadNpcComplete);
    }

    /// <summary>
    /// Uses the configured scale when it is nonzero, and 2 otherwise.
    /// </summary>
    float modelScale(string name)
    {
        Dictionary<string, object> data = ConfigManager.getInstance().getMiniJson("taskModel") as Dictionary<string, object>;
        if (data.ContainsKey(name) && JsonUtil.getFloat(data, name + ".scale") != 0) return JsonUtil.getFloat(data, name + ".scale");
        else return 2;
    }

    /// <summary>
    /// The default is the left side (-388, -200, -100). A config entry replaces all three axes.
    /// </summary>
    Vector3 modelOffset(string name)
    {
        Dictionary<string, object> data = ConfigManager.getInstance().getMiniJson("taskModel") as Dictionary<string, object>;
        Vector3 vector = new Vector3(-388, -200, LAYER_3);
        if (data.ContainsKey(name)) vector = new Vector3(JsonUtil.getInt(data, name + ".x"), JsonUtil.getInt(data, name + ".y"), JsonUtil.getInt(data, name + ".z"));
        return vector;
    }

    /// <summary>
    /// An all-zero rotation counts as unset and becomes (15, 180, 0).
    /// </summary>
    Vector3 modelRotate(string name)
    {
        Dictionary<string, object> data = ConfigManager.getInstance().getMiniJson("taskModel") as Dictionary<string, object>;
        Vector3 vector = Vector3.zero;
        if (data.ContainsKey(name)) vector = new Vector3(JsonUtil.getInt(data, name + ".rotate_x"), JsonUtil.getInt(data, name + ".rotate_y"), JsonUtil.getInt(data, name + ".rotate_z"));
        return (vector != Vector3.zero) ? vector : new Vector3(15, 180, 0);
    }

    /// <summary>
    /// Builds only when speakList is null, from taskTalk key "&lt;taskId&gt;.&lt;index&gt;", and
    /// returns null when that key is absent. "(u)" in text becomes the player's nickname.
    /// </summary>
    DramaVO[] fillData(string id, int index)
    {
        if (speakList == null)
        {
            List<object> jsonList = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("taskTalk"), id + "." + index) as List<object>;
            if (jsonList == null) return null;
            speakList = new DramaVO[jsonList.Count];
            for (int i = 0; i < jsonList.Count; i++)
            {
                speakList[i] = new DramaVO();
                speakList[i].npcId = JsonUtil.getString(jsonList, i + ".npcId");
                speakList[i].npcName = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), speakList[i].npcId + ".name");
                speakList[i].speak = JsonUtil.getString(jsonList, i + ".speak.0");
                speakList[i].speak = speakList[i].speak.Replace("(u)", PlayerData.getInstance().data.nickname);

                List<object> audioList = JsonUtil.getMiniObject(jsonList, i + ".audio") as List<object>; 
                // A two-entry audio list is picked by gender - 1 (gender 2 gives the second
                // entry). Any other length uses the first.
                if (audioList != null){
                    if (audioList.Count==2)
                        speakList[i].audio = audioList[PlayerData.getInstance().data.gender - 1].ToString();
                    else
                        speakList[i].audio = audioList[0].ToString();
                }
            }
        }
        return speakList;
    }

    public DramaVO[] getSpeakList()
    {
        return speakList;
    }

    /// <summary>
    /// DramaPopup can turn models off. "u" lights the player model on the right and dims the NPC.
    /// Other ids swap the left model when the speaker changes, relight it when the speaker is the
    /// same, and dim the player.
    /// </summary>
    void SwitchModel()
    {
        if (DramaPopup.instance != null && !DramaPopup.instance.isShowModel) return;
        DramaVO vo = speakList[dramaIndex];
        if (vo.npcId.Equals("u"))
        {
            talkTitle.text = PlayerData.getInstance().data.nickname;
            if (player == null)
            {
                player = LoadPlayer();
            }
            else
            {
                Darken(player, false);
            }
            if (npcPlayer != null)
            {
                Darken(npcPlayer, true);
            }
        }
        else
        {
            talkTitle.text = vo.npcName;
            // The previous model is destroyed only on a speaker change. The same speaker keeps its
            // model and is just relit.
            if (npcPlayer != null && vo.npcId != lastNpcID)
            {
                Destroy(npcPlayer);
                npcPlayer = null;
            }
            if (vo.npcId == lastNpcID) Darken(npcPlayer, false);
            else if (vo.npcId == "u2")
            {
                npcPlayer = LoadPlayer();
                npcPlayer.transform.localPosition = new Vector3(-388, -172, LAYER_3);
            }
            else if(vo.effectSrc != null) loadEffect(vo.effectSrc);
			else loadNpc(vo.npcId);
            if (player != null)
            {
                Darken(player, true);
            }

            // Updated only for non-player speakers, which EndTalking depends on.
            lastNpcID = vo.npcId;
        }
    }

    /// <summary>
    /// Models named "0" are tinted through GetMainRender, others through their first child. Only
    /// the first weapon hand path with a child, searched from index career - 1, is tinted too.
    /// </summary>
    void Darken(GameObject model, bool isDark)
    {
        if (model == null) return;
        if(model.name == "0") SetShader(GetMainRender(model), isDark);
        else SetShader(model.transform.GetChild(0), isDark);
        string path;
        for (int i = PlayerData.getInstance().data.career - 1; i < GlobalVar.player._weapon_hand_path.Length; i++)//如不显示颜色，需刷新职业武器序号
        {
            path = GlobalVar.player._weapon_hand_path[i];
            Transform handChild = model.transform.Find("avatar/" + path);
            if (handChild != null && handChild.transform.childCount != 0)
            {
                SetShader(handChild.transform.GetChild(0), isDark);
                break;
            }
        }
    }
    
    Shader lightShader;
    /// <summary>
    /// Darkening applies a grey tint and swaps to lightShader while keeping the texture. Lightening
    /// resets only the tint to white.
    /// </summary>
    void SetShader(Transform t, bool isDark)
    {
        if (t.renderer != null && t.renderer.material != null)
        {
            Material material = t.renderer.material;
            if (isDark)
            {
                material.color = new Color(.5f, .5f, .5f, 1f);
                Texture texture = material.mainTexture;
                material.shader = lightShader;
                material.mainTexture = texture;
            }
            else
            {
                material.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Returns the object itself when it has no "avatar" child, else the first avatar child not
    /// named "root", or null if there is none.
    /// </summary>
    public Transform GetMainRender(GameObject obj)
    {
        Transform avatar = obj.transform.FindChild("avatar");
        if (avatar == null) return obj.transform;
        for (int i = 0; i < avatar.childCount; i++)
        {
            if (avatar.GetChild(i).name != "root") return avatar.GetChild(i);
        }
        return null;
    }
}
