/*
 * Shows a single-reward activity with no item rows: activity text, a remark with second_sub and
 * one button. setData stores the entry as the shared current activity, loads its config and
 * refreshes the labels, which only happens once OnStart has created the widgets. The button claims
 * the reward when draw_flag is 0 and opens the pay window when it is 2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class SANoLinePanel : BasePanel {

    private string activityInfo;
    private PActTypeItem data;
    private UILabel lblActivityInfo;//标签
    private UIAtlasSimpleBg activityInfoBg;
    private Button btnOperate;//操作按钮
    private Dictionary<string, object> config;
    private UILabel lblRemark;

	protected override void OnStart () {
        lblActivityInfo = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30, 20);
        lblActivityInfo.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblActivityInfo.SetDimensions(714, 343);
        lblActivityInfo.name = "lblActivityInfo";
        lblActivityInfo.effectStyle = UILabel.Effect.None;
        lblActivityInfo.depth = 3;
        lblActivityInfo.pivot = UIWidget.Pivot.TopLeft;
        lblActivityInfo.spacingY = 10;
        lblActivityInfo.transform.localPosition = new Vector3(223, -71);


        lblRemark = UICreate.createLabel(gameObject, "", 232, -485, 100, 30, 20);
        lblRemark.fontSize = 20;
        lblRemark.effectStyle = UILabel.Effect.None;
        lblRemark.name = "lblRemark";
        lblRemark.depth = 3;


        btnOperate = UICreate.createButton(gameObject,"",851,-456,125,54,22);
        btnOperate.setSize(155, 58);
        btnOperate.setDepth(3);
        btnOperate.styleName = "Button_yellow";//改变button的图片
        btnOperate.onClick = onBtnClick;

        
        activityInfoBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("servingActivity", "bb3", "uiatlas"), 580, -278, 758, 462);
        activityInfoBg.depth = 2;

        isCreate = true;
        refreshLabelText();
	}

    /// <summary>
    /// Set at the end of OnStart; refreshLabelText does nothing until then, since setData can
    /// arrive first.
    /// </summary>
    private bool isCreate = false;

    private void onBtnClick(GameObject go)
    {
        // Flag 0 sends the claim with the shared activity's act_index; flag 2 opens the pay
        // window; any other flag does nothing.
        if (data.reward_info[0].draw_flag == 0)
        {
            Hashtable ht = new Hashtable();
            ht["act_index"] = ServingActivityUtil.currActivityData.act_index;
            ht["reward_index"] = data.reward_info[0].index;
            ht["reward_count"] = data.reward_info[0].reward_set.Count;
            AppFacade.getInstance().SendNotification("sGetActivityAward", ht);
        }
        else if (data.reward_info[0].draw_flag == 2)
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow", 0, 0));
        }
    }

    public override void setData(object obj)
    {
        data = obj as PActTypeItem;

        ServingActivityUtil.currActivityData = data;

        config = ServingActivityConfig.getActivity();

        setActivityLabel();
    }

    public override void dispose()
    {
       
    }
    private void setActivityLabel()
    {
        string timeName = LanUtil.getValue(108200);
        string startT = TimeTransform.getInstance().transSeconds10(data.start_tick);  
        string stopT = TimeTransform.getInstance().transSeconds10(data.stop_tick);
        // Collects the time range and content into activityInfo, then refreshes the labels.
        activityInfo = timeName + startT + "-" + stopT + "\n";
        activityInfo = activityInfo + LanUtil.getValue(108201) + data.content;

        refreshLabelText();
    }

    private void refreshLabelText()
    {
        if (!isCreate) return;
        ServingActivityUtil.tickTimeLabel(lblActivityInfo, LanUtil.getValue(108200), data, LanUtil.getValue(108201) + data.content, "");

        // Flag 2 uses text key 110059 with the button enabled; otherwise the text key is 110060 +
        // flag, e.g. flag 1 gives 110061, and only flag 0 leaves the button enabled.
        if (data.reward_info[0].draw_flag == 2)
        {
            btnOperate.setText(LanUtil.getValue(110059));
            btnOperate.enable = true;
        }
        else 
        {
            btnOperate.setText(LanUtil.getValue(110060 + data.reward_info[0].draw_flag));
            btnOperate.enable = data.reward_info[0].draw_flag == 0;
        }
        // Remark text comes from key 108206 with second_sub inserted in orange markup.
        lblRemark.text = string.Format(LanUtil.getValue(108206), "[ffb400]" + data.second_sub + "[-]");
    }
}
