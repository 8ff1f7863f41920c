/*
 * Builds the settings window: a left-hand column of tab buttons, one per panel type in
 * tabPannelType plus three SDK action buttons, and a content panel for each panel type. OnStart
 * sizes the window, registers a SettingMediator and creates a scroll container. The container's
 * onComplete callback then builds the buttons and panels. OnAllClick either calls an SDK function
 * or hides the active panel and shows the chosen one. The static tabIndex holds the selected
 * panel, and destroy resets it to 0. GetPerformaceSet, rGetAnnouncement and rGetReward push data
 * into the panels at indexes 0 and 2.
 */
using UnityEngine;
using System;
using Proto;
using AssemblyCSharp;
using Com.Game.Module;

public class SettingWindow : Window
{
	/// <summary>
	/// tab and tabPanel are parallel arrays of length tabPannelType.Length + 3; the three SDK slots
	/// keep a null tabPanel entry.
	/// </summary>
	CustomInlayButton[] tab;
	BasePanel[] tabPanel;
	public static int tabIndex = 0;
	ScrollContainer btnContainer;
	/// <summary>
	/// Array position is the tab index: 0 is the panel GetPerformaceSet feeds, and 2 is the
	/// Announcement panel that rGetAnnouncement and rGetReward cast to.
	/// </summary>
	Type[] tabPannelType = {typeof(PerformancePanel),typeof(Helper),typeof(Announcement),typeof(HookPanel)};
	string[] SDKFunctionName = {"Usercenter","Loginout","SwitchUser"};

	/// <summary>
	/// Evaluated once when the window object is created, and kept parallel to SDKFunctionName; each
	/// flag decides whether that SDK button is shown.
	/// </summary>
	bool[] isShowSDKBtn = {SDKInterface.IsNeedShowCenter, SDKInterface.IsNeedLoginOut, SDKInterface.IsNeedSwitchUser};
    private UISprite lightBg;

    protected override void OnStart()
    {
		z = -450;
		setSize(1038, 598);
		AppFacade.getInstance().RegisterMediator(new SettingMediator(this));
		setParentDepth(100);
		initUI();		
    }

    protected void initUI()
    {
        if (SettingData.getInstance().VoData.IsOpenAnnouncement) tabIndex = 2;
		btnContainer = UICreate.createScrollContainer(gameObject);
		btnContainer.setSize(130,458);
		btnContainer.setLocation(0, -5, 0);
        btnContainer.dragable = false;
        btnContainer.depth = 110;
		// tab and tabPanel stay null until onContainerComplete runs.
		btnContainer.onComplete = onContainerComplete;
    }

    private void onContainerComplete(GameObject go)
    {
        btnContainer.content.baseClipRegion = new Vector4(101, -321, 130, 458);
		int len = tabPannelType.Length;
		// Adds the three SDK button slots, so with four panel types len is 7.
		len+=3;
		tab = new CustomInlayButton[len];
		tabPanel = new BasePanel[len];
		int index = 0;
		int temp = getParentDepth() + 1;
		for (int i = 0; i<len; i++)
        {
			// The button's name is its index as text, which OnAllClick parses back; this y
			// position is replaced by the compacting loop below.
			tab[i] = UICreate.createCustomInlayButton(gameObject, i.ToString(), "button", "button", "",90,-148 - 75 * i, OnAllClick, "setting");
            tab[i].fontSize = 22;
			tab[i].transform.localScale = Vector3.one;
			// Text key is 107140 plus the index, e.g. tab 2 reads key 107142.
			tab[i].setText(LanUtil.getValue( 107140 + i), false);
			tab[i].setSpace(0, 0);
			tab[i].setSize(122,55);
			tab[i].setTextlabelColor(Color.white);
			tab[i].setTextlabelPosition(Vector3.zero);
			tab[i].setTextEffect(UILabel.Effect.None);
			tab[i].setDepth(2);
            tab[i].gameObject.AddComponent<UIDragPanelContents>();
			if (i < tabPannelType.Length) {
				GameObject panelGo = UICreate.createGameObject(content,0,0,0);
				tabPanel[i] = panelGo.AddComponent(tabPannelType[i]) as BasePanel;
				tabPanel[i].depth = temp;
                
				// Only the panel for the current tabIndex starts active.
				if(tabIndex != i) tabPanel[i].gameObject.SetActive(false);
			}else{
				// SDK buttons count from 0, so i = 4 gets key 107149, name "Usercenter" and
				// visibility isShowSDKBtn[0]; renaming them lets OnAllClick match on the name
				// before it tries to parse one.
				tab[i].setText(LanUtil.getValue( 107149 + index),true);
				tab[i].name = SDKFunctionName[index];
                tab[i].gameObject.SetActive(isShowSDKBtn[index]);
				index++;
			}
		}

        // Restacks only the active buttons at 73-unit steps so hidden SDK buttons leave no gaps; p
        // ends as the visible count, e.g. 5 when two SDK buttons are hidden.
        int p = 0;
        for (int i = 0; i < tab.Length; i++ )
        {
            if (!tab[i].gameObject.activeSelf) continue;
            tab[i].setLocation(100, -125 - 73 * p, -10);
            p++;
        }

		if(btnContainer.dragPanel){
            // Dragging is enabled only when more than six buttons are visible.
            btnContainer.dragPanel.enabled = p > 6;
		}
        ShowLightBg(tab[0].gameObject, true);
	}


