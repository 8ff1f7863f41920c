/*
 * Shows an activity with several reward rows: a header with time and content, a remark line, and a
 * horizontal drag list with one SAAwardListItem per reward_info entry. setData may run before or
 * after OnStart: it stores the entry and remark text in fields, writes the labels only if they
 * exist, and OnStart fills them from those fields once created. coolDown forwards to every list
 * cell.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;
using AssemblyCSharp;

public class SAManyLinePanel : BasePanel {

    private string activityInfo = "";
    private string remark = "";
    private UILabel lblRemark;
    private UILabel lblActivityInfo;
    private UIAtlasSimpleBg activityInfoBg;

    private DragList dragList;
    private PActTypeItem data;
    protected override void OnStart()
    {
        activityInfoBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("servingActivity", "bb3", "uiatlas"), 588, -90, 758, 92);
        activityInfoBg.depth = 1;

        // A separate UIPanel with its own render queue start and depth keeps the header drawn
        // apart from the drag list.
        UIPanel panel = activityInfoBg.gameObject.AddComponent<UIPanel>();
        panel.renderQueue = UIPanel.RenderQueue.StartAt;
        panel.startingRenderQueue = 3400;
        panel.depth = 60;
        panel.clipping = UIDrawCall.Clipping.ConstrainButDontClip;
        panel.baseClipRegion = new Vector4(0f, 29, 770, 142);

        lblActivityInfo = UICreate.createLabel(activityInfoBg.gameObject, activityInfo, 0, 0, 100, 30, 20);
        lblActivityInfo.fontSize = 18;
        lblActivityInfo.pivot = UIWidget.Pivot.TopLeft;
        lblActivityInfo.transform.localPosition = new Vector3(-355, 29);
        lblActivityInfo.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblActivityInfo.SetDimensions(714, 60);
        lblActivityInfo.name = "lblActivityInfo";
        lblActivityInfo.effectStyle = UILabel.Effect.None;
        lblActivityInfo.depth = 2;
        // Fills the header here when setData already ran before the widgets existed.
        if (data != null)
        {
            ServingActivityUtil.tickTimeLabel(lblActivityInfo, LanUtil.getValue(108200), data, LanUtil.getValue(108201) + data.content, LanUtil.getValue(108208));
        }

        // Uses the remark already computed by setActivityInfo, if any.
        lblRemark = UICreate.createLabel(activityInfoBg.gameObject, remark, 0, 0, 100, 30, 20);
        lblRemark.fontSize = 18;
        lblRemark.pivot = UIWidget.Pivot.Right;
        lblRemark.effectStyle = UILabel.Effect.None;
        lblRemark.name = "lblRemark";
        lblRemark.depth = 2;
        lblRemark.transform.localPosition = new Vector3(357, -24);

        dragList = new DragList(gameObject, new Vector4(-2, -130, 766, 388), DragList.Horizontal);
        dragList.setCell<SAAwardListItem>(130, 760, 1, 1, 0f, 0);
        dragList.setLocation(598, -194, -1);
        dragList.setBarLocation(642, -232, -1);
        dragList.depth = 35;
        dragList.autoShowAndHideEffect(80, 120);
    }

    public override void setData(object obj)
    {
        data = obj as PActTypeItem;

        // The previous act_index is compared before currActivityData is overwritten; switching to
        // a different activity springs the list back to its start.
        if (ServingActivityUtil.currActivityData != null && ServingActivityUtil.currActivityData.act_index != data.act_index) SpringPanel.Begin(dragList.uiDPanel.gameObject, Vector3.zero, 5f);

        ServingActivityUtil.currActivityData = data;

        setActivityInfo();

        List<object> list = new List<object>();
        for (int i = 0; i < data.reward_info.Count; i++)
        {
            list.Add(data.reward_info[i]);
        }
        dragList.setListData(list);
        // Dragging is switched on only when there are more than three reward rows.
        dragList.uiDPanel.enabled = list.Count > 3;
    }

    internal void coolDown()
    {
        // Every cell is cast to SAAwardListItem, the cell type set in OnStart.
        List<ListCell> list = dragList.getTileList.cellList;
        foreach (ListCell c in list)
        {
            (c as SAAwardListItem).coolDown();
        }
    }

    private void setActivityInfo()
    {
        Dictionary<string,object> config = ServingActivityConfig.getActivity();
        // The remark is built from up to three config parts: remark with sub_value, comment with
        // second_sub, and update_tick followed by the formatted tick, added only when the tick is
        // nonzero.
        remark = "";
        if (config.ContainsKey("remark"))
            remark = string.Format(config["remark"] as string, "[ffb400]" + data.sub_value + "[-]");
        if (config.ContainsKey("comment"))
            remark += string.Format(config["comment"] as string, "[ffb400]" + data.second_sub + "[-]");

        if (config.ContainsKey("update_tick") && data.update_tick != 0)
            remark = remark +  (config["update_tick"] as string) +  TimeTransform.getInstance().transSeconds10(data.update_tick);

        // Labels are null before OnStart; the text is then applied from the fields when they are
        // created.
        if (lblActivityInfo != null)
        {
            ServingActivityUtil.tickTimeLabel(lblActivityInfo, LanUtil.getValue(108200), data, LanUtil.getValue(108201) + data.content, LanUtil.getValue(108208));
        }
        if (lblRemark != null) lblRemark.text = remark;
    }

    public override void dispose()
    {
    }
}
