/*
 * Shows an activity that has one reward tier: a description label over a background, and a
 * horizontal list holding at most one reward cell. Data may arrive before or after OnStart. Both
 * setData and OnStart call refresh, which does nothing until the widgets exist and data is set, so
 * whichever call comes last draws the panel.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 只有一档奖励的活动：活动说明和一行奖励
/// </summary>
public class SAOneLinePanel : BasePanel {

    private PActTypeItem data;
    private UILabel lblActivityInfo;
    private UIAtlasSimpleBg activityInfoBg;
    private DragList dragList;
    /// <summary>
    /// Set at the end of OnStart; until then refresh returns early because the label and list don't
    /// exist yet.
    /// </summary>
    private bool isCreate = false;

    protected override void OnStart()
    {
        activityInfoBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("servingActivity", "bb3", "uiatlas"), 580, -190, 758, 292);
        activityInfoBg.depth = 1;

        lblActivityInfo = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblActivityInfo.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblActivityInfo.SetDimensions(714, 250);
        lblActivityInfo.name = "lblActivityInfo";
        lblActivityInfo.effectStyle = UILabel.Effect.None;
        lblActivityInfo.depth = 3;
        lblActivityInfo.pivot = UIWidget.Pivot.TopLeft;
        lblActivityInfo.spacingY = 10;
        lblActivityInfo.transform.localPosition = new Vector3(223, -71);

        dragList = new DragList(gameObject, new Vector4(-2, -65, 766, 130), DragList.Horizontal);
        dragList.setCell<SAAwardListItem>(130, 760, 1, 1, 0f, 0);
        dragList.setLocation(598, -420, -1);
        dragList.depth = 35;

        isCreate = true;
        refresh();
    }

    public override void setData(object obj)
    {
        data = obj as PActTypeItem;
        // Besides keeping its own copy, the panel records the data as the current activity in
        // ServingActivityUtil.
        ServingActivityUtil.currActivityData = data;
        refresh();
    }

    private void refresh()
    {
        if (!isCreate || data == null) return;
        // The label text joins two language entries with data.content, and tickTimeLabel also
        // receives the data itself.
        ServingActivityUtil.tickTimeLabel(lblActivityInfo, LanUtil.getValue(108200), data, LanUtil.getValue(108201) + data.content);

        List<object> list = new List<object>();
        // Only the first reward is listed, even when there are more; an empty reward_info gives an
        // empty list.
        if (data.reward_info.Count > 0)
            list.Add(data.reward_info[0]);
        dragList.setListData(list);
    }
}
