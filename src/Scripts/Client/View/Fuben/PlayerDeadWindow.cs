/*
 * Shows the death dialog with revive options, a countdown and an automatic revive when it runs
 * out. showWindow stores the revive type, builds the message parts and starts the per-second
 * countdown. OnStart builds the widgets, lays them out for the type and then re-applies any kill,
 * drop or revive data that arrived before the UI existed. Kill and drop data are static, so they
 * can be set before the window is built; destroy clears them together with the instance. From five
 * seconds after setup, check closes the window once the player is alive again.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using System;
public class PlayerDeadWindow3 : Window
{
    string str1 = "";
    string str2 = LanUtil.getValue("107463");
    string str3 = "";
    string descString = "";

    private bool isDelayed=false;
    /// <summary>
    /// Revive types chosen by showWindow (default 3). POINT revives by points; any other type shows
    /// the item icon and an item-based revive button.
    /// </summary>
    public const int POINT = 1;
    public const int TOOL = 2;
    public const int POINT_TOOL = 3;
    public const int SAFE = 6;
    public const int TopWarDead = 4;
    public const int BonfireDead = 5;
    /// <summary>
    /// Stays POINT until showWindow sets it.
    /// </summary>
    private int revialType = POINT;

    private ToolImage toolImg;
    private Button revialBtn;

    private UILabel lblType;
    private UILabel desLabel;
    private UILabel revialLabel;
    private UILabel lblSpend;
    private CheckBox box;

    public static PlayerDeadWindow3 instance;
    private Proto.Proto50400916 data;
    /// <summary>
    /// Static so the kill and drop packets can be stored before any instance exists; initUI reads
    /// them when it builds.
    /// </summary>
    public static Proto.Proto80401102 killedData;
    public static Proto.Proto80400232 dropData;

    /// <summary>
    /// Seconds shown in lblCount. Each tick shows the value and then decrements it; the label is
    /// blanked once it drops below zero.
    /// </summary>
    private int leftTime2 = 3;
    /// <summary>
    /// Joins str1 and str2 in the message: "," when a killer is named, a line break after the
    /// ThingProxy.light message.
    /// </summary>
    private string linkStr = "";

    private UILabel revialTips1;
    private UILabel revialTips2;

    private UILabel lblCount;

    private static bool selected = false;
    private Button safeBtn;

    private int time;

    protected override void OnStart()
    {
        initUI();
    }

    //初始化UI
    private void initUI()
    {
        er.depth = -2;
        setBGStyle("cellbg1");
        setSize(550, 311);
        btnClose.gameObject.SetActive(false);

        UICreate.createUISprite(content, "titleBg6", 290f, 16f, null, null).SetDimensions(315, 33);
        UICreate.creategroupSprite(content, "defaultBoard3", 275, -108, 504, 197, 1, 2, 32, 25, null).depth = -1;
        UICreate.creategroupSprite(content, "defaultBaseboard1", 275, -108 , 484, 172, 0, 2, 84, 46, null).depth = -1;

        UILabel lblBtnName = UICreate.createNormalLabel(content, LanUtil.getValue("107464"), 266, 28, 100, 30, 20);
        lblBtnName.fontSize = 24;

        toolImg = UICreate.create<ToolImage>(content, 87f, -116f);

        toolImg.Value = MoreUtil.PackVo("200000016");
        toolImg.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        toolImg.cellType = 12;
        toolImg.showItemCount = false;

        // The item icon and its count appear only for non-POINT types.
        toolImg.gameObject.SetActive(revialType != POINT);
        // The count is read once at build time and is not refreshed later in this class.
        UILabel countLabel = UICreate.createLabel(toolImg.gameObject, PackListUtil.getInstance().getDragInfoVO("200000016").counts + "", 0, 0, 100, 30, 20);
        countLabel.depth = 2;
        countLabel.pivot = UIWidget.Pivot.TopRight;
        countLabel.transform.localPosition = new Vector3(33, -22, 0);

        // The name "revialBtn" (and "safeBtn" below) is what onRevial switches on, so renaming
        // either button breaks the click routing.
        revialBtn = UICreate.createButton(gameObject, LanUtil.getValue("107424"), 289, -172, 288, 58, 22);
        revialBtn.onClick = onRevial;
        revialBtn.name = "revialBtn";

        lblSpend = UICreate.createLabel(content, string.Format(LanUtil.getValue("107441"), 1), 315, -158, 100, 30, 20);
        lblSpend.color = Color.white;
        lblSpend.fontSize = 19;
        lblSpend.name = "lblSpend";
        lblSpend.depth = 2;
        lblSpend.gameObject.SetActive(false);

        UILabel lbl = UICreate.createLabel(content, LanUtil.getValue("107442"), 21, -220, 100, 30, 20);
        lbl.color = new Color(27 / 255.0f, 36 / 255.0f, 27 / 255.0f);
        lbl.name = "lbl";

        desLabel = UICreate.createLabel(content, descString, 0, 0, 100, 30, 20);
        desLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
        desLabel.fontSize = 22;
        desLabel.name = "desLabel";
        desLabel.SetDimensions(478, 80);
        desLabel.alignment = NGUIText.Alignment.Center;
        desLabel.transform.localPosition = new Vector3(26, -44);
        desLabel.gameObject.SetActive(false);

        revialTips1 = UICreate.createLabel(content, LanUtil.getValue("107265"), 0, 0, 100, 30, 20);
        revialTips1.fontSize = 20;
        revialTips1.effectStyle = UILabel.Effect.None;
        revialTips1.pivot = UIWidget.Pivot.Center;
        revialTips1.name = "revialTips1";
        revialTips1.color = new Color(27 / 255.0f, 36 / 255.0f, 27 / 255.0f);
        revialTips1.transform.localPosition = new Vector3(400, -184);
        revialTips1.gameObject.SetActive(false);

        safeBtn = UICreate.createButton(gameObject, LanUtil.getValue("107267"), 388, -264, 288, 58, 22);
        safeBtn.onClick = onRevial;
        safeBtn.name = "safeBtn";
        safeBtn.gameObject.SetActive(false);

        revialTips2 = UICreate.createLabel(content, LanUtil.getValue("107266"), 0, 0, 100, 30, 20);
        revialTips2.fontSize = 20;
        revialTips2.pivot = UIWidget.Pivot.Center;
        revialTips2.effectStyle = UILabel.Effect.None;
        revialTips2.name = "revialTips2";
        revialTips2.color = new Color(27 / 255.0f, 36 / 255.0f, 27 / 255.0f);
        revialTips2.transform.localPosition = new Vector3(400, -244);
        revialTips2.gameObject.SetActive(false);

        revialLabel = UICreate.createLabel(content, "", 310, -69, 100, 30, 20);
        revialLabel.depth = 2;
        revialLabel.name = "revialLabel";

        lblCount = UICreate.createLabel(content, "", 395, -159, 100, 30, 20);
        lblCount.fontSize = 20;
        lblCount.color = Color.red;
        lblCount.effectStyle = UILabel.Effect.None;
        // The drop counter shows only when a drop packet is already stored; the BonfireDead branch
        // below also forces it on.
        lblCount.gameObject.SetActive(dropData != null);

        UILabel getMore = UICreate.createNormalLabel(content, LanUtil.getValue("107268"), 396, -208, 100, 30, 23);

        // Labels do not take clicks by themselves; the BoxCollider gives this label a hit area for
        // onOpen.
        BoxCollider d = getMore.gameObject.AddComponent<BoxCollider>();
        d.center = new Vector3(45, -10, 0);
        d.size = new Vector3(103, 30, 0);
        UIEventListener.Get(getMore.gameObject).onClick = onOpen;

        if (revialType == BonfireDead)
        {
            leftTime2 = 3;
            lblCount.gameObject.SetActive(true);
        }



        UILabel[] labelList = new UILabel[] { lbl, desLabel, revialLabel };
        foreach (UILabel item in labelList)
        {
            // The chained assignment also clears lblSpend's effect on each pass.
            item.effectStyle = lblSpend.effectStyle = UILabel.Effect.None;
        }
        // SetType runs here because it moves widgets that must already exist.
        SetType();

        if (revialType == POINT)
        {
            revialBtn.setText(LanUtil.getValue("107269"));
            lblSpend.text = "";
        }
        else
        {
            // If free revives remain, the caption shows their count; otherwise it shows the cost
            // format filled with 1.
            if(VipDataCenter.vipInfo.freeReliveTimes>0)
                revialBtn.setText(string.Format("免费原地复活x{0}", VipDataCenter.vipInfo.freeReliveTimes));
            else
                revialBtn.setText(string.Format(LanUtil.getValue("107270"), 1));
            lbl.gameObject.SetActive(true);
        }

        if (killedData != null)
        {
            str1 = String.Format(LanUtil.getValue("107271"), killedData.killer_name);
        }

        // Drop and revive data may arrive before the UI exists. Re-applying them here fills
        // widgets that were null at that time.
        if (dropData != null) setDropData(dropData);
        setData(data);

        Invoke("showLabel", 0.5f);
        // check starts after five seconds and then runs every second.
        InvokeRepeating("check", 5, 1);
    }

    private void showLabel()
    {
        desLabel.gameObject.SetActive(true);
    }

    void check()
    {
        if (!GlobalVar.player.isDead && GlobalVar.player.usData.hp > 0)
            destroy();
    }

    public void setDropData(Proto.Proto80400232 data)
    {
        dropData = data;
        // The drop counter restarts from the current countdown value.
        leftTime2 = time;
        if (lblCount != null)
            lblCount.gameObject.SetActive(true);
        // Only the first entry of item_list is shown, so the list must not be empty.
        ToolVO tool = MoreUtil.props(data.item_list[0].id + "");
        string name = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("item"), data.item_list[0].id + ".name");
        str2 = string.Format(LanUtil.getValue("107272"), ToolUtil.getItemNameWithColor(tool), data.item_list[0].amount);
        str3 = "";
        // Refreshes the message with the new drop text and makes sure the countdown is running.
        setCountDown(time);
    }

    public void setKilledData(Proto.Proto80401102 data)
    {
        killedData = data;
        str1 = string.Format(LanUtil.getValue("107271"), killedData.killer_name);
        // SetType touches the widgets, so it runs only once initUI has created the revive button.
        if(revialBtn!=null)
            SetType();
    }

    //设置数据
    public void setData(Proto.Proto50400916 data)
    {
        this.data = data;
        // A non-null revialLabel means initUI has run. Before that, only the data is stored and
        // initUI applies it through setData(data).
        if (revialLabel != null && data != null)
        {
            if (VipDataCenter.vipInfo.freeReliveTimes > 0)
                revialBtn.setText(string.Format("免费原地复活x{0}", VipDataCenter.vipInfo.freeReliveTimes));
            else
                revialBtn.setText(String.Format(LanUtil.getValue("107270"), data.item_num));
            
            revialBtn.gameObject.SetActive(data.relive_n>0);
            revialBtn.gameObject.SetActive(data.relive_n > 0);
            // The cost label needs revives left and must not be in the BeiJi dungeon.
            lblSpend.gameObject.SetActive(data.relive_n > 0 && !FuBenUtil.isBeiJiFuBen(0));
        }
    }    


    private void SetType()
    {
        // The safe-revive button appears when FuBenUtil.isKillPeople() is false and the type is
        // SAFE or TopWarDead, or when a killer is known.
        if (!FuBenUtil.isKillPeople() && (revialType == SAFE || revialType == TopWarDead || killedData != null))
        {
            leftTime2 = time;
            safeBtn.transform.localPosition = new Vector3(336, -210);
            revialBtn.transform.localPosition = new Vector3(336, -146);
            lblSpend.transform.localPosition = new Vector3 (245,-150);
            safeBtn.gameObject.SetActive(true);
        }
        else
        {
            desLabel.transform.localPosition = new Vector3(35, -60);
            revialBtn.transform.localPosition = new Vector3(289, -190);
            toolImg.transform.localPosition = new Vector3(87, -130);
            lblSpend.transform.localPosition = new Vector3(315, -149);
            lblCount.transform.localPosition = new Vector3(440, -140, 0);
            safeBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The message is str1 + linkStr + str2 + str3 with {0} filled by the seconds left. str1 takes
    /// the killer text first, then the ThingProxy.light text, then a default text.
    /// </summary>
    public void showWindow(int time = 15, int type = 3)
    {
        show();
        revialType = type;
        if (AIFuBenUtil.isAiFuBen(int.Parse(MapConfig.currSceneId)))
            str2 = LanUtil.getValue("107273");
        if (FuBenUtil.isBeiJiFuBen(0))
            str3 = LanUtil.getValue("107274");
        if (killedData != null)
        {
            str1 = string.Format(LanUtil.getValue("107271"), killedData.killer_name);
            linkStr = ",";
        }
        else if(ThingProxy.light)
        {
            str1 = LanUtil.getValue("107275");
            linkStr = "\n";
            // The light flag is consumed, so its message is shown for one death only.
            ThingProxy.light = false;
        }
        else
            str1 = LanUtil.getValue("107447");

        if(FuBenUtil.isShushan()) str2 = LanUtil.getValue("107276");
        if (AIFuBenUtil.isAiFuBen(int.Parse(MapConfig.currSceneId))) AppFacade.getInstance().SendNotification("sFubenReveiveInfo", 2);
        // Main panels are hidden with 2 here; destroy sends the same notification with 1.
        if (MapUtil.isBaseScene(0)) AppFacade.getInstance().SendNotification("hideAllMainPanel", 2);
        setCountDown(time);
        AudioManager.play("death_" + PlayerData.getInstance().data.career, false);
    }

    //原地复活
    private void onRevial(GameObject g)
    {
        // A null object means the countdown triggered the revive, so the choice follows revialType
        // alone.
        if (g != null)
        {
            switch (g.name)
            {
                case "revialBtn":
                    

                    if (revialType == POINT)
                    {
                        pointRevial();

                    }
                    else
                    {
                        toolRevial();
                    }
                    break;
                case "safeBtn":
                    pointRevial();
                    break;
            }
        }
        else
        {
            if (revialType == POINT)
                pointRevial();
            else
                toolRevial();
        }
    }
    //忍受并复活
    private void pointRevial()
    {
        Hashtable hash = new Hashtable();

        // reliveType is 4 in Xianzhong, 2 in BeiJi and 1 elsewhere; no item is sent.
        if (FuBenUtil.isXianzhong()) hash.Add("reliveType", 4);
        else if (FuBenUtil.isBeiJiFuBen(0)) hash.Add("reliveType", 2);
        else hash.Add("reliveType", 1);
        hash.Add("itemId", 0);

        PlayerConnect.sPlayerRevive(hash);
    }

    //用道具复活
    private void toolRevial()
    {
        // With no item 200000016 left and no free revives, the player must buy first.
        if (PackListUtil.getInstance().getDragInfoVO("200000016").counts == 0 && VipDataCenter.vipInfo.freeReliveTimes<=0)
        {
            bool i=true;
            // The buy prompt is skipped only when tipsDic2 holds true under "bubenReveive". In
            // that case buyAndUse runs at once.
            if (!NoMoreTipsWindow.tipsDic2.TryGetValue("bubenReveive", out i) || !i)
            {
                NoMoreTipsWindow.boxShow = true;
                // The cost shown is max(1, item_num) × 10; for example item_num 3 gives 30, and
                // with no revive data it gives 10.
                NoMoreTipsWindow.showPopup("bubenReveive", String.Format(LanUtil.getValue("107450"), Math.Max(1, data == null ? 1 : data.item_num) * 10), buyAndUse, null, LanUtil.getValue("101300"), LanUtil.getValue("107427"));
            }
            else
            {
                buyAndUse();
            }
        }
        else
        {
            Hashtable hash = new Hashtable();

            hash.Add("reliveType", 2);
            hash.Add("itemId", 200000016);

            PlayerConnect.sPlayerRevive(hash);
            // The free-revive count is decremented on every item revive request sent from here.
            VipDataCenter.vipInfo.freeReliveTimes--;
        }

    }

    private void buyAndUse()
    {
        AppFacade.getInstance().SendNotification("sFubenBuyUse", 2);
    }

    private void setCountDown(int sec)
    {
        time = sec;
        // The text is only rewritten while time is positive; countDown keeps it updated
        // afterwards.
        if (time > 0)
        {
            setText(String.Format(str1 + linkStr + str2 + str3, time));
        }
        // The IsInvoking guard stops repeated calls, such as setDropData, from starting a second
        // countdown.
        if ( time > 0 && !IsInvoking("countDown"))
        {
            InvokeRepeating("countDown", 1.0f, 1.0f);
        }
    }
    //定时调用
    private void countDown()
    {
        // time is checked before it is decremented, so a 15-second countdown ticks to 0 at 15 s
        // and acts at 16 s.
        if (time <= 0)
        {
            // CancelInvoke() with no argument stops every pending invoke on this component,
            // including check and showLabel.
            CancelInvoke();
            // In an AI dungeon the player leaves the dungeon instead of reviving.
            if (AIFuBenUtil.isAiFuBen(int.Parse(MapConfig.currSceneId)))
            {
                AppFacade.getInstance().SendNotification("sFubenExit");
                
            }
            else if (revialType == TOOL)
                onRevial(null);
            else
                pointRevial();
        }
        else
        {
            time--;
        }

        if (lblCount != null && leftTime2 >= 0)
        {
            // This shows leftTime2 and then decrements it: 3, 2, 1, 0, and the label is cleared
            // once it reaches -1.
            lblCount.text = string.Format(LanUtil.getValue("107465"), leftTime2--);
            if (leftTime2 < 0) lblCount.text = "";
        }
        setText(String.Format(str1 + linkStr + str2 + str3, time));


    }



    public void setText(string str)
    {
        // Text set before initUI is cached in descString, which initUI uses to create desLabel.
        if (desLabel != null)
            desLabel.text = str;
        else
            descString = str;
    }

    public override void destroy()
    {
        // Restores the main panels that showWindow hid in base scenes.
        if(MapUtil.isBaseScene(0)) AppFacade.getInstance().SendNotification("hideAllMainPanel", 1);
        instance = null;
        killedData = null;
        dropData = null;

        base.destroy();
    }

    private void onOpen(GameObject g)
    {
        // The tab index is set before the notification, so SettingWindow can read it when it
        // opens.
        SettingWindow.tabIndex = 1;
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow"));
    }

    public static PlayerDeadWindow3 getInstance()
    {
        // After destroy clears instance, the next call builds a new GameObject and window.
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<PlayerDeadWindow3>();
            go.name = "PlayerDeadWindow";
        }
        return instance;
    }

}
