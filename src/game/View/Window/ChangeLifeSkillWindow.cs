/*
 * A lazily created singleton window whose OnStart reads SkillVO.Instance once and lays out five
 * centred labels, stepping 40 units down from y -40 to -200.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 渡劫技能的说明:名字、等级、冷却、消耗和效果(渡劫窗口收到信息时记在 SkillVO.Instance)
/// </summary>
public class ChangeLifeSkillWindow : Window
{
	private static ChangeLifeSkillWindow instance;

	public static ChangeLifeSkillWindow Instance
	{
		get
		{
			if (instance == null)
				instance = new GameObject().AddComponent<ChangeLifeSkillWindow>();
			return instance;
		}
	}

	protected override void OnStart()
	{
		setBGStyle("cellbg1");
		setSize(369, 300);
		gameObject.name = "ChangeLifeSkillWindow";
		// Values are read only at start, so a later change to SkillVO shows only in a new window.
		SkillVO vo = SkillVO.Instance;
		createLabel("name", vo.Name, -40);
		createLabel("level", "Lv." + vo.Level, -80);
		createLabel("cool", string.Format(LanUtil.getValue(107539), vo.My), -120);
		createLabel("magic", string.Format(LanUtil.getValue(107540), vo.Magic), -160);
		createLabel("detail", vo.Detail, -200);
	}

	private void createLabel(string name, string text, int y)
	{
		UILabel label = UICreate.createLabel(content, text, 184, y, 320, 30, 20);
		label.name = name;
		label.pivot = UIWidget.Pivot.Center;
		label.depth = 2;
	}
}
