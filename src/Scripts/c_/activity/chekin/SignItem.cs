/*
 * Builds one tile of the daily check-in grid and drives its claim flow. Start calls
 * createChildren, which creates each child widget only if it is still null and then calls setData.
 * setData sets the tile's look from how its SignVo index compares with WelfareUtil.currentIndex
 * and WelfareUtil.award. A click on the claimable tile either claims the reward or first shows a
 * VIP prompt. A click on any other tile opens the item detail. The effect object and the number
 * image live until dispose releases them.
 */
using System;
using UnityEngine;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	public class SignItem : MonoBehaviour
	{
		/// <summary>
		/// These three sprite names are static, so every tile shares them. They currently hold the
		/// same value, so past, current and future tiles differ only by tint.
		/// </summary>
		public static string currentUrl = "defaultBaseboard6";
		public static string choosenUrl = "defaultBaseboard6";
		public static string normalUrl = "defaultBaseboard6";
		/// <summary>
		/// Must be assigned before Start runs. createChildren and setData read it without a null
		/// check.
		/// </summary>
		public SignVo _data;
		public LockImage itemImage;
		public UISprite cellBgImage;
		public  UIAtlasSimpleBg numImage;
		public UISprite checkInImage;
		/// <summary>
		/// Declared but never read or written in this class.
		/// </summary>
		private bool  isStartUIFinish;
		private GameObject currentItemEffect;
		private UILabel vipLvlLabel;
		private UILabel vipNumLabel;
		private UIAtlasSimpleBg myBg;
		private UIAtlasSimpleBg vipLvlSprite;
		private UIAtlasSimpleBg vipCountSprite;

		/// <summary>
		/// Destroys the highlight effect and cleans the number image. numImage is nulled, so a
		/// later createChildren would build a new one.
		/// </summary>
		public void dispose ()
		{
			if (currentItemEffect != null) {
				UnityEngine.Object.Destroy (currentItemEffect);
			}
			if (numImage != null) {
				numImage.Clean();
				numImage = null;
			}
		}

		public void Start ()
		{
			createChildren ();
		}

		public void createChildren ()
		{
			// The background tint chosen here is provisional. setData, called at the end of this
			// method, sets the final sprite and colour for every case.
			if (cellBgImage == null) {
				cellBgImage = UICreate.createUISprite (this.gameObject, currentUrl, 0, 0, null, null);
			
				cellBgImage.SetDimensions (120, 145);	
			
				if (_data.index < WelfareUtil.currentIndex) {
					cellBgImage.spriteName = choosenUrl;
					cellBgImage.color = Color.white;
				}
				if (_data.index == WelfareUtil.currentIndex) {
					if (WelfareUtil.award == 1) {
						cellBgImage.spriteName = normalUrl;
						cellBgImage.color = Color.white;	
					} else {
						cellBgImage.spriteName = choosenUrl;
						cellBgImage.color = Color.white;	
					}
					
				}
				if (_data.index > WelfareUtil.currentIndex) {
					cellBgImage.spriteName = normalUrl;
					cellBgImage.color = Color.black;	
				}
				cellBgImage.depth = 1;
			}

			if (vipLvlLabel == null) {
				vipLvlLabel = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);
				vipLvlLabel.name = "vipLvlLabel";
				vipLvlLabel.gameObject.transform.localPosition = new Vector3 (-45, -55f, 0);
				vipLvlLabel.fontSize = 22;
				vipLvlLabel.color = Color.yellow;
				vipLvlLabel.depth = 3;
			}


			if (vipNumLabel == null) {
				vipNumLabel = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);
				vipNumLabel.name = "vipNumLabel";
				vipNumLabel.gameObject.transform.localPosition = new Vector3 (25, -55f, 0);
				vipNumLabel.fontSize = 20;
				vipNumLabel.color = Color.yellow;
				vipNumLabel.depth = 3;
			}
	
			if (numImage == null) {
				numImage = UICreate.createUIAtlasSimpleBg (this.gameObject, "", 42, 50, 14, 18, 0);
				numImage.setDepth (2);
			}
			
			if (checkInImage == null) {
				checkInImage = UICreate.createUISprite (this.gameObject, "pinarello", -3, -31, null, null);
				checkInImage.SetDimensions (52, 47);
				checkInImage.depth = 7;
				checkInImage.gameObject.SetActive (false);
			}
			
			if (myBg == null) {
				myBg = UICreate.createUIAtlasSimpleBg (this.gameObject, "", -21, 35, 74, 72, 0);
				myBg.setDepth (7);
				myBg.gameObject.SetActive (false);
			}
			if (vipLvlSprite == null) {
				vipLvlSprite = UICreate.createUIAtlasSimpleBg (this.gameObject, "", -43, 36, 25, 22, 0);
				vipLvlSprite.setDepth (8);
				vipLvlSprite.gameObject.SetActive (false);
			}
			if (vipCountSprite == null) {
				vipCountSprite = UICreate.createUIAtlasSimpleBg (this.gameObject, "", -23, 56, 30, 29, 0);
				vipCountSprite.setDepth (8);
				vipCountSprite.gameObject.SetActive (false);
			}
	
			// The item icon is built by hand so that its layer and parent match this tile. Its
			// click goes to the same handler as the tile's own collider.
			if (itemImage == null) {
		
				var itemImageObj = new GameObject ();
				itemImage = itemImageObj.AddComponent<LockImage> ();
				itemImageObj.name = "itemImage";
				itemImageObj.layer = this.gameObject.layer;
				itemImageObj.transform.parent = this.gameObject.transform;

				itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
				itemImage.setLocation(0, 0, -1);
				itemImage.setPackImageDepth(2);

				itemImage.onClick = onAllClick;
			}
			setData ();
		}
		
		/// <summary>
		/// Only the first completed load creates the effect, and only if the icon still exists. It
		/// is parented to the icon at unit scale, and the bundle is released right after
		/// instantiating.
		/// </summary>
		private void loadEffectsCompleted (LoadParam param)
		{			
			if (currentItemEffect == null && itemImage != null) {
				currentItemEffect = GameObject.Instantiate (param.assetbundle.Load ("GUI_QD_sel")) as GameObject;
				currentItemEffect.transform.parent = itemImage.transform;
				currentItemEffect.transform.localScale = Vector3.one;
				currentItemEffect.transform.localPosition = Vector3.zero;
				currentItemEffect.name = "currentItemEffect";
				LoadManager.getInstance ().removeResource (param.url);
				EffectUitl.resetShader (currentItemEffect.transform, false);
			}
		}

		public void setData ()
		{
			// Tiles before the current index are already claimed, so they get the check mark.
			if (_data.index < WelfareUtil.currentIndex) {
				cellBgImage.spriteName = choosenUrl;
				cellBgImage.color = Color.white;	
				checkInImage.gameObject.SetActive (true);
			}
			if (_data.index == WelfareUtil.currentIndex) {
				// When award is 1, only the current tile gets a 95x130 collider and click
				// listener, and it starts loading the selection effect. Each call to setData on
				// this tile adds another collider.
				if (WelfareUtil.award == 1) {
					BoxCollider box = gameObject.AddComponent<BoxCollider> ();
					box.size = new Vector3 (95, 130, 0);
					box.center = new Vector3 (0, 0, 0);				
					UIEventListener listener = UIEventListener.Get (gameObject);
					listener.onClick = this.onAllClick;
					cellBgImage.spriteName = normalUrl;
					cellBgImage.color = Color.black;
					LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath ("GUI_QD_sel", "effects"), loadEffectsCompleted);
					
				} else {
					cellBgImage.spriteName = normalUrl;
					cellBgImage.color = Color.black;
				}
				checkInImage.gameObject.SetActive (false);
			}
			if (_data.index > WelfareUtil.currentIndex) {
				cellBgImage.spriteName = normalUrl;

				cellBgImage.color = Color.black;
				checkInImage.gameObject.SetActive (false);
			}

			// The asset name uses the 1-based day. For example, index 9 gives "signnum10", which
			// takes the second branch and is sized 20x18 before the pixel-perfect pass.
			if (_data.index + 1 < 10) {
				numImage.Url = UrlManager.ModuleAtlasPath ("checkin", "signnum" + (_data.index + 1), "uiatlas");
				numImage.MakePixelPerfect();
			} else {
				numImage.Url = UrlManager.ModuleAtlasPath ("checkin", "signnum" + (_data.index + 1), "uiatlas");
				numImage.SetDimensions(20, 18);
				numImage.MakePixelPerfect();
			}
			// -1 is the default in SignVo and means the day has no VIP bonus. Any other value
			// shows the badge and background with sprites named after vipLvl and countNum.
			if (_data.vipLvl != -1) {
				vipLvlSprite.gameObject.SetActive (true);
				vipCountSprite.gameObject.SetActive (true);
				myBg.gameObject.SetActive (true);
				vipCountSprite.Url = UrlManager.ModuleAtlasPath ("checkin", "p" + _data.countNum, "uiatlas");
				vipCountSprite.MakePixelPerfect();
				vipLvlSprite.Url = UrlManager.ModuleAtlasPath ("checkin", "v" + _data.vipLvl, "uiatlas");
				vipLvlSprite.MakePixelPerfect();
				
				vipCountSprite.transform.localPosition = new Vector3(-20, 56, 0);
				
				myBg.Url = UrlManager.ModuleAtlasPath ("checkin", "myBg", "uiatlas");
				myBg.MakePixelPerfect();


			}
			
			// Assigning the tool value lets LockImage show the day's reward icon.
			itemImage.Value = _data.toolVo;	
			
		}
		/// <summary>
		/// Maps a VIP type code to the number shown in the prompt. 0 and any value below 100 give
		/// 0, and 100 or more gives type-99. For example, 102 gives 3.
		/// </summary>
		private int VipTypeToNum(int type)
		{
			if (type == 0) return 0;
			else if(type>=100){
				return type-100+1;
			}
			else return 0;
		}
		/// <summary>
		/// Shared by the tile collider and the item icon.
		/// </summary>
		private void onAllClick (GameObject go)
		{
			if (_data.index == WelfareUtil.currentIndex && WelfareUtil.award != 0) {//领取
				
				// needShowLvl of -1 means no VIP prompt. Otherwise the prompt appears only when
				// the player's vipType equals it exactly. Its text is filled with the player's
				// converted VIP number and the day's vipLvl. ShowRechargeWindow and GetAward are
				// passed as its two callbacks.
				if (_data.needShowLvl != -1) {
					

					if(PlayerData.getInstance().data.vipType == _data.needShowLvl){
						MyAlert.cancelEnable = true;
						MyAlert.OK_STR = LanUtil.getValue (110426);
						MyAlert.CANCEL_STR = LanUtil.getValue (110436);
						MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue (110437),VipTypeToNum(PlayerData.getInstance().data.vipType), _data.vipLvl), ShowRechargeWindow, "", GetAward);
					}else{
						GetAward ();
					}
					
					
				} else {
					GetAward ();
				}
				
			} else {//Tips

				// One specific tool id never opens the detail view.
				if (_data.toolVo.id != "205900004") {
					ItemDetailUtil.openDetail (12, _data.toolVo);
				}
				
			}
		}

		/// <summary>
		/// Opens the pay window through the facade when charging is enabled. Otherwise it shows a
		/// text alert.
		/// </summary>
		private void ShowRechargeWindow () {
			if (MainWinUtil.isOpenCharge) {
				ModuleParam pp = new ModuleParam("PayWindow",0,0);
				AppFacade.getInstance().SendNotification("menuOpen",pp);
			} else {
				OperateAlert.getInstance ().show (LanUtil.getValue (105709));
			}
		}
		
		/// <summary>
		/// Clears the highlight locally, then asks for the claim through the "sGetWelfareIndex"
		/// notification. The grid is not changed here.
		/// </summary>
		private void GetAward ()
		{
			if (currentItemEffect != null) {
				UnityEngine.Object.Destroy (currentItemEffect);
			}
			cellBgImage.color = Color.white;	
			AppFacade.getInstance ().SendNotification ("sGetWelfareIndex");
			
		}
		
		

		/// <summary>
		/// Places the tile in its parent's local space. z defaults to 0.
		/// </summary>
		public void setLocation (int x, int y, int z = 0)
		{
			this.gameObject.transform.localPosition = new Vector3 (x, y, z);
		}
	}
}
