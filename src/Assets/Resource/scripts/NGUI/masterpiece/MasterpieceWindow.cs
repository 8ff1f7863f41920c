/*
 * Main masterpiece window. OnStart creates the panel and model children, registers
 * MasterpieceMediator and asks for info. The info reply arrives in setData, upgrade replies in
 * rUpgrade and wear replies in rWear, and each passes the data on to the panel, the model and the
 * quality label. The static data, currAct and instance are shared with MasterpieceUtil and
 * MasterpiecePreview.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class MasterpieceWindow : Window
{
		private SimpleBg bg;
		private UISprite bgSprite;

		public MasterpiecePanel masterpiecePanel;
		public MasterpieceModel masterpieceModel;

		private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

		/// <summary>
		/// Last info reply and the act on display; they are static so that MasterpieceUtil.getAct
		/// can scan the list.
		/// </summary>
		public static Proto51401707 data;
		public static ProtoFairyAct currAct;

		/// <summary>
		/// Set in OnStart; MasterpiecePreview uses it to show this window's model again when it
		/// closes.
		/// </summary>
		public static MasterpieceWindow instance;

		protected override void OnStart ()
		{
				instance = this;
				initUI ();
				AppFacade.getInstance ().RegisterMediator (new MasterpieceMediator (this));
				setSize (1038, 598);
				// Sent last, once the widgets and the mediator exist.
				AppFacade.getInstance ().SendNotification ("sMasterPieceInfo");
		}

		private UILabel lblQuality;
		private void initUI ()
		{
				masterpiecePanel = UICreate.create<MasterpiecePanel> (content, 830, -25);
				masterpiecePanel.name = "masterpiecePanel";

				masterpieceModel = UICreate.create<MasterpieceModel> (content, 30, 0);
				masterpieceModel.name = "masterpieceModel";

				bg = UICreate.createSimpleBg (imageContain, UrlManager.GetImagesPath ("masterpiece/Bg.png"), 445, -363);
				bg.depth = 1;

				bgSprite = UICreate.createUISprite (content,"defaultBoard4", 500, -283);
				bgSprite.SetDimensions (938, 477);
				bgSprite.name = "bgSprite";
				bgSprite.depth = 0;

				UIAtlasSimpleBg titlesBg = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("masterpiece", "bb", "uiatlas"), 185, -260, 34, 93);
				titlesBg.depth = 1;
				cleanList.Add (titlesBg);

				UILabel lblTips = UICreate.createLabel (content, "点击仙器可预览效果", 341, -504, 100, 30,20);
				lblTips.fontSize = 22;
				lblTips.effectStyle = UILabel.Effect.Outline;
				lblTips.effectColor = new Color (147f / 255f, 45f / 255f, 205f / 255f);
				lblTips.depth = 2;

				lblQuality = UICreate.createLabel (content, "", 163, -260, 100, 30,20);
				lblQuality.name = "lblQuality";
				lblQuality.color = new Color32 (255, 255, 217, 255);
				lblQuality.fontSize = 24;
				lblQuality.overflowMethod = UILabel.Overflow.ShrinkContent;
				lblQuality.alignment = NGUIText.Alignment.Center;
				lblQuality.SetDimensions (42, 95);
				lblQuality.depth = 3;
		}

		public override void destroy(){
				foreach(UIAtlasSimpleBg bg in cleanList)
						bg.Clean();
				cleanList.Clear();
				if (bg != null) {
						bg.Unload ();
						bg = null;
				}
				AssemblyCSharp.AppFacade.getInstance ().RemoveMediator ("MECompoundMediator");
				AssemblyCSharp.LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("masterpiece", "uiatlas"));
				AssemblyCSharp.LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("artifact", "uiatlas"));
				base.destroy();
		}

		internal void setData(object body){
				data = body as Proto51401707;
				// The last entry of fairy_info becomes the current act; an empty list throws here.
				currAct = data.fairy_info[data.fairy_info.Count-1];
				masterpiecePanel.setData(currAct);
				lblQuality.text = MasterpieceUtil.getLvlString(currAct.lvl);
				//左侧3d模型显示
				masterpieceModel.loadModel(0);
				masterpieceModel.setText();
		}

		internal void rUpgrade(ProtoFairyAct act){
				int preLvl = currAct.lvl;
				currAct = act;
				// The model reloads only when a rise lands on a multiple of 10. Below MAX_LVL the
				// index is the next band; at MAX_LVL it is the last band. With a MAX_LVL of 100,
				// lvl 30 loads model 4 and lvl 100 loads model 10.
				if(preLvl < act.lvl && act.lvl%10 == 0){
						currAct = act;
						int index = act.lvl < MasterpiecePanel.MAX_LVL ? act.lvl/10+1 : act.lvl/10;
						masterpieceModel.loadModel(index);
				}
				// Passing isUpgrade true lets the panel compare against its lastLvl and play the
				// star effect.
				masterpiecePanel.setData(act,true);
				
				masterpieceModel.setText();
				lblQuality.text = MasterpieceUtil.getLvlString(act.lvl);
		}

		internal void rWear(int id){
				masterpieceModel.wearId = id;
				masterpieceModel.setText();
		}

		internal void showModel(){
				masterpieceModel.showModel();
		}
}
