/*
 * Loads an effect model as soon as data is assigned and places it at the data's pixel point, with
 * px on x, py on z and y at 0. The requested url is kept so that a load result for any other url
 * is ignored. dispose nulls that url, so a late result is dropped, and passes the callback to
 * RemoveResource before the base class destroys the model.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 场景里的活动特效(仙盟战出口、藏宝图终点): 按数据加载特效资源, 放在数据的坐标上
	/// </summary>
	public class FightEffect : ThingPlayer
	{
		private string url;

		public override ThingData data
		{
			get { return _data; }
			set
			{
				_data = value;
				url = UrlManager.ModelPath(value.srcCid, value.category);
				LoadManager.getInstance().LoadSceneUnity3d(url, loadBodyComplete);
			}
		}

		private void loadBodyComplete(LoadParam param)
		{
			if (param.url != url)
				return;
			_avatar = Object.Instantiate(param.assetbundle.Load(_data.srcCid)) as GameObject;
			_avatar.name = _data.roleId.ToString();
			_avatar.transform.position = new Vector3(_data.px, 0, _data.py);
		}

		public override void dispose()
		{
			if (url != null)
				LoadManager.getInstance().RemoveResource(url, loadBodyComplete);
			url = null;
			base.dispose();
		}
	}
}
