/*
 * Siege window that publishes itself through the static Instance from OnStart until destroy, so
 * other code can reach it while it is open.
 */
using UnityEngine;

/// <summary>
/// 仙盟攻城战窗口:打开时 Instance 指向它;盖在它上面的窗口关闭时让它的人物重新显示
/// </summary>
public class FactionSiegeActionWindow : Window
{
	public static FactionSiegeActionWindow Instance;
	public GameObject player;

	protected override void OnStart()
	{
		Instance = this;
	}

	public void SetPlayerActive(bool active)
	{
		// Guards against an unassigned player object.
		if (player != null)
			player.SetActive(active);
	}

	public override void destroy()
	{
		// Cleared before base.destroy so Instance never points at a destroyed window.
		Instance = null;
		base.destroy();
	}
}
