/*
 * Holds a static table of UI skin settings, looked up by a control style name plus a property key,
 * such as the sprite for a button's up, down, over, disabled or selected state. init fills the
 * table once. getValue builds the same combined key through getKey and returns the stored string,
 * calling init first if needed. Most values are asset names, while the tabGap entries hold a
 * number as text.
 */
using System.Collections.Generic;
public class Style
{
	/// <summary>
	/// Null until init runs; init uses it as the already-filled flag.
	/// </summary>
	private static Dictionary<string, string> dicCss = null;
	/// <summary>
	/// Separator placed between the style name and the property key when a lookup key is built.
	/// </summary>
	private static string FIX_CLONE = ".";
	
	public static void init()
	{
		// Runs only once; later calls return at once, so entries are never added twice.
		if (dicCss != null)
			return;
		// Each name/key pair must be unique. Dictionary.Add throws on a duplicate, which would
		// stop init partway, and because dicCss is already set, the table would stay partial for
		// good.
		dicCss = new Dictionary<string, string>() ;
		// The Button family entries each define the same five states: upSkin, downSkin,
		// disabledSkin, overSkin and selectedUpSkin.
		push("Button","upSkin","Button_defaultImage");
		push("Button","downSkin","Button_pressedImage");
		push("Button","disabledSkin","Button_disabledImage");
		push("Button","overSkin","Button_defaultImage");
		push("Button","selectedUpSkin","Button_pressedImage");
		// ButtonY through Button_select_y use Button_disabledImage for disabledSkin and a single
		// sprite for the other four states, so pressing does not change their look.
		push("ButtonY","upSkin","btn_yellow_default1");
		push("ButtonY","downSkin","btn_yellow_default1");
		push("ButtonY","disabledSkin","Button_disabledImage");
		push("ButtonY","overSkin","btn_yellow_default1");
		push("ButtonY","selectedUpSkin","btn_yellow_default1");
		push("ButtonSmall","upSkin","btn_small_default");
		push("ButtonSmall","downSkin","btn_small_default");
		push("ButtonSmall","disabledSkin","Button_disabledImage");
		push("ButtonSmall","overSkin","btn_small_default");
		push("ButtonSmall","selectedUpSkin","btn_small_default");
		push("Button_yellow","upSkin","btn_yellow_default");
		push("Button_yellow","downSkin","btn_yellow_default");
		push("Button_yellow","disabledSkin","Button_disabledImage");
		push("Button_yellow","overSkin","btn_yellow_default");
		push("Button_yellow","selectedUpSkin","btn_yellow_default");
		push("Button_select_y","upSkin","btn_yellow_select");
		push("Button_select_y","downSkin","btn_yellow_select");
		push("Button_select_y","disabledSkin","Button_disabledImage");
		push("Button_select_y","overSkin","btn_yellow_select");
		push("Button_select_y","selectedUpSkin","btn_yellow_select");
		
		// ButtonEquip uses chatInput for all five states.
		push("ButtonEquip","upSkin","chatInput");
		push("ButtonEquip","downSkin","chatInput");
		push("ButtonEquip","disabledSkin","chatInput");
		push("ButtonEquip","overSkin","chatInput");
		push("ButtonEquip","selectedUpSkin","chatInput");
		// TabButton uses its own keys, tabUpSkin and tabDownSkin, rather than upSkin and downSkin.
		push("TabButton","tabUpSkin","tab_normal");
		push("TabButton","tabDownSkin","tab_selected");
        // Button_login shows btnBlue_bg only when up; every other state uses btnGreen_bg.
        push("Button_login", "upSkin", "btnBlue_bg");
        push("Button_login", "downSkin", "btnGreen_bg");
        push("Button_login", "disabledSkin", "btnGreen_bg");
        push("Button_login", "overSkin", "btnGreen_bg");
        push("Button_login", "selectedUpSkin", "btnGreen_bg");
		push("Button_red","upSkin","button_bg_red");
		push("Button_red","downSkin","button_bg_red");
		push("Button_red","disabledSkin","button_bg_red");
		push("Button_red","overSkin","button_bg_red");
		push("Button_red","selectedUpSkin","button_bg_red");
		// The switch styles differ between states only in selectedUpSkin, which is what marks a
		// selected list button; ButtonRedSwitch reuses buttonListSelected.
		push("ButtonSwitch","upSkin","buttonListNormal");
		push("ButtonSwitch","downSkin","buttonListNormal");
		push("ButtonSwitch","selectedUpSkin","buttonListSelected");
		push("ButtonSwitch","disabledSkin","buttonListNormal");
		push("ButtonSwitch","overSkin","buttonListNormal");
		
		
		push("ButtonRedSwitch","upSkin","buttonRedListNormal");
		push("ButtonRedSwitch","downSkin","buttonRedListNormal");
		push("ButtonRedSwitch","selectedUpSkin","buttonListSelected");
		push("ButtonRedSwitch","disabledSkin","buttonRedListNormal");
		push("ButtonRedSwitch","overSkin","buttonRedListNormal");
		
		// ButtonPetGrowUp is one of the few styles with distinct pressed and disabled sprites.
		push("ButtonPetGrowUp","upSkin","petPromote");
		push("ButtonPetGrowUp","downSkin","petPromotePress");
		push("ButtonPetGrowUp","selectedUpSkin","petPromote");
		push("ButtonPetGrowUp","disabledSkin","petPromoteDisable");
		push("ButtonPetGrowUp","overSkin","petPromote");
		
		// ButtonDot uses the same two sprites as CheckDots and RadioButton below.
		push("ButtonDot","upSkin","btnDotNormal");
		push("ButtonDot","downSkin","btnDotNormal");
		push("ButtonDot","selectedUpSkin","btnDotSelected");
		push("ButtonDot","disabledSkin","btnDotNormal");
		push("ButtonDot","overSkin","btnDotNormal");

		// ButtonTask uses task_btn_icon2 in every state.
		push("ButtonTask","upSkin","task_btn_icon2");
		push("ButtonTask","downSkin","task_btn_icon2");
		push("ButtonTask","selectedUpSkin","task_btn_icon2");
		push("ButtonTask","disabledSkin","task_btn_icon2");
		push("ButtonTask","overSkin","task_btn_icon2");
		
		// The close and skip styles define only upSkin, downSkin and overSkin, so asking getValue
		// for their disabledSkin throws.
		push("closeButton","upSkin","close_up");
		push("closeButton","downSkin","close_press");
		push("closeButton","overSkin","close_up");
		
		push("closeBtn","upSkin","closebtn_up");
		push("closeBtn","downSkin","closebtn_press");
		push("closeBtn","overSkin","closebtn_up");
		
		push("skipButton","upSkin","skip1");
		push("skipButton","downSkin","skip1");
		push("skipButton","overSkin","skip1");
		
		push("skipButton2","upSkin","skip2");
		push("skipButton2","downSkin","skip2");
		push("skipButton2","overSkin","skip2");
		
		// moneyLabel maps currency keys instead of button states, with one sprite per currency
		// key.
		push("moneyLabel","gold","money_3");
		push("moneyLabel","copper","money_1");
		push("moneyLabel","bindgold","money_2");
		push("moneyLabel","bindcopper","money_0");
		
		
		// ToggleButton uses selectedSkin, not selectedUpSkin, for its selected look.
		push("ToggleButton","upSkin","TabbedPane_top_tab_defaultImage");
		push("ToggleButton","downSkin","TabbedPane_top_tab_pressedImage");
		push("ToggleButton","overSkin","TabbedPane_top_tab_rolloverImage");
		push("ToggleButton","selectedSkin","TabbedPane_top_tab_pressedImage");
		
		

		// Every TabbedPane variant has the same tab spacing and button sprites and differs only in
		// contentRoundImage and flower; tabGap is stored as the text 5, so numeric use needs
		// parsing.
		push("TabbedPane","tabGap","5");
		push("TabbedPane", "contentRoundImage", "defaultBaseboard7");
		push("TabbedPane", "upSkin", "Button_defaultImage");
		push("TabbedPane", "downSkin", "Button_pressedImage");
		push("TabbedPane", "overSkin", "Button_defaultImage");
		push("TabbedPane", "selectedSkin", "Button_pressedImage");
		push("TabbedPane", "flower", "flowerDecorate1");
		
		push("TabbedPaneJieyi","tabGap","5");
		push("TabbedPaneJieyi", "contentRoundImage", "defaultBaseboard7");
		push("TabbedPaneJieyi", "upSkin", "Button_defaultImage");
		push("TabbedPaneJieyi", "downSkin", "Button_pressedImage");
		push("TabbedPaneJieyi", "overSkin", "Button_defaultImage");
		push("TabbedPaneJieyi", "selectedSkin", "Button_pressedImage");
		push("TabbedPaneJieyi", "flower", "flowerDecorate1");

		push("TabbedPane_Big","tabGap","5");
		// TabbedPane_Big and TabbedPane_Faction hold identical entries.
		push("TabbedPane_Big", "contentRoundImage", "defaultBoard1");
		push("TabbedPane_Big", "upSkin", "Button_defaultImage");
		push("TabbedPane_Big", "downSkin", "Button_pressedImage");
		push("TabbedPane_Big", "overSkin", "Button_defaultImage");
		push("TabbedPane_Big", "selectedSkin", "Button_pressedImage");
		push("TabbedPane_Big", "flower", "flowerDecorate1");

		push("TabbedPane_Special","tabGap","5");
		push("TabbedPane_Special", "contentRoundImage", "defaultBaseboard2");
		push("TabbedPane_Special", "upSkin", "Button_defaultImage");
		push("TabbedPane_Special", "downSkin", "Button_pressedImage");
		push("TabbedPane_Special", "overSkin", "Button_defaultImage");
		push("TabbedPane_Special", "selectedSkin", "Button_pressedImage");
		push("TabbedPane_Special", "flower", "flowerDecorate0");

		push("TabbedPane_Service","tabGap","5");
		push("TabbedPane_Service", "contentRoundImage", "defaultBoard8");
		push("TabbedPane_Service", "upSkin", "Button_defaultImage");
		push("TabbedPane_Service", "downSkin", "Button_pressedImage");
		push("TabbedPane_Service", "overSkin", "Button_defaultImage");
		push("TabbedPane_Service", "selectedSkin", "Button_pressedImage");
		push("TabbedPane_Service", "flower", "flowerDecorate0");
		
		push("TabbedPane_Faction","tabGap","5");
		push("TabbedPane_Faction", "contentRoundImage", "defaultBoard1");
		push("TabbedPane_Faction", "upSkin", "Button_defaultImage");
		push("TabbedPane_Faction", "downSkin", "Button_pressedImage");
		push("TabbedPane_Faction", "overSkin", "Button_defaultImage");
		push("TabbedPane_Faction", "selectedSkin", "Button_pressedImage");
		push("TabbedPane_Faction", "flower", "flowerDecorate1");

		
		// CheckBox covers both the unselected and selected version of each state, plus an extra
		// selectedUpSkin2.
		push("CheckBox", "upSkin", "CheckBox_defaultImage");
		push("CheckBox", "downSkin", "CheckBox_pressedImage");
		push("CheckBox", "overSkin", "CheckBox_rolloverImage");
		push("CheckBox", "disabledSkin", "CheckBox_disabledImage");
		push("CheckBox", "selectedUpSkin", "CheckBox_selectedImage");
		push("CheckBox", "selectedUpSkin2", "CheckBox_selectedImage2");
		push("CheckBox", "selectedDownSkin", "CheckBox_pressedSelectedImage");
		push("CheckBox", "selectedOverSkin", "CheckBox_rolloverSelectedImage");
		push("CheckBox", "selectedDisabledSkin", "CheckBox_disabledSelectedImage");

		// CheckBox2 defines only the up and selected-up sprites.
		push("CheckBox2", "upSkin", "CheckBox_defaultImage2");
		push("CheckBox2", "selectedUpSkin", "CheckBox_selectedImage2");
		
		
		
		push("CheckDots", "normal", "btnDotNormal");
		push("CheckDots", "selected", "btnDotSelected");
		
		push("RadioButton","upSkin","btnDotNormal");
		push("RadioButton","selectedUpSkin","btnDotSelected");
		
		// Progress bar styles pair a trackSkin background with a barSkin fill; ProgressBar and
		// ProgressBarGreen hold identical pairs.
		push("ProgressBar", "trackSkin", "progressBar_bg1");
		push("ProgressBar", "barSkin", "progressBar_fg2");
		
		push("ProgressBar_upgrade", "trackSkin", "progressBar_bgUpgrade");
		push("ProgressBar_upgrade", "barSkin", "progressBar_fg2");
		
		push("CustomProgressBarBg", "trackSkin", "customprogressBar_bg1");
		push("CustomProgressBarBg", "barSkin", "progressBar_fg2");
		
		push("ProgressBarGreen", "trackSkin", "progressBar_bg1");
		push("ProgressBarGreen", "barSkin", "progressBar_fg2");
		
		push("ProgressBarHp", "trackSkin", "progressBar_bg2");
		push("ProgressBarHp", "barSkin", "progressBar_fg4");
		
		push("ProgressBarEnergy", "trackSkin", "progressBar_bg2");
		push("ProgressBarEnergy", "barSkin", "progressBar_fg5");
		
		push("ProgressBarExp", "trackSkin", "progressBar_bg2");
		push("ProgressBarExp", "barSkin", "progressBar_fg6");
		
		// These two styles have only a FacSkin key.
		push("ProgressBarGreenFac","FacSkin","ProgressBarGreen");
		push("ProgressBarRedFac","FacSkin","ProgressBarRed");
		
		// ComboBox and moneyBlank reuse ComboBox_defaultImage; ComboBox also names a separate list
		// background.
		push("ComboBox", "inputSkin", "ComboBox_defaultImage");
		push("ComboBox", "listSkin", "alert_bg");
		
		push("moneyBlank", "upSkin", "ComboBox_defaultImage");
		push("moneyBlank", "disabledSkin", "ComboBox_defaultImage");
		

		// The input styles use the same board image for up and disabled, so a disabled field looks
		// unchanged.
		push("TextInput","upSkin","defaultBoard7");
		push("TextInput","disabledSkin","defaultBoard7");

		push("SwornInput","upSkin","defaultBaseboard3");
		push("SwornInput","disabledSkin","defaultBaseboard3");
		
		
		// NumberInput has no disabledSkin entry.
		push("NumberInput","upSkin","numberIcon");
		push("NumberInput","overSkin","numberIcon");
		push("NumberInput","downSkin","numberIcon");

		// openboxBtn changes its look only when selected.
		push("openboxBtn","upSkin","openBoxIntroormal");
		push("openboxBtn","downSkin","openBoxIntroormal");
		push("openboxBtn","selectedUpSkin","openBoxIntroSeleted");
		push("openboxBtn","disabledSkin","openBoxIntroormal");
		push("openboxBtn","overSkin","openBoxIntroormal");
	}
	
	
	/// <summary>
	/// The null guard only matters if push runs before init; when init calls it, dicCss is already
	/// set, so init is not re-entered.
	/// </summary>
	private static void push(string name, string key, string val)
	{
		if(dicCss==null)
		{
			init();
		}
		dicCss.Add(getKey(name,key) , val);
	}

	/// <summary>
	/// push and getValue both build their keys here, so storage and lookup always agree; the key
	/// comes from LanUtil.StringProfile over name, FIX_CLONE and key.
	/// </summary>
	private static string getKey(string name, string key)
	{
		return LanUtil.StringProfile(new string[] {name,FIX_CLONE, key});
	}
	/// <summary>
	/// Throws KeyNotFoundException for any pair that init never added; callers that want a fallback
	/// must catch it.
	/// </summary>
	public static string getValue(string name, string key)
	{
		if(dicCss==null)
		{
			init();
		}
		return dicCss[getKey(name,key)];
	}
}
