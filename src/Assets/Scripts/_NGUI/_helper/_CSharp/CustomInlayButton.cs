/*
 * Icon button whose background, label, tips dot, number label and effect are each created on first
 * use. The collider and input listeners are added only when onClick or onPress is first assigned.
 * Sprites come either from a search of the shared MyUISettings atlases or from a module atlas URL.
 * Update drives the countdown text and the press-and-hold repeat.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	// 图标按钮: 常态/按下/禁用三张图(取自 MyUISettings 图集或模块图集), 可带文字、提示红点、特效、倒计时
	public class CustomInlayButton : ActivityIcon
	{
		public bool needBold = true;
		public int fontSize = 20;
		public object data;
		public string effectName = "GUI_xinshou_HDBJ";
		// 为 true 时每次点击在常态与按下态之间切换
		public bool isChangeState = false;
		// 按住不放时连续触发 onClick
		public bool isCanContinueClick = false;
		/// <summary>
		/// A value of -1 means no repeat is scheduled.
		/// </summary>
		private float nextClickTime = -1;

		protected UIAtlasSimpleBg bg;
		protected UILabel label;
		private UISprite tipsSprite;
		private UIEffect effect;
		private UILabel numLabel;
		private BoxCollider box;

		private UIEventListener.VoidDelegate _onClick;
		private UIEventListener.BoolDelegate _onPress;
		private string normalName;
		private string clickName;
		private string disableName;
		private string atlasName = "MyUISettings";
		private int w = 50;
		private int h = 50;
		private int _depth = 0;
		private bool _selected = false;
		private bool _enable = true;
		private bool _isHasTips = false;
		private bool _isPlay = false;
		/// <summary>
		/// A value of -1 means no countdown is running.
		/// </summary>
		private float countDownEnd = -1;

		public UIEventListener.VoidDelegate onClick
		{
			get { return _onClick; }
			set
			{
				_onClick = value;
				// Any assignment, even null, creates the collider.
				createBox();
			}
		}

		// 按下、松开
		public UIEventListener.BoolDelegate onPress
		{
			get { return _onPress; }
			set
			{
				_onPress = value;
				createBox();
			}
		}

		private void createBox()
		{
			// Runs only once, so the listeners are never added twice.
			if (box != null)
				return;
			box = gameObject.AddComponent<BoxCollider>();
			// Uses the size at this moment; setSize updates it later.
			box.size = new Vector3(w, h, 0);
			UIEventListener listener = UIEventListener.Get(gameObject);
			listener.onClick += onIconClick;
			listener.onPress += onIconPress;
		}

		private void onIconClick(GameObject go)
		{
			if (!_enable)
				return;
			if (isChangeState)
				Selected = !_selected;
			if (_onClick != null)
				_onClick(go);
		}

		private void onIconPress(GameObject go, bool press)
		{
			// Skipped when isChangeState is set, because Selected then owns the sprite. A null
			// click name is ignored by showSprite.
			if (_enable && !isChangeState && clickName != "")
				showSprite(press ? clickName : normalName);
			// Example: a press at 5.0 schedules the first repeat at 5.5, then one every 0.2 s from
			// Update.
			nextClickTime = press && _enable && isCanContinueClick ? Time.realtimeSinceStartup + 0.5f : -1;
			if (_onPress != null)
				_onPress(go, press);
		}

		// 停止按住时的连续触发(如弹出了确认框)
		public void StopContinueClick()
		{
			nextClickTime = -1;
		}

		// 点击区域的大小(为零时点不中)
		public void SetBoxSize(Vector3 size)
		{
			// Does nothing before the collider exists.
			if (box != null)
				box.size = size;
		}

		private UIAtlasSimpleBg getBg()
		{
			if (bg == null)
			{
				bg = NGUITools.AddChild<UIAtlasSimpleBg>(gameObject);
				bg.name = "bg";
				// A new background takes the current depth and size.
				bg.depth = _depth;
				bg.SetDimensions(w, h);
			}
			return bg;
		}

		public void setSpriteName(string normal, string click = "", string disable = "", string atlasName = "MyUISettings")
		{
			normalName = normal;
			clickName = click;
			disableName = disable;
			this.atlasName = atlasName;
			showSprite(normal);
		}

		// 图在哪个共用图集里
		private static UIAtlas atlasOf(string spriteName)
		{
			if (MyUISettings.atlas.GetSprite(spriteName) != null)
				return MyUISettings.atlas;
			if (MyUISettings.atlas2.GetSprite(spriteName) != null)
				return MyUISettings.atlas2;
			// Falls back to atlas3 whenever the first two atlases do not hold the sprite.
			return MyUISettings.atlas3;
		}

		private void showSprite(string spriteName)
		{
			if (string.IsNullOrEmpty(spriteName))
				return;
			// The name "MyUISettings" means search the shared atlases. Any other name loads a
			// module atlas image by URL.
			if (atlasName == "MyUISettings")
				getBg().setUIAtlas(atlasOf(spriteName), spriteName);
			else
				getBg().Url = UrlManager.ModuleAtlasPath(atlasName, spriteName, "uiatlas");
		}

		// 禁用时显示禁用图(没有时置灰),不响应点击
		public void setEnable(bool enable)
		{
			_enable = enable;
			bool noDisable = string.IsNullOrEmpty(disableName);
			// Example: disabling with no disable sprite shows the normal sprite tinted gray. With
			// a disable sprite, that sprite is shown in white.
			showSprite(enable || noDisable ? normalName : disableName);
			getBg().color = enable || !noDisable ? Color.white : Color.gray;
		}

		public void showNormalState()
		{
			_selected = false;
			showSprite(normalName);
		}

		// 显示禁用图(没有禁用图时为常态图),不改变能否点击
		public void showDisableState()
		{
			showSprite(string.IsNullOrEmpty(disableName) ? normalName : disableName);
		}

		public void showClickState()
		{
			_selected = true;
			showSprite(clickName);
		}

		public bool Selected
		{
			get { return _selected; }
			set
			{
				// The sprite changes immediately with the selection.
				if (value)
					showClickState();
				else
					showNormalState();
			}
		}

		public int depth
		{
			get { return _depth; }
			set { setDepth(value); }
		}

		// 按钮图所在的图集
		public UIAtlas atlas
		{
			get { return getBg().atlas; }
		}

		public void setDepth(int d)
		{
			_depth = d;
			getBg().depth = d;
			if (label != null)
				label.depth = d + 1;
		}

		public void setSize(int w, int h)
		{
			this.w = w;
			this.h = h;
			getBg().SetDimensions(w, h);
			if (box != null)
				box.size = new Vector3(w, h, 0);
		}

		public void setLocation(float x, float y, float z = 0)
		{
			gameObject.transform.localPosition = new Vector3(x, y, z);
		}

		public void setScale(Vector3 scale)
		{
			gameObject.transform.localScale = scale;
		}

		private UILabel getLabel()
		{
			if (label == null)
			{
				// Placed half the height below the centre, using h at creation.
				label = UICreate.createLabel(gameObject, "", 0, -h / 2, 100, 30, fontSize);
				label.name = "label";
				label.pivot = UIWidget.Pivot.Center;
				label.depth = _depth + 1;
				if (!needBold)
					label.effectStyle = UILabel.Effect.None;
			}
			return label;
		}

		public void setText(string txt, bool bold = false)
		{
			UILabel l = getLabel();
			l.fontSize = fontSize;
			// Bold markup is added only to non-empty text. Setting text also stops any countdown
			// so it is not overwritten.
			l.text = bold && txt != "" ? "[b]" + txt + "[/b]" : txt;
			countDownEnd = -1;
		}

		public void setSpace(int x, int y)
		{
			getLabel().spacingX = x;
			getLabel().spacingY = y;
		}

		public void setTextlabelPosition(Vector3 pos)
		{
			getLabel().transform.localPosition = pos;
		}

		public void setTextlabelColor(Color c)
		{
			getLabel().color = c;
		}

		public void setTextEffect(UILabel.Effect e)
		{
			getLabel().effectStyle = e;
		}

		// 右上角的提示红点
		public void ShowTips(bool show)
		{
			_isHasTips = show;
			if (show && tipsSprite == null)
			{
				// Example: a 50x50 button puts the dot at (15,15). Depth +4 keeps it above the
				// label.
				tipsSprite = UICreate.createUISprite(gameObject, "tipsIcon", w / 2 - 10, h / 2 - 10);
				tipsSprite.name = "tipsSprite";
				tipsSprite.depth = _depth + 4;
				tipsSprite.SetDimensions(15, 15);
			}
			else if (!show && tipsSprite != null)
			{
				Destroy(tipsSprite.gameObject);
				tipsSprite = null;
			}
		}

		public bool isHasTips
		{
			get { return _isHasTips; }
		}

		// 右上角的数字
		public void setNumData(int num)
		{
			if (numLabel == null)
			{
				numLabel = UICreate.createLabel(gameObject, "", w / 2 - 10, h / 2 - 10, 30, 20, 16);
				numLabel.name = "numLabel";
				numLabel.pivot = UIWidget.Pivot.Center;
				numLabel.depth = _depth + 5;
			}
			// Zero or a negative number shows empty text.
			numLabel.text = num > 0 ? num.ToString() : "";
		}

		public bool isPlay
		{
			get { return _isPlay; }
		}

		public void playEffects(bool play)
		{
			_isPlay = play;
			if (play && effect == null)
				effect = UICreate.createEffect(gameObject, UrlManager.ModelPath(effectName, "effects"), 0, 0, -1);
			if (effect != null)
				effect.gameObject.SetActive(play);
		}

		public void setEffectVisible(bool visible)
		{
			if (effect != null)
				effect.gameObject.SetActive(visible && _isPlay);
		}

		// 图标下方倒计时(秒)
		public void setCountDown(int seconds)
		{
			// Creates the label first, because showCountDown writes to the label field directly.
			getLabel();
			countDownEnd = Time.realtimeSinceStartup + seconds;
			showCountDown();
		}

		private void showCountDown()
		{
			// CeilToInt makes 0.3 s left show as 00:00:01. Reaching 0 shows 00:00:00 once and then
			// stops the countdown.
			int left = Mathf.Max(0, Mathf.CeilToInt(countDownEnd - Time.realtimeSinceStartup));
			label.text = string.Format("{0:D2}:{1:D2}:{2:D2}", left / 3600, left / 60 % 60, left % 60);
			if (left == 0)
				countDownEnd = -1;
		}

		void Update()
		{
			if (countDownEnd >= 0)
				showCountDown();
			if (nextClickTime >= 0 && Time.realtimeSinceStartup >= nextClickTime)
			{
				// Like Button, this steps from the scheduled time, and the repeat goes through
				// onIconClick so the enable check applies.
				nextClickTime += 0.2f;
				onIconClick(gameObject);
			}
		}

		public void dispose()
		{
			_onClick = null;
			// The background is unloaded before the object is destroyed.
			if (bg != null)
				bg.Unload();
			Destroy(gameObject);
		}
	}
}
