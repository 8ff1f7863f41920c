/*
 * Builds the column of tab buttons shown beside a window and handles clicks on them. Start fills
 * the static dicList with one dictionary per category, mapping a label to a target name, in the
 * same order as ListType. It then builds one button per entry of the category chosen by setType,
 * which must have been called first because the default currType of -1 is not a valid list index.
 * A click either switches a sub-page inside the current window or sends a "menuOpen" notification
 * for another window. The selected-tab styling is applied later through FrameTimerManager.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

public class ButtonList : MonoBehaviour
{
    public static int ButtonListWidth = 63;

	/// <summary>
	/// Each member's value is the index of its dictionary in dicList, so the Add calls in Start
	/// must stay in this order. For example, SHOP is 8 and MALL is 12.
	/// </summary>
	public enum ListType
	{
		LUCKYSPIN,
		PURCHASESPIN,
		RECHARGESPIN,
		FACTIONSIEGESTORE,
		FUBEN,
		DAILY_TASK,
		PACK,
		EQUIP,
		SHOP,
		PLAYER,
		SOCIALIZE,
		MAP,
		MALL,
        FACTIONSHOP,
        DIVINE,
		RANKING,
		PETANDMOUNT,
		TALISMAN
	}

    protected GameObject content;
	/// <summary>
	/// Holds the created Button objects in creation order. setSelected and ReSetBtnColor walk this
	/// list, and it stays null until createChildren runs.
	/// </summary>
	public ArrayList pageArr;
	public Dictionary<string, string> dictionary;
	/// <summary>
	/// Shared by every instance and rebuilt on each Start. It is null before the first Start, and
	/// isContain treats that case as "not found".
	/// </summary>
	public static List<Dictionary<string, string>> dicList;
    public static ButtonList instance;
    public VoidCallback onCreateCompletely;
    /// <summary>
    /// Index into dicList and a ListType value. It stays -1 until setType is called.
    /// </summary>
    private int currType = -1;
    /// <summary>
    /// Target name of the tab currently shown as selected. It is compared against button names,
    /// which hold dictionary values, not labels.
    /// </summary>
    private string windowName = "";
    private string preWindowName = "";
    /// <summary>
    /// Default local position of the list. createChildren applies it, and setLocation overwrites
    /// it.
    /// </summary>
    private float px = -136;
    private float py = -115;
    private string styleName = "ButtonSwitch";

    /// <summary>
    /// Sets the static instance pointer to the most recently constructed list.
    /// </summary>
    public ButtonList()
    {
        instance = this;
	}

	/// <summary>
	/// Keys are localized labels and values are target names. Dictionary.Add throws if two labels
	/// in one category resolve to the same text, so every label within a category must be distinct.
	/// </summary>
	void Start () 
	{
		this.gameObject.name = "ButtonList";
		dicList = new List<Dictionary<string,string>>();
		dictionary = new Dictionary<string, string>();
		dictionary.Add(LanUtil.getValue(111000), LuckySpinConfig.PurchaseSpin);
		dictionary.Add(LanUtil.getValue(111001), LuckySpinConfig.RechargeSpin);
        dicList.Add(dictionary);

        // This entry and the next each hold one of the two spins from the first entry, so the
        // PURCHASESPIN and RECHARGESPIN types show a single tab.
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue(111000), LuckySpinConfig.PurchaseSpin);
        dicList.Add(dictionary);

        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue(111001), LuckySpinConfig.RechargeSpin);
        dicList.Add(dictionary);

		dictionary = new Dictionary<string, string>();
		dictionary.Add(LanUtil.getValue(110200), FactionSiegeStoreWindow.FactionSiegeConfig.GIFT_SHOP);
		dictionary.Add(LanUtil.getValue(110201), FactionSiegeStoreWindow.FactionSiegeConfig.GOLD);
		dictionary.Add(LanUtil.getValue(110202), FactionSiegeStoreWindow.FactionSiegeConfig.CHATELAIN);
		dicList.Add(dictionary);

		dictionary = new Dictionary<string, string>();
		dictionary.Add(LanUtil.getValue(110203), FubenConfig.Single);
		dictionary.Add(LanUtil.getValue(110204), FubenConfig.Double);  
		// The third tab appears only while MainWinUtil.isOpenDragonDen is set when Start runs. A
		// later change does not add it.
		if(MainWinUtil.isOpenDragonDen)
			dictionary.Add(LanUtil.getValue("夜袭之战"), FubenConfig.multiple);
		dicList.Add(dictionary);
		
		dictionary = new Dictionary<string, string>();
		// These values are plain ids rather than window names. OnClick passes them to
		// DailyTaskWindow.setType.
		dictionary.Add(LanUtil.getValue(110205), "101");
		dictionary.Add(LanUtil.getValue(110206), "102");
		dictionary.Add(LanUtil.getValue(110207), "103");
		dictionary.Add(LanUtil.getValue(110208), "104");
		dicList.Add(dictionary);
		
        dictionary = new Dictionary<string, string>();
		dictionary.Add(LanUtil.getValue("100200"), "pack");
		dictionary.Add(LanUtil.getValue("107400"), "CompoundWindow");
		dictionary.Add(LanUtil.getValue("107550"), "EquipResolve");
		dictionary.Add(LanUtil.getValue("107700"), "Warehouse");
		dicList.Add(dictionary);
		
        dictionary = new Dictionary<string, string>();
		dictionary.Add(LanUtil.getValue("100501"), "equipintensify");
		dictionary.Add(LanUtil.getValue("100502"), "equipupgrade");
		dictionary.Add(LanUtil.getValue("100520"), "EquipToOrange");
		dictionary.Add(LanUtil.getValue("100547"), "equipwash");
		dictionary.Add(LanUtil.getValue("107650"), "EquipInlay");
		dictionary.Add(LanUtil.getValue("107670"), "EquipInherit");
		dicList.Add(dictionary);
		
		dictionary = new Dictionary<string, string>();
		dictionary.Add(LanUtil.getValue(106709), ShopConfig.BUYBACK);
		dictionary.Add(LanUtil.getValue(106700), ShopConfig.DRUG);
		dictionary.Add(LanUtil.getValue(106770), ShopConfig.EQUIP);
		dictionary.Add(LanUtil.getValue(106706), ShopConfig.EXPLOIT);
		dictionary.Add(LanUtil.getValue(110209), ShopConfig.REPUTATION);
		// This label is used as given, not looked up through LanUtil.
		dictionary.Add("积 分", ShopConfig.POINTS);

		dicList.Add(dictionary);
		
		dictionary = new Dictionary<string, string>();
		dictionary.Add(LanUtil.getValue(102802), "playerInfo");
		dictionary.Add(LanUtil.getValue(105478), "skill");
		dictionary.Add(LanUtil.getValue(110210), "fashion");
		dictionary.Add(LanUtil.getValue(106500), "wingWindow");
		dictionary.Add(LanUtil.getValue(105605), "flyUpWindow");
		dictionary.Add(LanUtil.getValue(107501), "ChangeLifeWindow");
		dicList.Add(dictionary);
		
		dictionary = new Dictionary<string, string>();
		dictionary.Add(LanUtil.getValue(100000), "friend");
		dictionary.Add(LanUtil.getValue(107903), "marriage");
		dictionary.Add(LanUtil.getValue(110700), "Sworn");
		dictionary.Add(LanUtil.getValue(106650), "customService");
		dicList.Add(dictionary);
		
        dictionary = new Dictionary<string, string>();
		dictionary.Add(LanUtil.getValue("105003"), "mapWorld");
		dicList.Add(dictionary);
		
		dictionary = new Dictionary<string, string>();
		dictionary.Add(LanUtil.getValue("100931"), MallConfig.LIMIT);
		dictionary.Add(LanUtil.getValue("100903"), MallConfig.STRONGER);
		dictionary.Add(LanUtil.getValue("100904"), MallConfig.PET);
		dictionary.Add(LanUtil.getValue("100901"), MallConfig.USUAL);
		dictionary.Add(LanUtil.getValue("100913"), MallConfig.FASHION);
		dictionary.Add(LanUtil.getValue("100918"), MallConfig.GIFT_SHOP);
		dicList.Add(dictionary);

		dictionary = new Dictionary<string, string>();
		dictionary.Add(LanUtil.getValue(102805), "prop");
		dicList.Add(dictionary);
		
        dictionary = new Dictionary<string, string>();
		dictionary.Add(LanUtil.getValue(101207), "divine");
		dicList.Add(dictionary);
		
        dictionary = new Dictionary<string, string>();
		// The ranking tab is included only when MainWinUtil.isOpenRank is true at Start, so
		// achievement may be the only tab in this category.
		if(MainWinUtil.isOpenRank)
			dictionary.Add(LanUtil.getValue("100380"), "ranking");
        dictionary.Add(LanUtil.getValue("100351"), "achievement");  
		dicList.Add(dictionary);

        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue("105004"), "cutePet");
        dictionary.Add(LanUtil.getValue("105005"), "mount");
		if(MainWinUtil.isOpenMountEquip)
            dictionary.Add(LanUtil.getValue(110900), "MountEquip"); 
        dictionary.Add(LanUtil.getValue(110750), "MountIllusion");
        dicList.Add(dictionary);

        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue("108400"), "TalismanUpgrade");
        dictionary.Add(LanUtil.getValue("108401"), "TalismanSoul");
        dicList.Add(dictionary);
		
		// Runs after every category is filled, because createChildren reads dicList[currType].
		createChildren();
	}
	
	/**
	 * 是否包含当前面板
	 * */
	public static bool isContain(string panelName)
	{
		bool r = false;
		if(dicList == null)
			return r;
		foreach (Dictionary<string,string> dictionary in dicList)
		{
			Dictionary<string,string>.KeyCollection keys = dictionary.Keys;
			// Stops checking further categories once an earlier one has matched.
			if(r)
				break;
			foreach (string key in keys) 
			{
				if(dictionary[key].ToString() == panelName)
				{
					r = true;
					break;
				}
			}
		}
		return r;
	}

    /// <summary>
    /// Stores the position so that a later createChildren reuses it, and also moves the list at
    /// once if it already exists.
    /// </summary>
    public void setLocation(float x, float y, float z = 0)
    {
        this.px = x;
        this.py = y;
        this.transform.localPosition = new Vector3(px, py, z);
    }

	/// <summary>
	/// Affects only buttons created afterwards, so it must be called before Start for the style to
	/// apply.
	/// </summary>
	public void SetStyleName(string _styleName)
	{
		styleName = _styleName;
	}

    /// <summary>
    /// Creates a "content" child on the same layer as the list and adds one button under it for
    /// each entry of the current category.
    /// </summary>
    protected void createChildren()
    {
        this.transform.localPosition = new Vector3(px, py, 0);

        this.transform.localScale = new Vector3(1, 1, 1);

        GameObject page = this.gameObject;

        this.content = new GameObject("content");
        this.content.layer = page.layer;
        this.content.transform.parent = page.transform;
        this.content.transform.localPosition = new Vector3(0, 0, 0);

        this.content.transform.localScale = new Vector3(1, 1, 1);

		// Throws if setType has not set currType to a valid category index.
		Dictionary<string, string> dictionary = ButtonList.dicList[currType];
		Dictionary<string,string>.KeyCollection keys = dictionary.Keys;
        this.pageArr = new ArrayList();

		Button button;
        int i = 0;
		string tempS = "";
		// Buttons are stacked downward 60 units apart in key enumeration order. For example, the
		// third key (i = 2) is placed at y = -120.
		foreach (string key in keys) 
		{
			button = UICreate.createButton(this.content, "button", 0, 0, 125, 54, 22);
			button.styleName = styleName;
			button.setFontSize(new Vector3(24, 24, 0));
            button.isClickSound = false;
			button.setText(key);
			// The button's name is the target name. OnClick, setSelected and GetTab all identify
			// tabs by this name.
			button.name = dictionary[key];
			button.setLocation(96, i * -60, -10);
            button.setSize(108, 60);   
            button.onClick = OnClick;
            button.labelColor = new Color32(180, 214, 253, 255);
			button.FontSize = 20;
			button.effectStyle(UILabel.Effect.Outline, new Color32(51, 38, 60, 255));
			// For MALL, SHOP, DAILY_TASK and FACTIONSIEGESTORE, tabs are never greyed. Every other
			// category greys a tab whose function is not yet opened.
			if(currType != 12 && currType != 8 && currType != 5 && currType != 3)
				button.SetBtnGray(MainWinUtil.IsOpenedFunction(dictionary[key], false) == false);
			// For each tip id, reads the "singleTip.<id>.module" entry from TipsConfig; id 5, for
			// example, reads "singleTip.5.module". The badge is shown when that module equals this
			// tab's target, the tip status is nonzero, and the function is opened.
			foreach(int keyV in TipsIconVo.tipsStatue.Keys)
			{
				// 获取配置的模板id ，当与 button.name 相等时 show()
				tempS = JsonUtil.getString(TipsConfig.getConfig(), "singleTip." + keyV + ".module");
				if(!string.IsNullOrEmpty(tempS) && tempS == dictionary[key])
				{
					button.ShowTips(TipsIconVo.tipsStatue[keyV]!=0 && MainWinUtil.IsOpenedFunction(tempS,false));
				}
			}
            this.pageArr.Add(button);
            i++;
		}
        // 默认选中选中状态
        FrameTimerManager.getInstance().add(1, 1, setSelected);

        // The callback is cleared after it runs, so each assignment fires at most once.
        if (onCreateCompletely != null)
        {
            onCreateCompletely();
            onCreateCompletely = null;
        }
    }


	/// <summary>
	/// Styles the tab whose name equals windowName as selected (width 140, x 100, white label, no
	/// outline). Every other tab gets the normal look (width 108, x 96, light-blue outlined label).
	/// Each button keeps its own y position.
	/// </summary>
	public void setSelected() 
	{
        if (pageArr == null)
            return;
        int len = pageArr.Count;
        int i = 0;
        Button button;
        for (; i < len; i++) 
		{
            button = pageArr[i] as Button;
            // Returning here leaves the remaining buttons unstyled, not just this one.
            if(button.label == null)
                return;
            if (button.name == windowName) 
			{
                button.Selected = true;
				button.label.effectColor = Color.white;
				button.labelColor = Color.white;
				button.FontSize = 20;
				button.effectStyle(UILabel.Effect.None, Color.white);
                button.setSize(140, 60);    
                button.FontSize = 22;
                button.setLocation(100, (int)button.gameObject.transform.localPosition.y, -10);
				button.label.transform.localPosition = new Vector3(0, 0, 0);
                // These tabs get the same size and position again, matching the general selected
                // case.
                if (button.name == FubenConfig.Single || button.name == FubenConfig.Double || button.name == FubenConfig.multiple || 
                    button.name == LuckySpinConfig.PurchaseSpin || button.name == LuckySpinConfig.RechargeSpin)
                {
                    button.setSize(140, 60);
                    button.setLocation(100, (int)button.gameObject.transform.localPosition.y, -10);
                }
				// Judge whether current tab btn is showing tips icon ,if true to announce to hide icon.
				var tempModuleId = TipsIconVo.GetModuleIdByName(button.name);
				// A module id of 0 means no tip icon is tied to this tab, so no notification is
				// sent.
				if(tempModuleId != 0)
					AppFacade.getInstance().SendNotification("sClickTipIcon",tempModuleId);
            }
			else
			{
                button.Selected = false;
                if(button.label == null)
                    return;
                button.label.effectColor = new Color(180 / 255.0f, 214 / 255.0f, 253 / 255.0f); 
                button.setSize(108, 60);
				button.FontSize = 20;
                button.setLocation(96, (int)button.gameObject.transform.localPosition.y, -10);
				button.label.transform.localPosition = new Vector3(5, 0, 0);
                button.labelColor = new Color32(180, 214, 253, 255);
				button.FontSize = 20;
				button.effectStyle(UILabel.Effect.Outline, new Color32(51, 38, 60, 255));
                if (button.name == FubenConfig.Single || button.name == FubenConfig.Double || button.name == FubenConfig.multiple || 
                    button.name == LuckySpinConfig.PurchaseSpin || button.name == LuckySpinConfig.RechargeSpin)
                {
                    button.setSize(108, 60);
                    button.setLocation(96, (int)button.gameObject.transform.localPosition.y, -10);
                }
            }
        }
    }

	public void setType(int type, string windowName)
	{
        currType = type;
        this.windowName = windowName;
	}
	
	/// <summary>
	/// Handles a tab click. Clicks are ignored while NewBieUtil.isCanOperationWin is false, within
	/// 0.5 seconds of the last click anywhere (the timestamp in MainWinUtil is shared), or on the
	/// tab that is already selected. The click sound plays only if none of these early returns
	/// happen.
	/// </summary>
	private void OnClick(GameObject obj)
	{
		if(!NewBieUtil.isCanOperationWin) return;
        if (Time.realtimeSinceStartup - MainWinUtil.lastClickTime <= 0.5f)
            return;
        MainWinUtil.lastClickTime = Time.realtimeSinceStartup;
        if (obj.name == windowName)
            return;
        // These categories keep the same window open. The existing module is fetched and told to
        // switch its sub-type to the clicked tab's target name.
        if (currType == (int)ListType.SHOP || currType == (int)ListType.MALL || currType == (int)ListType.FACTIONSHOP || currType == (int)ListType.FUBEN ||
            currType == (int)ListType.DAILY_TASK || currType == (int)ListType.FACTIONSIEGESTORE)
        {
            switch (currType)
            {
                case (int)ListType.SHOP:
                    var shopWindow = ModuleConfig.getInstance().getModule("shop", true) as ShopWindow;
                    if (shopWindow != null)
                        shopWindow.GetComponent<ShopWindow>().setShopType(obj.name);
                    break;
                case (int)ListType.MALL:
                    var mallWindow = ModuleConfig.getInstance().getModule("Mall", true) as MallWindow;
                    if (mallWindow != null)
                        mallWindow.GetComponent<MallWindow>().setMallType(obj.name);
                    break;
                case (int)ListType.FACTIONSHOP:
                    var factionShopWindow = ModuleConfig.getInstance().getModule("factionShop", true) as FactionShopWindow;
                    if (factionShopWindow != null)
                        factionShopWindow.GetComponent<FactionShopWindow>().setFactionShopType(obj.name);
                    break;
                case (int)ListType.FUBEN:
                    var fuBenListWindow = ModuleConfig.getInstance().getModule("fuBenList", true) as FuBenListWindow;
                    // Does nothing, and skips reselecting and the click sound, when the window is
                    // missing or the clicked dungeon type is not opened.
                    if (fuBenListWindow != null && MainWinUtil.IsOpenedFunction(obj.name, false))
                        fuBenListWindow.GetComponent<FuBenListWindow>().setType(obj.name);
                    else
                        return;
                    break;
                case (int)ListType.DAILY_TASK:
                    var dailyTaskWindow = ModuleConfig.getInstance().getModule("DailyTaskWindow", true) as DailyTaskWindow;
                    if (dailyTaskWindow != null)
                        dailyTaskWindow.GetComponent<DailyTaskWindow>().setType(obj.name);
                    break;
                case (int)ListType.FACTIONSIEGESTORE:
                    var factionSiegeStoreWindow = ModuleConfig.getInstance().getModule("factionsiegestore", true) as FactionSiegeStoreWindow;
                    if (factionSiegeStoreWindow != null)
                    {
                        factionSiegeStoreWindow.GetComponent<FactionSiegeStoreWindow>().setShopType(obj.name);
                    }
                    break;
            }

            // Selection is restyled immediately here, not deferred as in createChildren.
            windowName = obj.name;
            setSelected();
        }
        else
        {          
            // Other categories open a different window. This happens only if the function check
            // passes, and the previous name is kept in preWindowName.
            if (MainWinUtil.IsOpenedFunction(obj.name, true))
            {
                preWindowName = windowName;
                windowName = obj.name;
                createWindow();
                var moduleId = TipsIconVo.GetModuleIdByName(obj.name);
                if(moduleId != 0)
                    AppFacade.getInstance().SendNotification("sClickTipIcon",moduleId);
            }
        }
		AudioUtil.biaoqianClickBtnSound();
    }

    /// <summary>
    /// 绿色新手之路是否显示
    /// </summary>
    /// <returns></returns>
    private bool IsShowGreenArrow()
    {
        if (PackListUtil.IntensifyDic != null && PackListUtil.IntensifyDic.ContainsValue(true) && MainWinUtil.IsOpenedFunction("equipintensify", false))
            return true;
        else
            return false;
    }

    /// <summary>
    /// 红色装备进阶是否显示
    /// </summary>
    /// <returns></returns>
    private bool IsShowRedArrow()
    {
        if (PackListUtil.UpgradeDic != null && PackListUtil.UpgradeDic.ContainsValue(true) && MainWinUtil.IsOpenedFunction("equipupgrade", false))
            return true;
        else
            return false;
    }
	
	/// <summary>
	/// Asks for the window named windowName to be opened through the "menuOpen" notification,
	/// passing 0, 0 and null as the other ModuleParam arguments.
	/// </summary>
	private void createWindow()
	{
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(windowName, 0, 0, null));
	}

    public void SetArrowEnable()
    {
    }

    /// <summary>
    /// Re-applies the grey state after function unlocks change, and only works once pageArr has
    /// been built. Unlike createChildren, it also leaves FUBEN (4) tabs untouched.
    /// </summary>
    public void ReSetBtnColor()
    {
        int len = pageArr.Count;
        int i = 0;
        Button button;
        for (; i < len; i++)
        {
            button = pageArr[i] as Button;
			if(currType != 12 && currType != 8 && currType != 5 && currType != 4 && currType != 3)
                     	button.SetBtnGray(MainWinUtil.IsOpenedFunction(button.name, false) == false);
        }
    }

    /// <summary>
    /// 通过按钮名称获取对应按钮
    /// </summary>
    /// <param name="tabName"></param>
    /// <returns></returns>
    public Button GetTab(string tabName)
    {
        if (content == null)
            return null;
        Transform tabTrans = content.transform.FindChild(tabName);
        if (tabTrans != null)
            return tabTrans.GetComponent<Button>();
        return null;
    }
	
}
