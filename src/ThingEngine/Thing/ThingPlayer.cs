using UnityEngine;

/// <summary>
/// 场景里的物件（玩家、怪物、NPC、特效）：数据和模型
/// </summary>
public class ThingPlayer
{
	protected ThingData _data;
	protected GameObject _avatar;
	protected AnimatorControl _animationControl;

	public virtual ThingData data
	{
		get { return _data; }
		set { _data = value; }
	}

	/// <summary>
	/// 模型，未加载时为 null
	/// </summary>
	public GameObject avatar
	{
		get { return _avatar; }
	}

	/// <summary>
	/// 场景里的模型对象（同 avatar），未加载时为 null
	/// </summary>
	public GameObject self
	{
		get { return _avatar; }
	}

	/// <summary>
	/// 模型的动作控制，未加载时为 null
	/// </summary>
	public AnimatorControl animationControl
	{
		get { return _animationControl; }
	}

	/// <summary>
	/// 带倒计时的物件刷新剩余时间
	/// </summary>
	public virtual void refreshTime()
	{
	}

	/// <summary>
	/// 离开场景：销毁模型
	/// </summary>
	public virtual void dispose()
	{
		if (_avatar != null)
			Object.Destroy(_avatar);
		_avatar = null;
	}
}
