/*
 * Creates the named effect on the top camera at z -3000 and destroys it once, 60 frames later,
 * through the frame timer.
 */
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 屏幕中间播一次的提示特效(如接受任务、完成任务),播完销毁
/// </summary>
public class EffectAlert
{
	private const int SHOW_FRAMES = 60;

	public static void show(string effectName)
	{
		UIEffect effect = UICreate.createEffect(DataUtils.TopCamera, UrlManager.ModelPath(effectName, "effects"), 0, 0, -3000);
		FrameTimerManager.getInstance().add(SHOW_FRAMES, 1, () =>
		{
			// The destroy is skipped if the effect is null when the timer fires.
			if (effect != null) Object.Destroy(effect.gameObject);
		});
	}
}
