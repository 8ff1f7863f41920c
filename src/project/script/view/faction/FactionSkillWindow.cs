using UnityEngine;

/// <summary>
/// 帮派技能窗口
/// </summary>
public class FactionSkillWindow : Window
{
	private static FactionSkillWindow instance;

	public static FactionSkillWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<FactionSkillWindow>();
			go.name = "FactionSkillWindow";
		}
		return instance;
	}

	/// <summary>
	/// 帮派图标点开
	/// </summary>
	public void callShow()
	{
		show();
	}
}
