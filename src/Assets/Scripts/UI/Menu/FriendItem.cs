/*
 * Builds and binds one row of the friend list, used as a DragList cell. createChildren lazily
 * creates the row's sprites, labels and optional flower and power buttons once each, and setData
 * then fills them from a FriendVO and shows or hides parts according to the static
 * FriendUtil.currentWinIndex. Clicks on the row or head image go through onAllClick, which either
 * toggles the row's checkbox or sends a facade notification and moves the highlight in
 * FriendWindow.instance. Selected and GetId let FriendManager read the checkbox state and the
 * friend id from each cell.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class FriendItem : DragListCell
	{
		private UILabel playerNameLabel;
		private UISprite sel;
		private UILabel lvLabel;
		private UISprite headImage;
		private CheckBox checkBox;
		private UISprite itemBg;
		private UISprite nameBg;
		private UIAtlasSimpleBg intimacyimg = null ;
		private UILabel intimacylvl = null ;
		private UIAtlasSimpleBg flowerBnt = null;
		private UIAtlasSimpleBg powerBtn = null;
		private UILabel posLabel;
		/// <summary>
		/// Read only inside createChildren, so it must be set before the cells are built;
		/// FriendManager sets it to false before creating its list.
		/// </summary>
		public static bool showSendFlowerButton = false;
		public FriendItem ()
		{
		}

		/// <summary>
		/// Each widget is created only when its field is still null, so repeated calls add nothing.
		/// Most widgets take the next free depth in creation order, so later widgets draw above
		/// earlier ones.
		/// </summary>
		protected override void createChildren()
		{
			this.onClick = new UIEventListener.VoidDelegate (this.onAllClick);
			if (this.itemBg == null) {
				this.itemBg = UICreate.createUISprite(base.gameObject, "defaultBaseboard6", 182f, 0f);
				this.itemBg.SetDimensions(428,95);
				this.itemBg.depth = NGUITools.CalculateNextDepth(base.gameObject);
				this.itemBg.name = "itemBg";
			}
			if(nameBg == null){
				nameBg = UICreate.createUISprite(base.gameObject, "firendName", 130f, 16f);
				nameBg.SetDimensions(148,32);
				nameBg.depth = NGUITools.CalculateNextDepth(base.gameObject);
				nameBg.name = "itemBg";
			}
			if(sel == null){
				sel = UICreate.createUISprite(base.gameObject, "cellSelect", 182f, 0f);
				sel.SetDimensions(429,96);
				// One above the background, so the highlight covers it but stays under widgets
				// created later.
				sel.depth = itemBg.depth + 1;
				sel.name = "select";
				sel.gameObject.SetActive(false);
			}
			if(headImage == null){
				headImage = UICreate.createUISprite(base.gameObject, "u1_f", 13f, 0f);
				headImage.SetDimensions(PackUtil.packImageWidth+8,PackUtil.packImageHeight+8);
				headImage.name = "HeadImage";
				headImage.gameObject.AddComponent<UIEventListener>().onClick = (o) => {onHeadImageClick(o);};
				headImage.depth = NGUITools.CalculateNextDepth(base.gameObject);
			}
			if(playerNameLabel == null)
			{
				this.playerNameLabel = UICreate.createLabel(base.gameObject, "label", 0, 0, 100, 30, 20);
				this.playerNameLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				this.playerNameLabel.name = "playerNameLabel";
				playerNameLabel.fontSize = 22;
				this.playerNameLabel.transform.localPosition = new Vector3(61.3f,15f,0f);
				this.playerNameLabel.SetDimensions(220,30);
			}
			if(lvLabel == null)
			{
				this.lvLabel = UICreate.createLabel(base.gameObject, "label", 0, 0, 100, 30, 20);
				this.lvLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				this.lvLabel.name = "lvLabel";
				lvLabel.fontSize = 20;
				lvLabel.transform.localPosition = new Vector3(68f,-18f,0f);
				lvLabel.SetDimensions(150,30);
			}
			if(posLabel == null)
			{
				this.posLabel = UICreate.createLabel(base.gameObject, "label", 0, 0, 100, 30, 20);
				this.posLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				this.posLabel.name = "posLabel";
				posLabel.overflowMethod = UILabel.Overflow.ClampContent;
				posLabel.SetDimensions(190,20);
				posLabel.transform.localPosition = new Vector3(275f,0f,0f);
				posLabel.gameObject.SetActive(false);
			}

			// 亲密度
			if(this.intimacyimg == null)
			{
				// Tapping the intimacy icon opens a tips window with a localized text.
				intimacyimg = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("wedding","red","uiatlas"), 242, 0, 72, 60);
				intimacyimg.type = UIBasicSprite.Type.Filled;
				intimacyimg.fillDirection = UIBasicSprite.FillDirection.Vertical;
				this.intimacyimg.depth = NGUITools.CalculateNextDepth(base.gameObject);
				this.intimacyimg.gameObject.AddComponent<BoxCollider>().size = new Vector3(72,60);
				this.intimacyimg.autoResizeBoxCollider = true ;
				intimacyimg.name = "intimacyimg";
				var button = this.intimacyimg.gameObject.AddComponent<UIButton>();
				button.onClick.Add(new EventDelegate(() => {  
					TipsPanel.getInstance().ShowWindow (LanUtil.getValue (107900), "", 425, 325, 18, 0, 0, true);
				}));
			}
			if (this.intimacylvl == null)
			{
				intimacylvl = UICreate.createLabel(base.gameObject, "0", 210, 0, 100, 30, 20);
				intimacylvl.SetDimensions(58,18);
				intimacylvl.overflowMethod = UILabel.Overflow.ShrinkContent;
				intimacylvl.alignment = NGUIText.Alignment.Center ;
				intimacylvl.depth = playerNameLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				intimacylvl.name = "intimacylvl"; 
			}
			if (showSendFlowerButton)
			{
				if(this.flowerBnt == null)
				{
					flowerBnt = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("wedding","flower","uiatlas"), 312, 0, 60,60);
					this.flowerBnt.depth = NGUITools.CalculateNextDepth(base.gameObject);
					this.flowerBnt.gameObject.AddComponent<BoxCollider>().size = new Vector3(72,60);
					this.flowerBnt.autoResizeBoxCollider = true ;
					flowerBnt.name = "flowerBnt";  
					flowerBnt.SetLocScale(1.3f,1.3f,1);
					flowerBnt.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
					var button = this.flowerBnt.gameObject.AddComponent<UIButton>();
					button.onClick.Add(new EventDelegate(this.OnClickFlowerButton));
				}
			}
			// Only created when the strength feature is open; setData later hides it outside the
			// good-friend window.
			if (this.powerBtn == null && MainWinUtil.isOpenStrength)
			{
				powerBtn = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("wedding","power","uiatlas"), 366, 0, 60,60);
				this.powerBtn.depth = NGUITools.CalculateNextDepth(base.gameObject);
				this.powerBtn.gameObject.AddComponent<BoxCollider>().size = new Vector3(72,60);
				this.powerBtn.autoResizeBoxCollider = true ;
				powerBtn.name = "powerBtn";
				powerBtn.SetLocScale(1.3f,1.3f,1);
				UIEventListener.Get(powerBtn.gameObject).onClick = OnClickPowerButton;
			}
			

			// Pushes the row to z = -10 while keeping its x and y, before the base class finishes
			// setup.
			base.gameObject.transform.localPosition =new Vector3(base.gameObject.transform.localPosition.x,base.gameObject.transform.localPosition.y,-10);
			base.createChildren();
		}

		/// <summary>
		/// Expects createChildren to have run already, because intimacyimg is not checked for null.
		/// </summary>
		public void SetIntimacy(string spriteName)
		{
			intimacyimg.spriteName = spriteName;
		}
		
			private void onHeadImageClick(GameObject go)
			{
				AudioUtil.biaoqianClickBtnSound();
				onAllClick (go);
			}
			/// <summary>
			/// In the manage window the checkbox exists, so a click only flips its state and keeps
			/// the highlight hidden. In the popup it just reports the clicked friend. Otherwise it
			/// notifies the main window, clears the previous highlight in FriendWindow and
			/// highlights this row.
			/// </summary>
			public void onAllClick(GameObject go)
			{
				AudioUtil.biaoqianClickBtnSound();
				if (this.checkBox != null)
				{	
					this.Selected = !this.Selected;
					SetSelected(false);
				}
				else if (FriendUtil.currentWinIndex == FriendUtil.TYPE_FRIEND_POPUP)
				{
					AppFacade.getInstance().SendNotification("sClickFriendItem", data);
				}
				else
				{
					if (FriendUtil.currentWinIndex == FriendUtil.TYPE_FIND_FRIEND_WINDOW)
					{
						// Entering from the find-friend window also records this friend as the
						// current push info with priority 4.
						FriendUtil.currentFriendPushInfo = data as FriendVO;
						FriendUtil.currentFriendPushInfo.priority = 4;
					}
					AppFacade.getInstance().SendNotification("sClickMainFriendItem", data);
					if (FriendWindow.instance.currentSelect != null)
						FriendWindow.instance.currentSelect.SetSelected(false);
					FriendWindow.instance.currentSelect = this;
					SetSelected(true);
				}
				
			}
		/// <summary>
		/// Ignores anything that is not a FriendVO. Otherwise it fills every widget and resets the
		/// mode-dependent parts each time, so a row shows only what the current window index asks
		/// for.
		/// </summary>
		protected override void setData(object v)
		{
				FriendVO friend = v as FriendVO ;
				if(friend == null)
					return;
				data = friend;

			if (this.powerBtn != null)
			{
				//是否赠送?回复体力
				powerBtn.setGray(!((data as FriendVO).is_give_strength == 1));
				powerBtn.transform.GetComponent<BoxCollider>().enabled = ((data as FriendVO).is_give_strength == 1);
			}
			if (this.playerNameLabel != null)
				this.playerNameLabel.text = friend.name;
				
				if(this.lvLabel != null)
				{
					// Above 1000 the level is split for the format string, for example 2005 gives
					// 2 and 5.
					if(friend.lvl > 1000)
						lvLabel.text = string.Format(LanUtil.getValue(100362),friend.lvl / 1000,friend.lvl % 1000); 
					else
						lvLabel.text = friend.lvl + LanUtil.getValue(100363);
				}
				if(this.headImage != null)
				{
					// The head sprite name comes from career minus one, for example career 3 gives
					// "u2_f". Offline friends get a different tint.
					headImage.spriteName = "u" + (friend.career - 1) + "_f";
					headImage.color = friend.isOnline ? Color.white : new Color(0,1,1,1);
				}

			if (this.intimacylvl != null)
				intimacylvl.text = friend.intimacy.ToString();
			SetBgGray(!friend.isOnline);

				// The power button is first reactivated, then hidden again unless this is the
				// good-friend window.
				if (this.powerBtn != null)
					this.powerBtn.gameObject.SetActive(true);
				if(FriendUtil.currentWinIndex != FriendUtil.TYPE_GOODFRIEND_WINDOW)
				{
					if (this.powerBtn != null)
					{
						this.powerBtn.gameObject.SetActive(false);
					}

				}


				// The checkbox is only created in the manage window and starts unselected on each
				// bind. In other windows an existing one is unchecked and hidden.
				if(FriendUtil.currentWinIndex == FriendUtil.TYPE_FRIEND_MANAGE_WINDOW)
				{
					if(this.checkBox == null)
					{
					this.checkBox = UICreate.createCheckBox(base.gameObject, "checkbox", 0, 0);
					this.checkBox.setLocation(320,0,0);
						this.checkBox.setText("");
						this.checkBox.gameObject.SetActive(true);
					}
				this.checkBox.Selected = false;
				}
				else
				{
					if(this.checkBox != null){
						this.checkBox.Selected = false;
						this.checkBox.gameObject.SetActive(false);
					}
				}
			if (FriendUtil.currentWinIndex == FriendUtil.TYPE_NEAR_WINDOW)
			{
				if (this.posLabel != null)
				{
					posLabel.gameObject.SetActive(true);
					// A friend in view, or at distance 0, gets one fixed text. Otherwise the label
					// shows the screen-width distance from getDistance.
					if (SceneRange.isInView(friend.posX, friend.posY) || getDistance(GlobalVar.player._currentPoint, new Vector3(friend.posX, friend.posY)) == 0)
						posLabel.text = LanUtil.getValue("100076");
					else
						posLabel.text = string.Format(LanUtil.getValue("100077"), getDistance(GlobalVar.player._currentPoint, new Vector3(friend.posX, friend.posY)));
				}
			}
			// The foes view hides the intimacy widgets, moves posLabel to x = 200, and shows the
			// scene name only while the friend is online.
			if (FriendUtil.currentWinIndex == FriendUtil.TYPE_FOES_WINDOW)
			{
				if(intimacyimg!=null)
					intimacyimg.gameObject.SetActive(false);
				if (intimacylvl!=null)
					intimacylvl.gameObject.SetActive(false);
					posLabel.transform.localPosition = new Vector3(200,0,0);
					posLabel.gameObject.SetActive(true);
				if (friend.isOnline)
					posLabel.text = LanUtil.getValue("100075") + JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), friend.sceneId + ".name");
				else
					posLabel.text = "";
					
				// The colour index is name_color minus 98, for example 99 selects entry 1.
				playerNameLabel.color = ToolUtil.nameColor[friend.name_color - 98];
			}
		}

		/// <summary>
		/// The getter reads the checkbox directly. The setter does nothing when no checkbox was
		/// created.
		/// </summary>
		public bool Selected
		{
			get 
			{
				return this.checkBox.Selected;
			}
			set
			{
				if (this.checkBox != null)
				{
					this.checkBox.Selected = value;
				}
			}

		}
		public long GetId()
		{ 
			return (this.data as FriendVO).id;
		}
		/**销毁对象*/
		public override void clean()
		{
			if (this.headImage != null)
			{
				this.headImage = null;
			}
			if (this.itemBg != null)
			{
				this.itemBg = null;
			}
		}

		void SetBgGray(bool isGray)
		{
			itemBg.color =  isGray ? Color.gray : Color.white;
		}

		void SetSelected(bool isSelected)
		{
			sel.gameObject.SetActive(isSelected);
		}

		private void OnClickFlowerButton()
		{
			MarryUtil.selectedUserId = (data as FriendVO).id;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam ("chooseFlowerWindow",0,0,null));
		}

		/// <summary>
		/// When give_times is not zero the button is grayed and its collider turned off at once.
		/// The send request is made in every case.
		/// </summary>
		private void OnClickPowerButton(GameObject go)
		{
			if (PowerVO.Instance.give_times != 0)
			{
				powerBtn.setGray(true);
				powerBtn.transform.GetComponent<BoxCollider>().enabled = false;
			}
			AppFacade.getInstance().SendNotification("sSendPower", (data as FriendVO).id);
		}

		/// <summary>
		/// Straight-line distance divided by the full screen width and cut to an int, for example
		/// 2500 with a width of 1000 gives 2.
		/// </summary>
		private int getDistance(Vector3 v0, Vector3 v1)
		{

			return (int)(Vector3.Distance(v0, v1) / GlobalVar.fullScreenWidth);
		}
	}
}
