/*
 * Builds and drives a slide-in side panel for one talisman's progress. With isUpgrade set it shows
 * rank progress; otherwise it shows quality progress plus a skill description. It shows the
 * current attribute values with the gain of the next level, an experience bar, a row of level
 * stars, and the material and copper cost. isUpgrade must be set before OnStart, since OnStart
 * lays out the widgets by it and setData reads the rank or quality config section by it. setData
 * uses the widgets built in OnStart, so OnStart must have run first. The action button sends
 * sUpgradeTalisman or sSoulTalisman with the talisman id and an auto-use flag, asking for
 * confirmation first when gold would be spent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AssemblyCSharp;

public class TalismanPromotePanel : BasePanel
{
    private GameObject content;

    private UIPanel panel;

    private BoxCollider bc;

    private UIEventListener listener;

    private UIAtlasSimpleBg bg;
    private UISprite proTitleBg;
    private UILabel proTitleLabel;
    private UILabel currProLb;
    private List<UISprite> arrowList;
    private UILabel nextProLb;

    private UISprite skillTitleBg;
    private UILabel skillTitleLabel;
    private UILabel skillDes;


    private ProgressBar expBar;

    private List<UISprite> starList;

    private UILabel materialLabel;
    private MoneyLabel moneyLabel;
    private UILabel topLvlLabel;
    private Button handleBtn;
    private CheckBox autoUseBox;
    private MoneyLabel goldLabel;

    /// <summary>
    /// ShowPanel(false) sets this object active again, so it must be assigned before the panel is
    /// hidden.
    /// </summary>
    public GameObject proObj; // 进阶或者强化面版

    /// <summary>
    /// The talisman last passed to setData; sendHandleMsg reads its id and its current star from
    /// here.
    /// </summary>
    private TalismanVo data;
    /// <summary>
    /// The rankInfo or qualityInfo section of this talisman's config, chosen in setData by
    /// isUpgrade; it supplies pro, material, copper and maxValue.
    /// </summary>
    private Dictionary<string, object> config;

    /// <summary>
    /// True selects rank mode and false selects quality mode, for the layout, the config section
    /// and the notification sent.
    /// </summary>
    public bool isUpgrade;

    /// <summary>
    /// Gold needed for missing material plus missing copper at the current level, recomputed by
    /// UpdateMaterial; a positive value makes OnHandleClick ask for confirmation.
    /// </summary>
    private int costGold;
    /// <summary>
    /// Current rank or quality level; it also indexes the pro, material and copper arrays in
    /// config.
    /// </summary>
    private int level;
    private int expValue;

    /// <summary>
    /// The single live star effect instance; each load replaces it, and DestroyStar or dispose
    /// removes it.
    /// </summary>
    private GameObject starEffect;

    private UILabel lblTip;

    protected override void OnStart()
    {
        base.OnStart();
        gameObject.name = "TalismanPromotePanel";
        // All widgets hang off this child, which carries its own UIPanel at a fresh popup depth.
        content = UICreate.createGameObject(gameObject);
        content.name = "content";

        panel = content.AddComponent<UIPanel>();
        panel.depth = PopupUtil.getNewDepth();

        // The collider covers a wide area beside the panel and stays disabled until
        // ShowPanel(true); a click on it hides the panel through HidePanel.
        bc = content.AddComponent<BoxCollider>();
        bc.center = new Vector3(-585.0f, -260.0f);
        bc.size = new Vector3(900, MainWinUtil.fullScreenHeight);
        bc.enabled = false;

        listener = content.AddComponent<UIEventListener>();
        listener.onClick = HidePanel;

        bg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("talisman", "rightBg"), -14, -285, 293, 450);
        bg.depth = 0;

        proTitleBg = UICreate.createUISprite(content, "defaultBaseboard5");
        proTitleBg.transform.localPosition = new Vector3(-14.0f, -90.0f, 0);
        proTitleBg.SetDimensions(283, 27);
        proTitleBg.depth = 1;
        proTitleBg.name = "proTitleBg";

        proTitleLabel = UICreate.createLabel(content, LanUtil.getValue("108402"), 0, 0, 100, 30, 20);
        proTitleLabel.pivot = UIWidget.Pivot.Center;
        proTitleLabel.name = "proTitleLabel";
        proTitleLabel.fontSize = 22;
        proTitleLabel.effectStyle = UILabel.Effect.Outline;
        proTitleLabel.effectColor = new Color32(71, 49, 67, 255);
        proTitleLabel.color = new Color32(60, 253, 255, 255);
        proTitleLabel.transform.localPosition = new Vector3(-14.0f, -90.0f);
        proTitleLabel.depth = 2;

        currProLb = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        currProLb.name = "currProLb";
        currProLb.spacingY = 2;
        currProLb.pivot = UIWidget.Pivot.TopLeft;
        currProLb.effectStyle = UILabel.Effect.None;
        currProLb.transform.localPosition = new Vector3(-152, -110, 0);
        currProLb.depth = 1;

        lblTip = UICreate.createLabel(content, "长按按钮可连续点击", -84, -495, 100, 30, 20);
        lblTip.effectStyle = UILabel.Effect.None;

        // Five arrows, one per attribute row and 22 units apart; setData indexes them by attribute
        // position and shows only rows that have a next-level value.
        arrowList = new List<UISprite>();
        for (int i = 0; i < 5; i++)
        {
            UISprite arrow = UICreate.createUISprite(content, "up_arrow");
            arrow.transform.localPosition = new Vector3(35.0f, -117 - (i * 22.0f), 0); ;
            arrow.SetDimensions(20, 22);
            arrow.depth = 3;
            arrow.name = "arrow_" + (i + 1);
            arrowList.Add(arrow);
        }

        nextProLb = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        nextProLb.name = "nextProLb";
        nextProLb.spacingY = 2;
        nextProLb.pivot = UIWidget.Pivot.TopLeft;
        nextProLb.effectStyle = UILabel.Effect.None;
        nextProLb.transform.localPosition = new Vector3(45, -110, 0);
        nextProLb.depth = 1;

        skillTitleBg = UICreate.createUISprite(content, "defaultBaseboard5");
        skillTitleBg.transform.localPosition = new Vector3(-14.0f, -195.0f, 0);
        skillTitleBg.SetDimensions(283, 27);
        skillTitleBg.depth = 1;
        skillTitleBg.name = "skillTitleBg";

        skillTitleLabel = UICreate.createLabel(content, LanUtil.getValue("108403"), 0, 0, 100, 30, 20);
        skillTitleLabel.pivot = UIWidget.Pivot.Center;
        skillTitleLabel.name = "skillTitle";
        skillTitleLabel.fontSize = 22;
        skillTitleLabel.effectStyle = UILabel.Effect.Outline;
        skillTitleLabel.effectColor = new Color32(71, 49, 67, 255);
        skillTitleLabel.color = new Color32(60, 253, 255, 255);
        skillTitleLabel.transform.localPosition = new Vector3(-14.0f, -195.0f);
        skillTitleLabel.depth = 2;


        skillDes = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        skillDes.pivot = UIWidget.Pivot.TopLeft;
        skillDes.transform.localPosition = new Vector3(-115.0f, -214, 0);
        skillDes.name = "skillDes";
        skillDes.effectStyle = UILabel.Effect.None;
        skillDes.overflowMethod = UILabel.Overflow.ShrinkContent;
        skillDes.SetDimensions(235, 84);
        skillDes.depth = 1;

        expBar = UICreate.createProgressBar(content);
        expBar.name = "expBar";
        expBar.setSize(200, 35);
        expBar.setLocation(-120.0f, -310.0f);
        expBar.styleName = "ProgressBar_upgrade";
        expBar.showLeftRight = 1;
        expBar.setDepth(2);

        // Ten stars 27 units apart, one per level within a group of ten, since setData lights them
        // by level % 10.
        starList = new List<UISprite>();
        for (var i = 0; i < 10; i++)
        {
            UISprite star = UICreate.createUISprite(content, "equipStar0");
            star.transform.localPosition = new Vector3((-135.0f + (i * 27)), -340.0f, 0);
            star.SetDimensions(28, 28);
            star.depth = 3;
            star.name = "star" + i;
            starList.Add(star);
        }

        materialLabel = UICreate.createLabel(content, "label", 0, 0, 100, 30, 20);
        materialLabel.name = "materialText";
        materialLabel.effectStyle = UILabel.Effect.None;
        materialLabel.transform.localPosition = new Vector3(-110, -370, 0);

        
        moneyLabel = UICreate.createMoneyLabel(content, 0, -95, -395, -0.01f);
        moneyLabel.setLabelEffct(UILabel.Effect.None);
        moneyLabel.setDepth(1);

        // isCanContinueClick lets a held press repeat the click; OnHandleClick stops the repeat
        // whenever it does not send straight away.
        handleBtn = UICreate.createButton(content, LanUtil.getValue("108406"), -14,  -435, 125, 54, 22);
        handleBtn.name = "handleBtn";
        handleBtn.setDepth(2);
        handleBtn.onClick = OnHandleClick;
        handleBtn.isCanContinueClick = true;

        topLvlLabel = UICreate.createLabel(content, LanUtil.getValue("108415"), -60, -400, 100, 30, 20);
        topLvlLabel.name = "topLvlLabel";
        topLvlLabel.depth = 1;
        topLvlLabel.fontSize = 22;
        topLvlLabel.color = Color.red;
        topLvlLabel.gameObject.SetActive(false);

        autoUseBox = UICreate.createCheckBox(content, LanUtil.getValue("100575"), -100, -472);
        autoUseBox.name = "autoUseBox";
        autoUseBox.onStateChange = onBoxChange;
        autoUseBox.setLabelColor(Color.white);

        goldLabel = UICreate.createMoneyLabel(content, 3, -65.0f, -498.0f, -0.01f);
        goldLabel.name = "goldLabel";
        goldLabel.gameObject.SetActive(false);
        goldLabel.setDepth(1);

        // Rank mode has no skill section, so it hides those widgets and moves the attribute rows,
        // bar, stars and costs up into the freed space; quality mode only changes the button text.
        if (isUpgrade)
        {
            skillTitleBg.gameObject.SetActive(false);
            skillTitleLabel.gameObject.SetActive(false);
            skillDes.gameObject.SetActive(false);
            currProLb.transform.localPosition = new Vector3(-152, -110, 0);
            currProLb.spacingY = 5;

            nextProLb.transform.localPosition = new Vector3(45, -110, 0);
            nextProLb.spacingY = 5;


            for (int i = 0; i < arrowList.Count; i++)
            {
                arrowList[i].transform.localPosition = new Vector3(35.0f, -117 - (i * 25.0f), 0);
            }
            expBar.setLocation(-115.0f, -270.0f);
            for (int i = 0; i < starList.Count; i++)
            {
                starList[i].transform.localPosition = new Vector3((-135.0f + (i * 27)), -315.0f, 0);
            }
            materialLabel.transform.localPosition = new Vector3(-110, -350, 0);
            moneyLabel.transform.localPosition = new Vector3(-95, -380, 0);
        }
        else
        {
            handleBtn.setText(LanUtil.getValue("108401"));
        }
    }

    // 关闭
    private void HidePanel(GameObject go)
    {
        ShowPanel(false);
    }


    /// <summary>
    /// Set when the confirmation popup opens, so the message sent on confirming carries autoUse
    /// true even with the box unchecked.
    /// </summary>
    bool isClickNoMore = false;


    private void onBoxChange(bool state)
    {
        // Stores the checkbox state under the talismanUpgrade key that OnHandleClick reads, and
        // swaps the hold tip for the gold cost while auto-use is on.
        NoMoreTipsWindow.tipsDic2["talismanUpgrade"] = autoUseBox.Selected;
        goldLabel.gameObject.SetActive(autoUseBox.Selected);

        lblTip.gameObject.SetActive(!autoUseBox.Selected);
    }

    private void OnHandleClick(GameObject go)
    {
        var isEmptyHandle = false;
        // Without auto-use and with gold to spend, the request goes through a confirmation popup
        // whose confirm callback is sendHandleMsg; otherwise it is sent at once and the held-click
        // repeat may go on.
        if (!autoUseBox.Selected && costGold > 0)
        {
            bool isTip = true;
            // The popup opens only when the talismanUpgrade key is absent or false; when it is
            // true, nothing is sent on this click.
            if (NoMoreTipsWindow.tipsDic2.TryGetValue("talismanUpgrade", out isTip) == false || isTip == false)
            {
                isClickNoMore = true;
                NoMoreTipsWindow.boxShow = false;
                NoMoreTipsWindow.showPopup("talismanUpgrade",
                    string.Format(LanUtil.getValue("100521"), costGold,
                    MoneyConfig.MONEY_TYPE_ARR[3]),
                    sendHandleMsg,
                    null,
                    LanUtil.getValue("100522"), LanUtil.getValue(105494));
            }
        }
        else
        {
            isClickNoMore = false;
            sendHandleMsg();
            isEmptyHandle = true;
        }
        // Any click that did not send directly ends the held-click repeat, so holding the button
        // does not reopen the popup on every repeat.
        if (!isEmptyHandle) handleBtn.StopContinueClick();
    }

    private void sendHandleMsg()
    {
        // The Hashtable body carries the talisman id and the autoUse flag, which is true when the
        // box is checked or the request was confirmed through the popup.
        var list = new Hashtable();
        list["id"] = data.id;
        list["autoUse"] = isUpgrade ? (autoUseBox.Selected || isClickNoMore) : (autoUseBox.Selected || isClickNoMore);

        if (isUpgrade)
        {
            // The star before the request is saved so the next setData can tell whether it changed
            // and play the star effect.
            TalismanData.lastRankStar = data.rankStar;
            AppFacade.getInstance().SendNotification("sUpgradeTalisman", list);
        }
        else
        {
            TalismanData.lastQualityStar = data.qualityStar;
            AppFacade.getInstance().SendNotification("sSoulTalisman", list);
        }
    }

    /// <summary>
    /// Refreshes every widget for the given talisman, and obj must be a TalismanVo. When dragList
    /// is given, it is searched for the cell showing this talisman so the star effect can fly to
    /// it.
    /// </summary>
    public void setData(object obj, DragList dragList = null)
    {
        data = obj as TalismanVo;
        int maxLevel = 0;
        if (isUpgrade)
        {
            config = JsonUtil.getMiniObject(TalismanData.getConfig(), data.id + ".rankInfo") as Dictionary<string, object>;
            level = data.rankLvl;
            expValue = data.rankValue;

            // A stored star above 0 that differs from the current star means the last request
            // changed it. The effect bundle is then loaded, with LoadEffectComplete as its
            // callback, and the matching list cell is kept in cellObj. After ShowPanel(false) the
            // stored value is -1, so no effect plays.
            if (TalismanData.lastRankStar > 0 && TalismanData.lastRankStar != data.rankStar)
            {
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_starMove", "effects/talismanEffect"), LoadEffectComplete, null, null, null, 2);

                if (dragList != null)
                {
                    for (int i = 0; i < dragList.getTileList.cellList.Count; i++)
                    {
                        if ((dragList.getTileList.cellList[i].data as TalismanVo).id == data.id)
                        {
                            cellObj = dragList.getTileList.cellList[i].gameObject;
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            config = JsonUtil.getMiniObject(TalismanData.getConfig(), data.id + ".qualityInfo") as Dictionary<string, object>;
            level = data.qualityLvl;
            expValue = data.qualityValue;

            if (TalismanData.lastQualityStar > 0 && TalismanData.lastQualityStar != data.qualityStar)
            {
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_starMove", "effects/talismanEffect"), LoadEffectComplete, null, null, null, 2);

                if (dragList != null)
                {
                    for (int i = 0; i < dragList.getTileList.cellList.Count; i++)
                    {
                        if ((dragList.getTileList.cellList[i].data as TalismanVo).id == data.id)
                        {
                            cellObj = dragList.getTileList.cellList[i].gameObject;
                            break;
                        }
                    }
                }
            }
        }


        currProLb.text = "";
        nextProLb.text = "";

        // 获取护符属性
        Dictionary<string, object> pro = JsonUtil.getMiniObject(config, "pro") as Dictionary<string, object>;
        // maxLevel is the length of the first attribute's value list minus one, and it is used as
        // the maximum for all attributes. For example, 21 values give levels 0 to 20 and a
        // maxLevel of 20.
        maxLevel = (JsonUtil.getMiniObject(pro, pro.Keys.ToArray()[0]) as List<object>).Count - 1;

        // Arrows are hidden first so that only rows filled below get one.
        for (int i = 0; i < arrowList.Count; i++)
        {
            arrowList[i].gameObject.SetActive(false);
        }

        // Each attribute adds one line to the current column as name: +value at this level. The
        // next column and its arrow are filled only for an activated talisman (activityState 1)
        // below maxLevel, showing the difference: 120 now and 150 next shows +30.
        for (int i = 0; i < pro.Count; i++)
        {
            var currValue = JsonUtil.getInt(pro, pro.Keys.ToArray()[i] + "." + level);

            // label显示格式：x：+a
            currProLb.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName(pro.Keys.ToArray()[i].ToString()) + "：", "00ff00") + LanUtil.StringProfile("+", currValue.ToString()) + "\n";

            if (data.activityState == 1)
            {
                if (level < maxLevel)
                {
                    var nextValue = JsonUtil.getInt(pro, pro.Keys.ToArray()[i] + "." + (level + 1));
                    arrowList[i].gameObject.SetActive(true);
                    nextProLb.text += HtmlUtil.Color(LanUtil.StringProfile("+", (nextValue - currValue).ToString()) + "\n", "00ff00");
                }
            }

        }

        // 设置技能说明
        if (!isUpgrade)
        {
            string skillDesString = JsonUtil.getString(TalismanData.SkillConfig(), data.skillId + ".reMark");
            int percent = 0;
            int value = 0;

            // Below max, the text gets a prefix and is filled from the skill's detail entry at
            // skillLvl. At max, it uses the entry at skillLvl - 1 with no prefix. Percent and
            // value are shown as absolute numbers in green.
            if (level < maxLevel)
            {
                percent = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + data.skillLvl + ".effect.0.percent"));
                value = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + data.skillLvl + ".effect.0.value"));

                skillDes.text = LanUtil.getValue("108416") + string.Format(skillDesString,
                            "[00FF00]" + percent + "%[-]",
                            "[00FF00]" + value + "[-]");
            }
            else
            {
                percent = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + (data.skillLvl - 1) + ".effect.0.percent"));
                value = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + (data.skillLvl - 1) + ".effect.0.value"));

                skillDes.text = string.Format(skillDesString,
                            "[00FF00]" + percent + "%[-]",
                            "[00FF00]" + value + "[-]");
            }
        }

        // 设置经验
        if (level >= maxLevel)
        {
            // At max level the bar is drawn full, with its value set to maxValue.
            expValue = JsonUtil.getInt(config, "maxValue");
        }
        expBar.setValue(expValue);
        expBar.setText(expValue + "/" + JsonUtil.getInt(config, "maxValue"));
        expBar.setMax(JsonUtil.getInt(config, "maxValue"));


        // 设置阶级与升级星星
        int star = (level % 10);
        // Below max, the first level % 10 stars are lit, so level 23 lights 3 of 10; at max, all
        // ten are lit.
        for (int i = 0; i < starList.Count; i++)
        {
            if (level < maxLevel)
            {
                if (i < star)
                    starList[i].spriteName = "equipStar1";
                else
                    starList[i].spriteName = "equipStar0";
            }
            else
            {
                starList[i].spriteName = "equipStar1";
            }
        }

        // 设置进阶操作标签
        if (level < maxLevel)
        {
            // Below max, the button, costs and checkbox show and the cost is recomputed. At max
            // they hide, the top-level label shows, and the current column moves right since no
            // next column sits beside it.
            handleBtn.gameObject.SetActive(true);
            topLvlLabel.gameObject.SetActive(false);

            if (isUpgrade)
                currProLb.transform.localPosition = new Vector3(-152, -110, 0);
            else
                currProLb.transform.localPosition = new Vector3(-152, -110, 0);

            materialLabel.gameObject.SetActive(true);
            moneyLabel.gameObject.SetActive(true);
            autoUseBox.gameObject.SetActive(true);
            UpdateMaterial();
        }
        else
        {
            handleBtn.gameObject.SetActive(false);
            topLvlLabel.gameObject.SetActive(true);
            if (isUpgrade)
                currProLb.transform.localPosition = new Vector3(-82, -110, 0);
            else
                currProLb.transform.localPosition = new Vector3(-82, -110, 0);

            materialLabel.gameObject.SetActive(false);
            moneyLabel.gameObject.SetActive(false);
            autoUseBox.gameObject.SetActive(false);
            goldLabel.gameObject.SetActive(false);
        }
    }

    private GameObject cellObj = null;
    /// <summary>
    /// Runs when the star effect bundle has loaded. It replaces any previous effect and places the
    /// new one on the star just lit. If a list cell was found, it then moves the effect toward that
    /// cell and destroys it shortly after.
    /// </summary>
    private void LoadEffectComplete(LoadParam param)
    {
        if (starEffect != null)
        {
            UnityEngine.Object.Destroy(starEffect.gameObject);
            starEffect = null;
        }

        // level % 10 - 1 is the last lit star, and a multiple of ten maps to the tenth star: level
        // 20 gives -1, which becomes 9.
        int index = (level % 10) - 1;
        if (index < 0) index = 9;

        starEffect = GameObject.Instantiate(param.assetbundle.Load("GUI_starMove", typeof(GameObject))) as GameObject;
        starEffect.transform.parent = content.transform;
        starEffect.transform.localScale = Vector3.one;
        starEffect.transform.localPosition = new Vector3(starList[index].transform.localPosition.x, starList[index].transform.localPosition.y, starList[index].transform.localPosition.z);
        EffectUitl.resetShader(starEffect.transform);

        // The bundle is released once the instance has been created from it.
        LoadManager.getInstance().removeResource(param.url);

        if (cellObj == null) return;

        // Reparenting to the cell makes the MoveTo target local to that cell; DestroyStar runs 0.2
        // s after the move ends.
        starEffect.transform.parent = cellObj.transform;
        iTween.MoveTo(starEffect.gameObject, iTween.Hash("position", new Vector3(175, 0, 0), "time", MainWinUtil.flashShowTime, "islocal", true));
        Invoke("DestroyStar", MainWinUtil.flashShowTime + 0.2f);
    }

    private void DestroyStar()
    {
        // CancelInvoke drops any other pending DestroyStar call before the effect is removed.
        CancelInvoke("DestroyStar");

        if (starEffect != null)
        {
            UnityEngine.Object.Destroy(starEffect.gameObject);
            starEffect = null;
        }
    }

    /// <summary>
    /// Reads the material id, the material count and the copper cost for the current level from
    /// config, and fills the labels. It sums into costGold the gold needed to buy the missing
    /// material and the missing copper.
    /// </summary>
    public void UpdateMaterial()
    {
        costGold = 0;
        var matId = JsonUtil.getInt(config, "material." + level + ".0").ToString();
        var matCnt = JsonUtil.getInt(config, "material." + level + ".1");
        // Missing material costs its bag gold price per missing piece: 5 needed, 2 held and a
        // price of 10 add 30 gold.
        if (!ToolUtil.isEnoughMaterial(matId, matCnt))
        {
            var lackCnt = matCnt - PackListUtil.getInstance().getVoInBag(matId).counts; ;
            costGold += PackListUtil.getInstance().getVoInBag(matId).goldPrice * lackCnt;
        }
        materialLabel.name = matId;
        materialLabel.text = LanUtil.getValue(100505) + ToolUtil.makeMaterialString(
            matId, matCnt, materialLabel);

        // The gold for any copper shortfall at this level is added on top of the material gold.
        costGold += PackListUtil.GetLackCopperGold(JsonUtil.getInt(config, "copper." + level));

        moneyLabel.setText(MoneyConfig.makeMoneyString(JsonUtil.getInt(config, "copper." + level), 4));
        goldLabel.setText(MoneyConfig.makeMoneyString(costGold, 3));
    }


    /// <summary>
    /// Slides the panel in to x 830 or out to x 1275 over flashShowTime. Hiding also disables the
    /// collider, reactivates proObj, and resets both stored stars to -1 so the next setData plays
    /// no star effect. SwithOutEnd deactivates the panel once the slide-out ends.
    /// </summary>
    public void ShowPanel(bool show)
    {
        if (show)
        {
            gameObject.SetActive(true);
            bc.enabled = true;
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(830, 0.0f, -100.0f), "time", MainWinUtil.flashShowTime, "islocal", true));
        }
        else
        {
            bc.enabled = false;

            proObj.gameObject.SetActive(true);

            TalismanData.lastRankStar = -1;
            TalismanData.lastQualityStar = -1;

            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1275, 0.0f, -100.0f), "time", MainWinUtil.flashShowTime, "islocal", true, "oncomplete", "SwithOutEnd"));

        }
    }



    private void SwithOutEnd()
    {
        if (gameObject == null)
        {
            return;
        }
        // Called by iTween at the end of the slide-out; it stops the tween, hides the panel and
        // unchecks auto-use.
        iTween.Stop(gameObject);
        gameObject.SetActive(false);
        autoUseBox.Selected = false;
    }

    public override void dispose()
    {
        base.dispose();

        // Besides the base cleanup, this destroys the star effect and cleans the background atlas.
        if (starEffect != null)
        {
            UnityEngine.Object.Destroy(starEffect.gameObject);
            starEffect = null;
        }
        
        if (bg)
        {
            bg.Clean();
            bg = null;
        }
    }
}
