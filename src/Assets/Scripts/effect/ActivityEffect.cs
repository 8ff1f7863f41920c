/*
 * Setting data starts loading the model bundle. The loaded asset named by srcCid is instantiated,
 * named after roleId, placed at (px, 0, py) and given a BoxCollider if it lacks one. data must be
 * non-null when it is set.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 场景里的活动物件:设数据时加载它的特效资源,加载完放到数据的坐标上,可点击
	/// </summary>
	public class ActivityEffect : ThingPlayer
	{
		public override ThingData data
		{
			get { return _data; }
			set
			{
				_data = value;
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(value.srcCid, value.category), loadBodyComplete);
			}
		}

		public virtual void loadBodyComplete(LoadParam param)
		{
			_avatar = Object.Instantiate(param.assetbundle.Load(data.srcCid)) as GameObject;
			_avatar.name = data.roleId.ToString();
			_avatar.transform.position = new Vector3(data.px, 0, data.py);
			initBoxCollider();
		}

		protected virtual void initBoxCollider()
		{
			if (_avatar.GetComponent<BoxCollider>() == null)
				_avatar.AddComponent<BoxCollider>();
		}

		public virtual void onClick()
		{
		}
	}
}