    /// <summary>
    /// Keeps one highlight sprite, created on the first show and afterwards reactivated and
    /// reparented under the given button at local depth z; hiding only deactivates it.
    /// </summary>
    public void ShowLightBg(GameObject parent, bool isShow, int z=0)
    {
        if (isShow)
        {
            if (lightBg == null)
            {
                lightBg = UICreate.createUISprite(parent, "cellSelect", 0, 0, null, null);
                lightBg.SetDimensions(136, 73);
            }
            else
            {
                lightBg.gameObject.SetActive(true);
            }

            lightBg.gameObject.transform.parent = parent.transform;
            lightBg.transform.localPosition = new Vector3(0, 0, z);
            lightBg.depth = 10;
        }
        else
        {
            if (lightBg != null)
            {
                lightBg.gameObject.SetActive(false);
            }
        }
    }


    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        updateReaderQ(3420);
    }

	/// <summary>
	/// The SDK names are tested first and each returns, so only numeric button names reach
	/// int.Parse.
	/// </summary>
	void OnAllClick(GameObject go)
	{
		if(SDKInterface.IsNeedShowCenter && go.name == "Usercenter"){
            SDKInterface.ShowCenter();
			return;
		}
        if (SDKInterface.IsNeedLoginOut && go.name == "Loginout")
        {
            PopupUtil.z = 15;
            SDKInterface.LoginOut();
			return;
		}
        if (SDKInterface.IsNeedSwitchUser && go.name == "SwitchUser")
        {
            SDKInterface.SwitchUser();
			return;
		}

        int index = int.Parse(go.name);
        ShowLightBg(tab[index].gameObject, true);
		// The highlight moves even when the current tab is clicked again, but the panel swap is
		// skipped.
		if(index == tabIndex) return;
		tabPanel[tabIndex].gameObject.SetActive(false);
        tabIndex = index;
		tabPanel[tabIndex].gameObject.SetActive(true);

	}


	/// <summary>
	/// Gets the performace set.
	/// </summary>
    public void GetPerformaceSet()
	{
        if(tabPanel[0] != null)
			tabPanel[0].setData(SettingData.getInstance().VoData);
	}
    
	public override void destroy()
	{
		// Resetting the static index makes the next window open on tab 0 unless the announcement
		// flag sets it to 2.
		tabIndex = 0;
		if(tab != null)
		{
			for(int i = 0;i < tab.Length;i++)
			{
				tab[i].dispose();
				tab[i] = null;
				if(tabPanel[i] != null)
				{
					tabPanel[i].dispose();
					tabPanel[i] = null;
				}
			}
			tab = null;
			tabPanel = null;
		}


        // Clearing the flag stops the next opening from jumping to the announcement tab.
        SettingData.getInstance().VoData.IsOpenAnnouncement = false;
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("setting", "uiatlas"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("achievement", "uiatlas"));
		LoadManager.UnloadUnusedAssets();
		// Removes the mediator registered in OnStart.
		AppFacade.getInstance().RemoveMediator("SettingMediator");
        base.destroy();
	}

	internal void rGetAnnouncement(object body)
	{
        if (tabPanel[2] != null) tabPanel[2].setData(body);
	}
	public void rGetReward(){
		if(tabPanel[2] != null){
			(tabPanel[2] as Announcement).setButtonState();

		}
	}
}
