/*
 * Named groups of TabButtons held in a static dictionary for the life of the process. getGroup
 * creates a group on first request. add ignores duplicates, and reset clears Selected on every
 * member.
 */
using System.Collections.Generic;

// 同组的 TabButton 只能选中一个
public class ButtonGroup
{
	private static Dictionary<string, ButtonGroup> groups = new Dictionary<string, ButtonGroup>();

	private List<TabButton> list = new List<TabButton>();

	public static ButtonGroup getGroup(string name)
	{
		ButtonGroup g;
		// The same name always returns the same group instance.
		if (!groups.TryGetValue(name, out g))
		{
			g = new ButtonGroup();
			groups[name] = g;
		}
		return g;
	}

	public void add(TabButton btn)
	{
		if (!list.Contains(btn))
			list.Add(btn);
	}

	public void reomve(TabButton btn)
	{
		list.Remove(btn);
	}

	public void reset()
	{
		foreach (TabButton btn in list)
			btn.Selected = false;
	}
}
