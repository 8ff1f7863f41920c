/// <summary>
/// An ExpOtherPanel that registers itself as the static instance and builds its panel. RefreshIcon
/// adds type-2 config entries as icons through the single-argument addNewIcon, and ShowSurfaceIcon
/// opens this module's function when any icon is active.
/// </summary>
public class PlayFunPanel : ExpOtherPanel
{
	public static string module = "playFunIcon";
	public static PlayFunPanel instance;
	
	public PlayFunPanel(UnityEngine.GameObject parent, AssemblyCSharp.CustomInlayButton icon):base()
	{
		// The instance is set before CreatePanel runs, so it always refers to the most recently
		// constructed panel.
		instance = this;
		CreatePanel (parent, icon);
		content.name="PlayFunPanel";
	}
	
	public override void ShowSurfaceIcon()
	{
		base.ShowSurfaceIcon();
		for(int i = 0; i < iconList.Count; i++)
		{
			if(iconList[i].gameObject.activeSelf)
			{
				AssemblyCSharp.MainWinUtil.OpenFunction(module, true);
				break;
			}
		}
	}

	public override void RefreshIcon ()
	{
		base.RefreshIcon ();
		System.Collections.Generic.Dictionary<string,object> info;
		string id;
		object item;
		// Only keys "1" through Count are read, so numbering gaps hide later entries.
		for(int i = 1; i <= configData.Count; i++)
		{
			id = i.ToString();
			if(configData.TryGetValue(id, out item)==false){
				continue;
			}
			info = item as System.Collections.Generic.Dictionary<string,object>;
			//是否满足等级要求
			if (!isEnoughLv(System.Convert.ToInt32(info["lv"]))) {
				continue;
			}
			//是否其他模块已经创建改模块图标
			string icon = info["res"].ToString();
			// Existing icons are skipped so repeated refreshes do not duplicate them.
			if(GetIconByName(icon)!=null) {
				continue;
			}
			//按类型分类
			switch(System.Convert.ToInt32(info["type"]))
			{
			case 2: //常驻功能入口
				AssemblyCSharp.CustomInlayButton ico = addNewIcon (icon);
				ico.onClick = onClickHandler;
				break;
			default:
				break;
			}
	
		}

	}


}
