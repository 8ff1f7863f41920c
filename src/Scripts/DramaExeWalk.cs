/*
 * Drama step that sends the player toward data.point, then polls the default frame timer until the
 * player stops moving and calls onOver. dispose stops the polling and cancels the path.
 */
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 剧情：角色走到 data.point，停下时回调 onOver
/// </summary>
public class DramaExeWalk : IExeAction
{
	public DramaExeVO data;
	public UIEventListener.VoidDelegate onOver;

	public void start()
	{
		GlobalVar.player.moveToObject(new Vector2(data.point.x, data.point.y), RolePlayer.SCENE);
		FrameTimerManager.getInstance("default").add(1, 0, check);
	}

	private void check()
	{
		if (GlobalVar.player.isMove())
			return;
		FrameTimerManager.getInstance("default").remove(check);
		if (onOver != null)
			onOver(null);
	}

	public void dispose()
	{
		FrameTimerManager.getInstance("default").remove(check);
		GlobalVar.player.cancelAutoPath();
	}
}
