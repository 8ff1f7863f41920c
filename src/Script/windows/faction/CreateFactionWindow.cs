/*
 * Builds the faction-creation dialog and sends the creation request. CreateFactionWindow lays out
 * a title, name and intro inputs, and two tip rows that each have a button. Both buttons run the
 * same name and intro checks. The first then sends "sCreateFaction" with type 1. The second sends
 * type 2, but first looks up bag item "204000003": with none held it asks through MyAlert and
 * sends from okCallBack, otherwise it sends at once. The inputs are prefilled with localized text
 * 0.1 seconds after layout, and a name still equal to that text is refused. CreateFactionMediaor
 * wraps a view component and lists "rFactionDonate" as its interest.
 */
using UnityEngine;
using System.Collections;
using System;
using AssemblyCSharp;
namespace AssemblyCSharp
{
		public class CreateFactionMediaor:PureMVC.Patterns.Mediator
		{
		
				/// <summary>
				/// Hides the base Mediator name; it is passed to the base constructor and is the
				/// key the facade uses to register and look up this mediator.
				/// </summary>
				public new const string NAME = "CreateFactionMediaor";

				public CreateFactionMediaor (object viewComponent)
						: base(NAME, viewComponent)
				{
				}

				/// <summary>
				/// Returns null when the wrapped view component is not a CreateFactionWindow.
				/// </summary>
				public CreateFactionWindow getView ()
				{
						return ViewComponent as CreateFactionWindow; 
				}

				/// <summary>
				/// Builds a new list on each call that holds only "rFactionDonate", so this is the
				/// one notification name the mediator subscribes to when registered.
				/// </summary>
				public override System.Collections.Generic.IList<string> ListNotificationInterests ()
				{
						var mList = new System.Collections.Generic.List<string> ();
						mList.Add ("rFactionDonate");
						return mList;
				}

				public override void HandleNotification (PureMVC.Interfaces.INotification notification)
				{
				} 
		}
}

public class CreateFactionWindow:Window
{
		private TextInput nameInput;
		private TextInput introInput;
		private static CreateFactionWindow instance;
		private UILabel nameLabel;
		private UILabel introLabel;
		private UILabel titleLabel;
		/// <summary>
		/// Tip labels for the two creation rows, placed at y -300 and y -360 beside noOneBtn and
		/// noTwoBtn.
		/// </summary>
		private UILabel yijiTipsLabel;
		private UILabel erjiTipsLabel;
		private UISprite timeBg;
		private UISprite titleBg;

		public CreateFactionWindow ()
		{

		}

		 /// <summary>
		 /// The whole layout is built when the window starts, and every UI field below is assigned
		 /// only in initUI.
		 /// </summary>
		 protected override void  OnStart ()
		{
				this.initUI ();
		}

