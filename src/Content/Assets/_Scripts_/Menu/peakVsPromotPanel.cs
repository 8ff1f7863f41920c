/*
 * Shows an in-scene status panel for the promotion stage, built the same way as the elimination
 * panel. The static instance is set in the constructor, setData stores the message and fills
 * labels only after Start, and Start replays stored data. Two lines describe the current round and
 * the round the team failed to reach. A once-per-second check ticks a countdown whose wording
 * depends on whether a match is running, shows the icon only in one scene, and destroys the panel
 * when FuBenUtil.isPeakPromot returns false.
 */
using System.Linq;
using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// 巅峰之战-晋级赛状态面板
/// </summary>
public class PeakVsPromotPanel : MonoBehaviour
{
    public static PeakVsPromotPanel instance;
    private UILabel lblName;
    private UILabel lblTips1;
    private UILabel lblTips2;
    private UILabel lblLeft;
    private UILabel lblExp;
    private UILabel lblAlert;
    private CustomInlayButton iconBtn;

    private Proto80101507 data;

    public PeakVsPromotPanel()
    {
        // Set in the constructor so setData can reach the component before Start.
        instance = this;
    }

    void Start()
    {
        iconBtn = MainWinUtil.getInlayIcon(MainPanel.topRight, "100000045", "icon_100000045", "click_Mask", "", 75, 75, -228, -50, true);
        iconBtn.depth = 5;
        iconBtn.setText("晋级赛", true);
        iconBtn.onClick = Open;

        UISprite sp = UICreate.createUISprite(gameObject, "task_bg", -1, 33);
        sp.SetDimensions(216f, 276f, 1f);
        sp.depth = -1;
        sp = UICreate.createUISprite(gameObject, "fubenTitleBg", -1, 158);
        sp.SetDimensions(216, 31);

        lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblName.pivot = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(0, 158);
        lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");
        lblName.color = new Color32(249, 191, 65, 255);

        lblTips1 = UICreate.createNormalLabel(gameObject, "", -95, 88, 200, 30, 20);
        lblTips1.color = Color.green;
        lblTips2 = UICreate.createNormalLabel(gameObject, "", -95, 57, 200, 30, 20);
        lblTips2.color = Color.yellow;
        lblLeft = UICreate.createNormalLabel(gameObject, "", -95, 26, 200, 30, 20);
        lblLeft.color = Color.red;

        sp = UICreate.createUISprite(gameObject, "chatInput", -12, -56, onRecord);
        sp.SetDimensions(100, 35);
        UICreate.createNormalLabel(sp.gameObject, "我的战绩", -40, 9, 100, 30, 20);
        if (data != null) setData(data);

        InvokeRepeating("check", 1, 1);
    }

    public void setData(Proto80101507 data)
    {
        this.data = data;
        // lblTips1 is null until Start, so an early call only stores the data.
        if (lblTips1 != null)
        {
            lblTips1.text = string.Format("正在进行{0}强比赛", data.promot_turns);
            lblTips2.text = string.Format("您的战队未进入{0}强", data.stop_turns);
            // The overrides run after formatting so they win. For example, promot_turns 8 gives
            // "正在进行8强比赛", 0 blanks the line, and 2 replaces it with the champion-match wording;
            // stop_turns behaves the same way.
            if (data.promot_turns == 0) lblTips1.text = "";
            if (data.stop_turns == 0) lblTips2.text = "";
            if (data.promot_turns == 2) lblTips1.text = "正在进行冠军赛";
            if (data.stop_turns == 2) lblTips2.text = "未能进入冠军赛";
        }
    }

    void check()
    {
        if (data != null)
        {
            // The decrement happens before display, so left_tick 5 is first shown as 4. Mathf.Max
            // keeps the display at 0 while the stored value keeps going negative.
            data.left_tick--;
            // is_start 1 labels the time as remaining in the current match; any other value labels
            // it as the countdown to the next match.
            if (data.is_start == 1)
                lblLeft.text = "剩余时间:" + TimeTransform.getInstance().transSeconds5(Mathf.Max(data.left_tick,0));
            else
                lblLeft.text = "下局比赛倒计时:" + TimeTransform.getInstance().transSeconds5(Mathf.Max(data.left_tick, 0));
        }

        // The inlay icon is shown only while the player's scene id is 70201.
        iconBtn.gameObject.SetActive(PlayerData.getInstance().data.sceneId == 70201);
        // When the promotion stage ends, the panel destroys itself and sends chatOpenClose with 0.
        if (!FuBenUtil.isPeakPromot())
        {
            iconBtn.gameObject.SetActive(false);
            Destroy(gameObject);
            AppFacade.getInstance().SendNotification("chatOpenClose", 0);
        }
    }

    void Open(GameObject g)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVS", 0, 0));
    }

    void onRecord(GameObject g)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsRecord", 0, 0));
    }

    void OnDestroy()
    {
        // The icon lives under MainPanel.topRight, so it is removed explicitly rather than with
        // this object.
        iconBtn.gameObject.SetActive(false);
        Destroy(iconBtn.gameObject);
        instance = null;
    }
}
