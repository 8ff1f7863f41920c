/*
 * Shows an in-scene status panel for the elimination stage: the loss limit, losses so far, teams
 * remaining and a countdown to the next pairing, plus buttons that open the main module or the
 * player's record. The constructor publishes the component as a static instance. setData may
 * arrive before Start, so it stores the message and fills labels only once they exist; Start then
 * replays the stored data. A repeating check ticks the countdown each second, shows the top-right
 * icon only in one scene, and destroys the panel when FuBenUtil.isPeakEliminate returns false.
 * OnDestroy then removes the icon and clears the instance.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// 巅峰之战-淘汰赛状态面板
/// </summary>
public class PeakVsEliminatePanel : MonoBehaviour
{
    public static PeakVsEliminatePanel instance;
    private UILabel lblName;
    private UILabel lblTips;
    private UILabel lblLeft;
    private UILabel lblExp;
    private UILabel lblAlert;
    private UILabel lblLeftTime;
    private UILabel lblLeftSet;
    private CustomInlayButton iconBtn;

    private Proto80101506 data;

    public PeakVsEliminatePanel()
    {
        // Set in the constructor so the instance can receive setData before Start has created any
        // labels.
        instance = this;
    }

    void Start()
    {
        iconBtn = MainWinUtil.getInlayIcon(MainPanel.topRight, "100000044", "icon_100000044", "click_Mask", "", 75, 75, -228, -50, true);
        iconBtn.depth = 5;
        iconBtn.setText("淘汰赛", true);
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

        lblTips = UICreate.createNormalLabel(gameObject, "", -95, 100, 200, 30, 20);
        lblTips.color = Color.yellow;
        lblLeft = UICreate.createNormalLabel(gameObject, "", -95, 73, 200, 30, 20);
        lblLeft.color = Color.green;
        // The alert and the countdown label occupy the same position; setData and check keep at
        // most one of them visible.
        lblAlert = UICreate.createNormalLabel(gameObject, "您的战队已被淘汰", -95, 44, 200, 30, 20);
        lblAlert.color = Color.red;
        lblAlert.gameObject.SetActive(false);
        lblLeftTime = UICreate.createNormalLabel(gameObject, "", -95, 44, 200, 30, 20);
        lblLeftTime.color = Color.red;
        lblLeftSet = UICreate.createNormalLabel(gameObject, "", -95, 19, 200, 30, 20);
        lblLeftSet.color = Color.red;
        // The remaining-teams line is shown only for an enrolled team.
        lblLeftSet.gameObject.SetActive(PeakVSData.isEnroll);

        sp = UICreate.createUISprite(gameObject, "chatInput", -12, -56, onRecord);
        sp.SetDimensions(100, 35);
        UICreate.createNormalLabel(sp.gameObject, "我的战绩", -40, 9, 100, 30, 20);
        // Replays data that arrived through setData before the labels existed.
        if (data != null) setData(data);

        InvokeRepeating("check", 1, 1);
        // Only the wording changes here; whether the alert is visible is decided in setData.
        if (!PeakVSData.isEnroll)
            lblAlert.text = "您的战队未报名";
    }

    public void setData(Proto80101506 data)
    {
        this.data = data;
        // lblTips is null until Start runs, so early calls only store the data.
        if (lblTips != null)
        {
            lblTips.text = string.Format("输{0}场即被淘汰", data.knock_max_loss);
            lblLeft.text = string.Format("已输场次{0}/{1}", data.knock_loss_times, data.knock_max_loss);
            lblLeftSet.text = "剩余战队:" + data.left_knock_team;
            // The elimination alert appears once losses reach the maximum, for example 3 of 3, or
            // whenever the team is not enrolled.
            lblAlert.gameObject.SetActive(data.knock_loss_times == data.knock_max_loss || !PeakVSData.isEnroll);
            // The countdown stays hidden while the alert shows or when no time is left.
            lblLeftTime.gameObject.SetActive(!lblAlert.gameObject.activeSelf && data.left_tick != 0);
        }
    }

    void check()
    {
        if (data != null)
            if (data.left_tick > -1)
            {
                lblLeftTime.text = "下轮匹配倒计时:" + TimeTransform.getInstance().transSeconds5(data.left_tick);
                lblLeftTime.gameObject.SetActive(data.left_tick > 0 && !lblAlert.gameObject.activeSelf);
                data.left_tick--;
            }

        // The inlay icon is shown only while the player's scene id is 70101.
        iconBtn.gameObject.SetActive(PlayerData.getInstance().data.sceneId == 70101);
        // When the elimination stage ends, the panel destroys itself and sends chatOpenClose with
        // 0.
        if (!FuBenUtil.isPeakEliminate())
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
        // The icon is parented under MainPanel.topRight rather than this object, so destroying the
        // panel alone would leave it behind; it is removed explicitly here.
        iconBtn.gameObject.SetActive(false);
        Destroy(iconBtn.gameObject);
        instance = null;
    }
}
