using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 场景里的物件（玩家、怪物、NPC、特效）：数据和模型
/// </summary>
public class ThingPlayer
{
	protected ThingData _data;
	protected GameObject _avatar;
	protected AnimatorControl _animationControl;
	protected bool isLoading;		//模型加载中
	public bool isInitComplete;		//模型已加载并装好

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
	/// 朝向 Direction2D
	/// </summary>
	public virtual int direction
	{
		get { return _data.dir; }
		set { _data.dir = value; }
	}

	/// <summary>
	/// 被选为目标
	/// </summary>
	public virtual bool selected { get; set; }

	protected static void Destroy(Object obj)
	{
		Object.Destroy(obj);
	}

	/// <summary>
	/// 所在的点（像素）
	/// </summary>
	public virtual Vector2 currentPoint
	{
		get { return new Vector2(_data.px, _data.py); }
	}

	/// <summary>
	/// 每帧的动作（行走、拾取等）
	/// </summary>
	public virtual void frameScript()
	{
	}

	/// <summary>
	/// 屏蔽/显示头上的名字
	/// </summary>
	public virtual void shieldMonsterName(bool isVisible)
	{
	}

	/// <summary>
	/// 进入视野：显示模型（没有时加载）
	/// </summary>
	protected virtual void onEnterView()
	{
		if (_avatar != null)
			_avatar.SetActive(true);
		else if (!isLoading)
		{
			isLoading = true;
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(_data.srcCid, _data.category), loadBodyComplete);
		}
	}

	/// <summary>
	/// 站在视野里：显示（没有模型时加载）
	/// </summary>
	public virtual void updateInView()
	{
		onEnterView();
	}

	/// <summary>
	/// 模型加载完
	/// </summary>
	public virtual void loadBodyComplete(LoadParam param)
	{
	}

	/// <summary>
	/// 能否被攻击
	/// </summary>
	public virtual bool CanBeAttacked()
	{
		return true;
	}

	/// <summary>
	/// 带倒计时的物件刷新剩余时间
	/// </summary>
	public virtual void refreshTime()
	{
		UILabel title = GetTitle();
		if (title == null || _data.endTime <= 0)
			return;
		int left = Mathf.Max(0, _data.endTime - GlobalVar.cur_tick);
		title.text = _data.nickname + "\n" + TimeTransform.getInstance().transSeconds5(left);
	}

	/// <summary>
	/// 离开场景：销毁模型
	/// </summary>
	/// <summary>
	/// 头顶名字,没有时为 null
	/// </summary>
	public virtual UILabel GetTitle()
	{
		return null;
	}

	public virtual void dispose()
	{
		if (_avatar != null)
			Object.Destroy(_avatar);
		_avatar = null;
	}
}
