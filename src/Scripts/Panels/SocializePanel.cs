/*
 * Panel of social shortcut icons built from configuration data through its base class. RefreshIcon
 * adds icons for entries the player's level unlocks, and ShowSurfaceIcon opens the socialize entry
 * in the main window when at least one icon is visible.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class SocializePanel : ExpOtherPanel
{
    public static string module = "socializeIcon";
	public static SocializePanel instance;
	
    public SocializePanel(GameObject parent, CustomInlayButton icon)
	{
        instance = this;
		CreatePanel(parent, icon);
		this.content.name = "SocializePanel";
	}

    /// <summary>
    /// Opens the module at the first active icon it finds; with none active, nothing is opened.
    /// </summary>
    public override void ShowSurfaceIcon()
    {
        base.ShowSurfaceIcon();
        for (int i = 0; i < iconList.Count; i++)
        {
            if (iconList[i].gameObject.activeSelf)
            {
                MainWinUtil.OpenFunction(module, true);
                return;
            }
        }
    }

    public override void RefreshIcon()
    {
        base.RefreshIcon();
        // Keys are visited as "1" up to the entry count, so keys "1", "2" and "4" with Count 3
        // skip the missing "3" and never reach "4". Entries above the player's level, already
        // present by res name, or of a type other than 1 are skipped.
        for (int k = 1; k <= configData.Count; k++)
        {
            string key = k.ToString();
            object obj;
            if (!configData.TryGetValue(key, out obj))
            {
                continue;
            }
            Dictionary<string, object> config = obj as Dictionary<string, object>;
            if (!isEnoughLv(System.Convert.ToInt32(config["lv"])))
            {
                continue;
            }
            string iconName = config["res"].ToString();
            if (GetIconByName(iconName) != null)
            {
                continue;
            }
            if (System.Convert.ToInt32(config["type"]) == 1)
            {
                var icon = addNewIcon(iconName, true);
                icon.onClick = new UIEventListener.VoidDelegate(onClickHandler);
            }
        }
    }
}
