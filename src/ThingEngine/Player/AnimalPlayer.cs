/*
 * Drives one moving scene character through its lifetime. initBody builds a root object and starts
 * loading the model; loadBodyComplete attaches the model under that root and sets up the
 * animation, name label, collider and shadow; dispose tears it down. Movement runs frameScript on
 * the default frame timer along walkingPath, updating the data position, the root position and the
 * followers on each tick. Combat goes from attack, to the animation's attack frame calling
 * OnAttack to play the effect, to OnExitAnimation restoring Run or Wait.
 */
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 场景里会动的角色（玩家、宠物、怪物）：加载模型、头顶名字、朝向、沿路径行走、动作状态、攻击表现和跟随者
	/// </summary>
	public class AnimalPlayer : ThingPlayer
	{
		public const float RUSH_TIME = 0.2f;	//冲锋用时（秒）

		public int actionState;					//当前动作 PlayerActionType
		public bool isDead;
		public bool isSwim;						//在水里
		public int performancePriority = 1;		//显示优先级，SettingControl.ZERO_PRIORITY 为不显示
		/// <summary>
		/// Kept as floats while walking so that sub-pixel steps add up; data.px and data.py hold
		/// the truncated ints.
		/// </summary>
		public Vector2 _currentPoint;			//所在的点（像素）

		protected GameObject root;				//场景里的根对象，模型挂在它下面
		protected string model_src;				//资源包里的模型名
		protected LoadParam loadParam;			//已加载的模型资源
		protected UILabel titleText;			//头顶名字
		protected GameObject shadow;
		protected BoxCollider boxCollider;
		protected ArrowEffect attackEffect;		//正在飞的技能特效
		protected ArrayList _followers = new ArrayList();	//IFollower
		protected ArrayList walkingPath = new ArrayList();	//还要走的点（像素）
		/// <summary>
		/// frameScript compares against this so the character turns only when it reaches a new path
		/// point.
		/// </summary>
		protected Vector2 targetTilePoint;		//正走向的点，站着时为所在的点
		protected MoveSpeed _speed;
		protected bool _isMove;
		protected bool _isXuanZhuan;			//放旋转技能中，不换走、停的动作
		private bool _selected;
		public bool inView;

		public AnimalPlayer()
		{
			_speed = new MoveSpeed(this);
		}

		public AnData anData
		{
			get { return _data as AnData; }
		}

		public override Vector2 currentPoint
		{
			get { return _currentPoint; }
		}

		public override int direction
		{
			get { return data.dir; }
			set
			{
				data.dir = value;
				// Before the root exists, only the data keeps the direction; loadBodyComplete
				// applies it again.
				if (root != null)
					root.transform.localRotation = Direction2D.getRotation(value);
			}
		}

		public override bool selected
		{
			get { return _selected; }
			set { _selected = value; }
		}

		#region 模型
		/// <summary>
		/// 进入场景：建根对象，加载模型
		/// </summary>
		public virtual void initBody()
		{
			initRoot();
			initModelSrc();
			loadBody();
		}

		public virtual void loadBody()
		{
			// Cleared again by either the completion callback or the error callback.
			isLoading = true;
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(data.srcCid, data.category), loadBodyComplete, null, loadError);
		}

		protected void loadError(LoadRequest request)
		{
			isLoading = false;
		}

		protected virtual void initModelSrc()
		{
			// An empty modelSrc falls back to srcCid as the asset name to load from the bundle.
			model_src = string.IsNullOrEmpty(data.modelSrc) ? data.srcCid : data.modelSrc;
		}

		/// <summary>
		/// 模型加载完：装上模型、动作、名字、碰撞体和影子，站到所在的点
		/// </summary>
		public override void loadBodyComplete(LoadParam param)
		{
			loadParam = param;
			isLoading = false;
			// Recreates the root if it was cleared after loading began.
			initRoot();
			// A reload replaces the previous model instead of adding a second one.
			if (_avatar != null)
				Object.Destroy(_avatar);
			_avatar = Object.Instantiate(param.assetbundle.Load(model_src, typeof(GameObject))) as GameObject;
			_avatar.name = data.roleId.ToString();
			_avatar.transform.parent = root.transform;
			_avatar.transform.localScale = data.scale;
			_avatar.transform.localPosition = Vector3.zero;
			_avatar.transform.localEulerAngles = Vector3.zero;
			// The animation control is created once and pointed at each new model.
			if (_animationControl == null)
				_animationControl = new AnimatorControl(_avatar);
			else
				_animationControl.SetPlayer(_avatar);
			AddAnimationListener();
			initTitle();
			updateDisplayName(createDisplayName());
			initBoxCollider();
			initShadow();
			isInitComplete = true;
			// Re-applies the stored direction, which now reaches the root's rotation.
			direction = data.dir;
			setTitlePoint(data.px, data.py);
			// Forced so that the current action restarts on the fresh model, in walking group 1.
			forceUpdate(actionState, 1, true);
		}

		private void initRoot()
		{
			// Idempotent: one root per character until dispose.
			if (root != null) return;
			root = UICreate.createGameObject(DataUtils.getThingGo, 0, 0, 0);
			root.name = data.roleId.ToString();
			root.AddComponent<AnimationListener>().player = this;
		}

		/// <summary>
		/// 模型上收动画事件（攻击帧、动作结束）
		/// </summary>
		protected void AddAnimationListener()
		{
			if (_avatar.GetComponent<AnimationListener>() == null)
				_avatar.AddComponent<AnimationListener>().player = this;
		}

		protected virtual void initBoxCollider()
		{
			boxCollider = _avatar.GetComponent<BoxCollider>();
			if (boxCollider == null)
				boxCollider = _avatar.AddComponent<BoxCollider>();
			boxCollider.center = ThingUtil.getBodilyCenter(data.srcCid);
			boxCollider.size = ThingUtil.getBodilySize(data.srcCid);
		}

		protected void initShadow()
		{
			if (shadow == null)
			{
				Transform t = _avatar.transform.Find("root/shadow");
				// Uses the model's own shadow node when it has one, otherwise an empty object
				// under the root.
				shadow = t != null ? t.gameObject : UICreate.createGameObject(root, 0, 0, 0);
				shadow.name = "shadow";
			}
		}

		public void setShadowVisible(bool visible)
		{
			if (shadow != null)
				shadow.SetActive(visible);
		}

		public virtual void InitIntensifyRing()
		{
		}

		protected virtual void weaponOnhand()
		{
		}

		protected virtual void weaponOnBack()
		{
		}

		/// <summary>
		/// 走到遮挡处半透明
		/// </summary>
		public virtual void setAlpha(bool isAlpha)
		{
			if (_avatar == null) return;
			// Multiplying white scales every channel, so 0.3 darkens RGB to 0.3 along with alpha;
			// only direct children of the model are changed.
			Color color = Color.white * (isAlpha ? 0.3f : 1);
			for (int i = 0; i < _avatar.transform.childCount; i++)
			{
				Transform child = _avatar.transform.GetChild(i);
				if (child.renderer != null && child.renderer.material != null)
					child.renderer.material.color = color;
			}
		}

		/// <summary>
		/// 显示或隐藏 t 下所有的渲染
		/// </summary>
		protected void SetRender(Transform t, bool visible)
		{
			foreach (Renderer r in t.GetComponentsInChildren<Renderer>(true))
				r.enabled = visible;
		}
		#endregion

		#region 名字
		/// <summary>
		/// 头顶名字，挂在模型的名字挂点下（模型没有时挂在根对象下）
		/// </summary>
		public virtual void initTitle()
		{
			Transform point = _avatar.transform.Find("root/root_zhixing/name");
			// Without a name attach point, the label sits at the root's origin.
			GameObject nameGo = point != null ? point.gameObject : UICreate.createGameObject(root, 0, 0, 0);
			nameGo.name = "name";
			titleText = UICreate.createLabel(nameGo, "", 0, 0, 100, 30, 20);
			titleText.name = "Label";
			titleText.pivot = UIWidget.Pivot.Center;
			titleText.transform.rotation = Direction2D.TITLE_RATATION;
		}

		protected string createDisplayName()
		{
			return data.nickname;
		}

		public virtual void updateDisplayName(string value)
		{
			if (titleText != null)
				titleText.text = value;
		}

		/// <summary>
		/// 头顶名字
		/// </summary>
		public override UILabel GetTitle()
		{
			return titleText;
		}

		/// <summary>
		/// 名字换色，isOutline 时加描边
		/// </summary>
		public void changeTitleColor(Color color, bool isOutline)
		{
			if (titleText == null) return;
			titleText.color = color;
			titleText.effectStyle = isOutline ? UILabel.Effect.Outline : UILabel.Effect.None;
		}

		public void resetTitleColor()
		{
			changeTitleColor(Color.white, false);
		}
		#endregion

		#region 显示
		/// <summary>
		/// 按显示优先级显示或隐藏模型、名字、影子和碰撞体
		/// </summary>
		public virtual void setPerformanceVisible(int visible)
		{
			performancePriority = visible;
			// Any priority other than ZERO_PRIORITY shows everything.
			bool show = visible != SettingControl.ZERO_PRIORITY;
			if (_avatar != null)
				SetRender(_avatar.transform, show);
			if (titleText != null)
				titleText.gameObject.SetActive(show);
			setShadowVisible(show);
			if (boxCollider != null)
				boxCollider.enabled = show;
		}

		/// <summary>
		/// 观战时藏起名字
		/// </summary>
		public virtual void SetWatchingStatue()
		{
			if (titleText != null)
				titleText.gameObject.SetActive(!ThingUtil.isWatchStatue);
		}

		public virtual void shieldWing(bool isVisible)
		{
		}

		public virtual void shieldRoleTitle(bool isVisible)
		{
		}

		public virtual void shieldTalisman(bool isVisible)
		{
		}

		public virtual void shieldIntensifyRing(bool isVisible)
		{
		}

		public virtual void shieldMasterpiece(bool isVisible)
		{
		}

		public override void shieldMonsterName(bool isVisible)
		{
		}

		/// <summary>
		/// 站到 (px, py)，根对象跟着放到场景里的这个点
		/// </summary>
		public virtual void setTitlePoint(int px, int py)
		{
			data.px = px;
			data.py = py;
			_currentPoint = new Vector2(px, py);
			// While walking, frameScript controls targetTilePoint, so it is synced to the position
			// only when standing.
			if (!_isMove)
				targetTilePoint = _currentPoint;
			if (root != null)
				root.transform.localPosition = new Vector3(px, -py, 0);
		}

		/// <summary>
		/// 离自己所控角色一屏以内为在视野里：进入视野时显示，离开时隐藏
		/// </summary>
		public override void updateInView()
		{
			// Measures against the controlled player's point; for example, with a 1280-pixel-wide
			// screen, a character 1500 pixels away horizontally is out of view.
			Vector2 center = GlobalVar.player == this ? _currentPoint : GlobalVar.player._currentPoint;
			bool now = Mathf.Abs(_currentPoint.x - center.x) <= Screen.width && Mathf.Abs(_currentPoint.y - center.y) <= Screen.height;
			// Acts only on a change, so the root is toggled once per crossing.
			if (now == inView) return;
			inView = now;
			if (inView)
				onEnterView();
			else if (root != null)
				root.SetActive(false);
		}

		protected override void onEnterView()
		{
			if (root != null)
				root.SetActive(true);
		}
		#endregion

		#region 动作和行走
		/// <summary>
		/// 换动作：action 动作号，type 动作组（1 步行 2 骑乘 3 游泳 4 战斗姿态），force 同动作也重播
		/// </summary>
		public void forceUpdate(int action, int type, bool force)
		{
			actionState = action;
			if (_animationControl != null)
				_animationControl.SetAction(action, type, force);
		}

		public virtual void moveAction()
		{
			// Not forced, and skipped when already running, so the run loop does not restart with
			// each new path.
			if (actionState != (int)PlayerActionType.Run)
				forceUpdate((int)PlayerActionType.Run, 1, false);
		}

		// 是否在走
		public bool isMove()
		{
			return _isMove;
		}

		public virtual void stopMove()
		{
			_isMove = false;
			stopWalking();
			// Dead or attacking characters keep their current animation.
			if (!isDead && !IsAttacking())
				forceUpdate((int)PlayerActionType.Wait, 1, false);
		}

		/// <summary>
		/// 沿 path（像素点）走，每帧走 _speed
		/// </summary>
		protected void walking(ArrayList path)
		{
			walkingPath = path;
			_isMove = true;
			// Speed is refreshed for each new path.
			_speed.updateSpeed();
			moveAction();
			// Registers frameScript on every tick; stopWalking removes it.
			FrameTimerManager.getInstance("default").add(1, 0, frameScript);
		}

		/// <summary>
		/// 换路径前清掉没走完的路
		/// </summary>
		protected void changePath()
		{
			walkingPath.Clear();
			// Unlike stopWalking, this leaves frameScript registered.
			targetTilePoint = _currentPoint;
		}

		public void stopWalking()
		{
			walkingPath.Clear();
			targetTilePoint = _currentPoint;
			FrameTimerManager.getInstance("default").remove(frameScript);
		}

		/// <summary>
		/// 每帧向下一个点走一步，走完路径就停下
		/// </summary>
		public override void frameScript()
		{
			if (walkingPath.Count == 0)
			{
				stopMove();
				return;
			}
			// For example, starting at (0,0) and heading to (10,0) with speed 4, the steps land on
			// (4,0) and (8,0), then snap to (10,0) and drop the point.
			Vector2 target = (Vector2)walkingPath[0];
			if (target != targetTilePoint)
			{
				targetTilePoint = target;
				direction = Direction2D.getDirection(_currentPoint, target);
			}
			Vector2 offset = target - _currentPoint;
			Vector2 next = target;
			// A point within one step is reached exactly and removed from the path.
			if (offset.magnitude > _speed.value)
				next = _currentPoint + offset * (_speed.value / offset.magnitude);
			else
				walkingPath.RemoveAt(0);
			// setTitlePoint truncates to ints, so the exact float position is restored right
			// after.
			setTitlePoint((int)next.x, (int)next.y);
			_currentPoint = next;
			// Each follower hears about every step.
			for (int i = 0; i < _followers.Count; i++)
				((IFollower)_followers[i]).onTargetMoved(this);
			// Stops on the same tick that the last point is reached, not on the next one.
			if (walkingPath.Count == 0)
				stopMove();
		}

		/// <summary>
		/// 冲到 pos，冲完由根对象上的 rushCallBackName 回调
		/// </summary>
		public virtual void PlayRushing(Vector2 pos, int action = -1, string rushCallBackName = "OnCompleteRushing", float delay = 0.05f)
		{
			// The position data jumps at once; only the root's visual position is tweened.
			actionState = (int)PlayerActionType.Rush;
			data.px = (int)pos.x;
			data.py = (int)pos.y;
			_currentPoint = pos;
			if (root != null)
				iTween.MoveTo(root, iTween.Hash("position", new Vector3(pos.x, -pos.y, 0), "islocal", true, "delay", delay, "time", RUSH_TIME, "oncomplete", rushCallBackName));
		}

		public virtual void OnCompleteRushing()
		{
			// Returns to Wait only if no other action has replaced the rush in the meantime.
			if (actionState == (int)PlayerActionType.Rush)
				forceUpdate((int)PlayerActionType.Wait, 1, false);
		}
		#endregion

		#region 战斗
		public virtual void fightUpdate(Proto.ProtoFightInfo info)
		{
		}

		/// <summary>
		/// 进入或退出战斗姿态后刷新动作
		/// </summary>
		public virtual void changeFightState()
		{
			// Uses group 4 while fight_state is positive, otherwise group 1, and forces a replay
			// of the current action.
			forceUpdate(actionState, anData.fight_state > 0 ? 4 : 1, true);
		}

		public bool CanAttack()
		{
			return !isDead && _animationControl != null;
		}

		public bool IsAttacking()
		{
			return actionState == (int)PlayerActionType.Attack;
		}

		/// <summary>
		/// 放技能：朝向目标，播攻击动作；特效在动画的攻击帧（OnAttack）播
		/// </summary>
		/// <summary>
		/// 被攻击：已死时倒下
		/// </summary>
		public virtual void attacked(AttackVO vo)
		{
			if (isDead)
				forceUpdate((int)PlayerActionType.Dead, 1, true);
		}

		public virtual void attack(AttackVO vo)
		{
			// Stored until OnExitAnimation so that the animation's attack frame can find the
			// effect to play.
			anData.attacking = vo;
			// A self-targeted or targetless attack keeps the current facing.
			if (vo.targetPlayer != null && vo.targetPlayer != this)
				direction = Direction2D.getDirection(_currentPoint, vo.targetPlayer.currentPoint);
			forceUpdate((int)PlayerActionType.Attack, anData.fight_state > 0 ? 4 : 1, true);
		}

		protected virtual void PlayAttackEffect(AttackVO vo)
		{
			EffectManager.getInstance().playActionEffect(vo.attackPlayer, vo.action_effect, vo.add_time);
		}

		public void OnAttack()
		{
			// An attack frame that arrives after the attack has ended finds null and plays
			// nothing.
			if (anData.attacking != null)
				PlayAttackEffect(anData.attacking);
		}

		public void OnIntoAnimation()
		{
		}

		/// <summary>
		/// 攻击动作播完：回到走或站
		/// </summary>
		public void OnExitAnimation()
		{
			_isXuanZhuan = false;
			// Exit events from non-attack animations change nothing beyond clearing the rotation
			// flag.
			if (!IsAttacking()) return;
			anData.attacking = null;
			if (_isMove)
				moveAction();
			else
				forceUpdate((int)PlayerActionType.Wait, 1, false);
		}

		public void OnSpecialEventCall()
		{
		}

		protected void checkDead()
		{
			if (anData.hp <= 0)
				dead();
		}

		protected virtual void dead()
		{
			// Prevents death from running twice, for example when hp is checked again at zero.
			if (isDead) return;
			isDead = true;
			stopWalking();
			// Followers are told before the list is cleared, so each one is notified once.
			for (int i = 0; i < _followers.Count; i++)
				((IFollower)_followers[i]).onTargetDead(this);
			_followers.Clear();
			forceUpdate((int)PlayerActionType.Dead, 1, false);
		}
		#endregion

		#region 跟随者
		public void addFollower(IFollower follower)
		{
			// Duplicates are ignored, so a follower is notified once per event.
			if (!_followers.Contains(follower))
				_followers.Add(follower);
		}

		public void removeFollower(IFollower follower)
		{
			_followers.Remove(follower);
		}
		#endregion

		/// <summary>
		/// 离开场景：告诉跟随者，停下，销毁根对象和模型
		/// </summary>
		public override void dispose()
		{
			// Followers are released first, then the walk timer and any flying arrow effect,
			// before the base cleanup and the root destruction, which also removes the model under
			// the root.
			for (int i = 0; i < _followers.Count; i++)
				((IFollower)_followers[i]).onTargetGone(this);
			_followers.Clear();
			stopWalking();
			if (attackEffect != null)
				attackEffect.disposeObject();
			attackEffect = null;
			base.dispose();
			if (root != null)
				Object.Destroy(root);
			root = null;
			titleText = null;
			shadow = null;
			isInitComplete = false;
		}
	}
}
