/*
 * A list cell for one level entry. It loads an atlas asynchronously, builds its sprites and label
 * in the load callback, and fills them from a string-keyed dictionary. Because the atlas may
 * arrive after the data, setData keeps the object until initUI has run and replays it then.
 * Started entries show a name, a background image and up to three lit stars. Unstarted ones show a
 * lock and a level-requirement text, and selected swaps and moves the highlight sprite.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;
using PureMVC.Interfaces;

namespace AssemblyCSharp
{
	public class FuBenZhanyaoCell:ListCell
	{
		private Image bg1;
		private UISprite bg2;
		private UISprite selectBg;
		private UISprite state;
		private UISprite star1;
		private UISprite star2;
		private UISprite star3;
		private UILabel lblName;
		private Button btnChallenge;

		private object objData;

		/// <summary>
		/// Children are created only once the atlas load completes; until then every widget field
		/// stays null.
		/// </summary>
		protected override void createChildren()
		{
			LoadManager.getInstance()
				.LoadModuleResource(UrlManager.ModuleAtlasPath ("fubenAtlas", "", "uiatlas").Replace ("?", ""),this.initUI);
		}
		
		private void initUI(LoadParam param)
		{
			UIAtlas ua = param.uiatlas;

			bg1 = UICreate.create<Image>(this.gameObject, 0,0,0);
			bg1.enable = false;
			bg1.setLocation(58, -40, 0.01f);

			bg2 = UICreate.createUISprite(this.gameObject, "state1", 55, -38, null, ua);
			bg2.depth = 1;

			this.selectBg = UICreate.createUISprite(this.gameObject, "fuben_item_selected", 65, -90, null, ua);
			this.selectBg.depth = -1;

			this.state = UICreate.createUISprite(this.gameObject, "lock_bg", 63, -40, null, ua);
			this.state.gameObject.SetActive(false);

			UICreate.createUISprite(this.gameObject,"bg2",62,-140,null,ua);

			star1 = UICreate.createUISprite(this.gameObject, "petSoulStar0", 32, -110, null, null);
			star2 = UICreate.createUISprite(this.gameObject, "petSoulStar0",54,-110 , null, null);
			star3 = UICreate.createUISprite(this.gameObject, "petSoulStar0", 75, -110, null, null);

			
			this.lblName = UICreate.createLabel(this.gameObject, "", 32, -140, 100, 30, 20);

			// Applies data that arrived before the widgets existed, so calling order between
			// setData and the load does not matter.
			if(this.objData != null)
				this.setData(this.objData);
		}


		protected override void setData(object obj)
		{
			// bg1 marks that initUI has finished; data arriving earlier is stored in objData and
			// applied at the end of initUI.
			if(this.bg1 == null)
			{
				this.objData = obj;
				return;
			}

			
			Dictionary<string,object> obj2 = obj as Dictionary<string,object>;
			this.lblName.text = obj2["name"].ToString();
			// The image path embeds the entry's index value, so index 2 gives
			// fuben/zhanyao_item_bg2.png.
			this.bg1.Url = UrlManager.GetImagesPath("fuben/zhanyao_item_bg" + obj2["index"] +".png");
			
			// is_started == 1 chooses the started layout; any other value, including 0, takes the
			// locked branch below.
			bool b = Convert.ToInt32(obj2["is_started"]) == 1;
			this.selectBg.gameObject.SetActive(b);
			
			if(b)
			{
				this.lblName.color = new UnityEngine.Color(0, 1, 0);

				bool b1 = Convert.ToInt32(obj2["is_passed"]) == 1;
				this.bg2.gameObject.SetActive(b1);
				this.state.gameObject.SetActive(false);
				
				this.bg1.gameObject.SetActive(true);

				// start_level lights stars cumulatively: 2 lights star1 and star2 and leaves star3
				// dim, and 0 or less leaves all three dim.
				if(Convert.ToInt32(obj2["start_level"]) > 0)
					this.star1.spriteName = "petSoulStar5";
				else 
					this.star1.spriteName = "petSoulStar0";

				if(Convert.ToInt32(obj2["start_level"]) > 1)
					this.star2.spriteName = "petSoulStar5";
				else
					this.star2.spriteName = "petSoulStar0";

				if(Convert.ToInt32(obj2["start_level"]) > 2)
					this.star3.spriteName = "petSoulStar5";
				else
					this.star3.spriteName = "petSoulStar0";
			}
			else
			{
				// The locked text depends on whether the player's level already reaches the
				// entry's lvl value; the second message is formatted with that lvl.
				if (PlayerData.getInstance ().data.lvl >= Convert.ToInt32 (obj2["lvl"])) {
					this.lblName.text = LanUtil.getValue("102335");
				}else{
					this.lblName.text = string.Format(LanUtil.getValue("102336"), obj2["lvl"]);
				}
				this.lblName.color = new UnityEngine.Color(1,0,0);
				this.state.gameObject.SetActive(true);
				this.bg1.gameObject.SetActive(false);
				this.bg2.gameObject.SetActive(false);

				this.star1.spriteName = "petSoulStar0";
				this.star2.spriteName = "petSoulStar0";
				this.star3.spriteName = "petSoulStar0";
			}
		}

		/// <summary>
		/// Ignored until initUI has created selectBg. The selected state uses a different sprite
		/// placed 48 units higher (-42 instead of -90).
		/// </summary>
		public override void selected (bool b)
		{
			if(this.selectBg == null) return;

			if(b)
			{
				this.selectBg.spriteName = "fuben_item_selected2";
				this.selectBg.transform.localPosition = new Vector3(65,-42);
			}
			else
			{
				this.selectBg.spriteName = "fuben_item_selected";
				this.selectBg.transform.localPosition = new Vector3(65,-90);
			}

			this.selectBg.MakePixelPerfect();
		}
	}
}
