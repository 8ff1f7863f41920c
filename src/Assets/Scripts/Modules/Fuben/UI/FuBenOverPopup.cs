/*
 * Shows the end-of-dungeon result popup and then the card-flip reward stage. Start loads the atlas
 * asynchronously and initUI builds the frame; setData stores the result and, once the frame exists
 * and at least one star was earned, starts ShowStar, which ends by calling initUI2 to lay out
 * times, rewards, experience and counters. Pressing the first button, or letting its countdown run
 * out, either exits through the "sFubenExit" notification or calls initUI3, which replaces the
 * content with four PlayCards that jump in turn until one is clicked. The card results arrive
 * through setCardData, and onTimer, count, prefix and lblOkOrLeave are reused by both stages for
 * the button countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class FuBenOverPopup : Popup
{
    /// <summary>
    /// While true, Update raises the alpha of the alphaControl panels one after another; initUI2
    /// sets it and Update clears it after the last panel is opaque.
    /// </summary>
    bool isAlphaChange = false;

    /// <summary>
    /// Index of the reward panel Update is fading; it advances only when that panel reaches alpha
    /// 1.
    /// </summary>
    int alphaIndex = 0;

    /// <summary>
    /// Set at the end of initUI; before that, setData only stores the data, and initUI replays it
    /// once the atlas has loaded, so either call order works.
    /// </summary>
    bool isCreate = false;

    /// <summary>
    /// Set by onClickCard; onExit reads it to choose between picking a random card and leaving.
    /// </summary>
    bool selected = false;

    /// <summary>
    /// Taken from setCardData (is_script_compact == 1); playAll shows an extra image alert when it
    /// is set.
    /// </summary>
    bool isMultAward = false;

    GameObject content;

    //绘制翻卡效果的地方
    GameObject effect;

    UISprite starBg;

    //经验
    UILabel lblExp;

    //铜钱
    UILabel mmoney;

        //scorelabel
    UILabel lblAiScore;

    //展现break出来的星星
    UISprite star1;

    UISprite star2;

    UISprite star3;

    //暂存星星图片
    UISprite[] stars;

    /// <summary>
    /// One UIPanel per reward item, created at alpha 0 in initUI2 so Update can fade the items in.
    /// </summary>
    UIPanel[] alphaControl;

    //图标列表
    ScrollContainer toolContainer;

    //人物背景图
    Image role_bg;

    /// <summary>
    /// Created once in show and registered on each show; destroy removes it by name.
    /// </summary>
    FuBenOverMediator mediator;

    //继续和撤退    撤退就是在副本界面有按钮，继续那个是在点击一张卡牌后出现的，就是点击一张卡牌，看了奖励就可以选择继续在转几次
    Button btnContinue;
    Button btnOkOrLeave;
    UILabel lblOkOrLeave;
    /// <summary>
    /// Countdown value shown on lblOkOrLeave and decremented by onTimer; initUI3 resets it to 10
    /// and onExit sets it to 7.
    /// </summary>
    int count = 10;

    /// <summary>
    /// Result message kept for ShowStar, initUI2 and overCal; it may arrive before the UI exists.
    /// </summary>
    Proto80400906 data;
    /// <summary>
    /// The four PlayCards of the flip stage, in screen order; a card's index plus one is the id
    /// sent with "sTurnCard".
    /// </summary>
    List<PlayCard> list;

    UIAtlas atlas;

    //副本数据
    Dictionary<string, object> config;

    /// <summary>
    /// Button text that onTimer puts in front of the countdown; it switches from the first-stage
    /// text to the retreat text in initUI3.
    /// </summary>
    string prefix;

    public static bool isShowCard = true;

    /// <summary>
    /// The atlas load runs asynchronously, so initUI can run before or after setData; the design
    /// size w and h is set before base.OnLaterStart is called, and the parent's BoxCollider, if
    /// any, is stretched to the full screen size.
    /// </summary>
    protected void Start()
    {
        //生成背景
        PopupUtil.SetTransparentBgAlpha(0.7254902f);

        // The "?" is removed from the atlas path before loading; initUI is the completion
        // callback.
        LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenAtlas", "", "uiatlas").Replace("?",""), initUI, null, null, null, 2);

        gameObject.transform.localScale = Vector3.one;
        w = 1136;
        h = 640;

        base.OnLaterStart();

        BoxCollider bc = transform.parent.GetComponent<BoxCollider>();
        if (bc != null)
        {
            bc.size = new Vector3(MainWinUtil.fullScreenWidth, MainWinUtil.fullScreenHeight);
        }
    }

    /// <summary>
    /// jumpCardIndex is the card that jumps next; Update wraps it from 3 back to 0.
    /// </summary>
    bool isJumpCard = false;
    int jumpCardIndex = 0;

    /// <summary>
    /// Direction of the jump: 1 while rising, -1 while falling.
    /// </summary>
    private int state = 1;

    /// <summary>
    /// Scale applied to the per-frame Translate of the jumping card.
    /// </summary>
    public float time = 0.05f;

    /// <summary>
    /// Height the jumping card must pass before it turns to fall.
    /// </summary>
    public int y = 0;

    /// <summary>
    /// Each frame, the card at jumpCardIndex moves by state * time; it rises until its local y
    /// exceeds y, then falls until it goes below -40, snaps back to its slot x = -285 + index * 190
    /// (index 2 gives 95), advances the index and calls PlayStarJump to schedule the next card.
    /// </summary>
    void Update()
    {
        if (isJumpCard)
        {
            Transform tool = list[jumpCardIndex].transform;
            tool.Translate(new Vector3(0, state, 0) * time);

            if (state == 1)
            {
                if (tool.localPosition.y > y)
                    state = -1;
            }
            else
            {
                if (tool.localPosition.y < -40)
                {
                    state = 1;

                    isJumpCard = false;

                    tool.localPosition = new Vector3(-285 + jumpCardIndex * 190, -40, -1);
                    if (++jumpCardIndex == 4)
                    {
                        jumpCardIndex = 0;
                    }
                    PlayStarJump();
                }
            }
        }

        // Each frame adds 0.06 alpha to the current panel, so one item takes about 17 frames (17 *
        // 0.06 = 1.02); after the last one the drag panel's collider is switched off and on again.
        if (isAlphaChange)
        {
            if (alphaIndex < alphaControl.Length)
            {
                alphaControl[alphaIndex].alpha += 0.06f;
                if (alphaControl[alphaIndex].alpha >= 1)
                {
                    alphaIndex++;
                }
            }
            else
            {
                isAlphaChange = false;

                if (toolContainer != null && toolContainer.dragPanel != null)
                {
                    toolContainer.dragPanel.gameObject.GetComponent<BoxCollider>().enabled = false;
                    toolContainer.dragPanel.gameObject.GetComponent<BoxCollider>().enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Builds the shared content object 50 units forward, with its own panel that starts at render
    /// queue 3300 and sits one depth above the parent, plus the 825x150 draggable container that
    /// initUI2 fills with reward icons.
    /// </summary>
    private void initUI(LoadParam param)
    {
        atlas = param.uiatlas;
        content = UICreate.createGameObject(this.gameObject, 0, 0, 0 - 50);
		content.name = "content";
        UIPanel _UIPanel = content.AddComponent<UIPanel>();
        _UIPanel.renderQueue = UIPanel.RenderQueue.StartAt;
        _UIPanel.startingRenderQueue = 3300;
        _UIPanel.depth = getParentDepth() + 1;

        toolContainer = UICreate.createScrollContainer(content);
        toolContainer.setSize(825, 150);
		toolContainer.setLocation(-340, -71,0);
        toolContainer.dragable = true;
        toolContainer.setDepth(getParentDepth());

        // Both branches create the same victory sprite; only the second keeps it as starBg, which
        // ShowStar uses as the parent of the stars.
        if ( FuBenUtil.isGongBoss() || FuBenUtil.isDragonDen() )
            UICreate.createUISprite(content, "victory", 0, 195,null,atlas);

        if (!FuBenUtil.isGongBoss() &&  !FuBenUtil.isDragonDen())
        {
            starBg = UICreate.createUISprite(content, "victory", 0, 195, null, atlas);
        }

        isCreate = true;

        // Replays a setData call that arrived before the atlas finished loading.
        if (data != null)
            setData(data);
    }

    /// <summary>
    /// After one second, creates one star per earned level at the fixed slots (-66, 0, 66), each
    /// scaled in from 10x over 0.6 s with a sound, 0.5 s apart. star_level indexes three-element
    /// arrays, so it must be 1 to 3. Every mode then continues with initUI2.
    /// </summary>
    IEnumerator ShowStar()
    {
        yield return new WaitForSeconds(1);
        if (!FuBenUtil.isGongBoss() && !FuBenUtil.isDragonDen())
        {
            Vector2[] location1 = new Vector2[] { new Vector2(-66, -95), new Vector2(0, -95), new Vector2(66, -95) };
            int[] rotation = new int[] { 0, 0, 0 };

            int[] size = new int[] { 66, 68, 68 };
            stars = new UISprite[data.star_level];
            for (int i = 0; i < data.star_level; i++)
            {
                stars[i] = UICreate.createUISprite(starBg.gameObject, "star", location1[i].x, location1[i].y, null, atlas);
                stars[i].depth = 3;
                stars[i].transform.localEulerAngles = new Vector3(0, 0, rotation[i]);
                stars[i].SetDimensions(size[i], size[i]);
                iTween.ScaleFrom(stars[i].gameObject, Vector3.one * 10, 0.6f);
                AudioManager.play("script_star", false);
                yield return new WaitForSeconds(0.5f);
            }
        }
        initUI2();
    }

    /// <summary>
    /// Lays out the result page: pass time, reward icons, level bar, experience, copper or score
    /// counters, star conditions and the countdown button.
    /// </summary>
    private void initUI2()
    {
        int i = 0;

        if (!FuBenUtil.isGongBoss() && !FuBenUtil.isDragonDen())
        {
            // The last star tween started only 0.5 s earlier out of its 0.6 s, so each star is
            // snapped to its final scale here.
            for (; i < data.star_level; i++)
            {
                stars[i].transform.localScale = Vector3.one;
            }
        }

        //通关时间
        UILabel lblTime = UICreate.createNormalLabel(content, TimeTransform.getInstance().transSeconds5(data.used_tick), -160, 30, 100, 30, 20);
        lblTime.fontSize = 24;
        lblTime.effectDistance = new Vector2(2, 1);

        //通关信息背景
        UISprite bg = UICreate.createUISprite(content, "over_bg", 0, -70, null, atlas);
        bg.SetDimensions(702, 275);

        UILabel lblTime_title = UICreate.createNormalLabel(content, "通关时间:", -266, 30, 120, 30, 20);
        lblTime_title.fontSize = 24;

        // The clip range is shifted to y -55 to match the icons placed at y -45.
        toolContainer.content.clipRange = new Vector4(0, -55, toolContainer.w, toolContainer.h);

        toolContainer.dragPanel.scale = new Vector3(1, 0, 0);//要不然可以上下拖动

        // With more than five items, the collider is widened to count * 150 so the whole row can
        // be dragged. With five or fewer, the container is moved left by count * 75 to centre the
        // row: for 3 items, 70 - 225 = -155.
        if (data.item.Count > 5)
        {
            BoxCollider bc = toolContainer.dragPanel.gameObject.GetComponent<BoxCollider>();
            bc.center = new Vector3(data.item.Count * (15) / 2, 0, 0);
            bc.size = new Vector3(data.item.Count * (150), 150, 0);
        }
        if (data.item.Count < 6)
        {
            toolContainer.setLocation(70 - data.item.Count * 150 / 2, -71, 0);
        }

        alphaControl = new UIPanel[data.item.Count];
        isAlphaChange = true;
        for (int j = 0; j < data.item.Count; j++)
        {
            // The id is rewritten on the message itself, so later readers of data.item see the new
            // id.
            if (data.item[j].id == 102)//绑定铜钱
                data.item[j].id = 207000003;

            ToolVO temp = new ToolVO();

            temp = MoreUtil.PackVo(data.item[j].id.ToString());
            // Any non-zero bind value from the server is shown as bind state 2.
            temp.bind = data.item[j].bind == 0 ? 0 : 2;
            temp.counts = data.item[j].amount;

            // Icons sit 150 apart starting at x 0 inside the container.
            ToolImage tool = UICreate.create<ToolImage>(toolContainer.content.gameObject, 0, 0, 0);
            tool.Value = temp;
            tool.cellType = 12;//不分类，不可点击

            tool.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            tool.setLocation(j * 150, -45, 0);

            //初始化时透明

            alphaControl[j] = tool.gameObject.AddComponent<UIPanel>();
            alphaControl[j].alpha = 0;
            alphaControl[j].depth = getParentDepth() + 2;

            // The item name is wrapped in the colour code that ToolUtil.QuasInt gives for the
            // item's colour.
            UILabel lbl = UICreate.createLabel(tool.gameObject, "[" + ToolUtil.QuasInt[temp.color] + "]" + temp.name + "[-]", 0, 0, 100, 30, 20);
            lbl.pivot = UIWidget.Pivot.Center;
            lbl.transform.localPosition = new Vector3(0, -60, 0);
        }

        int lv = PlayerData.getInstance().data.lvl;

        UILabel lblLv = UICreate.createLabel(content, "[21c615]Lvl " + lv + "[-]", -275, -35, 100, 30, 20);
        lblLv.fontSize = 25;

        // Above 1000, the label is built from lv / 1000 and lv % 1000, and only the remainder is
        // used for the config lookup: level 2035 gives 2 and 35, with the key "35.0".
        if (lv > 1000)
        {
            lblLv.text = "[21c615]"+string.Format(LanUtil.getValue(110300), lv / 1000, lv % 1000) + "[-]";
            lblLv.transform.localPosition = new Vector3(-319, -35, 0);
            lv = lv % 1000;
        }

        Dictionary<string, object> levelConfig = ConfigManager.getInstance().getMiniJson("level") as Dictionary<string, object>;

        ProgressBar pb = UICreate.createProgressBar(content);
        pb.styleName = "ProgressBar_upgrade";
        pb.showLeftRight = 1;
        pb.setLocation(-170, -35, 0);

        // Experience needed for the current level, read from the "level" config under the key lv +
        // ".0".
        long _long = JsonUtil.getInt64(levelConfig, lv + ".0");
        long exp = PlayerData.getInstance().data.exp;
        pb.setMax(_long);
        pb.setValue(PlayerData.getInstance().data.exp);

        // Percentage of the bar, clamped to 0..100; a missing requirement (0) shows 100. For
        // example, 450 of 900 gives 50.
        int value = (int)(_long == 0 ? 100 : exp * 100 / _long);
        if (value < 0)
            value = 0;
        else if (value > 100)
            value = 100;

        pb.setText(value + "%");
        pb.setSize(350, 35);
        pb.setDepth(1);   //设置显示的层次是顶层  

        UILabel lblC = UICreate.createNormalLabel(content, "经验:", -62, 30, 100, 30, 20);
        lblC.fontSize = 24;

        lblExp = UICreate.createNormalLabel(content, "0", -4, 30, 100, 30, 20);
        lblExp.fontSize = 24;
        lblExp.effectDistance = new Vector2(2, 1);

        UILabel lblG = UICreate.createNormalLabel(content, "绑铜:", 163, 30, 100, 30, 20);
        lblG.fontSize = 24;
        mmoney = UICreate.createNormalLabel(content, "mmoney", 223, 30, 100, 30, 20);
        mmoney.fontSize = 24;
        mmoney.effectDistance = new Vector2(2, 1);

        mmoney.text = data.copper.ToString();

        UISprite label12 = UICreate.createUISprite(content, "jifen", 187, 28, null, atlas);
        label12.SetDimensions(64, 28);
        lblAiScore = UICreate.createLabel(content, "lblAiScore", 223, 26, 100, 30, 20);
        lblAiScore.fontSize = 30;
        lblAiScore.color = Color.white;
        lblAiScore.effectStyle = UILabel.Effect.None;
        lblAiScore.effectColor = new Color(0x43 / 255f, 0x9 / 255f, 0x8b / 255f);
        lblAiScore.effectDistance = new Vector2(2, 1);
        lblAiScore.text = data.ai_score.ToString();

        // ZhenMo dungeons show only the score; all others hide the score and show experience and
        // copper.
        if (FuBenUtil.isZhenMoFuben(0))
        {
            lblG.gameObject.SetActive(false);
            mmoney.gameObject.SetActive(false);
            lblExp.gameObject.SetActive(false);
            lblC.gameObject.SetActive(false);
        }
        else
        {
            lblAiScore.gameObject.SetActive(false);
            label12.gameObject.SetActive(false);
        }

        // cal adds these steps 60 times, then overCal writes the exact totals. The counter runs
        // only when experience is above zero; otherwise the copper and score labels keep the final
        // values set above, and lblExp stays at "0".
        step = data.exp / 60;
        moneystep = data.copper / 60;
        aiStep = data.ai_score / 60;
        curExp = 0;
        curmoney = 0;
        aiScore = 0;

        if (data.exp > 0)
            FrameTimerManager.getInstance("default").add(1, 60, cal, overCal, -1);

        // The scene id is rounded down to its hundred (20531 becomes 20500), which is the key used
        // in the fuben config.
        int sceneId = PlayerData.getInstance().data.sceneId / 100 * 100;
        //初始化数据中心
        config = ConfigManager.getInstance().getMiniJson("fuben") as Dictionary<string, object>;

        //starBg图标必须先创建，三星通关条件
        int star2 = JsonUtil.getInt(config, sceneId + ".star_lvl.0");
        int star3 = JsonUtil.getInt(config, sceneId + ".star_lvl.1");

        if (!FuBenUtil.isGongBoss() && !FuBenUtil.isDragonDen())
        {
            ShowPassCondition(2, -200, -225, 35, TimeTransform.getInstance().transSeconds5(star3));
            ShowPassCondition(3, 70, -225, 35, TimeTransform.getInstance().transSeconds5(star2));
        }
        if (FuBenUtil.isBeastIsland())
        {
            if(data.rescue_amount != 0)
            UICreate.createNormalLabel(this.gameObject, string.Format(LanUtil.getValue(110301), data.rescue_amount), -177, -241, 300, 30, 20);
            else
            UICreate.createNormalLabel(this.gameObject, LanUtil.getValue(110302), -177, -241, 300, 30, 20);
        }

        //取消按钮
        btnOkOrLeave = UICreate.createButton(content, "", 447, -245, 152, 58, 22);
        btnOkOrLeave.onClick = OnClick;
        btnOkOrLeave.name = "ok";

        lblOkOrLeave = UICreate.createLabel(btnOkOrLeave.gameObject, LanUtil.getValue("100203") + "(" + count + ")", 0, 0, 100, 30, 20); // "取消"
        btnOkOrLeave.setDepth(1);

        prefix = LanUtil.getValue("100203");
        
        lblOkOrLeave.pivot = UIWidget.Pivot.Center;//把文本的居中点定位到文本组件的中心点

        lblOkOrLeave.depth = 2;
        lblOkOrLeave.fontSize = 25;
        lblOkOrLeave.transform.localPosition = Vector3.zero;

        // Starts the countdown; when count reaches zero, onTimer calls OnClick with this button,
        // the same path as a click.
        FrameTimerManager.getTimer("default").add(1, 0, onTimer);
        //副本结束等待10s
    }

    /// <summary>
    /// Draws num small stars gap apart from start_x, then the label just after them: num 2, start_x
    /// -200 and gap 35 give stars at -200 and -165 and the label at -130.
    /// </summary>
    void ShowPassCondition(int num, int start_x, int y, int gap, string str)
    {
        for (int i = 0; i < num; i++)
        {
            UISprite sprite = UICreate.createUISprite(content, "star", start_x + i * gap, y, null, atlas); ;
            sprite.SetDimensions(40, 40);
        }

        UILabel label = UICreate.createLabel(content, str, start_x+num * gap, y, 100, 30, 20);
        label.color = Color.white;
        label.effectStyle = UILabel.Effect.None;
        label.effectColor = new Color(0x43 / 255f, 0x9 / 255f, 0x8b / 255f);
        label.effectDistance = new Vector2(2, 1);
        label.fontSize = 25;
    }

    /// <summary>
    /// Switches to the card stage: it destroys the result content and any effect, rebuilds the
    /// content, and loads the star-jump effect, whose callback starts the first card jump. The four
    /// cards sit at x -285, -95, 95 and 285.
    /// </summary>
    private void initUI3()
    {
        Destroy(effect);
        Destroy(content);

        content = UICreate.createGameObject(this.gameObject, 0, 0, 0 - 50);
		content.name = "content";

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("script_starjump", "effects"), LoadSuccessEffectComplete, "script_starjump", null, null, 2);

        UISprite label = UICreate.createUISprite(content, "turn_card", 0, 150, null, atlas);

        UISprite bg = UICreate.createUISprite(content, "award_bg", 0, -35, null, atlas);
        bg.SetDimensions(792, 243);

        UISprite bg2 = UICreate.createUISprite(content, "award_bg2", 0, 90, null, atlas);
        bg2.transform.localScale = new Vector3(1, -1, 1);
        UISprite bg3 = UICreate.createUISprite(content, "award_bg2", 0, -161, null, atlas);

        UISprite btnClose = UICreate.createUISprite(content, "turnoff", 0, 253, null, atlas);

        list = new List<PlayCard>();

        PlayCard tool;
        for (int i = 0; i < 4; i++)
        {
            tool = UICreate.create<PlayCard>(content, 0, 0, 0);
            tool.transform.localPosition = new Vector3(-285 + i * 190, -40, -1);
            tool.onClick = onClickCard;
            list.Add(tool);
        }

        int sceneId = PlayerData.getInstance().data.sceneId;
        // The scene's config type is compared with the localized text 102318, using the scene id
        // rounded to its hundred.
        bool isZyFuBen = JsonUtil.getString(config, sceneId / 100 * 100 + ".type") == LanUtil.getValue("102318");

        // The continue button is made only for these dungeons, except for the two listed scene
        // ids, and stays hidden until a card is clicked.
        if ((FuBenUtil.isZhanYaoFuBen(0) || isZyFuBen) && !(sceneId == 20531 || sceneId == 20131))
        {
            btnContinue = UICreate.createButton(content, "", 470, -190, 152, 58, 22);
            btnContinue.onClick = OnClick;
            btnContinue.name = "continue";
            btnContinue.setDepth(1);

            UILabel lbl2 = UICreate.createLabel(btnContinue.gameObject, LanUtil.getValue("102319"), 0, 0, 100, 30, 20);//挑战下一关

            // Outside ZhanYao, the label text changes and "sFubenList" is sent.
            if (!FuBenUtil.isZhanYaoFuBen(0))
            {
                lbl2.text = LanUtil.getValue("102320");
                AppFacade.getInstance().SendNotification("sFubenList");//挑战英雄副本
            }
            lbl2.depth = 2;
            lbl2.pivot = UIWidget.Pivot.Center;
            lbl2.fontSize = 25;
            lbl2.transform.localPosition = Vector3.zero;
            btnContinue.gameObject.SetActive(false);
        }
        // The countdown restarts at 10, and the new button is named "leave" so OnClick routes it
        // to onExit.
        count = 10;
        btnOkOrLeave = UICreate.createButton(content, "", 447, -245, 152, 58, 22);
        btnOkOrLeave.onClick = OnClick;
        btnOkOrLeave.name = "leave";
        btnOkOrLeave.setDepth(1);
        btnOkOrLeave.transform.localPosition = new Vector3(470f, -256f);
        lblOkOrLeave = UICreate.createLabel(btnOkOrLeave.gameObject, LanUtil.getValue("102321")+"("+count+")", 0, 0, 100, 30, 20); // "撤退"

        lblOkOrLeave.pivot = UIWidget.Pivot.Center;
        lblOkOrLeave.depth = 2;
        lblOkOrLeave.fontSize = 25;
        lblOkOrLeave.transform.localPosition = Vector3.zero;

        prefix = LanUtil.getValue("102321");
        FrameTimerManager.getTimer("default").add(1, 0, onTimer);
    }

    /// <summary>
    /// Finds the entry whose script_sort matches the current scene rounded to its hundred, and
    /// greys the continue button when no attempts are left; only the first match is checked.
    /// </summary>
    public void onLeftTime(Proto50400918 list)
    {
        int sceneId = PlayerData.getInstance().data.sceneId;

        foreach (var info in list.script_list)
        {
            if (info.script_sort == (sceneId / 100 * 100))
            {
                if (info.left_times == 0)
                    btnContinue.SetBtnGray(true);
                break;
            }
        }
    }

    /// <summary>
    /// Instantiates the asset named by customParam under the popup at (19, 157); for the star-jump
    /// effect it also starts the first card jump.
    /// </summary>
    private void LoadSuccessEffectComplete(LoadParam param)
    {

        effect = GameObject.Instantiate(param.assetbundle.Load(param.customParam.ToString())) as GameObject;
        effect.transform.parent = base.transform;
        effect.transform.localScale = Vector3.one;
        effect.transform.localPosition = new Vector3(19, 340 - 183, 0);
        effect.transform.localEulerAngles = Vector3.zero;

            if (param.customParam.ToString() == "script_starjump")
            {
                PlayCardJump();
            }
    }

    /// <summary>
    /// Moves the effect above the card that jumps next (x = -450 + index * 190, y 80) and toggles
    /// it inactive then active to restart it. The next jump begins only when the default frame
    /// timer calls PlayCardJump.
    /// </summary>
    void PlayStarJump()
    {
        effect.transform.localPosition = new Vector3(-450 + jumpCardIndex * 190, 240 - 160, -1);

        effect.SetActive(false);
        effect.SetActive(true);

        //开始跳特效
        FrameTimerManager.getInstance("default").add(30, 1, PlayCardJump, null, -1);
    }

    /// <summary>
    /// Puts the current card back in its slot, removes any pending PlayCardJump, stops Update's
    /// jump and hides the effect; it is called on card click, on leave without a choice, and on
    /// destroy.
    /// </summary>
    void StopStarJump()
    {

        if (list != null && list[jumpCardIndex] != null)
            list[jumpCardIndex].transform.localPosition = new Vector3(-285 + jumpCardIndex * 190, -40, -1);

        FrameTimerManager.getInstance("default").remove(PlayCardJump);

        isJumpCard = false;
        if (effect != null)
            effect.SetActive(false);
    }

    /*
     * 翻卡跳起
     * */
    public void PlayCardJump()
    {
        //跳一下
        isJumpCard = true;
    }

    /// <summary>
    /// Per-tick increments and running totals for the three counters that cal animates.
    /// </summary>
    float step = 1;

    float curExp = 0;

    float moneystep = 1;

    float curmoney = 0;

    float aiStep = 1;

    float aiScore = 0;

    /// <summary>
    /// Called by the frame timer on each tick; it adds each step to its total and shows the result.
    /// </summary>
    void cal()
    {
        curExp += step;

        lblExp.text = curExp.ToString();

        curmoney += moneystep;

        mmoney.text = curmoney.ToString();

        aiScore += aiStep;

        lblAiScore.text = aiScore.ToString();
    }

    /// <summary>
    /// Runs after the last tick and replaces the counted values with the exact totals.
    /// </summary>
    void overCal()
    {
        lblExp.text = data.exp.ToString();

        mmoney.text = data.copper.ToString();

        lblAiScore.text = data.ai_score.ToString();
    }
    /// <summary>
    /// The countdown is removed first so it cannot fire again after a manual press.
    /// </summary>
    void OnClick(GameObject go)
    {
        FrameTimerManager.getTimer("default").remove(onTimer);

        string name = go.name;
        switch (name)
        {
            // AI dungeons and DragonDen exit directly. Otherwise, because && binds before ||,
            // GongBoss always exits, ZhenMo or DragonDen exit only when isShowCard is false, and
            // everything else moves to the card stage.
            case "ok":
                //和魔主决战，和活动副本有返回集市按钮
                if (AIFuBenUtil.isAiFuBen(int.Parse(MapConfig.currSceneId)) || 
                    FuBenUtil.isDragonDen())
                {
                    AppFacade.getInstance().SendNotification("sFubenExit");
                    destroy();
                }
                else
                {
                    if (FuBenUtil.isGongBoss() || (FuBenUtil.isZhenMoFuben(0) || FuBenUtil.isDragonDen()) && isShowCard == false)
                    {
                        AppFacade.getInstance().SendNotification("sFubenExit");
                        destroy();
                    }
                    else
                    {
                        initUI3();
                    }
                }
                break;
            case "leave":
                onExit();
                break;
            case "continue":
                onContinue();
                break;
                
        } 
    }

    /// <summary>
    /// Stops the jumping, sends the clicked card's index plus one, flips every card and disables
    /// them all. It then shows continue if it exists, but in ZhanYao it hides it again at piece 7
    /// chapter 8 or when the player's level is below the next stage's requirement.
    /// </summary>
    void onClickCard(GameObject g)
    {
        StopStarJump();

        selected = true;
        int id = list.IndexOf(g.transform.GetComponent<PlayCard>());
        AppFacade.getInstance().SendNotification("sTurnCard", id+1);
        playAll();

        //防止玩家提交后点其他牌.害怕玩家不看客户端直接提交数据会导致错误
        PlayCard tool;
        int len = list.Count;
        for (int i = 0; i < len; i++)
        {
            tool = list[i];
            tool.setEnable();
        }
        if (btnContinue == null)
            return;
        btnContinue.gameObject.SetActive(true);

        if (FuBenUtil.isZhanYaoFuBen(0))
        {
            // Below chapter 16, the requirement is the entry getNext() - 1 of the current piece;
            // otherwise it is the first entry of the next piece.
            int lvl = 1;
            if (FuBenUtil.chapter < 16)
                lvl = JsonUtil.getInt(ConfigManager.getInstance().getMiniJson("zhanyao_fuben"), FuBenUtil.piece + "." + (getNext()-1) + ".lvl");
            else
                lvl = JsonUtil.getInt(ConfigManager.getInstance().getMiniJson("zhanyao_fuben"), (FuBenUtil.piece + 1) + ".0.lvl");

            if ((FuBenUtil.piece == 7 && FuBenUtil.chapter == 8) || 
                PlayerData.getInstance().data.lvl < lvl)
            {
                btnContinue.gameObject.SetActive(false);
            }
        }
    }



    /// <summary>
    /// Plays every card in list order, then shows the extra award alert if setCardData set
    /// isMultAward.
    /// </summary>
    void playAll()
    {
        PlayCard tool;
        int len = list.Count;
        for (int i = 0; i < len; i++)
        {
            tool = list[i];
            tool.play();
        }

        if (isMultAward)
        {
            ImageAlert.show("qiyuetishi", 150);//150=500*1.2*0.25      430*1.2*0.25
        }
    }

    /// <summary>
    /// Stores the result; if the UI is not built yet, initUI calls this again later. The star and
    /// result sequence starts only when star_level is above zero.
    /// </summary>
    public void setData(Proto80400906 data)
    {
        this.data = data;
        if (!isCreate)
            return;
        if (data.star_level > 0)
        {
            StartCoroutine(ShowStar());
        }
    }

    //data 协议在FubenPanel中能收到
    public void setCardData(Proto50400910 data)
    {
        for (int i = 0; i < data.item_list.Count; i++)
        {
            list[i].setTool(data.item_list[i], data.vip_multiple);
        }

        // With vip_multiple 1, a vip_tip sprite is added but left disabled.
        if (data.vip_multiple == 1)
        {
            UISprite mult = UICreate.createUISprite(content, "vip_tip", 0, -250, null, atlas);
            mult.enabled = false;
        }
        //根据vip角色不同显示不同的字
        isMultAward = data.is_script_compact == 1;//放后面，以免先播放prop_bg，翻卡那个，才显示vipTip
    }

    //退出
    void onExit()
    {
        if (!selected)
        {
            StopStarJump();
            int value = Random.Range(0, 4);
            list[value].setSelected();
            FrameTimerManager.getTimer("default").add(1, 0, onTimer);
            count = 7;
        }
        else
        {
            AppFacade fa = AppFacade.getInstance();
            fa.SendNotification("sFubenExit");
            destroy();
        }
    }

    //继续
    void onContinue()
    {
        if (btnContinue.GetBackground().color != Color.white)
            return;
        if (FubenStarPanel.instance != null)
            Destroy(FubenStarPanel.instance.gameObject);
        if (FuBenUtil.isZhanYaoFuBen(0))
        {
            if (FuBenUtil.chapter < 8)
            {
                AppFacade.getInstance().SendNotification("sExchallengeFuben", new List<int> { 20300, FuBenUtil.piece, getNext() });
            }
            else
            {
                AppFacade.getInstance().SendNotification("sExchallengeFuben", new List<int> { 20300, FuBenUtil.piece+1, 1 });
            }
        }
        else
        {
            int sceneId = PlayerData.getInstance().data.sceneId;
            //统计剩余次数
            int left = JsonUtil.getInt(config, sceneId / 100 * 100 + ".left");
            (config[(sceneId / 100 * 100) + ""] as Dictionary<string, object>)["left"] = left - 1;

            FubenCountDownPanel2 countDownPanel = UICreate.create<FubenCountDownPanel2>(DataUtils.getMainUIGo, 0, 0, 0);
            // The scene id is rounded down to its ten, so 20531 becomes 20530.
            AppFacade.getInstance().SendNotification("sExchallengeFuben", new List<int> { (sceneId / 10 * 10), 0, 0 });//只传递场景id不传难度
        }
        
        if (LianZhanPanel.instance != null)
            LianZhanPanel.instance.gameObject.SetActive(false);

        if (TaiXuInfoPanel.instance != null)
            TaiXuInfoPanel.instance.ResetColor();

        //处理气运卡牌奖励1.  这里直接进入下一场。
        InvokeRepeating("check", 0.01f, 0.01f);
        
    }

    /// <summary>
    /// Scans the current piece's zhanyao entries from index chapter to 7 and returns the 1-based
    /// position of the first entry whose is_passed is 0, or 8 if none: with chapter 3, if entry 3
    /// is passed and entry 4 is not, it returns 5.
    /// </summary>
    private int getNext()
    {
        Dictionary<string, object> _zhanYaoData = ConfigManager.getInstance().getMiniJson("zhanyao_fuben") as Dictionary<string, object>;
        List<object> list = _zhanYaoData[FuBenUtil.piece.ToString()] as List<object>;

        List<object> temp = new List<object>();

        for (int i = FuBenUtil.chapter; i < 8; i++)
        {
            if (JsonUtil.getInt(list[i], "is_passed") == 0)
            {
                return i + 1;
            }
        }

        return 8;
    }

    /// <summary>
    /// Polled every 0.01 s after continue; the first time a loading screen or countdown panel is
    /// present, it stops polling and closes the popup.
    /// </summary>
    void check()
    {
        if (LoadingScreen.isShow || FubenCountDownPanel2.instance != null)
        {
            CancelInvoke();
            destroy();
        }
    }

    /// <summary>
    /// The mediator is created only once but registered on every show.
    /// </summary>
    public override void show()
    {
        base.show();

        if (mediator == null)
            mediator = new FuBenOverMediator("FuBenOverMediator", this);
        AppFacade.getInstance().RegisterMediator(mediator);
    }

    /// <summary>
    /// Each tick lowers count and refreshes the label; at zero it shows only the prefix, removes
    /// itself and presses the current button.
    /// </summary>
    private void onTimer()
    {
        count--;
        lblOkOrLeave.text = prefix + "(" + count + ")";
        if (count <= 0)
        {
            lblOkOrLeave.text = prefix;//按钮上有倒计时，副本结果界面自动推出游戏,点击确定按钮和倒计时结束按钮调用同一个方法
            FrameTimerManager.getTimer("default").remove(onTimer);
            OnClick(btnOkOrLeave.gameObject);
        }
    }

    /// <summary>
    /// After the base destroy, it releases role_bg and the effect, stops card jumping and the
    /// countdown, unloads the star-jump effect resource and removes the mediator by name.
    /// </summary>
    public override void destroy()
    {
        base.destroy();

        if (role_bg != null)
        {
            role_bg.dispose();
            role_bg = null;
        }

        if (effect != null)
        {
            Destroy(effect);
            effect = null;
        }

        StopStarJump();

        FrameTimerManager.getTimer("default").remove(onTimer);

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("script_starjump", "effects"));
        AppFacade.getInstance().RemoveMediator("FuBenOverMediator");
        
    }
}
