/*
 * Shows customer-service feedback records with their replies and lets the user rate a reply. init
 * builds the widgets through InitUI and sends sOpenReply; setData and ReSort fill the left
 * DragList of FeedBackItem cells, and ReadData shows one record: its type, its content, its reply
 * or a placeholder, and for replied records a row of five rating dots with a commit button. Dot
 * clicks set selectedDot, OnCommitClick sends it with the record id as sAssess, and rAssess stores
 * the returned score in Vo so a later ReadData of that record shows it as rated. OnStart and
 * InitUI must have run before setData, ReadData or DisposeAssess, which use dotList and the
 * widgets without null checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class ReplyPanel : BasePanel, ITabbed
{

    #region
    private DragList draglist;
    #endregion

    #region 
    private UIAtlasSimpleBg leftBg;
    private UIAtlasSimpleBg rightBg;
    private UISprite contentBg;
    private UILabel contentLabel;
    private BoxCollider contentBc;
    private UISprite replyBg;

    private UILabel contentType;
    private UILabel replyLabel;
    private BoxCollider replyBc;
    private UILabel contentTitle;
    private UILabel replyTitle;
    private UISprite contentTitleBg;
    private UISprite replyTitleBg;

    /// <summary>
    /// Set in the constructor, so it refers to the most recently constructed panel.
    /// </summary>
    public static ReplyPanel instance = null;
    #endregion

    public FeedBackItem currentSelect = null;

    private bool isFinish = false;

    private UIPanel contentUiP;
    private UIPanel replyUiP;

    private UILabel assessLabel;
    private CheckDots checkDot;
    private List<CheckDots> dotList;
    /// <summary>
    /// 1 to 5 once a dot is clicked or the default fifth dot is created; -1 after DisposeAssess.
    /// </summary>
    private int selectedDot = -1;

    private Button commitBtn;

    // 阅读的数据 记录id 类型 状态 留言回复内容 留言内容 是否评价
    private ProtoCustomerSVCRecord data = new ProtoCustomerSVCRecord();

    private ReplyVO readVo;

    /// <summary>
    /// Scores confirmed through rAssess during this panel's life; ReadData copies a matching score
    /// into the record's last_evaluate.
    /// </summary>
    private List<ReplyVO> Vo = new List<ReplyVO>();

    public ReplyPanel()
    {
        instance = this;
    }
    protected override void OnStart()
    {
        gameObject.name = "ReplyPanel";
        // dotList is created here rather than in InitUI, and DisposeAssess and ReadData need it to
        // exist.
        dotList = new List<CheckDots>();
        transform.localScale = Vector3.one;
    }

    /**
     * 初始化UI 为了背景图层级在下面 控件显示 分离开布局创建
     */
    private void InitUI()
    {
        // Each widget is created only while its field is null, so a repeated call creates nothing
        // twice.
        if (leftBg == null)
        {
            leftBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath( "customService", "bgSprite", "uiatlas"), 142, -213, 280, 398, 0);
            leftBg.name = "leftBg";
        }

        if (contentTitle == null)
        {
            contentTitle = UICreate.createNormalLabel(gameObject, LanUtil.getValue(106675), 536, -24, 100, 30, 20);
            contentTitle.name = "contentTitle";
            contentTitle.effectStyle = UILabel.Effect.Outline;
            contentTitle.effectColor = new Color(147 / 255f, 45 / 255f, 205 / 255f);
        }
        if (contentType == null)
        {
            contentType = UICreate.createNormalLabel(gameObject, LanUtil.getValue(106653), 780, -24, 100, 30, 20);
            contentType.name = "contentType";
        }
        if (contentBg == null)
        {
            contentBg = UICreate.createUISprite(gameObject, "defaultBoard7", 600, -120);
            contentBg.SetDimensions(612, 136);
            contentBg.name = "contentBg";
        }
        if (contentLabel == null)
        {
            contentLabel = UICreate.createBlackLabel(gameObject, "", 303, -66, 612, 136, 20);
            contentLabel.pivot = UIWidget.Pivot.TopLeft;
            // TopLeft pivot with ResizeHeight makes the label grow downward with its text, and its
            // own soft-clipped UIPanel shows a 612 by 136 window of it.
            contentLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
            contentLabel.SetDimensions(580, 200);
            contentLabel.depth = 2;
            contentLabel.name = "contentLabel";

            contentUiP = contentLabel.gameObject.AddComponent<UIPanel>();
            contentUiP.depth = PopupUtil.getNewDepth();
            contentUiP.clipping = UIDrawCall.Clipping.SoftClip;
            contentUiP.baseClipRegion = new Vector4(290, -56, 612, 136);

            UIDraggablePanel draglabel = contentLabel.gameObject.AddComponent<UIDraggablePanel>();
            contentLabel.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = draglabel;

            draglabel.disableDragIfFits = true;
            // A scale of (0, 1, 0) allows vertical dragging only, and disableDragIfFits turns
            // dragging off while the text fits the window.
            draglabel.scale = new Vector3(0, 1, 0);

            contentBc = contentLabel.gameObject.AddComponent<BoxCollider>();
            contentBc.size = new Vector2(600, 200);
            contentBc.center = new Vector2(291, -88);
        }

        if (contentTitleBg == null)
        {
            contentTitleBg = UICreate.createUISprite(gameObject, "titleBg6", 578, -33);
            contentTitleBg.name = "contentTitleBg";
            contentTitleBg.SetDimensions(312, 35);
        }
        if (replyTitle == null)
        {
            replyTitle = UICreate.createNormalLabel(gameObject, LanUtil.getValue(106676), 541, -200, 100, 30, 20);
            replyTitle.name = "replyTitle";
            replyTitle.effectStyle = UILabel.Effect.Outline;
            replyTitle.effectColor = new Color(147 / 255f, 45 / 255f, 205 / 255f);
        }
        if (replyBg == null)
        {
            replyBg = UICreate.createUISprite(gameObject, "defaultBoard7", 600, -294);
            replyBg.SetDimensions(612, 136);
            replyBg.name = "replyBg";
        }
        if (replyLabel == null)
        {
            replyLabel = UICreate.createBlackLabel(gameObject, "", 303, -240, 580, 125, 20);
            replyLabel.pivot = UIWidget.Pivot.TopLeft;
            replyLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
            replyLabel.SetDimensions(580, 200);
            replyLabel.depth = 2;
            replyLabel.name = "replyLabel";

            replyUiP = replyLabel.gameObject.AddComponent<UIPanel>();
            replyUiP.depth = PopupUtil.getNewDepth();
            replyUiP.clipping = UIDrawCall.Clipping.SoftClip;
            replyUiP.baseClipRegion = new Vector4(290, -56, 594, 125);

            UIDraggablePanel draglabel2 = replyLabel.gameObject.AddComponent<UIDraggablePanel>();
            replyLabel.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = draglabel2;
            draglabel2.scale = new Vector3(0, 1, 0);
            draglabel2.disableDragIfFits = true;

            replyBc = replyLabel.gameObject.AddComponent<BoxCollider>();
            replyBc.size = new Vector2(600, 110);
            replyBc.center = new Vector2(292, -49);
        }

        if (replyTitleBg == null)
        {
            replyTitleBg = UICreate.createUISprite(gameObject, "titleBg6", 578, -209);
            replyTitleBg.name = "replyTitleBg";
            replyTitleBg.SetDimensions(312, 35);
        }

        if (commitBtn == null)
        {
            commitBtn = UICreate.createButton(gameObject, LanUtil.getValue(106677), 850, -393, 125, 54, 22);
            commitBtn.name = "commitBtn";
            // Stays hidden until ReadData shows a record with status 1.
            commitBtn.gameObject.SetActive(false);
            commitBtn.onClick = OnCommitClick;
        }

        if (draglist == null)
        {
            draglist = new DragList(gameObject, new Vector4(0, -121, 255, 382), DragList.Horizontal, "dragList");
            draglist.setCell<FeedBackItem>(142, 255, 1,1,0);
            draglist.setLocation(141, -90, 0);
            draglist.setBarVisible(false);
            draglist.depth = PopupUtil.getNewDepth();
        }
    }

    private void OnCommitClick(GameObject go)
    {
        Hashtable body = new Hashtable();
        // The keys score and id match what rAssess reads back from the reply.
        body["score"] = selectedDot;
        body["id"] = data.record_id;

        AppFacade.getInstance().SendNotification("sAssess", body);
    }

    private void OnDotClick(GameObject go)
    {
        CheckDots dot = go.GetComponent<CheckDots>();
        // The score is the dot's position in dotList plus one; the dots are added in name order 1
        // to 5, so clicking the dot named 3 gives index 2, selects it and sets selectedDot to 3.
        SetDotSelected(dotList.IndexOf(dot));

        selectedDot = dotList.IndexOf(dot) + 1;
    }

    private void SetDotSelected(int index)
    {
        // Selects only the dot at index; -1 or an index past the end clears every dot.
        for (int i = 0; i < dotList.Count; i++)
        {
            if (i == index) dotList[i].Selected = true;
            else dotList[i].Selected = false;
        }
    }

    #region ITabbed 成员
    /// <summary>
    /// 外部数据
    /// </summary>
    /// <param name="body"></param>
    public override void setData(object body)
    {
        List<object> list = body as List<object>;
        // A null or empty list resets data to a blank record with status -1 and reads it, which
        // clears the right side; the list is passed to the DragList in either case.
        if (list == null || list.Count <= 0)
        {
            data.record_id = 0;
            data.record_type = 0;
            data.record_status = -1;
            data.replay_content = "";
            data.content = "";
            ReadData(data);
        }
        draglist.setListData(list);
    }

    // 阅读留言
    public void ReadData(ProtoCustomerSVCRecord data)
    {
        // The record replaces the field, so OnCommitClick and DeleteReply use this record's id.
        this.data = data;
        readVo = new ReplyVO();
        // Types 1 to 4 each pick a localized type label; any other type, including the blank
        // record's 0, leaves the label empty.
        switch (data.record_type)
        {
            case 1:
                contentType.text = LanUtil.getValue(106653);
                break;
            case 2:
                contentType.text = LanUtil.getValue(106654);
                break;
            case 3:
                contentType.text = LanUtil.getValue(106655);
                break;
            case 4:
                contentType.text = LanUtil.getValue(106656);
                break;
            default:
                contentType.text = "";
                break;
        }
        contentLabel.text = data.content;

        // Old dots are destroyed and checkDot nulled first, so the status-1 branch below always
        // builds a fresh set of five dots.
        DisposeAssess();

        // Status 0 shows a localized placeholder where the reply would be, with no commit button.
        if (data.record_status == 0)
        {
            replyLabel.text = LanUtil.getValue(106678);

            commitBtn.gameObject.SetActive(false);
        }
        else if (data.record_status == 1)
        {
            replyLabel.text = data.replay_content;
            commitBtn.gameObject.SetActive(true);

            if (assessLabel == null)
            {
                assessLabel = UICreate.createLabel(gameObject, LanUtil.getValue(106679), 314, -326, 100, 30, 20);
                assessLabel.depth = 1;
                assessLabel.name = "assessLabel";
            }
            else assessLabel.text = LanUtil.getValue(106679);

            if (checkDot == null)
            {
                checkDot = UICreate.createCheckDots(gameObject, LanUtil.getValue(106680), 462, -390);
                checkDot.name = "1";
                checkDot.onClick = OnDotClick;
                dotList.Add(checkDot);

                checkDot = UICreate.createCheckDots(gameObject, LanUtil.getValue(106681), 336, -390);
                checkDot.name = "2";
                checkDot.onClick = OnDotClick;
                dotList.Add(checkDot);

                checkDot = UICreate.createCheckDots(gameObject, LanUtil.getValue(106682), 574, -355);
                checkDot.name = "3";
                checkDot.onClick = OnDotClick;
                dotList.Add(checkDot);

                checkDot = UICreate.createCheckDots(gameObject, LanUtil.getValue(106683), 462, -355);
                checkDot.name = "4";
                checkDot.onClick = OnDotClick;
                dotList.Add(checkDot);

                checkDot = UICreate.createCheckDots(gameObject, LanUtil.getValue(106684), 336, -355);
                checkDot.name = "5";
                // The fifth dot starts selected, so committing without a click sends score 5.
                checkDot.Selected = true;
                selectedDot = 5;
                checkDot.onClick = OnDotClick;
                dotList.Add(checkDot);
            }


            // Each matching entry overwrites last_evaluate, so the last score added for this id
            // wins.
            for (int i = 0; i < Vo.Count; i++)
            {
                if (Vo[i].id == data.record_id)
                {
                    data.last_evaluate = Vo[i].score;
                }
            }

            // A last_evaluate of 0 leaves commit enabled; a score such as 3 disables it, shows the
            // rated text and selects dotList[2], the dot named 3.
            if (data.last_evaluate == 0)
            {
                commitBtn.enable = true;
                commitBtn.setText(LanUtil.getValue(106677));
            }
            else
            {
                commitBtn.enable = false;
                commitBtn.setText(LanUtil.getValue(106685));

                SetDotSelected(data.last_evaluate - 1);
            }

        }
        else
        {
            replyLabel.text = "";
            commitBtn.gameObject.SetActive(false);
        }

        // Colliders are fitted to the labels after the text is set; with a TopLeft pivot a label
        // spans right and down from its origin, so a 580 by 200 label gets center (290, -100).
        contentBc.size = new Vector3(contentLabel.width, contentLabel.height);
        contentBc.center = new Vector3(contentLabel.width / 2, -contentLabel.height / 2);
        replyBc.size = new Vector3(replyLabel.width, replyLabel.height);
        replyBc.center = new Vector3(replyLabel.width / 2, -replyLabel.height / 2);

        // Positions, clip offsets and clip regions are reset so a newly read record starts
        // unscrolled; both panels end with the same 612 by 136 region.
        contentUiP.transform.localPosition = new Vector3(303, -63, 0);
        contentUiP.clipOffset = Vector2.zero;
        contentUiP.baseClipRegion = new Vector4(290, -56, 612, 136);

        replyUiP.transform.localPosition = new Vector3(303, -232, 0);
        replyUiP.clipOffset = Vector2.zero;
        replyUiP.baseClipRegion = new Vector4(290, -56, 612, 136);

        // 请求读取该留言
        if (data.record_id != 0)
            AppFacade.getInstance().SendNotification("sReadReply", data.record_id);
    }


    // 处理评分情况
    private void DisposeAssess()
    {
        // Removes the rating widgets but leaves the rest of the panel, so the next status-1
        // ReadData rebuilds the dots from scratch.
        if (assessLabel != null)
        {
            assessLabel.text = "";
        }
        if (dotList.Count > 0 || dotList != null)
        {
            CheckDots dot;
            int count = dotList.Count;
            for (int i = 0; i < count; i++)
            {
                dot = dotList[i];
                GameObject.Destroy(dot.gameObject);
                dot = null;
            }
            dotList.Clear();
            checkDot = null;
        }
        selectedDot = -1;
    }

    private void OnDeleteClick(GameObject go)
    {
    }

    // 删除已经阅读过的留言
    private void DeleteReply()
    {
        // Sends the id of the record currently shown.
        AppFacade.getInstance().SendNotification("sDelReply", data.record_id);
    }

    public void init()
    {
        // InitUI runs while isFinish is false, and its null checks keep a second run from
        // duplicating widgets; sOpenReply is sent on every call.
        if (!isFinish)
            InitUI();
        AppFacade.getInstance().SendNotification("sOpenReply");
    }

    public void dispose()
    {
        if (draglist != null)
        {
            // The DragList is disposed and dropped here, and DisposeAssess at the end destroys the
            // rating dots.
            draglist.dispose();
            draglist = null;
        }
        if (leftBg)
        {
            leftBg = null;
        }
        if (rightBg)
        {
            rightBg.Clean();
            rightBg = null;
        }
        if (contentBg) contentBg = null;
        if (replyBg) replyBg = null;

        if (currentSelect != null)
        {
            currentSelect.clean();
            currentSelect = null;
        }

        DisposeAssess();
    }

    public bool isCreated()
    {
        return true;
    }

    public string getTitle()
    {
        return LanUtil.getValue(106674);
    }

    public string getEnglishTitle()
    {
        return "Reply";
    }
    #endregion

    //重新排列列表顺序
    internal void ReSort(Hashtable data)
    {
        List<object> list = new List<object>(); 
        list = data["list"] as List<object>;
        // Only a non-empty list replaces the DragList contents; a missing or empty list leaves the
        // current cells as they are.
        if(list != null && list.Count > 0)
            draglist.setListData(list);
    }

    //删除回复后，清空当前记录，重新显示
    internal void rDelReply()
    {
        // Same blank record as the empty case of setData; ReadData then clears the text, hides
        // commit and sends no sReadReply since record_id is 0.
        data.record_id = 0;
        data.record_type = 0;
        data.record_status = -1;
        data.replay_content = "";
        data.content = "";
        ReadData(data);
    }

    internal void rAssess(object body)
    {
        Hashtable h = body as Hashtable;
        ReplyVO vo = new ReplyVO();
        // Convert accepts whichever numeric type the body holds; keeping the entry in Vo makes a
        // later ReadData of this record show the score.
        vo.id = Convert.ToInt64(h["id"]);
        vo.score = Convert.ToInt32(h["score"]);
        Vo.Add(vo);

        // The button is disabled and relabelled at once, without waiting for another ReadData.
        if (commitBtn != null)
        {
            commitBtn.enable = false;
            commitBtn.setText(LanUtil.getValue(106685));
        }
    }
}
