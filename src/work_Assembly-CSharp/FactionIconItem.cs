/*
 * Renders one faction-menu entry as a list cell: a background, an icon chosen by the data's "res"
 * string, an optional tips label and a salary marker. Data may arrive through setValue before the
 * cell's children exist, so createChildren builds the background and icon and then reapplies the
 * stored dictionary through setData. Clicks on the cell and on the icon both go to onAllClick,
 * which uses the same "res" string to open a module or send a request through AppFacade
 * notifications. clean releases the created widgets and returns the tips label to the pool.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

namespace AssemblyCSharp
{
	public class FactionIconItem : DragListCell {

		 private UILabel tipsLabel;
	     private UIAtlasImage iconImage;
	     private Dictionary<string, object> _data;
	     private UIAtlasSimpleBg tipImage;
	     private UIAtlasSimpleBg iconBg;

	     private bool canIn = false;

		public FactionIconItem () {
		}

		protected override void createChildren()
		{
			// The cell and the icon share this handler, so a click on either opens the same thing.
			onClick = onAllClick;
			if(iconBg == null){
				iconBg = UICreate.createUIAtlasSimpleBg(base.gameObject ,UrlManager.ModuleAtlasPath("faction" , "factionIconBg","uiatlas" ),50, -37,1,1, 0);
				iconBg.SetDimensions(108, 109);
				iconBg.depth = 1;
			}

			if(iconImage==null){
				iconImage = UICreate.createUIAtlasImage(base.gameObject , "" , 50, -37 , 94, 94);
				iconImage.setLocation(50,-37,0);
	            iconImage.enable =true;
	            iconImage.setDepth (2);
	            iconImage.onClick =  onAllClick;
			}
		   
			base.createChildren();
			// Reapplies data stored earlier by setValue; setData returns at once while _data is
			// still null.
			setData (_data);   
		}

		/// <summary>
		/// Dispatches on _data["res"]: most entries send "menuOpen" with a ModuleParam naming the
		/// module, and others send a direct request or open a window. A "res" value with no
		/// matching case only plays the click sound.
		/// </summary>
		private void onAllClick(GameObject go){

			AudioUtil.playClickBtnSound();
			switch (_data["res"].ToString()){
				case "factionShop":
					 AppFacade.getInstance().SendNotification ("menuOpen", new ModuleParam("factionShop",0,1));
				break;
				case "factionDonate":
					 AppFacade.getInstance().SendNotification ("menuOpen", new ModuleParam("factionDonate",0,1));
				break;
				case "factionBonfire":
					AppFacade.getInstance().SendNotification("sEnterFactionBorFire");
				break;
				case "factionGuard":
					AppFacade.getInstance().SendNotification ("menuOpen", new ModuleParam("factionProtect",0,1));
				break;
				case "factionReasure":
			
					break;
				case "factionSkill":
				
					 FactionSkillWindow.getInstance ().callShow();
				break;
				case "factionSalary":
					// The salary request is sent only while FactionUtil.isGetSalary is false;
					// otherwise the click only plays the sound.
					if(FactionUtil.isGetSalary){
						break;
					}
					AppFacade.getInstance().SendNotification("sSalaryFaction");
				break;
				case "factionExpress":
					AppFacade.getInstance().SendNotification ("menuOpen", new ModuleParam ("FECarInfoWindow",0,0,null));

				break;
				case "factionFight":
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionsiegeaction", 0, 1, null));
				break;
				case "factionWarehouse":
					// When the warehouse is closed, the alert text is a localized format string
					// filled with an integer parsed from another localized entry.
					if(FactionUtil.warehouseOpen){
						 AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FactionWarehouse", 0, 0, null));
					}else{
						OperateAlert.getInstance().show(String.Format(LanUtil.getValue(110038), Convert.ToInt32(LanUtil.getValue(110053))));
					}
				break;
			}
		}


		/// <summary>
		/// The marker is created once and then only toggled: it shows when hasSalary is 0 and hides
		/// for any other value.
		/// </summary>
		public void showSalaryTip(int hasSalary){
			if(tipImage==null){
				tipImage = UICreate.createUIAtlasSimpleBg(base.gameObject ,UrlManager.ModuleAtlasPath("faction" , "salaryTip","uiatlas" ),0,-10,110,80, 0f);
				tipImage.setLocation(50,-21,0);
				tipImage.setDepth (3);
			}
			tipImage.gameObject.SetActive(hasSalary == 0);

		}

		protected override void setData (object v) {
			// Anything that is not a string-keyed dictionary, including null, leaves the cell
			// unchanged.
			Dictionary<string, object> data = v as Dictionary<string, object> ;
			if(data == null){
				return;
			}

			_data =data;
			
			//资源名称
			string src = UrlManager.ModuleAtlasPath("faction" , data["res"].ToString(),"uiatlas" );

			iconImage.Url =  src;


			// An "unable" entry still gets its icon but skips the open tips.
			if(data["res"].ToString()=="unable"){
				return;
			}

	   
			int openlv = JsonUtil.getInt (data,"openCondition.0");
			int openactivate = JsonUtil.getInt (data,"openCondition.1");

			showTip(data["openTips"].ToString());
			canIn = true;
			
		}

		private void showTip(string str){
			// No label is created for empty text, but once a label exists an empty string is
			// written to it to clear it.
			if(str=="" && tipsLabel==null){
				return;
			}
			if(tipsLabel==null){
				tipsLabel  = UICreate.createLabel(this.gameObject,"label" ,0,0,100,30,20);
				tipsLabel.depth =  NGUITools.CalculateNextDepth(this.gameObject);
				tipsLabel.name = "tipsLabel";
				tipsLabel.transform.localPosition = new UnityEngine.Vector3(7,-119,0);
			}
			tipsLabel.text = str;
		}

		/// <summary>
		/// Only stores the dictionary; nothing is drawn until createChildren or setData runs.
		/// </summary>
		public void setValue(Dictionary<string, object> vo)
	    {
	        _data = vo;
	    }
		public void setLocation(int x, int y, int z=0)
		{
			gameObject.transform.localPosition = new Vector3(x, y, z);
		}
		/// <summary>
		/// Each widget is nulled after Clean so a later createChildren builds it again.
		/// </summary>
		public override void clean () {
			if (iconImage != null)
	        {
	            iconImage.Clean();
	            iconImage = null;
	        }
			
			if(iconBg!=null){
				iconBg.Clean();
				iconBg = null;
			}

			if(tipImage!=null){
				 tipImage.Clean();
				 tipImage = null;
		   }
			UIPool.retrunUILabel(tipsLabel);
		}
	}
}
