/*
 * Drama step that places an effect at data.point and attaches its model once the asynchronous load
 * finishes. It moves the effect toward data.targetPoint by data.step on each frame timer tick and
 * calls onOver on arrival. Destruction runs on its own timer, and dispose stops only the movement.
 */
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 剧情：在 data.point 放特效 data.cid（物件 "effect_" + cid），每帧向 data.targetPoint 移 data.step，
/// 到了回调 onOver；data.destroyDelay 秒后特效消失
/// </summary>
public class DramaExeEffectMove : IExeAction
{
	public DramaExeVO data;
	public UIEventListener.VoidDelegate onOver;

	private GameObject effect;

	public void start()
	{
		effect = UICreate.createGameObject(DataUtils.getThingGo, data.point.x, data.point.y, data.point.z);
		effect.name = "effect_" + data.cid;
		effect.transform.localEulerAngles = data.rotation;
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(data.cid, data.effectCategory), onLoaded, data.cid, null, null, 2);
		FrameTimerManager.getInstance("default").add(1, 0, move);
		// The delay is multiplied by 30 and truncated to get the tick count: 2.5 seconds gives 75
		// ticks, run once.
		if (data.destroyDelay > 0)
			FrameTimerManager.getInstance("default").add((int)(data.destroyDelay * 30), 1, destroyEffect);
	}

	private void onLoaded(LoadParam param)
	{
		// If the load finishes after the effect is destroyed, or without a bundle, nothing is
		// attached.
		if (effect == null || param.assetbundle == null)
			return;
		GameObject model = Object.Instantiate(param.assetbundle.Load(data.cid)) as GameObject;
		if (model != null)
			model.transform.parent = effect.transform;
	}

	private void move()
	{
		if (effect == null)
		{
			dispose();
			return;
		}
		Vector2 pos = effect.transform.localPosition;
		Vector2 offset = data.targetPoint - pos;
		if (offset.magnitude > data.step)
		{
			// Example: moving from (0,0) toward (30,40) with step 10, the offset length is 50, so
			// the effect moves to (6,8).
			pos += offset * (data.step / offset.magnitude);
			effect.transform.localPosition = new Vector3(pos.x, pos.y, data.point.z);
			return;
		}
		effect.transform.localPosition = new Vector3(data.targetPoint.x, data.targetPoint.y, data.point.z);
		FrameTimerManager.getInstance("default").remove(move);
		if (onOver != null)
			onOver(null);
	}

	private void destroyEffect()
	{
		if (effect != null)
			Object.Destroy(effect);
	}

	public void dispose()
	{
		FrameTimerManager.getInstance("default").remove(move);
	}
}