		protected void initUI ()
		{ 
				// Fixed 370 by 484 size; the rows below sit at increasingly negative y inside
				// content.
				this.setSize (370, 484);
				this.setBGStyle ("cellbg1");
				this.titleLabel = UICreate.createLabel (this.content, LanUtil.getValue (110263), 135, 16, 100, 30, 23);
				this.titleLabel.effectStyle = UILabel.Effect.Outline;
				this.titleLabel.effectColor = new Color32 (147, 45, 205, 255);
				this.nameLabel = UICreate.createLabel (this.content, LanUtil.getValue (110264), 33, -27);
				this.nameLabel.effectStyle = UILabel.Effect.None;
				this.introLabel = UICreate.createLabel (this.content, LanUtil.getValue (110265), 33, -86);
				this.introLabel.effectStyle = UILabel.Effect.None;
				titleBg = UICreate.createUISprite (this.content, "titleBg6", 181, 20);
				titleBg.type = UISprite.Type.Sliced;
				titleBg.SetDimensions (335, 32);
				yijiTipsLabel = UICreate.createLabel (this.content, "label", 0, 0);
				// Takes the next free depth under content so the tip draws above the widgets added
				// before it.
				yijiTipsLabel.depth = NGUITools.CalculateNextDepth (this.content);
				yijiTipsLabel.name = "yijiTipsLabel";
				yijiTipsLabel.text = LanUtil.getValue ("100607"); 
				yijiTipsLabel.transform.localPosition = new Vector3 (30, -300.0f, 0);
				yijiTipsLabel.effectStyle = UILabel.Effect.None;

				erjiTipsLabel = UICreate.createLabel (this.content, "label", 0, 0);
				erjiTipsLabel.depth = NGUITools.CalculateNextDepth (this.content);
				erjiTipsLabel.name = "erjiTipsLabel";
				erjiTipsLabel.text = LanUtil.getValue ("100608"); 
				erjiTipsLabel.transform.localPosition = new Vector3 (30, -360.0f, 0);
				erjiTipsLabel.effectStyle = UILabel.Effect.None;


						
				nameInput = UICreate.createInput (content, 0, 0);
				nameInput.setLocation (31, -39, 0);
				nameInput.setSize (312, 30);
				nameInput.setText ("");
				// The name is capped at 12 bytes; the intro cap comes from FactionUtil.introMax.
				nameInput.maxBytes = 12;
				nameInput.color1 = new Color (0x2C / 255.0f, 0x16 / 255.0f, 0x0C / 255.0f);
				introInput = UICreate.createInput (content, 0, 0);
				introInput.setLocation (31, -102.0f, 0);
				introInput.setSize (312, 150);
				introInput.setText ("");
				introInput.maxBytes = FactionUtil.introMax;
				introInput.color1 = new Color (0x2C / 255.0f, 0x16 / 255.0f, 0x0C / 255.0f);
				// Both buttons share text key "100611" and size 87 by 49; they differ only in
				// their row and click handler.
				Button noOneBtn = UICreate.createButton (this.content, "button", 0, 0);
				noOneBtn.name = "noOneBtn";
				noOneBtn.setText (LanUtil.getValue ("100611"));
				noOneBtn.setLocation (301.0f, -299.0f, -10);
				noOneBtn.setSize (87, 49);
				noOneBtn.onClick = this.onYijiBtnClick;
				noOneBtn.effectStyle (UILabel.Effect.None, new Color (0x60 / 255.0f, 0x24 / 255.0f, 0x00, 1));
		
				Button noTwoBtn = UICreate.createButton (this.content, "button", 0, 0);
				noTwoBtn.name = "noTwoBtn";
				noTwoBtn.setText (LanUtil.getValue ("100611"));
				noTwoBtn.setLocation (301.0f, -362.0f, -10);
				noTwoBtn.setSize (87, 49);
				noTwoBtn.onClick = this.onErjiBtnClick;
				noTwoBtn.effectStyle (UILabel.Effect.None, new Color (0x60 / 255.0f, 0x24 / 255.0f, 0x00, 1));
		
				// The prefill is deferred 0.1 seconds through Unity's Invoke by method name, so
				// renaming setInput breaks this call without a compile error.
				Invoke ("setInput", 0.1f); 
		}



		/// <summary>
		/// Writes the texts for keys "100609" and "100610" into both inputs' Value; the name check
		/// in both click handlers compares against the same "100609" text.
		/// </summary>
		private void setInput ()
		{  
				// Drops any other pending Invoke of this method so the prefill runs once.
				CancelInvoke ("setInput");
				nameInput.Value = LanUtil.getValue ("100609");
				introInput.Value = LanUtil.getValue ("100610"); 
		}
		 
