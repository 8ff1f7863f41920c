/*
 * Shows one "upcoming function" notice at a time on the task panel, made of an icon and a
 * level-and-title line, by walking the ordered list in the "functionNotice" config. curNoticeIndex
 * is the position in that list. curNoticeModuleName is non-null while a notice is current. The
 * constructor picks the starting entry. LevelUp shows the current entry once the level allows it,
 * and OpenFunction moves on when the announced module opens. Clicking the icon pops up a tips box,
 * and clicking the box hides it again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
/// <summary>
/// 功能预告
/// </summary>
public class FunctionNotice
{
    /// <summary>
    /// 是否可以显示功能预告
    /// </summary>
    public static bool CanShow = false;

    static FunctionNotice instance = null;
    public static FunctionNotice Instance
    {
        get
        {
            if (instance == null)
            {
               
                instance = new FunctionNotice();
            }
            return instance;
        }
    }


    /// <summary>
    /// 配置文件
    /// </summary>
    List<object> config;

    /// <summary>
    /// 当前预告类别下标
    /// </summary>
    int curNoticeIndex;

    /// <summary>
    /// 当前预告类别moduleName
    /// </summary>
    string curNoticeModuleName;


    /// <summary>
    /// Only reachable through Instance, which builds it lazily on first use.
    /// </summary>
    private FunctionNotice()
    {
        object json = ConfigManager.getInstance().getMiniJson("functionNotice");
        config = JsonUtil.getMiniObject(json, "functionNotice") as List<object>;

        //初始化数据

        if (PlayerData.getInstance().data.sceneId == 60100) return;//如果玩家是新手，说明刚进游戏 就不需要检测最大可预告id了吧，等他们升级或者开启功能了再说

        // At scene 60100 the early return leaves curNoticeIndex at 0, so LevelUp later checks the
        // first entry.
        int lvl = PlayerData.getInstance().data.lvl;

        curNoticeIndex = 0;
        // Example: at lvl 30 with entries at noticeLvl 10 (already opened) and 20 (not opened),
        // the loop shows index 1. If every entry passes, the index ends equal to config.Count,
        // which LevelUp treats as finished.
        for (; curNoticeIndex < config.Count; curNoticeIndex++)
        {
            object curNoticeItem = config[curNoticeIndex];
            if (lvl < JsonUtil.getInt(curNoticeItem, "noticeLvl")) break;//如果lvl小于这个等级，那么他前面的类别都无所谓了
            if (!MainWinUtil.IsOpenedFunction(JsonUtil.getString(curNoticeItem, "moduleName"), false))
            {
                ShowNotice();
                break;//只显示1条
            }
        }
    }

    /// <summary>
    /// 功能预告UI
    /// </summary>
    GameObject content;

    /// <summary>
    /// 功能Icon
    /// </summary>
    Image functionIcon;

    /// <summary>
    /// 功能描述
    /// </summary>
    UILabel description;

     
    /// <summary>
    /// 预告Tips背景
    /// </summary>
    UISprite tipsBg;

    /// <summary>
    /// 预告Tips内容
    /// </summary>
    UILabel tipsContent;


    /// <summary>
    /// Built on the first ShowNotice, and it stays hidden until ShowNotice activates it.
    /// </summary>
    void InitUI()
    {
        //预告UI
        content = UICreate.createGameObject(TaskAndTeamPanel.instance.taskPanel.gameObject, 200, 125);//为了不遮挡TaskPanel上的任务列表
        content.name = "FunctionNotice";

        content.SetActive(false);

        //Item
        functionIcon = UICreate.createImage(content, "", 0, 0, 50, 50);//这个大小设计只能这样，跟图片无关，图标的图片统一在functions_notice.png里面，大小45x45
        functionIcon.onClick = OnIconClick;

        //描述
        description = UICreate.createColorLabel(content, "", 0, 0);
        description.fontSize = 18;
        description.pivot = UIWidget.Pivot.Center;
        description.transform.localPosition = new Vector3(0, -25, 0);
        description.depth = 1;
    }

    void OnIconClick(GameObject go)
    {
        PopupUtil.showTransparentBg(0, true);
        // The tips box is built on the first click and reused after that. Its text is refreshed on
        // every click from the current entry's "tips".
        if (tipsBg == null)
        {
            tipsBg = UICreate.createUISprite(content, "cellbg1", 275, -40, OnTipsPanelClick);
            tipsBg.SetDimensions(400, 100);

            UIPanel tipsPanel = tipsBg.gameObject.AddComponent<UIPanel>();
            tipsPanel.depth = PopupUtil.getNewDepth();
            tipsPanel.renderQueue = UIPanel.RenderQueue.StartAt;//需要盖住别的界面
            tipsPanel.startingRenderQueue = 3410;//按钮上一层   界面PopupUi panel.startingRenderQueue = 3415


            tipsContent = UICreate.createLabel(tipsBg.gameObject, "", 0, 0);
            tipsContent.effectStyle = UILabel.Effect.None;
            tipsContent.color = Color.black;
            tipsContent.spacingY = 5;
            tipsContent.overflowMethod = UILabel.Overflow.ResizeHeight;
            tipsContent.SetDimensions(350, 100);
            tipsContent.transform.localPosition = new Vector3(-175, -4);

            BoxCollider bgBox = tipsBg.gameObject.GetComponent<BoxCollider>();
            // The sprite's collider is stretched to full screen, so a click anywhere hits it and
            // calls OnTipsPanelClick.
            bgBox.size = new Vector3(GlobalVar.fullScreenWidth, GlobalVar.fullScreenHeight);
        }
        else
        {
            tipsBg.gameObject.SetActive(true);
        }
        tipsContent.text = JsonUtil.getString(config[curNoticeIndex], "tips");
    }

    void OnTipsPanelClick(GameObject go)
    {
        PopupUtil.showTransparentBg(0, false);
        tipsBg.gameObject.SetActive(false);
    }

    /// <summary>
    /// 升级
    /// </summary>
    public void LevelUp(int lvl)
    {
        if (curNoticeIndex == config.Count) return;//都预告完了 
        if (curNoticeModuleName == null)//当前没有正在显示的预告
        {
            // Only applies while no notice is current; a notice already on screen is not changed
            // by leveling up.
            if (lvl >= JsonUtil.getInt(config[curNoticeIndex], "noticeLvl")) ShowNotice();
        }
    }

    /// <summary>
    /// 开启功能
    /// </summary>
    /// <param name="funName"></param>
    public void OpenFunction(string funName)
    {
        if (string.IsNullOrEmpty(funName)) return;
        // Only opening the module currently announced moves the list on; any other module is
        // ignored.
        if (funName == curNoticeModuleName)
        {
            ShowNextNoticeIfCan();
        }
    }

    void ShowNextNoticeIfCan()
    {
        // Advances one entry only. If that entry's level isn't reached yet, the notice is hidden
        // and the module name cleared, which leaves LevelUp to show it later.
        curNoticeIndex++;//增加功能预告类别下标
        if (CanShowNotice()) ShowNotice();
        else
        {
            curNoticeModuleName = null;//清除当前功能检测值
            if (functionIcon != null) functionIcon.Url = null;
            content.SetActive(false);
        }
    }



    bool CanShowNotice()
    {
        // True only when the index is in range, the entry's noticeLvl is at or below the level,
        // and its module is not opened yet.
        if (curNoticeIndex < config.Count)
        {
            object curNoticeItem = config[curNoticeIndex];
            int lvl = PlayerData.getInstance().data.lvl;
            return JsonUtil.getInt(curNoticeItem, "noticeLvl") <= lvl && !MainWinUtil.IsOpenedFunction(JsonUtil.getString(curNoticeItem, "moduleName"), false);
        }
        else return false;
    }


    /// <summary>
    /// 显示预告
    /// </summary>
    void ShowNotice()
    {
        if (content == null) InitUI();
        object noticeJson = config[curNoticeIndex];
        // This is set before the icon checks below, so an early return still leaves this module as
        // the current one with the UI unchanged.
        curNoticeModuleName = JsonUtil.getString(noticeJson, "moduleName");
        string iconName = NewBieUtil.GetIconName(curNoticeModuleName);
        if (iconName == null)
        {
            switch (curNoticeModuleName)//不需要图标的功能预告列在这里  比如：翅膀
            {
                case "newbieWing":
                    iconName = "Role";
                    // A player who already has a wing skips this entry, and the next one is shown
                    // directly by recursion.
                    if (PlayerData.getInstance().data.wingId != 0)//已经开启
                    {
                        curNoticeIndex++;
                        ShowNotice();
                        return;
                    }
                    break;
                case "pk":
                    iconName = "PK";
                    break;

                case "masterpiece_11":
                    // The masterpiece and spoor entries are shown only when their features are
                    // open; otherwise it returns and shows nothing.
                    if(!MainWinUtil.isOpenMasterpiece)
                    {
                        return;
                    }
                    break;
                case "spoor_11":
                    if (!MainWinUtil.isOpenSpoor)
                    {
                        return;
                    }
                    break;

                default:
                    // Any other module without an icon is logged and not shown.
                    Debug.Log("没图标的的功能预告:" + curNoticeModuleName);
                    return;
            }
        }
        else
        {
            int findIndex = iconName.IndexOf('_');//特殊处理，因为可能新手引导没图标，但是随机听用时候有这个功能预告，共用一个模块名，所以为了同时只执行一个，加了位置，新手引导内的功能必须放在前面
            //例如："helpNpc_1"，只截取"_"前面
            if (findIndex != -1) iconName = iconName.Substring(0, findIndex);
        }


        // The icon is loaded from newbie/<iconName>.png.
        functionIcon.Url = UrlManager.GetImagesPath("newbie/" + iconName + ".png");

        // Fills the language string 106012 with the opening level, converted by ChangeLvl, and the
        // entry's title.
        description.text = string.Format(LanUtil.getValue(106012), PlayerInfoUtil.ChangeLvl(JsonUtil.getInt(noticeJson, "openLvl")), JsonUtil.getString(noticeJson, "title"));

        content.SetActive(true);
    }
}
}
