/*
 * A popup describing one dungeon level from a chapter dictionary, with a title, an explanation,
 * two award icons, an enter button and a close button. getInstance creates it lazily under the
 * window UI at a fresh popup depth. showWindow may run before Start builds the widgets: it stores
 * the strings and creates the icons, and updateLabel's null checks let initUI apply the stored
 * text later. Entering an already passed level only shows an alert. Otherwise it records the
 * chapter and level in FuBenUtil and sends sExchallengeFuben. Both the close button and enter
 * dispose the popup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class LevelDetail : BasePanel {

		private static LevelDetail instance;
		private string titleStr;
		private string explainStr;
		private string awardStr;
		
		private UILabel lblTitle;
		private UILabel lblExplain;
		private UILabel lblAward;
		
		private UISprite bg;
		private UISprite titleBg;
		private UISprite fillBg;
		private UISprite frame;
		
		private Button btnEnter;
		private Button btnClose;
		
		private List<ToolImage> imageList = new List<ToolImage>();

		private Dictionary<string,object> currChapterData;
			
		private void Start()
		{
				initUI();
				
		}

		private void initUI()
		{
				name = "LevelDetail";
				
				bg = UICreate.createUISprite(this.gameObject,"cellbg1",0,0);
				bg.depth = -1;
				bg.name = "Background";
				bg.SetDimensions(390,333);

				lblTitle = UICreate.createLabel(this.gameObject,"",-54,131,100,30,20);
				lblTitle.name = "lblTitle";
				lblTitle.effectStyle = UILabel.Effect.Outline;
				lblTitle.depth = 2;
				lblTitle.effectColor = new Color(147/255.0f,45/255.0f,205/255.0f);

				
				lblExplain = UICreate.createLabel(this.gameObject,"",-165,47,100,30,20);
				lblExplain.effectStyle = UILabel.Effect.None;
				lblExplain.spacingY = 2;
				lblExplain.depth = 2;

				lblAward = UICreate.createLabel(this.gameObject,"",-165,-42,100,30,20);
				lblAward.effectStyle = UILabel.Effect.None;
				lblAward.color = new Color32(65,46,55,255);
				lblAward.depth = 2;
				
				titleBg = UICreate.createUISprite(this.gameObject,"titleBg4",0,131);
				titleBg.SetDimensions(300,33);
				titleBg.depth = 1;

				frame = UICreate.createUISprite(this.gameObject,"defaultBoard6",0,47);
				frame.SetDimensions(348,114);

				btnEnter = UICreate.createButton(this.gameObject,LanUtil.getValue(107813),114,-104,125,54,22);
				btnEnter.setSize(105,50);
				btnEnter.onClick = enter;

				btnClose = UICreate.createButton(this.gameObject,"",189,162,57,57,22);//创建关闭按钮
				btnClose.gameObject.name = "closeButton";//设置名称
				btnClose.isClickSound = false;
				btnClose.styleName = "closeButton";//设置样式名称 用于自动匹配 按 资源路径\fg\style\button_stylename.xml 里配置的资源
				btnClose.setDepth(2);//设置层深
				//设置点关闭按钮时执行的代码
				UIEventListener listener = UIEventListener.Get(btnClose.gameObject);
				listener.onClick = delegate(GameObject go) 
				{
						dispose();
				};

				// This applies any text stored by a showWindow call made before Start.
				updateLabel();

				CheckNewbie();
		}

		void CheckNewbie()
		{
				// During the newbie guide, btnEnter is highlighted and GuideUpgradeSkill is queued
				// to run after the dungeon.
				if(NewBieUtil.IsGuiding())
				{
						NewBieUtil.ShowGuiding(btnEnter,NewBieUtil.GuideOver,1,0.01f);
						NewBieUtil.callBackAfterFuben = NewBieUtil.GuideUpgradeSkill;
				}
		}
		
		private void enter(GameObject go)
		{
				// These direct (int) casts need the dictionary values to be boxed ints, or they
				// throw InvalidCastException.
				if((int)currChapterData["is_passed"] == 1){
						OperateAlert.getInstance().show(LanUtil.getValue("102349"));
						dispose();
				}else{
					FuBenUtil.chapter = (int)currChapterData["chapter"];
					FuBenUtil.piece = (int)currChapterData["level"];
					// The message carries 20300 followed by the chapter and level recorded just
					// above.
					AppFacade.getInstance().SendNotification("sExchallengeFuben",new List<int>{20300,(int)currChapterData["chapter"],(int)currChapterData["level"] });
					dispose();
				}
		}
		
		private void updateLabel()
		{
				if(lblTitle != null)
				{
						lblTitle.text = titleStr;
				}
				if(lblExplain != null)
				{
						lblExplain.text = explainStr;
				}
				if(lblAward != null)
				{
						lblAward.text = awardStr;
				}
		}
		
		public void showWindow(GameObject p, Dictionary<string,object> _currChapterData)
		{
				currChapterData = _currChapterData;
				titleStr = (string)_currChapterData["guanka"];
				int bestTick = 0;
				string lvText = "{0}";
				// When the player's level is below the required lvl, the level is wrapped in an
				// NGUI colour tag and shown in red.
				if(PlayerData.getInstance().data.lvl < Convert.ToInt32(_currChapterData["lvl"]))
						lvText = "[ff0000]{0}[-]";
				if(_currChapterData.ContainsKey("best_tick"))
						bestTick = Convert.ToInt32(_currChapterData["best_tick"]);
				// A level not yet passed shows text 108030, and a passed level without a best_tick
				// shows 102351. Otherwise the time is shown as minutes and seconds: for example,
				// 125 gives "0"+2+":"+"05", which is "02:05".
				string passText = (int)_currChapterData["is_passed"] == 0 ? LanUtil.getValue(108030):(bestTick == 0 ? LanUtil.getValue("102351"):"0" + bestTick/60 + ":" + (bestTick%60 > 9 ? (bestTick%60).ToString():"0" + bestTick%60));
				explainStr = string.Format(LanUtil.getValue(108025),_currChapterData["battle"],string.Format(lvText,_currChapterData["lvl"]),passText);
				awardStr = LanUtil.getValue(108026) + LanUtil.getValue(108027);

				// Old icons are destroyed first, so repeated calls do not stack award images.
				foreach(ToolImage img in imageList){
					GameObject.Destroy(img.gameObject);
				}
				imageList.Clear();
				// Exactly two awards are read, award0/bind0 and award1/bind1, and placed at x -127
				// and -3.
				for(int i = 0; i < 2;i++){
					ToolVO v = MoreUtil.getVoById((string)currChapterData["award" + i]);
					v.bind = Convert.ToInt32(currChapterData["bind" + i]);
					ToolImage tool = UICreate.create<ToolImage>(base.gameObject,0,0,0);
					tool.name = "image" + i;
					tool.isCountLabelShow = false;
					tool.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
					tool.setLocation(-127 + i * 124,-101,0);
					tool.setPackImageDepth(3);
					tool.cellType = 12;
					tool.Value = v;
					imageList.Add(tool);
				}

				updateLabel();
		}
		
		public override void dispose()
		{
				// Unity's overloaded comparison makes this false after destruction, so a second
				// dispose skips the Destroy call.
				if(this != null)
						GameObject.Destroy(gameObject);
				base.dispose();
		}


		public static LevelDetail getInstance()
		{
			// A destroyed instance compares equal to null under Unity's overload, so a new popup
			// is created after dispose.
			if(instance == null)
			{
					instance = UICreate.create<LevelDetail>(DataUtils.getWindowUIGo,0,0,0);
					instance.name = "LevelDetail";
					UIPanel p = instance.gameObject.AddComponent<UIPanel>();
					// Ten is added above the newly allocated popup depth.
					p.depth = PopupUtil.getNewDepth() + 10;
			}
			return instance;
		}
}
