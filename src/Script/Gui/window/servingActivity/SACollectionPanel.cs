/*
 * Displays one collection-style activity entry: the required items with owned/needed counts, the
 * reward items, a claim-or-go button, the activity text and a remark. setData stores the entry as
 * the shared current activity, loads its config, rebuilds the item images and refreshes the
 * labels. OnStart creates the fixed widgets and then runs refreshLabelText, which setData also
 * triggers but which does nothing until the widgets exist. Clicking the button either sends a
 * claim notification and refreshes shortly after, or opens a menu window named by the config's
 * link.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class SACollectionPanel : BasePanel {

    private int type;
    private string activityInfo;
    /// <summary>
    /// Entry passed to setData; every read in this panel goes through reward_info[0] for reward
    /// state.
    /// </summary>
    private PActTypeItem data;
    private UILabel lblActivityInfo;//标签
    private UILabel lblRewardTimes;
    private UIAtlasSimpleBg bg;
    private UIAtlasSimpleBg activityInfoBg;
    private Button btnOperate;//操作按钮
    private Dictionary<string, object> config;
    private UILabel lblRemark;
    private UISprite frame;

	protected override void OnStart () {
        lblActivityInfo = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30, 20);
        lblActivityInfo.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblActivityInfo.SetDimensions(714, 95);
        lblActivityInfo.name = "lblActivityInfo";
        lblActivityInfo.effectStyle = UILabel.Effect.None;
        lblActivityInfo.depth = 3;
        lblActivityInfo.pivot = UIWidget.Pivot.TopLeft;
        lblActivityInfo.spacingY = 10;
        lblActivityInfo.transform.localPosition = new Vector3(223, -71);

        lblRewardTimes = UICreate.createLabel(gameObject, "", 679, -475, 100, 30, 20);
        lblRewardTimes.effectStyle = UILabel.Effect.None;
        lblRewardTimes.name = "lblRewardTimes";
        lblRewardTimes.depth = 3;
        lblRewardTimes.color = new Color32((byte)90, (byte)70, (byte)70, (byte)255);

        lblRemark = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30, 20);
        lblRemark.fontSize = 18;
        lblRemark.pivot = UIWidget.Pivot.Right;
        lblRemark.effectStyle = UILabel.Effect.None;
        lblRemark.name = "lblRemark";
        lblRemark.depth = 2;
        lblRemark.transform.localPosition = new Vector3(935, -157);

        btnOperate = UICreate.createButton(gameObject,"",595,-457,125,54,22);
        btnOperate.setSize(155, 58);
        btnOperate.setDepth(2);
        btnOperate.styleName = "Button_yellow";//改变button的图片
        btnOperate.onClick = onBtnClick;

        bg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("servingActivity", "bb1", "uiatlas"), 595, -344, 740, 325);
        bg.depth = 1;
        activityInfoBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("servingActivity", "bb3", "uiatlas"), 580, -110, 758, 127);
        activityInfoBg.depth = 2;

        frame = UICreate.createUISprite(gameObject,"defaultBaseboard6",595,-244);
        frame.depth = 2;

        UISprite sp = UICreate.createUISprite(gameObject,"rightArrow",595, -328);
        sp.transform.localEulerAngles = new Vector3(0, 180, -90);
        sp.transform.localScale = new Vector3(0.8f, 1f, 1f);
        sp.SetDimensions(45,50);
        sp.depth = 2;

        isCreate = true;
        refreshLabelText();
	}

    /// <summary>
    /// Set only at the end of OnStart; refreshLabelText returns early until then, because setData
    /// can arrive before the labels and button exist.
    /// </summary>
    private bool isCreate = false;

    private void onBtnClick(GameObject go)
    {
        // For first_type 1032 the claim is blocked, with an alert, once sub_value reaches
        // reward_info[0].times or while arrive is still zero.
        if (data.first_type == 1032 ) 
        {
            if(data.sub_value>=data.reward_info[0].times)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(108214));
                return;
            }
            
            if(data.reward_info[0].arrive == 0)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(108213));
                return;
            }
        }

        // draw_flag 0 sends the claim; the label refresh is deferred 0.2 s through Invoke so it
        // runs on a later frame instead of straight after the notification.
        if (data.reward_info[0].draw_flag == 0)
        {
            Hashtable ht = new Hashtable();
            ht["act_index"] = ServingActivityUtil.currActivityData.act_index;
            ht["reward_index"] = data.reward_info[0].index;
            ht["reward_count"] = data.reward_info[0].reward_set.Count;
            AppFacade.getInstance().SendNotification("sGetActivityAward", ht);
            
            Invoke("refreshLabelText", 0.2f);
        }
        else if (data.reward_info[0].draw_flag == 2 || ServingActivityUtil.isRepeated())
        {
            string link = config["link"] as string;
            if (config["link"] as string == "consume")
            {
                // For the "consume" link the target is chosen by the parity of the current time in
                // milliseconds, e.g. 12345 ms gives "Mall"; a chosen "Treasure" falls back to
                // "Mall" when that function is not open.
                link = (int)(Time.time * 1000) % 2 == 0 ? "Treasure" : "Mall";
                if (link == "Treasure" && !MainWinUtil.IsOpenedFunction(link, false))
                    link = "Mall";
            }
            if (!string.IsNullOrEmpty(link) && (MainWinUtil.IsOpenedFunction(link, true) || link == "PayWindow"))
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(link, 0, 0));
        }
    }

    /// <summary>
    /// Item images and their count labels built by createImage; the labels are children of the
    /// images, so destroying an image also removes its label.
    /// </summary>
    private List<ToolImage> imageList = new List<ToolImage>();
    private List<UILabel> processList = new List<UILabel>();
    public override void setData(object obj)
    {
        // Stores the entry as ServingActivityUtil.currActivityData before anything else, because
        // the click handler reads act_index from there.
        data = obj as PActTypeItem;

        ServingActivityUtil.currActivityData = data;
        type = ServingActivityUtil.getType();

        config = ServingActivityConfig.getActivity();
        createImage(data.reward_info[0].reward_set, data.reward_info[0].cond);

        setActivityLabel();
    }

    private void createImage(List<ProtoItem> itlist, List<long> list)
    {
        // Removes the previous images before rebuilding, so repeated setData calls do not stack
        // items.
        for (int i = 0; i < imageList.Count; i++)
        {
            imageList[i].Clean();
            Destroy(imageList[i].gameObject);
        }
        processList.Clear();
        imageList.Clear();

        // Centre x of the required-item row.
        int x = 595;

        // cond is a flat list of triples (item id, bind flag, needed count), so each step consumes
        // three values.
        for (int i = 0; i < list.Count; i += 3)
        {
            ToolVO vo = new ToolVO();
            vo.id = list[i].ToString();
            vo = MoreUtil.PackVo(vo.id);
            vo.bind = Convert.ToInt32(list[i + 1]);
            // Centres the row on x: with 9 cond values (3 items) the offset starts at -(3-1)*50 =
            // -100, giving x = 495, 595 and 695.
            ToolImage img = UICreate.create<ToolImage>(gameObject, (x + (-1 * (list.Count / 3 - 1) * 50 + (i / 3 * 100))), -244);
            img.name = "image" + i.ToString("D2");
            img.gameObject.AddComponent<UIDragPanelContents>();
            img.cellType = 12;
            img.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            img.setPackImageDepth(3);
            img.showItemCount = false;
            img.Value = vo;
            imageList.Add(img);

            if (ServingActivityUtil.showLighEffect(vo.id))
            {
                UIEffect effect = UICreate.createEffect(img.gameObject, UrlManager.ModelPath("GUI_qianghua_gold", "effects/equipEffect"),0, 0, 0);
            }

            UILabel lbl = UICreate.createLabel(img.gameObject, "", 0, 0, 100, 30, 20);
            lbl.pivot = UIWidget.Pivot.Right;
            lbl.transform.localPosition = new Vector3(32, -25);
            lbl.effectStyle = UILabel.Effect.Outline;
            lbl.depth = 7;
            processList.Add(lbl);

            int haveNum = PackListUtil.getInstance().getVoInBag(vo.id).counts;
            int needNum = Convert.ToInt32(list[i + 2]);
            // Shows needed/owned, green when owned count reaches the need, otherwise red, e.g.
            // "5/[ff0000]2[-]".
            string color = haveNum >= needNum ? "[00ff00]" : "[ff0000]";
            lbl.text = needNum + "/" + color + haveNum + "[-]";
        }
        
        // Reward row starts at 617 - 22 per reward with 100 spacing, e.g. 2 rewards sit at 573 and
        // 673.
        int offX = 617 - 22 * itlist.Count;
        for (int i = 0; i < itlist.Count; i++)
        {
            ToolVO vo = new ToolVO();
            vo.id = itlist[i].id.ToString();
            // PackVo replaces the new ToolVO, so the fields below are set on the packed object.
            vo = MoreUtil.PackVo(vo.id);
            vo.index = itlist[i].index;
            vo.counts = 0;
            vo.bind = itlist[i].bind;
            vo.counts = itlist[i].amount;
            ToolImage img = UICreate.create<ToolImage>(gameObject, offX + (100 * i), -384);
            img.name = "award image";
            img.gameObject.AddComponent<UIDragPanelContents>();
            img.cellType = 12;
            img.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            img.Value = vo;
            img.setPackImageDepth(3);
            imageList.Add(img);
        }

        // The ×arrive label is attached to whichever image was added last, normally the final
        // reward image.
        UILabel awardLbl = UICreate.createLabel(imageList[imageList.Count - 1].gameObject, "", 0, 0, 100, 30, 20);
        awardLbl.pivot = UIWidget.Pivot.Left;
        awardLbl.transform.localPosition = new Vector3(40, -25);
        awardLbl.effectStyle = UILabel.Effect.Outline;
        awardLbl.depth = 7;
        processList.Add(awardLbl);
        awardLbl.text = "×" + data.reward_info[0].arrive;
    }

    public override void dispose()
    {
       
    }
    private void setActivityLabel()
    {
        string timeName = LanUtil.getValue(108200);
        string startT = TimeTransform.getInstance().transSeconds10(data.start_tick);  
        string stopT = TimeTransform.getInstance().transSeconds10(data.stop_tick);
        // Builds "time label + start-stop" on the first line, then the content line, into
        // activityInfo.
        activityInfo = timeName + startT + "-" + stopT + "\n";
        activityInfo = activityInfo + LanUtil.getValue(108201) + data.content;


        refreshLabelText();
    }

    private void refreshLabelText()
    {
        if (!isCreate) return;
        ServingActivityUtil.tickTimeLabel(lblActivityInfo, LanUtil.getValue(108200), data, LanUtil.getValue(108201) + data.content, "");
        lblRewardTimes.text = string.Format(LanUtil.getValue(108212), data.sub_value, data.reward_info[0].times);

        // Frame width follows the number of required items: 12 + 107 per triple, e.g. 2 items give
        // 226.
        frame.SetDimensions(12 + data.reward_info[0].cond.Count / 3 * 107, 96);

        // Ready-to-go states keep the button enabled with the config's getway text; other states
        // use text key 110060 + draw_flag, disabled when the flag is 1.
        if (data.reward_info[0].draw_flag == 2 || (ServingActivityUtil.isRepeated() && data.reward_info[0].draw_flag == 1))
        {
            btnOperate.enable = true;
            btnOperate.setText(config["getway"] as string);
        }
        else
        {
            btnOperate.enable = data.reward_info[0].draw_flag != 1;
            btnOperate.setText(LanUtil.getValue(110060 + data.reward_info[0].draw_flag));
        }

        string remark = "";
        // Remark is only shown when the config defines a format, with second_sub inserted in
        // orange markup.
        if (config.ContainsKey("remark"))
            remark = string.Format(config["remark"] as string, "[ffb400]" + data.second_sub +  "[-]");

        lblRemark.text = remark;
    }
}
