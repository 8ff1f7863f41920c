/*
 * Lets the user switch automatic acceptance of faction applicants on or off and set the minimum
 * fighting value for it. initUI builds a checkbox, a tip image that swaps between the "openAccept"
 * and "closeAccept" atlas entries, and an input seeded from FactionUtil.autoAcceptFighting;
 * onTextChange keeps that input numeric. Nothing is saved while the window is open. destroy reads
 * the checkbox and input and raises the value to at least 1000. Only when either setting differs
 * from FactionUtil does it update FactionUtil and send "sFactionAccept" and "rFactionAudit".
 */
using System;
using UnityEngine;

 
using AssemblyCSharp;

public class FactionAutoAcceptWindow:Window
{
		public FactionAutoAcceptWindow ()
		{
		}

		 protected override void  OnStart ()
		{ 
				// Registers a FactionDonateMediaor with this window as its view on each start.
				AppFacade.getInstance ().RegisterMediator (new FactionDonateMediaor (this));
				this.setSize (277, 260);
				this.setBGStyle ("cellbg1");
				this.initUI ();
		}


		TextInput fightingInput;
		UILabel figthDescLabel;
		CheckBox checkBox;
		UILabel descLabel;
		UISprite separatorSprite1;
		UIAtlasSimpleBg tip;
		UIAtlasSimpleBg title;
		UISprite bg;

		protected void initUI ()
		{
				checkBox = UICreate.createCheckBox (content, "", 54, -11);
				checkBox.onClick = this.checkBoxClick;

				title = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("faction", "autoAcceptTitle"), 150, 22);
				title.setDepth (1);
				tip = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("faction", "closeAccept"), 130, -11);
				tip.setDepth (1);

				// Added to the window's gameObject instead of content, so its position is relative
				// to the window itself.
				separatorSprite1 = UICreate.createUISprite (this.gameObject, "cutoffRule"); 
				separatorSprite1.transform.localScale = new Vector3 (1, 1, 1);
				separatorSprite1.SetDimensions (230, 2);
				separatorSprite1.transform.localPosition = new Vector3 (125.0f, -81.0f, 0);


				fightingInput = UICreate.createInput (content, 28, -35);
				fightingInput.setText (FactionUtil.autoAcceptFighting.ToString ());
				// A 6-byte cap allows at most six ASCII digits, i.e. 999999 at most.
				fightingInput.maxBytes = 6;
				fightingInput.setDepth (1);
				fightingInput.onTextChange = this.onTextChange;
			 
				figthDescLabel = UICreate.createLabel (this.content, "label", 0, 0);
				figthDescLabel.depth = NGUITools.CalculateNextDepth (this.content);
				figthDescLabel.name = "figthDescLabel";
				figthDescLabel.text = LanUtil.getValue (100680);
				figthDescLabel.lineWidth = 300;
				figthDescLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
				figthDescLabel.alignment = NGUIText.Alignment.Left;
				figthDescLabel.pivot = UIWidget.Pivot.Left;
				figthDescLabel.SetDimensions (240, 140);
				figthDescLabel.effectStyle = UILabel.Effect.None;
				figthDescLabel.spacingY = 10;
				figthDescLabel.transform.localPosition = new Vector3 (18, -90, 0);
				descLabel = UICreate.createLabel (this.content, "label", 0, 0);
				descLabel.depth = NGUITools.CalculateNextDepth (this.content);
				descLabel.name = "descLabel";
				descLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
				descLabel.SetDimensions (240, 60);
				descLabel.alignment = NGUIText.Alignment.Left;
				descLabel.text = LanUtil.getValue (100681);
				descLabel.transform.localPosition = new Vector3 (18, -163, 0);
				descLabel.effectStyle = UILabel.Effect.None;  
				// Syncs the checkbox and tip with the stored FactionUtil.isAutoAccept; it must run
				// after both widgets exist.
				checkState ();
		}

		/// <summary>
		/// Rebuilds the text from only the characters ChatUtil.checkStringIsNum accepts, e.g.
		/// "12a3" becomes "123", and writes the result back to both the shown text and Value.
		/// </summary>
		void onTextChange ()
		{
				string content = fightingInput.getText ();
				char[] locaList = content.ToCharArray ();
				int lens = locaList.Length;
				string locaItem;
				System.Text.StringBuilder builder = new System.Text.StringBuilder ();
				for (int i = 0; i < lens; i++) {
						locaItem = locaList [i].ToString ();
						if (ChatUtil.checkStringIsNum (locaItem)) {
								builder.Append (locaItem);
						}
				}
	  			string value = builder.ToString ();
				fightingInput.setText (value);
				fightingInput.Value = value;
		}

		void checkState ()
		{
				checkBox.Selected = FactionUtil.isAutoAccept;
				if (FactionUtil.isAutoAccept) {
						tip.Url = UrlManager.ModuleAtlasPath ("faction", "openAccept");
				} else {
						tip.Url = UrlManager.ModuleAtlasPath ("faction", "closeAccept");
				}
		}

		/// <summary>
		/// Only swaps the tip image; the flag itself is stored into FactionUtil by destroy.
		/// </summary>
		void checkBoxClick (GameObject go)
		{
				if (checkBox.Selected) {
						tip.Url = UrlManager.ModuleAtlasPath ("faction", "openAccept");
				} else {
						tip.Url = UrlManager.ModuleAtlasPath ("faction", "closeAccept");
				} 
		}

		public override void destroy ()
		{
				base.destroy (); 

				// Empty input counts as 1000, and anything lower is raised to it: "" gives 1000,
				// "850" gives 1000, "5000" stays 5000.
				int autoFighting = Convert.ToInt32 (fightingInput.getText () == null || fightingInput.getText () == "" ? "1000" : fightingInput.getText ());
				if (autoFighting < 1000)
						autoFighting = 1000;
				// The notifications go out only on a real change, so closing with untouched
				// settings sends nothing.
				if (FactionUtil.isAutoAccept != checkBox.Selected || FactionUtil.autoAcceptFighting != autoFighting) {
						// 更改数据
						FactionUtil.isAutoAccept = checkBox.Selected;
						FactionUtil.autoAcceptFighting = autoFighting;
						AppFacade.getInstance ().SendNotification ("sFactionAccept"); 
						AppFacade.getInstance ().SendNotification ("rFactionAudit", null); 
				} 

				// Releases the two UIAtlasSimpleBg images after the settings have been handled.
				if (tip != null) {
						tip.Clean ();
						tip = null;
				}
				if (title != null) {
						title.Clean ();
						title = null;
				}
		}
}
