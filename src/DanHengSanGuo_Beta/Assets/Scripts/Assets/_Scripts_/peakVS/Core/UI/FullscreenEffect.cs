/*
 * Plays an asset-bundle effect over the whole screen for a set time. The constructor creates a
 * panel rotated 180 degrees and starts loading the bundle. Once it loads, the effect is placed in
 * the panel and OnStart disables the main camera, moves the anchor UI off-screen and schedules
 * OnStop after duration through FrameTimerManager. OnStop undoes all of this and frees the panel
 * and the loaded resource. Subclasses override OnStart and OnStop and call the base versions.
 */
using UnityEngine;
using System.IO;

namespace AssemblyCSharp
{
	public class FullscreenEffect
	{
		protected GameObject content;
		protected GameObject effect;

		protected string effectUrl;
		protected int duration;

		public FullscreenEffect(string effectUrl, int duration)
		{
			this.effectUrl = effectUrl;
			this.duration = duration;

			content = UICreate.create<UIPanel>(null, 0, 0, 8000).gameObject;
			content.transform.localEulerAngles = new Vector3(0, 180);

			LoadManager.Instance.Load(LoadFileType.UNITY3D, effectUrl, OnLoadAnimation);
		}

		protected void OnLoadAnimation(LoadParam param)
		{
			// The prefab is looked up by the URL's file name without its extension; for example
			// "effects/wing.unity3d" loads "wing".
			effect = GameObject.Instantiate(param.assetbundle.Load(Path.GetFileNameWithoutExtension(effectUrl), typeof(GameObject))) as GameObject;
			effect.transform.parent = content.transform;
			effect.transform.localPosition = Vector3.zero;
			effect.transform.localEulerAngles = Vector3.zero;
			effect.transform.localScale = Vector3.one;

			OnStart();
		}

		protected virtual void OnStart()
		{
			GameWorld.main_camera.enabled = false;
			DataUtils.getAnchorUIGo.transform.localPosition = new Vector3(5000, 0, 0);
			FrameTimerManager.getInstance().add(duration, 1, OnStop);
		}

		protected virtual void OnStop()
		{
			GlobalVar.fullscreenEffect = null;
			GameObject.Destroy(content);
			content = null;
			effect = null;
			GameWorld.main_camera.enabled = true;
			DataUtils.getAnchorUIGo.transform.localPosition = Vector3.zero;
			LoadManager.Instance.removeResource(effectUrl);
			FrameTimerManager.getInstance().remove(OnStop);
		}
	}
}
