/*
 * Represents a dropped item on the ground. When it enters view, it builds a name label, a pickup
 * icon and a shine effect at its map position. Each frame it checks whether the local player is
 * close enough to collect it, and pickup sends a request to the server. play then flies the icon
 * toward the local player and disposes it when the tween ends. The waitDispose flag blocks both
 * pickup and dispose while that flight runs.
 */
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
	public class DropItemThing : ThingPlayer
	{
		/// <summary>
		/// Counts built visuals; incremented in initEffect and never decreased in this class.
		/// </summary>
		public static int Count = 0;
		public long pickupRoleId;//自动拾取发生器ID
		private bool waitDispose = false;
		private int sceneId = 0;
		public int color = 0;
		UISprite itemNameBg;
		UILabel lblItemName;

		void initEffect () {
			// Remembered so that finish can tell whether the scene changed since the visual was
			// built.
			sceneId = PlayerData.getInstance().data.sceneId;
			_avatar = new GameObject();
			_avatar.name = data.roleId.ToString();
			_avatar.transform.parent = (DataUtils.getThingGo != null ? DataUtils.getThingGo.transform : null);
			string cid = "";
			int vcost = 0;
			// A cid below 4 is an index into the four-entry id array, and the amount becomes a
			// prefix of the shown name. For example, cid "1" with amount 500 uses the second id
			// and shows "500" before its name. A non-numeric cid makes int.Parse throw.
			int vamount = int.Parse(itemData.cid);
			if (vamount < 4){
				string[] vcoinArr = {"207000001","207000002","205910003","205910004"};
				itemData.cid = vcoinArr[vamount];
				cid = itemData.amount.ToString();


			}else{


				// dropItemType selects the sound in play, so only 0 and 1 are valid there; this
				// branch sets 1, while the coin branch leaves it as received.
				itemData.dropItemType = 1;
				vcost = ToolUtil.GetItemPickUpType(itemData.cid);


			}
			object model = JsonUtil.getMiniObject(ConfigManager.getInstance ().getMiniJson("item"),itemData.cid);
			string name = cid + JsonUtil.getString(model,"name");
			itemNameBg= UICreate.createUISprite(_avatar, "shadowBG", 0, 30);
			itemNameBg.color = new Color(1,1,1,140/255f);
            itemNameBg.depth = 2;
			color = JsonUtil.getInt (model,"color");
			lblItemName = UICreate.createLabel(_avatar, name, 0, 0, 100, 30, 20);
			lblItemName.color = ToolUtil.getPropsColor(color);

			lblItemName.pivot = UIWidget.Pivot.Center; 
			lblItemName.depth =3;
			lblItemName.transform.localPosition = new Vector3(0,30,0);
			itemNameBg.SetDimensions(lblItemName.width+30,lblItemName.height+10);

			if (SettingData.getInstance().VoData.isShieldToolName) {
				shieldMonsterName (false);
			}

           
            // Setting 999 puts the item above any auto-pickup color limit under 999, so
            // frameScript still collects it by proximity while hooking.
            if (vcost < 2)//污染物不需要特效
                color = 999;
			UISprite sp = UICreate.createUISprite(_avatar,"pickup_"+vcost);
            sp.depth = 1;

            NGUITools.AddWidgetCollider(_avatar);                                           // 给按钮q玩家添加碰撞体
            UIEffect uiEffect = UICreate.createEffect(_avatar,UrlManager.ModelPath("propShine","effects/fight"),0,0,0);
            uiEffect.transform.localEulerAngles = new Vector3(320, 0, 0);

            _avatar.transform.eulerAngles = Vector3.zero;
            _avatar.transform.Rotate(new Vector3(-40, 180, 180));                               // 初始化按钮旋转方向
            // Placed on the ground at the drop's px/py, with height fixed at -45.
            _avatar.transform.position = new Vector3(data.px,-45,data.py);
            Count++;
            HookControl.Instance.minProtectedTime = -1;
        }

		public bool isCanPickup
		{
			get
			{
				// Pickable only once built, after the protection tick has passed, and while no fly
				// animation is running.
				return _avatar != null && GlobalVar.cur_tick > this.itemData.protectTime && ! this.waitDispose;
			}
		}
		
		public override void frameScript() {
            
			// While hooking runs unpaused, items at or below the auto-pickup color are left to
			// hooking instead of proximity pickup.
			if (!isCanPickup ||(color <= HookUtil.autoPickUp && GlobalVar.hooking && !HookControl.Instance.isPause)) return;
			Vector2 selfPos = RolePlayer.getInstance().currentPoint;
			// Within 60 units of the local player and with room in the pack, the item is picked up
			// and this per-frame check is removed.
			if (Vector2.Distance (selfPos, currentPoint) < 60 && PackListUtil.getInstance().canPutInto(this.itemData.cid)) {
                pickup ();
                FrameTimerManager.getInstance().remove (frameScript);
			}
		}

		/// <summary>
		/// Hides the base onPickup. It refuses with an alert when the pack is full or the item is
		/// still protected; otherwise it walks the player to the item.
		/// </summary>
		public new void onPickup (GameObject g) {
            if (!PackListUtil.getInstance().canPutInto(this.itemData.cid))
            {
                OperateAlert.getInstance().show(LanUtil.getValue(101818));
                return;
            }
			if (this.itemData.protectTime > GlobalVar.cur_tick) {
				OperateAlert.getInstance().show(LanUtil.getValue(101819));
				return;
			}
			RolePlayer.getInstance ().moveToObject (this,RolePlayer.SCENE);
		}

		/**
		 * 拾取成功
		 */
		public void pickup () {
			// An id of 0 is ignored. A pickable item asks the server; otherwise the fly animation
			// plays at once.
			if (this.itemData.id == 0) {
				return;
			}
			if (isCanPickup) {
				PlayerConnect.pickUp (this.itemData.id);
			} else {
				play ();
			}
		}

		public void play () {
			if (_avatar == null) {
				DebugManager.Log ("avatar is null");
				return;
			}
			this.waitDispose = true;

			UserPlayer mainPlayerData = ThingUtil.getUserPlayerById(PlayerData.getInstance().data.roleId);
			Vector3 mainPlayerPosition = mainPlayerData.avatar.transform.localPosition;
			// The target is the player's position with y forced to -100, reached in 0.5 s with
			// ease-in.
			mainPlayerPosition.y = -100;
			//掉落物背包图动画
			TweenPosition tapTwPos = TweenPosition.Begin(_avatar, 0.5f, mainPlayerPosition);
			tapTwPos.method = UITweener.Method.EaseIn;
			tapTwPos.AddOnFinished(new EventDelegate.Callback(this.onFinished));
            string[] strs = new string[2] { "pick_coin", "pick_goods" };
            // dropItemType indexes this array: 0 gives the coin sound, 1 the goods sound.
            AudioManager.play(strs[itemData.dropItemType],false);
		}

		/// <summary>
		/// Clears the wait flag and disposes only if the scene changed since initEffect; otherwise
		/// the item stays.
		/// </summary>
		public void finish () {
			this.waitDispose = false;
			if (sceneId != PlayerData.getInstance().data.sceneId) {
				dispose ();
			}
		}

		private void onFinished() {
			this.waitDispose = false;
			this.dispose ();
		}

		public override void shieldMonsterName(bool isVisible) {
			if (lblItemName != null && lblItemName.gameObject.active != isVisible) {
				lblItemName.gameObject.SetActive (isVisible);
				if (itemNameBg != null) {
					itemNameBg.gameObject.SetActive (isVisible);
				}
			}
		}

		public override void dispose() {
			// While the fly animation runs, dispose does nothing; onFinished clears the flag and
			// calls it again.
			if (this.waitDispose) {
				return;
			}
			Destroy (_avatar);
			_avatar = null;
			base.dispose();
			ThingUtil.remove (this);
		}


	    public DropItemData itemData
	    {
	        get { return this.data as DropItemData; }
	    }

		protected override void onEnterView() {
			// Builds the visual on first view; later views only re-enable it if it was hidden.
			if (_avatar == null && !isLoading) {
           
				initEffect();
			} else if (_avatar!=null && !_avatar.activeSelf) {
				_avatar.SetActive (true);
			}
		}
	}
}
