/*
 * A popup of clickable module icons, laid out in rows of four above a black background.
 * CreatePanel builds the content object and its own UIPanel drawing from render queue 3410, loads
 * the "expIcon" config, then calls the virtual RefreshIcon, where subclasses add icons through
 * addNewIcon or drop them with RemoveIcon. After each change, IconOpenSwitch shows or hides the
 * known icons according to whether their function is open. It then calls ResetAllIconPos to
 * re-center the visible icons and resize the background. Clicking an icon opens its module through
 * a "menuOpen" notification, hides the panel and updates the tip marker on the surface icon.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class ExpOtherPanel
{
    protected GameObject content;
    protected UISprite bg;
    public bool show = false;
    public List<CustomInlayButton> iconList = new List<CustomInlayButton>();
    protected int IconWidth = 66;
    protected int IconHeight = 66;
    protected int IconPadding = 6;
    protected bool showTips=false;
    private UIPanel uiPanel;

    protected Dictionary<string, object> configData;
    /// <summary>
    /// The icon outside this panel that shows whether any visible icon has tips; set by
    /// CreatePanel.
    /// </summary>
    private CustomInlayButton surfaceIcon;

    public void CreatePanel(GameObject parent, CustomInlayButton icon) {
        surfaceIcon = icon;
        content = UICreate.createGameObject(parent, 0, 0, 0);
        content.name = "content";

        content.gameObject.transform.localScale = Vector3.one;
        bg = UICreate.createUISprite(content, "rewardBlcakBg", 0, 0, null);
        bg.pivot = UIWidget.Pivot.Bottom;
        bg.name = "bgSprite";
        bg.transform.localScale = Vector3.one;
        bg.SetDimensions(300, 100);
        bg.transform.localPosition = new Vector3(0f, 80f, 0f);
        uiPanel = content.AddComponent<UIPanel>();
        uiPanel.renderQueue = UIPanel.RenderQueue.StartAt;
        uiPanel.startingRenderQueue = 3410;
        uiPanel.depth = PopupUtil.getNewDepth();
        configData = ConfigManager.getInstance().getMiniJson("expIcon") as Dictionary<string, object>;

        RefreshIcon();
    }
    private void CheckNewbie() 
    {
        if (NewBieUtil.IsGuiding())
        {
            // While a newbie guide runs, the target is looked up by the name TopRightPanel holds.
            // If it is absent, the guide ends; otherwise the icon is moved to z = -10 before the
            // guide is shown on it.
            CustomInlayButton icon = GetIconByName(TopRightPanel.instance.newbieIconName);
            if (icon == null)
            {
                NewBieUtil.GuideOver();
                DebugManager.Log("can't find the icon:" + TopRightPanel.instance.newbieIconName);
            }
            else
            {
                Vector3 pos = icon.transform.localPosition;
                pos.z = -10;
                icon.transform.localPosition = pos;
                NewBieUtil.ShowGuiding(icon, null, 0, 0.01f);
            }
        }
    }
    public CustomInlayButton GetIconByName(string name) 
    {
        for (int i = 0; i < iconList.Count; ++i)
        { 
            if (iconList[i].name == name)
                return iconList[i];
        }
        return null;
    }

    public virtual void RefreshIcon()
    { }

    /// <summary>
    /// 显示和隐藏，建议使用该函数替换SetEnable函数
    /// </summary>
    public void showOrHide()
    {
        // Flips visibility; on opening, icon states are rechecked before any newbie guide, so the
        // guide targets the current layout.
        show = !show;
        SetEnable(show);
        if (show)
        {
            IconOpenSwitch();
            CheckNewbie();
        }
    }
    public void SetEnable(bool IsEnable) 
    {
        show = IsEnable;
        content.gameObject.SetActive(IsEnable);
        // A panel with depth under 15 gets a fresh depth from PopupUtil whenever its visibility is
        // set.
        if (uiPanel.depth < 15)
            uiPanel.depth = PopupUtil.getNewDepth();
    }
    // surface
    public virtual void ShowSurfaceIcon() { }

    public void ResetAllIconPos() {
        ShowSurfaceIcon();
        int i = 0;
        int j = 0;
        Vector2 pos;
        int iconWidthLength = iconList.Count;
        // Counts the active icons; the row width is then capped at 4 columns.
        for (int k = 0; k < iconList.Count; k++)
        {
            if (!iconList[k].gameObject.activeSelf)
            {
                iconWidthLength--;
            }
        }
        if (iconWidthLength > 4)
            iconWidthLength = 4;
        for (int k = 0; k < iconList.Count; k++)
        {
            if (iconList[k].gameObject.activeSelf)
            {
                // The step is IconWidth + IconPadding = 72, with a half step of 36. With 6 active
                // icons the width is 4, so the first row sits at x -108, -36, 36, 108 with y = 40.
                // The second row sits at x -108 and -36 with y = -40.
                pos = new Vector2((0 - (iconWidthLength - 1) * ((IconWidth + IconPadding) / 2) + (i % 4) * (IconWidth + IconPadding)), (40 - (i / 4) * (80)));
                iconList[k].setLocation(pos.x, pos.y,-10);
                i++;
            }
        }
        // In that case the background is 80 * 4 - 3 * 4 = 308 wide and 80 + (6 / 4) * 80 = 160
        // high, using integer division.
        bg.SetDimensions( 80 * iconWidthLength - 3*iconWidthLength,80 + (i / 4) * (80));
    }

    public CustomInlayButton addNewIcon(string name, bool hasTitle = true) {
        // The position and background size set here are provisional; IconOpenSwitch at the end
        // runs ResetAllIconPos, which recomputes both from the visible icons.
        Vector2 pos = new Vector3(-120 + (IconWidth + IconPadding) * (iconList.Count % 4), 40 - (iconList.Count / 4) * (80), 0);
        bg.SetDimensions(300, 100 + iconList.Count / 4 * (80));

        CustomInlayButton icon = MainWinUtil.getInlayIcon(content, name, "expBtnBg", "", "", IconWidth, IconHeight, (int)pos.x, (int)pos.y, true);
        icon.setDepth(5);
        icon.onClick = onClickHandler;        
        // Sprite names are built from the icon name: "icon_" + name for the foreground and "icon_"
        // + name + "_title" for the title.
        UISprite iconSp = UICreate.createUISprite(icon.gameObject, "icon_" + name, 0, 0, null);
        iconSp.SetDimensions(66, 66);
        iconSp.depth = icon.depth + 2;
        iconSp.name = "btnFg";
        if (hasTitle)
        {
            UISprite titleSp = UICreate.createUISprite(icon.gameObject, "icon_" + name + "_title", 0, -28, null);
            titleSp.MakePixelPerfect();
            titleSp.transform.localScale = 0.8f*Vector2.one;
            titleSp.depth = icon.depth + 4;
        }
        iconList.Add(icon);
        IconOpenSwitch();
        return icon;
    }
    public virtual void RemoveIcon(CustomInlayButton icon) {
        if (icon == null)
            return;
        // After removal, the layout and the tip marker are recomputed from the remaining icons.
        iconList.Remove(icon);
        icon.dispose();
        Vector2 pos = new Vector2(0, 0);
        IconOpenSwitch();
        SetTipsData();
    }
    public void SetTipsData()
    {
        // Tips show on the surface icon only if at least one active icon has tips.
        showTips = false;
        for (int i = 0; i < iconList.Count; i++)
        {
            if (iconList[i].isHasTips && iconList[i].gameObject.activeSelf)
            {
                showTips = true;
                break;
            }
        }
        if (this.surfaceIcon)
            this.surfaceIcon.ShowTips(showTips);
    }
    public void SetLocation(int x, int y, int z = 0)
    {
        this.content.gameObject.transform.localPosition = new Vector3(x, y, z);
    }

    protected bool isEnoughLv(int lv)
    {
        // True when the player's level is at least lv.
        return PlayerData.getInstance().data.lvl >= lv;
    }

    #region 奖励 好友 成就 排行
    public void onClickHandler(GameObject go) {
        ActivityIcon obj = go.GetComponent<CustomInlayButton>();
        // Dispatch is by GameObject name; an unknown name opens nothing, but the panel still hides
        // and tips are refreshed.
        switch (obj.name) {
            case "friends":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("friend", 0, 0));
                break;
            case "rank":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("ranking", 0, 0));
                break;
            case "achievement":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("achievement", 0, 0));
                break;
            case "artifact":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Artifact", 0, 0));
                break;
            case "talisman"://法宝
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TalismanUpgrade", 0, 0));
                break;
            case "masterpiece":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Masterpiece", 0, 0));
				break;
        }
        SetEnable(false);
        SetTipsData();
    }
    #endregion

    #region 功能开启控制
    public void IconOpenSwitch() {
		for (int i=0;i<iconList.Count;i++)  {
			CustomInlayButton icon = iconList[i];
			// Each known icon is shown only while its function is open; talisman, artifact and
			// masterpiece also need their MainWinUtil flag. Icons with other names keep their
			// current active state.
			if(icon.name == "friends") {			
				icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("friend", false));
			} else if (icon.name == "rank") {
				icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("ranking", false));
			} else if (icon.name == "achievement") {
				icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("achievement", false));
			} else if (icon.name == "talisman") {
				icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("TalismanUpgrade", false) && MainWinUtil.isOpenTalisman);
			} else if (icon.name == "artifact") {
				icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("Artifact", false)  && MainWinUtil.isOpenArtifact);
			} else if (icon.name == "masterpiece") {
				icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("Masterpiece", false) && MainWinUtil.isOpenMasterpiece);
			} else {
				// other Icon
			}
        }
        // Layout runs after the active states are set, because it places only active icons.
        ResetAllIconPos();
    }


    #endregion

}