		/// <summary>
		/// Validation runs in a fixed order and stops at the first failure, each failure with its
		/// own alert. First IsInvalid is applied to the name and then the intro (100686). Next
		/// comes a trimmed name changed by GetFilterStr (100682). Last comes a name that is empty
		/// or still the placeholder (100612).
		/// </summary>
		private void onYijiBtnClick (GameObject gameObject)
		{ 
				if (FilterText.GetInstance ().IsInvalid (nameInput.getText (), true)) { 
						OperateAlert.getInstance ().show (LanUtil.getValue ("100686"));
				} else if (FilterText.GetInstance ().IsInvalid (introInput.getText (), true)) { 
						OperateAlert.getInstance ().show (LanUtil.getValue ("100686"));
				} else {
						string strFilter = nameInput.getText ().Trim ();
						string strFilter_after = FilterText.GetInstance ().GetFilterStr (strFilter);
		
						// A difference means the filter replaced part of the name, so the name is
						// refused instead of being sent in filtered form.
						if (strFilter != strFilter_after) { 
								OperateAlert.getInstance ().show (LanUtil.getValue ("100682"));
								return;
						} else {
								strFilter = strFilter_after;
						}

						// Example: an untouched prefilled name that passes the checks above trims
						// to the "100609" text and is refused here; a name of only spaces that
						// gets past IsInvalid trims to length 0 and is refused too.
						if (strFilter.Equals (LanUtil.getValue ("100609").Trim ()) || strFilter.Length <= 0) {
								OperateAlert.getInstance ().show (LanUtil.getValue ("100612"));
								return;
						}
						// Request body for "sCreateFaction": name and intro as typed, and type 1
						// for this row.
						Hashtable c = new Hashtable ();
						c.Add ("name", nameInput.getText ().ToString ());
						c.Add ("intro", introInput.getText ().ToString ());
						c.Add ("type", 1);
						AppFacade.getInstance ().SendNotification ("sCreateFaction", c);
				}
		}

		/// <summary>
		/// Same checks and alerts as onYijiBtnClick; only the step after them differs.
		/// </summary>
		private void onErjiBtnClick (GameObject gameObject)
		{ 
				if (FilterText.GetInstance ().IsInvalid (nameInput.getText (), true)) { 
						OperateAlert.getInstance ().show (LanUtil.getValue ("100686"));
				} else if (FilterText.GetInstance ().IsInvalid (introInput.getText (), true)) { 
						OperateAlert.getInstance ().show (LanUtil.getValue ("100686"));
				} else {
						string strFilter = nameInput.getText ().Trim ();
						string strFilter_after = FilterText.GetInstance ().GetFilterStr (strFilter);
						if (strFilter != strFilter_after) { 
								OperateAlert.getInstance ().show (LanUtil.getValue ("100682"));
								return;
						} else {
								strFilter = strFilter_after;
						}

						if (strFilter.Equals (LanUtil.getValue ("100609").Trim ()) || strFilter.Length <= 0) {
								OperateAlert.getInstance ().show (LanUtil.getValue ("100612"));
								return;
						}

						// Bag entry for item "204000003"; its counts decides whether the user is
						// asked first.
						ToolVO vo = PackListUtil.getInstance ().getVoInBag ("204000003");
		
						// With none held, MyAlert shows message "100687" filled with the item's
						// goldPrice and coloured name, and okCallBack is handed over as its
						// callback; with one or more held, the request is sent at once.
						if (vo.counts == 0) {
								MyAlert.getInstance ().showWindow (string.Format (LanUtil.getValue ("100687"), vo.goldPrice, ToolUtil.getItemNameWithColor (vo)), okCallBack, LanUtil.getValue (8));
						} else
								okCallBack ();  
				}
		}

		/// <summary>
		/// Sends "sCreateFaction" with type 2, reading name and intro from the inputs at the moment
		/// it runs.
		/// </summary>
		void okCallBack ()
		{
				Hashtable c = new Hashtable ();
				c.Add ("name", nameInput.getText ().ToString ());
				c.Add ("intro", introInput.getText ().ToString ());
				c.Add ("type", 2);
				AppFacade.getInstance ().SendNotification ("sCreateFaction", c);
		}

		public override void  destroy ()
		{  
				base.destroy ();
		}
}
