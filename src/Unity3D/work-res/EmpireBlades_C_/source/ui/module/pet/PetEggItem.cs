/*
 * Builds the pet-egg detail panel shown inside an ItemDetailWindow. Start creates every sprite and
 * label once. setDatas then fills them from a ToolVO and the pack config and lays them out top to
 * bottom by moving containMAXHeight down. It also starts a model load whose callback places the 3D
 * model in a 180-unit gap, then resizes the window and background to the total height. If setDatas
 * comes before creation, the data and window are parked and replayed at the end of initComponet;
 * getHeight reports the final absolute height.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class PetEggItem : BasePanel
{
		/// <summary>
		/// Running vertical cursor in negative local y. It starts at -140 and moves down as
		/// setDatas places widgets; its absolute value becomes the panel height, and dispose resets
		/// it to -110.
		/// </summary>
		public int containMAXHeight = -140;
		public bool isCreate = false;
		/// <summary>
		/// Set when setDatas runs before initComponet, cleared when the deferred call replays.
		/// </summary>
		private bool isWaiting = false;
		private UISprite bgSprite;
		private UISprite nameBg;
		private UILabel itemNameText;
		private UILabel itemLvlText;
		private UILabel itemDesText;
		private UILabel itemPriceText;
		private UILabel itemlistDes;
		private ToolImage itemImage;
		private UISprite moneySprite;
		private UISprite separatorSprite2;
		private UISprite separatorSprite3;
		/// <summary>
		/// Pending data for a deferred setDatas call; nulled once the data is applied.
		/// </summary>
		private ToolVO tempData = null;
		private UISprite flowBoard1;
		private UISprite flowBoard2;
		private UISprite flowBoard3;
		private UISprite flowBoard4;
		private UISprite flowBoard5;
		private int thisID;
		private GameObject go;
		private GameObject petModel;
		/// <summary>
		/// Snapshot of containMAXHeight at the model slot, read by the asynchronous load callback
		/// after the cursor has moved on.
		/// </summary>
		private int tempHeight = 0;
		/// <summary>
		/// Model name from the item's config, also used as the asset name inside the loaded bundle.
		/// </summary>
		private string modelName = "";
		private List<System.Object> giftList;
		/// <summary>
		/// Window passed to setDatas, kept only while a call is pending or running.
		/// </summary>
		private ItemDetailWindow flawin;
		/// <summary>
		/// Config key of the optional aptitude value added to the description.
		/// </summary>
		private static string aptitudeStr = "petAptitude";

		void Start ()
		{
				// Creation waits for Start, so a setDatas call made right after the component is
				// added is deferred.
				this.initComponet ();
		}

		//基本界面
		public void initComponet ()
		{
				//物品名称底框
				nameBg = UICreate.createUISprite (this.gameObject, "titleBg6", 175, -25, null, null);
				nameBg.SetDimensions (300, 30);
				nameBg.name = "nameBg";
				nameBg.depth = 0;
				
				bgSprite = UICreate.createUISprite (this.gameObject, "defaultBoard1");
				bgSprite.pivot = UIWidget.Pivot.TopLeft;
				bgSprite.transform.localPosition = new Vector3 (15, -42);
				bgSprite.name = "bg";
				bgSprite.depth = 0;
				
				// Five decorative corner pieces parented to the background; size, mirroring and
				// rotation are fixed here, and positions are set in setDatas once the background
				// size is known.
				this.flowBoard5 = UICreate.createUISprite (bgSprite.gameObject, "flowerDecorate0");
				flowBoard5.SetDimensions (84, 46);
				flowBoard5.transform.localScale = new Vector2 (-1, -1);
				flowBoard5.transform.localEulerAngles = new Vector3 (0, 0, 140);
				flowBoard5.depth = bgSprite.depth;

				this.flowBoard4 = UICreate.createUISprite (bgSprite.gameObject, "flowerDecorate0");
				flowBoard4.SetDimensions (84, 46);
				flowBoard4.transform.localScale = new Vector2 (-1, 1);
				flowBoard4.transform.localEulerAngles = new Vector3 (0, 0, -140);
				flowBoard4.depth = bgSprite.depth;
				
				this.flowBoard3 = UICreate.createUISprite (bgSprite.gameObject, "flowerDecorate0");
				flowBoard3.SetDimensions (84, 46);
				flowBoard3.transform.localEulerAngles = new Vector3 (0, 0, 140);
				flowBoard3.depth = bgSprite.depth;
				
				this.flowBoard2 = UICreate.createUISprite (bgSprite.gameObject, "flowerDecorate1");
				flowBoard2.SetDimensions (32, 25);
				flowBoard2.depth = bgSprite.depth;
				
				this.flowBoard1 = UICreate.createUISprite (bgSprite.gameObject, "flowerDecorate1");
				flowBoard1.SetDimensions (32, 25);
				flowBoard1.transform.localScale = new Vector2 (-1, -1);
				flowBoard1.depth = bgSprite.depth;
				
				itemNameText = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);
				itemNameText.alignment = NGUIText.Alignment.Center;
				itemNameText.pivot = UIWidget.Pivot.Center;
				itemNameText.transform.localPosition = new Vector3 (175, -25, 0);
				itemNameText.name = "itemNameText";
				itemNameText.depth = 1;
				
				itemLvlText = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);
				itemLvlText.name = "itemLvlText";
				itemLvlText.transform.localPosition = new Vector3 (115, -92, 0);
				
				this.itemDesText = UICreate.createNormalLabel (this.gameObject, "", 0, 0, 100, 30, 20);
				itemDesText.overflowMethod = UILabel.Overflow.ClampContent;
				itemDesText.pivot = UIWidget.Pivot.TopLeft;
				itemDesText.name = "itemDesText";
				itemDesText.SetDimensions (300, 20);
				itemDesText.spacingY = 4;
				
				this.itemlistDes = UICreate.createNormalLabel (this.gameObject, LanUtil.getValue (105500), 0, 0, 100, 30, 20);
				itemlistDes.name = "itemlistDes";
				itemlistDes.overflowMethod = UILabel.Overflow.ClampContent;
				itemlistDes.pivot = UIWidget.Pivot.TopLeft;
				itemlistDes.transform.localPosition = new Vector3 (22, -111.8f, 0);
				itemlistDes.SetDimensions (300, 20);
				itemlistDes.spacingY = 7;
				
				this.go = UICreate.createGameObject (this.gameObject, 0, 0, 0);
				this.itemImage = go.AddComponent<ToolImage> ();
				this.itemImage.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
				this.itemImage.setLocation (65, -90, 0);
				this.go.name = "itemImage";
				this.itemImage.setPackImageDepth (2);
				this.itemImage.showItemCount = false;
				this.itemImage.enable = false;
				
				itemPriceText = UICreate.createLabel (this.gameObject, LanUtil.getValue (105501) + "  ", 0, 0, 100, 30, 20);
				itemPriceText.name = "itemPriceText";
				itemPriceText.pivot = UIWidget.Pivot.TopLeft;
				itemPriceText.transform.localPosition = new Vector3 (0, 0, 0);
				// The currency icon is a child of the price label and stays hidden until a sell
				// price exists.
				moneySprite = UICreate.createMoneyIcon (itemPriceText.gameObject, 1, 0, 0, -0.01f, 0);
				this.moneySprite.gameObject.SetActive (false);
				separatorSprite2 = UICreate.createUISprite (this.gameObject, "cutoffRule");
				separatorSprite2.name = "separatorSprite2";
				separatorSprite2.SetDimensions (300, 3);
				
				separatorSprite3 = UICreate.createUISprite (this.gameObject, "cutoffRule");
				separatorSprite3.SetDimensions (300, 3);
				separatorSprite3.name = "separatorSprite3";
				
				// isCreate must be true before the replay, because setDatas returns early while it
				// is false.
				isCreate = true;
				if (isWaiting) {
						isWaiting = false;
						this.setDatas (tempData, flawin);
				}
		}

		public void setDatas (ToolVO data, ItemDetailWindow fw)
		{
				// Null data is ignored and leaves any pending request as it is.
				if (data == null)
						return;
				// Data and window are stored before the creation check so a deferred call can
				// replay them.
				tempData = data;
				this.flawin = fw;
				//如果没有创建完成，则等待创建完成后再进行赋值
				if (!isCreate) {
						isWaiting = true;
						return;
				} 

				tempData = null;
				itemNameText.text = ToolUtil.getItemNameWithColor (data);
				// The bind value indexes BIND_TYPE_ARR directly, so it has to be a valid index.
				itemLvlText.text = ToolUtil.BIND_TYPE_ARR [data.bind];
				var configObj = JsonUtil.getMiniObject (PackConfig.getConfig (), data.id) as Dictionary<string, object>;
				string aptitudeValue = "";
				System.Object aptitudeObj;
				// Aptitude is optional in the config; without it the description ends with only
				// the prefix text.
				if (configObj.TryGetValue (aptitudeStr, out aptitudeObj)) {
						aptitudeValue = aptitudeObj.ToString ();
				}
				this.itemDesText.text = data.des + "\n" + LanUtil.getValue (105467) + aptitudeValue;

				this.itemImage.Value = data;
				
				// Worked layout from the -140 start: separator at -135, description at -140, model
				// gap down to -320 (tempHeight), list text at -420.
				containMAXHeight += 5;
				separatorSprite2.transform.localPosition = new Vector3 (175, containMAXHeight);
				containMAXHeight -= 5;
				itemDesText.transform.localPosition = new Vector3 (30, containMAXHeight);
				
				containMAXHeight -= 180;//中间为model
		
				modelName = JsonUtil.getString (PackConfig.getConfig (), data.id + ".model");
				tempHeight = containMAXHeight;
				// The load is asynchronous; loadMountsComplete places the model 75 below
				// tempHeight, e.g. y -395 for -320.
				LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath (modelName, "mounts"), loadMountsComplete, null, null, null, 2);

				containMAXHeight -= 100;
				
				itemlistDes.text = HtmlUtil.Color (LanUtil.getValue (100584) + data.outputDes, HtmlUtil.yellow);
				itemlistDes.transform.localPosition = new Vector3 (30, containMAXHeight);
				itemlistDes.gameObject.AddComponent<HreflLabel> ();
				// The list text's rendered height plus 5 moves the cursor, so longer output text
				// pushes the price and bottom edge down.
				containMAXHeight -= (int)itemlistDes.printedSize.y + 5;
				
				separatorSprite3.transform.localPosition = new Vector3 (175, containMAXHeight + 0.5f);
				containMAXHeight -= 10;
				
				// A sysPrice of 0 or less shows the not-sellable text; otherwise the icon sprite
				// follows the sell currency, e.g. "money_3" for type 3.
				if (data.sysPrice > 0) {
						itemPriceText.text = LanUtil.getValue (105501) + "   " + data.sysPrice;
						itemPriceText.transform.localPosition = new Vector3 (30, containMAXHeight);
						this.moneySprite.spriteName = "money_" + data.sellMoneyType;
				} else {
						itemPriceText.text = LanUtil.getValue (105502);
						itemPriceText.transform.localPosition = new Vector3 (30, containMAXHeight);
				}

				// The currency icon is shown only when the item has a price.
				if (data.sysPrice > 0) {
						float labelSize = NGUIMath.CalculateRelativeWidgetBounds (itemPriceText.transform).size.x * itemPriceText.transform.localScale.x;
						this.moneySprite.transform.localPosition = new Vector3 (65, -10, 0);
						this.moneySprite.gameObject.SetActive (true);
				} else {
						this.moneySprite.gameObject.SetActive (false);
				}
				// Bottom margin; the cursor's absolute value is now the height that getHeight
				// returns.
				containMAXHeight -= 35;
				
				// The background is 30 narrower than the window and 50 shorter than the panel,
				// e.g. a cursor ending at -520 gives a 470-high background.
				fw.setBGsize (DataUtils.absInt (containMAXHeight), -4);
				this.bgSprite.SetDimensions (fw.w - 30, DataUtils.absInt (containMAXHeight) - 50);
				// From the background size, piece 1 goes top-left, 2 bottom-right, 3 bottom-left,
				// 4 bottom-right and 5 top-right; pieces 3 to 5 are pushed 6 units outward.
				flowBoard1.transform.localPosition = new Vector2 ((int)(flowBoard1.width / 2), (int)(flowBoard1.height / -2));
				flowBoard2.transform.localPosition = new Vector2 ((int)(bgSprite.width - flowBoard2.width / 2), (int)(bgSprite.height * -1 + flowBoard2.height / 2));
				flowBoard3.transform.localPosition = new Vector2 ((int)(flowBoard3.width / 2 - 6), (int)(bgSprite.height * -1 + flowBoard3.height / 2 - 6));
				flowBoard4.transform.localPosition = new Vector2 ((int)(bgSprite.width - flowBoard4.width / 2 + 6), (int)(bgSprite.height * -1 + flowBoard4.height / 2 - 6));
				flowBoard5.transform.localPosition = new Vector2 ((int)(bgSprite.width - flowBoard5.width / 2 + 6), (int)(flowBoard5.height / -2 + 6));
				// The window reference is dropped once sizing is done.
				this.flawin = null;
		}

		private void setMoneyLocaiton ()
		{
				float labelSize = NGUIMath.CalculateRelativeWidgetBounds (itemPriceText.transform).size.x * itemPriceText.transform.localScale.x;
				this.moneySprite.transform.localPosition = new Vector3 (itemPriceText.transform.localPosition.x - labelSize + 55, containMAXHeight - 7.5f + 25, 0);
				this.moneySprite.gameObject.SetActive (true);
		}

		private void loadMountsComplete (LoadParam param)
		{
				// Any earlier model is destroyed, so repeated loads keep only one instance.
				if (petModel != null) {
						Destroy (petModel);
						petModel = null;
				}
				// The asset is looked up in the bundle by the same modelName that setDatas read.
				petModel = UnityEngine.Object.Instantiate (param.assetbundle.Load (modelName, typeof(GameObject)), base.transform.localPosition, Quaternion.identity) as GameObject;
				petModel.transform.parent = base.gameObject.transform;
				petModel.transform.localScale = Vector3.one;
				// x 175 matches the centre line of the title and separators.
				petModel.transform.localPosition = new Vector3 (175, tempHeight - 75, -150);
				petModel.transform.eulerAngles = new Vector3 (5, 120, 0);

				// The "action" parameter is set only when the model carries an Animator.
				if (petModel.GetComponent<Animator> () != null)
						petModel.GetComponent<Animator> ().SetInteger ("action", 0);
		}

		public GameObject itemModel {
				get{ return petModel;}
		}

		public override int getHeight ()
		{
				// Valid after setDatas; before that it reports the starting offset, 140.
				return DataUtils.absInt (this.containMAXHeight); 
		}
	
		public void dispose ()
		{
				// The model is a child of this object, so destroying the object also removes the
				// model.
				containMAXHeight = -110;
				this.tempData = null;
				petModel = null;
				giftList = null;
				Destroy (this.gameObject);
		}
}
