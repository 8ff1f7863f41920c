using UnityEngine;

namespace Game.Tests.Support
{
	// The floating notice the game shows with OperateAlert.show: its text, or null when none is up.
	public static class Notice
	{
		public static string Text()
		{
			GameObject panel = Taps.Find("OperateAlert");
			// Null when no active OperateAlert is found. Otherwise, the first label under it.
			return panel == null ? null : panel.GetComponentInChildren<UILabel>().text;
		}
	}
}
