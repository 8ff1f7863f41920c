/*
 * Builds the daily task list for the type picked in the ButtonList. refresh rebuilds every row
 * from the static config and matches each row to server state by task id. setData replaces the
 * state map from a Proto51400352, setType changes the filter, and both redraw. Reward buttons send
 * SGetDailyTaskReward with their task id.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

/// <summary>
/// 日常任务窗口，按钮列表切换任务种类：列出每日任务表(dailyTask)里这一种的任务，进度与领奖由服务器给
/// </summary>
public class DailyTaskWindow : Window
{
    /// <summary>
    /// This value is compared with config.type as a string, so "101" matches type 101. OnStart sets
    /// it to "101" to match the ButtonList default.
    /// </summary>
    public string currType = "";
    /// <summary>
    /// The config is parsed once and shared by every window instance.
    /// </summary>
    private static List<DailyTaskConfigObject> configList;
    /// <summary>
    /// Maps task id to server state. A task with no entry shows empty progress and a disabled
    /// button.
    /// </summary>
    private Dictionary<int, ProtoDailyTask> states = new Dictionary<int, ProtoDailyTask>();
    private GameObject list;

    protected override void OnStart()
    {
        setSize(1038, 598);
        GameObject buttonListObj = new GameObject("ButtonList");
        buttonListObj.transform.parent = content.transform;
        buttonListObj.AddComponent<ButtonList>().setType((int)ButtonList.ListType.DAILY_TASK, "101");
        currType = "101";
        AppFacade.getInstance().SendNotification("SGetDailyTaskInfo");
    }

    public void setType(string type)
    {
        currType = type;
        refresh();
    }

    public void setData(Proto51400352 msg)
    {
        states.Clear();
        foreach (ProtoDailyTask task in msg.task_list)
            states[task.id] = task;
        refresh();
    }

    private void refresh()
    {
        // Destroying the old container first keeps rows from piling up on each redraw.
        if (list != null) Destroy(list);
        list = UICreate.createGameObject(content, 160, -90);
        list.name = "list";
        int row = 0;
        foreach (DailyTaskConfigObject config in getConfig())
        {
            if (config.type.ToString() != currType) continue;
            ProtoDailyTask state;
            states.TryGetValue(config.id, out state);
            // Rows step down 90 units, so the third matching task sits at y = -180.
            GameObject item = UICreate.createGameObject(list, 0, -90 * row++);
            item.name = config.id.ToString();
            UICreate.createLabel(item, config.title, 0, 0, 200, 30, 22).name = "title";
            UICreate.createLabel(item, config.des, 0, -36, 300, 30, 20).name = "des";
            UICreate.createLabel(item, state == null ? "" : state.progress + "/" + state.total, 330, 0).name = "progress";
            string reward = "";
            foreach (ToolVO vo in config.rewardDict.Values)
                reward += vo.name + "×" + vo.counts + " ";
            UICreate.createLabel(item, reward.Trim(), 330, -36, 300, 30, 20).name = "reward";
            //领奖：完成了才能领，领过的不再领
            Button btn = UICreate.createButton(item, LanUtil.getValue(state != null && state.state == 2 ? 101182 : 101181), 700, -18);
            btn.name = "btnReward";
            // The button is enabled only for state 1. State 2 picks text 101182 and stays
            // disabled, as does every other state.
            btn.enable = state != null && state.state == 1;
            // Each click handler captures this row's own task id.
            int id = config.id;
            btn.onClick = go => AppFacade.getInstance().SendNotification("SGetDailyTaskReward", id);
        }
    }

    private static List<DailyTaskConfigObject> getConfig()
    {
        if (configList != null) return configList;
        configList = new List<DailyTaskConfigObject>();
        Dictionary<string, object> config = ConfigManager.getInstance().getMiniJson("dailyTask") as Dictionary<string, object>;
        // The dailyTask config must be a JSON object keyed by task id.
        foreach (KeyValuePair<string, object> pair in config)
        {
            DailyTaskConfigObject vo = new DailyTaskConfigObject();
            // Each key is parsed with int.Parse, which throws on a non-numeric key. It becomes the
            // id matched against server states.
            vo.id = int.Parse(pair.Key);
            vo.type = JsonUtil.getInt(pair.Value, "type");
            vo.title = JsonUtil.getString(pair.Value, "title");
            vo.des = JsonUtil.getString(pair.Value, "des");
            vo.rewardDict = new Dictionary<string, ToolVO>();
            foreach (KeyValuePair<string, object> reward in JsonUtil.getMiniObject(pair.Value, "reward") as Dictionary<string, object>)
            {
                ToolVO tool = MoreUtil.PackVo(reward.Key);
                tool.counts = System.Convert.ToInt32(reward.Value);
                vo.rewardDict[reward.Key] = tool;
            }
            configList.Add(vo);
        }
        return configList;
    }
}
