/*
 * Shows one chapter of a seven-chapter level map: eight station buttons positioned from
 * per-chapter tables, a route image, chapter arrows, a star progress bar and four reward chests.
 * OnStart builds the widgets, registers the mediator and asks for the chapter to open. The
 * mediator passes that reply to showChapter, which requests the chapter's level data. setData then
 * lays out the stations and requests the chest state that awardInfo renders. Arrow navigation
 * sends the same level-data request with another chapter number, so every chapter change passes
 * through setData. destroy releases the widgets, the shared detail popups and two atlases, then
 * unregisters the mediator.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

namespace AssemblyCSharp
{
	public class FuBenZhanyaoWindow:Window
	{
		/// <summary>
		/// firstShow allows setData's one-time step back to the previous chapter; adjust remembers
		/// that step so a later reply can step forward again.
		/// </summary>
		private bool firstShow = true;
		private bool adjust = false;

		/// <summary>
		/// Language keys for the window title, indexed by chapter minus one; initUI shows the first
		/// one before any data arrives.
		/// </summary>
		private int[] title = { 108018, 108019, 108020, 108021, 108022, 108036, 108037 };
		private List<CustomInlayButton> chestList = new List<CustomInlayButton>();

		private List<UIAtlasSimpleBg> otherPicList = new List<UIAtlasSimpleBg>();

		private List<Level> stationList = new List<Level>();
		private List<UIEffect> effectList = new List<UIEffect>();
		private UILabel lblOwnStar;

		private int currChapter;

		private Image route;
		/// <summary>
		/// Centre of the route image for each chapter, row = chapter - 1; routeSize holds the
		/// matching width and height.
		/// </summary>
		private int[,] routeCenter = new int[,]{
			{ 523, -323 }, 
			{ 545, -297 },
			{ 435, -297 },
			{ 517, -292 },
			{ 516, -282 },
			{ 516, -282 },
			{ 516, -282 }
		};


		/// <summary>
		/// Station coordinates as [chapter - 1, station slot, x or y]: eight stations for each of
		/// seven chapters.
		/// </summary>
		private int[,,] positionPoints = new int[,,]{ 
			{ { 229, -169 }, { 320, -255 }, { 167, -374 }, { 402, -376 }, { 575, -314 }, { 586, -192 }, { 781, -147 }, { 863, -277 } },
			{ { 206, -130 }, { 266, -340 }, { 402, -220 }, { 539, -270 }, { 453, -364 }, { 708, -353 }, { 841, -250 }, { 752, -124 } },
			{ { 159, -170 }, { 243, -330 }, { 333, -213 }, { 418, -395 }, { 625, -367 }, { 730, -294 }, { 627, -187 }, { 773, -131 } },
			{ { 207, -200 }, { 272, -401 }, { 408, -365 }, { 396, -234 }, { 545, -236 }, { 667, -364 }, { 841, -272 }, { 685, -93 } },
			{ { 245, -134 }, { 329, -252 }, { 178, -330 }, { 518, -396 }, { 617, -228 }, { 719, -110 }, { 844, -216 }, { 826, -362 } },
			{ { 125, -316 }, { 259, -146 }, { 393, -214 }, { 624, -224 }, { 549, -377 }, { 837, -347 }, { 877, -195 }, { 757, -89 } },
			{ { 127, -371 }, { 230, -137 }, { 413, -210 }, { 447, -392 }, { 640, -270 }, { 834, -354 }, { 770, -213 }, { 860, -103 } }
		};

		/// <summary>
		/// Sprite number for each station slot. Slot i draws "station" + indexArr[i], so slot 0
		/// uses station5 and slot 3 uses station1.
		/// </summary>
		private int[] indexArr = new int[]{ 5, 2, 4, 1, 3, 7, 8, 6 };

		private CustomInlayButton leftArrow;
		private CustomInlayButton rightArrow;
		private UIAtlasSimpleBg map;
		private int[,] routeSize = new int[,]{
			{ 690, 271 }, 
			{ 683, 282 },
			{ 644, 280 },
			{ 631, 294 },
			{ 660, 307 },
			{ 718, 294 },
			{ 736, 273 }
		};



		private Button btnMopUp;
		private UIAtlasSimpleBg progressBg;
		private UIAtlasSimpleBg progressFg;

		private GameObject pregressGroup;
		/// <summary>
		/// Per-level server data for the shown chapter, in station order; showDetail and
		/// onRightClick index into it.
		/// </summary>
		private List<ProtoScriptChapter> levelDataList;




		protected override void OnStart(){
			base.OnStart();
			this.setSize(1038, 598);
			this.initUI();
			// Registered after initUI, so handler calls land on widgets that already exist; the
			// chapter request then starts the data flow.
			AppFacade.getInstance().RegisterMediator(new FuBenZhanyaoMediator(this));
			AppFacade.getInstance().SendNotification("sFubenChapter");

		}

		private void initUI(){
			
			this.map = UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("FengMoLu", "map", "uiatlas"), 500, -288, 1, 1);
			this.map.name = "map";
			this.et.text = LanUtil.getValue(title[0]);

			this.leftArrow = UICreate.createCustomInlayButton(this.content, "leftArrow", "arrow", "arrow", "arrow", 56, -247, onLeftClick, "MyUISettings");
			// A negative x scale mirrors the shared arrow sprite horizontally.
			this.leftArrow.setScale(new Vector3(-1,1,1));
			this.leftArrow.setDepth(2);
			this.rightArrow = UICreate.createCustomInlayButton(this.content, "rightArrow", "arrow", "arrow", "", 955, -247, onRightClick, "MyUISettings");
			this.rightArrow.setDepth(2);

			this.btnMopUp = UICreate.createButton(this.content, LanUtil.getValue(108024), 100, -505, 103, 50);
			this.btnMopUp.onClick = mopUp;

			this.progressBg = UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("FengMoLu", "progressBg", "uiatlas"), 638, -494, 300, 18);
			this.progressBg.setPivot(UIWidget.Pivot.Left);
			this.progressBg.setLocation(638, -494, 0);

			// Both bars are left-pivoted at the same point, so scaling progressFg's x between 0
			// and 1 fills it from the left edge; it starts at 0.
			this.progressFg = UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("FengMoLu", "progressFg", "uiatlas"), 638, -494, 300, 14);
			this.progressFg.setPivot(UIWidget.Pivot.Left);
			this.progressFg.setLocation(638, -494, 0);
			this.progressFg.SetLocScale(0, 1, 1);
			this.progressFg.setDepth(1);

			// Chests are named "1" to "4", and chestClick parses the name back to a number.
			// Captions read 12, 16, 20 and 24 (i * 4 + 12), the same values awardInfo maps back to
			// chest indexes.
			for(int i = 0; i < 4; i++){
				CustomInlayButton ib = UICreate.createCustomInlayButton(this.content, (i + 1).ToString(), "chest_close", "chest_close", "chest_close", 659 +92 * i, -492, chestClick, "FengMoLu");
				ib.setDepth(2);
				chestList.Add(ib);
				lblOwnStar = UICreate.createLabel(ib.gameObject, (i * 4 + 12).ToString() + LanUtil.getValue(110307), 0, 0, 100, 30, 20);
				lblOwnStar.pivot = UIWidget.Pivot.Center;
				lblOwnStar.font = MyUISettings.font;
				lblOwnStar.fontSize = 20;
				lblOwnStar.transform.localPosition = new Vector3(0,-30);
				lblOwnStar.applyGradient = true;
				lblOwnStar.gradientBottom = new Color32(254, 178, 16, 255);
				lblOwnStar.effectStyle = UILabel.Effect.Outline;
				lblOwnStar.effectColor = new Color32(38, 10, 8, 255);
				lblOwnStar.name = "lblOwnStar";
			}
			
			
			// After this, lblOwnStar refers to the total-star label, which is the one awardInfo
			// updates.
			lblOwnStar = UICreate.createLabel(this.content, string.Format(LanUtil.getValue(108023), 0), 0, 0, 100, 30, 20);
			lblOwnStar.pivot = UIWidget.Pivot.Center;
			lblOwnStar.font = MyUISettings.font;
			lblOwnStar.fontSize = 24;
			lblOwnStar.transform.localPosition = new Vector3(535,-516);
			lblOwnStar.applyGradient = true;
			lblOwnStar.gradientBottom = new Color32(254, 178, 16, 255);
			lblOwnStar.effectStyle = UILabel.Effect.Outline;
			lblOwnStar.effectColor = new Color32(38, 10, 8, 255);
			lblOwnStar.name = "lblOwnStar";

			// Eight station buttons are created once and reused for every chapter; setData
			// repositions and reskins them.
			for(int i = 0; i < 8;i++){
				Level l = UICreate.create<Level>(this.content);
				l.onClick = showDetail;
				stationList.Add(l);
			}
		}


		/// <summary>
		/// Level table loaded on first access and then cached in a static field shared by all
		/// windows. It is keyed by chapter number as a string, and each value is a list of
		/// per-level dictionaries.
		/// </summary>
		private static Dictionary<string, object> _configData;
		public static Dictionary<string, object> configData{
			get{
				if(_configData == null)
				{
					_configData = ConfigManager.getInstance().getMiniJson("zhanyao_fuben") as Dictionary<string, object>;
				}
				
				return _configData;
			}
		}
		/// <summary>
		/// The mop-up request is sent when either the player's lvl or vipType reaches its
		/// threshold; otherwise a localized alert is shown.
		/// </summary>
		private void mopUp(GameObject go){
			if(PlayerData.getInstance().data.lvl >= 1045 || PlayerData.getInstance().data.vipType >= 101){
				AppFacade.getInstance().SendNotification("sFubenTime",20300);
			}else{
				OperateAlert.getInstance().show(LanUtil.getValue(108035));
			}
		}
		
		/// <summary>
		/// Clears every station, then finds the clicked one's slot by matching GameObject names set
		/// in setData, such as "level3-5".
		/// </summary>
		private void showDetail(GameObject go){
			for(int i = 0; i < stationList.Count; i++){
				stationList[i].setNoSelect();
			}
			int index = 0;
			for(; index < stationList.Count; index++){
				if(go.name == stationList[index].name)
				{
					break;
				}
			}
			List<object> lo = configData[this.currChapter.ToString()] as List<object>;
			Dictionary<string, object> detailData = lo[index] as Dictionary<string,object>;
			// The cached config dictionary is written in place, so these fields stay in configData
			// between clicks. The chapter and the 1-based level are added for the popup.
			detailData["is_passed"] = this.levelDataList[index].is_passed;
			detailData["first_id"] = this.levelDataList[index].first_id;
			detailData["first_name"] = this.levelDataList[index].first_name;
			detailData["is_started"] = this.levelDataList[index].is_started;
			detailData["best_tick"] = this.levelDataList[index].best_tick;
			detailData["chapter"] = this.currChapter;
			detailData["level"] = index + 1;
			LevelDetail.getInstance().showWindow(this.stationList[index].gameObject, detailData);
		}
		
		
		private void chestClick(GameObject go){
			// Chest n tests bit n-1 of chestCanOpen, and the flag is true when that bit is 0.
			// Example: chestCanOpen = 0b0101 and chest 2 gives (5 >> 1) % 2 = 0, so the flag is
			// true.
			ChestAwardDetail.getInstance().showWindow(int.Parse(go.name), this.currChapter, ((this.chestCanOpen >> (int.Parse(go.name) - 1)) % 2) == 0);
			
		}
		
		private void onLeftClick(GameObject go){
			// setData hides this arrow on chapter 1, so the request normally asks for chapter 2 or
			// higher.
			AppFacade.getInstance().SendNotification("sFubenZhanyao", this.currChapter - 1);
		}
		
		private void onRightClick(GameObject go){
			// Moving forward requires the current chapter's eighth level to have a nonzero
			// start_level; otherwise an alert is shown instead.
			if(this.levelDataList[7].start_level == 0){
				OperateAlert.getInstance().show(LanUtil.getValue(108032));
			}else{
				AppFacade.getInstance().SendNotification("sFubenZhanyao", this.currChapter + 1);
			}
		}

		public override void show ()
		{
			base.show ();
			this.moduleName = "";
		}

		/// <summary>
		/// Releases this window's widgets, then the shared LevelDetail and ChestAwardDetail
		/// instances and the FengMoLu and achievement atlases, then calls base.destroy. Removing
		/// the mediator last stops later notifications from reaching the window.
		/// </summary>
		public override void destroy(){
			if(this.map != null)
			{
				this.map.Clean();
				this.map = null;
			}
			
			if(this.progressBg != null)
			{
				this.progressBg.Clean();
				this.progressBg = null;
			}
			
			if(this.progressFg != null)
			{
				this.progressFg.Clean();
				this.progressFg = null;
			}
		
			foreach(Level l in this.stationList)
			{
				l.destroy();
			}
			
			this.stationList.Clear();
			
			foreach(CustomInlayButton cb in this.chestList)
			{
				if(cb != null)
					cb.dispose();
			}
			
			this.chestList.Clear();
			
			foreach(UIAtlasSimpleBg uia in this.otherPicList)
			{
				if(uia != null)
					uia.Clean();
			}
			
			this.otherPicList.Clear();
			
			if(this.route != null)
			{
				this.route.dispose();
				this.route = null;
			}
			
			Level.cleanSelect();
			
			LevelDetail.getInstance().dispose();
			ChestAwardDetail.getInstance().dispose();
			
			
			LoadManager.getInstance().removeResource(UrlManager.ModelPath("achievement", "uiatlas"));
			LoadManager.getInstance().removeResource(UrlManager.ModelPath("FengMoLu", "uiatlas"));
		
			base.destroy();
			
			AppFacade.getInstance().RemoveMediator(FuBenZhanyaoMediator.NAME);
		}


		#region 自定义回调区
		/// <summary>
		/// The number from the chapter notification is requested as a chapter, and the reply comes
		/// back through setData.
		/// </summary>
		public void showChapter(int max)
		{
			AppFacade.getInstance().SendNotification("sFubenZhanyao", max);
		}

		public void setData(Proto50400909 msg)
		{
			this.levelDataList = msg.chapter_info;
			// msg.piece is the chapter, used as chapter - 1 to index every per-chapter table and
			// the title keys.
			this.currChapter = msg.piece;
			// On the first reply only, if the first level has no stars and the second has not
			// started, the window requests the previous chapter instead of drawing.
			if(this.levelDataList[0].start_level == 0 && this.levelDataList[1].is_started == 0 && this.firstShow && currChapter > 1)
			{
				firstShow = false;
				this.adjust = true;
				AppFacade.getInstance().SendNotification("sFubenZhanyao", currChapter - 1);
				return;
			}
			else if(this.adjust && this.levelDataList[7].start_level != 0 && currChapter < 7)
			{
				this.adjust = false;
				AppFacade.getInstance().SendNotification("sFubenZhanyao", currChapter + 1);
				return;
			}

			int start = 0;
			bool t = false;
			for(int i = 0; i < levelDataList.Count; i++)
			{
				stationList[i].setNoSelect();

				Vector3 v3 = new Vector3((int)positionPoints[currChapter - 1, i, 0], (int)positionPoints[currChapter - 1, i, 1]);

				// -1 marks an unstarted level, which Level.setData draws gray and unclickable;
				// otherwise the value is the number of stars setStar shows.
				if(this.levelDataList[i].is_started == 0)
					start = -1;
				else
					start = this.levelDataList[i].start_level;

				this.stationList[i].setData(v3, indexArr[i], start, this.levelDataList[i].is_passed == 1);
				this.stationList[i].name = "level" + currChapter + "-" + (i + 1);
				// Highlights each started level that is directly followed by an unstarted one,
				// which marks the frontier of progress.
				if(i < levelDataList.Count - 1 && this.levelDataList[i].is_started == 1 && this.levelDataList[i + 1].is_started == 0)
				{
					stationList[i].setSelect();
					t = true;
				}
			}
			// With no such frontier, falls back to the first started but unpassed level, and
			// selects nothing if none qualifies.
			if(!t)
			{
				for(int i = 0; i < levelDataList.Count; i++)
				{
					stationList[i].setNoSelect();
					if(this.levelDataList[i].is_passed == 0 && this.levelDataList[i].is_started == 1)
					{
						stationList[i].setSelect();
						break;
					}
				}
			}

			// The route image is rebuilt for each chapter; chapter 2, for example, loads
			// route2.png centred at (545, -297) and sized 683 by 282.
			if(this.route != null)
			{
				this.route.dispose();
				this.route = null;
			}
			
			this.route = UICreate.createImage(this.content, UrlManager.GetImagesPath("Fengmolu/route" + currChapter + ".png"), routeCenter[currChapter - 1, 0], routeCenter[currChapter - 1, 1], 50, 50);
			this.route.setSize(routeSize[currChapter - 1,0], routeSize[currChapter - 1,1]);
			this.rightArrow.gameObject.SetActive(currChapter < 7);
			this.leftArrow.gameObject.SetActive(currChapter > 1);
			
			this.et.text = LanUtil.getValue(title[currChapter - 1]);

			// Chest state is requested only after the layout is done, and the reply is handled by
			// awardInfo.
			AppFacade.getInstance().SendNotification("sZhayaoAwardInfo", currChapter);

			
			checkNewBie();
		}

		/// <summary>
		/// 检查是否需要新手引导
		/// </summary>
		private void checkNewBie()
		{
			// While a tutorial runs, the guide points at the first station; if that slot is empty
			// the guide is ended instead.
			if(NewBieUtil.IsGuiding()) 
			{
				if(this.stationList[0] != null)
				{
					NewBieWindow.z = 1;

					NewBieUtil.ShowGuiding(this.stationList[0]);
				}
				else
					NewBieUtil.GuideOver();
			}
			
		}
		
		
		/// <summary>
		/// Bit i set means chest i + 1 is unlocked by total stars but not yet claimed; chestClick
		/// reads it.
		/// </summary>
		private int chestCanOpen;
		/// <summary>
		/// Resets all chests to closed, marks the claimed ones open, updates the star label and
		/// bar, and then rebuilds the glow effects on claimable chests.
		/// </summary>
		public void awardInfo(Proto50400933 msg)
		{
			int chestOpened = 0;
			this.chestCanOpen = 0;
			foreach(CustomInlayButton c in this.chestList)
			{
				c.setSpriteName("chest_close", "chest_close", "chest_close", "FengMoLu");
				c.setSize(48, 40);
			}
			
			for(int i = 0; i < msg.drawed_star.Count; i ++)
			{
				// Each drawed_star value maps to a chest by value / 4 - 3, so 12, 16, 20 and 24
				// give chests 0 to 3; for example, 20 gives chest 2.
				int boxIndex = msg.drawed_star[i] / 4 - 3;
				chestOpened += 1 << boxIndex;
				this.chestList[boxIndex].setSpriteName("chest_open", "chest_open", "chest_open", "FengMoLu");
				this.chestList[boxIndex].setSize(74, 70);
			}
			
			this.lblOwnStar.text = string.Format(LanUtil.getValue(108023), msg.total_star);
			
			// The bar is empty at 12 stars and full at 24: 18 stars give (18 - 12) / 12 = 0.5, and
			// values below 12 are clamped to 0.
			float v = (msg.total_star - 12) / 12f;
			this.progressFg.SetLocScale(v > 0 ? v : 0, 1,1);
			
			// Effects from the previous update are destroyed before new ones are added.
			foreach(UIEffect ue in this.effectList)
			{
				UnityEngine.GameObject.Destroy(ue.gameObject);
			}
			

			this.effectList.Clear();
			// total_star / 4 - 2 low bits are set as unlocked chests, for example 20 stars sets 3
			// bits (0b111). Subtracting the claimed bits leaves the unclaimed ones: with chest 0
			// claimed, 0b111 - 0b001 = 0b110.
			for(int i = 0; i < msg.total_star / 4 - 2; i ++)
			{
				this.chestCanOpen += 1 << i;
			}
			
			this.chestCanOpen -= chestOpened;
			
			// Only chests whose bit is still set after the subtraction get the glow effect.
			for(int i = 0; i < 4; i++)
			{
				if((this.chestCanOpen >> i) % 2 == 1)
				{
					UIEffect ue = UICreate.createEffect(this.chestList[i].gameObject, UrlManager.ModelPath("GUI_BX_stars", "effects"));
					effectList.Add(ue);
				}
			}
		}
		#endregion
		#region Level
		/// <summary>
		/// A clickable map station with a collider added on the first setData and a colored, gray
		/// or selected sprite depending on state. It also has a pass badge and three star slots
		/// filled up to its type.
		/// </summary>
		public class Level:NewBieButton
		{
			private int index;
			
			private UIAtlasSimpleBg picDisable;
			private UIAtlasSimpleBg picStation;
			private UIAtlasSimpleBg picPass;
			
			private UIAtlasSimpleBg picStageSelect;
			List<UIAtlasSimpleBg> starGroove = new List<UIAtlasSimpleBg>();
			List<UIAtlasSimpleBg> starList = new List<UIAtlasSimpleBg>();
			
			private BoxCollider bc;
			
			public UIEventListener.VoidDelegate onClick;
			
			private int type;

			/// <summary>
			/// order chooses the sprite set, and type is -1 for an unstarted level or the star
			/// count otherwise. Sprites are created on first need and then only toggled or renamed
			/// on later calls.
			/// </summary>
			public void setData(Vector3 v, int order, int type = -1, bool ispased = false)
			{
				this.transform.localPosition = v;

				this.index = order;
				this.type = type;
				if(bc == null){
					bc = this.gameObject.AddComponent<BoxCollider>();
					bc.size = new Vector3(111,115);
					UIEventListener.Get(bc.gameObject).onClick = onBtnClick;
				}else{
					bc.enabled = true;
				}

				if(ispased){
					if(this.picPass == null){
						this.picPass = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("FengMoLu", "today_passed", "uiatlas"), 0, 0, 1, 1);
						this.picPass.depth = 5;
						this.picPass.transform.localPosition = new Vector3(5, -17);
						this.picPass.MakePixelPerfect();
					}else{
						this.picPass.gameObject.SetActive(true);
					}
				}else{
					if(this.picPass != null)
						this.picPass.gameObject.SetActive(false);
				}

				// Started levels keep the collider enabled and show the colored station sprite;
				// unstarted ones disable the collider and show the gray sprite.
				if(type >= 0)
				{
					if(this.picDisable != null)
						this.picDisable.gameObject.SetActive(false);
					
					if(this.picStation == null)
					{
						this.picStation = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("FengMoLu", "station" + order, "uiatlas"), 0, 0, 1, 1);
						this.picStation.depth = 3;

					}
					else
					{
						this.picStation.spriteName = "station" + order;
						this.picStation.gameObject.SetActive(true);
					}
					// Stations 3 and 8 are shifted slightly; every other station sprite sits at
					// the origin.
					if(order == 3)
						this.picStation.setLocation(-3, 6, 0);
					else if(order == 8)
						this.picStation.setLocation(0, 7, 0);
					else
						this.picStation.setLocation(0, 0, 0);

				}
				else
				{
					bc.enabled = false;
					if(this.picStation != null)
						this.picStation.gameObject.SetActive(false);
					
					if(this.picDisable == null)
					{
						this.picDisable = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("FengMoLu", "station" + order + "_gray", "uiatlas"), 0, 0, 1, 1);
						this.picDisable.depth = 1;

						this.picDisable.name = "picDisable";
					}
					else
					{
						this.picDisable.gameObject.SetActive(true);
					}
				}

				this.setStar();
			}
			
			/// <summary>
			/// Runs only when onClick is set. showDetail first clears every station, and then this
			/// station selects itself, so it ends up as the only selected one.
			/// </summary>
			public void onBtnClick(GameObject go){
				if(onClick != null)
				{
					onClick(this.gameObject);
					this.setSelect();
				}
			}
			
			/// <summary>
			/// Replaces the station sprite with a "station&lt;index&gt;_select" sprite created on
			/// first use; setNoSelect reverses this.
			/// </summary>
			public void setSelect()
			{
				if(this.picStageSelect == null)
				{
					this.picStageSelect = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("FengMoLu", "station" + index + "_select", "uiatlas"), 0, 0, 1, 1);
					this.picStageSelect.depth = 2;
				}
				
				this.picStageSelect.transform.parent = this.gameObject.transform;
				this.picStageSelect.transform.localPosition = Vector3.zero;
				
				this.picStageSelect.gameObject.SetActive(true);

				if(this.picStation != null)
				{
					this.picStation.gameObject.SetActive(false);
				}
				
			}
			
			public void setNoSelect()
			{
				if(this.picStageSelect != null){
					this.picStageSelect.gameObject.SetActive(false);
				}
				
				// The station sprite comes back only for started levels, so an unstarted station
				// stays gray.
				if(this.picStation != null && this.type >= 0)
				{
					this.picStation.gameObject.SetActive(true);
				}
			}
			
			/// <summary>
			/// The three grooves are built once. Star i is shown when i &lt; type, so type 2 shows
			/// two stars and type 0 or -1 shows none; star sprites are created lazily as children
			/// of their grooves.
			/// </summary>
			public void setStar()
			{
				if(this.starGroove.Count == 0)
				{
					for(int i = 0; i < 3; i++)
					{
						UIAtlasSimpleBg uia = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("FengMoLu", "star_groove", "uiatlas"), -29 + (int)(29.7* i), -60, 1, 1);
						uia.depth = 1;
						uia.name = "picStarBase";
						this.starGroove.Add(uia);
					}
				}
				
				for(int i = 0; i < 3; i++)
				{
					if(i < this.type)
					{
						if(this.starList.Count <= i)
						{
							UIAtlasSimpleBg uia = UICreate.createUIAtlasSimpleBg(this.starGroove[i].gameObject, UrlManager.ModuleAtlasPath("FengMoLu", "star", "uiatlas"), 0, 2, 1, 1);
							uia.depth = 2;
							this.starList.Add(uia);
						}
						else
						{
							this.starList[i].gameObject.SetActive(true);
						}
					}
					else
					{
						if(this.starList.Count > i)
							this.starList[i].gameObject.SetActive(false);
					}
				}
			}
			
			
			public static void cleanSelect()
			{
			}
			
			/// <summary>
			/// Cleans the gray, station, star and pass sprites and empties both star lists.
			/// </summary>
			public void destroy()
			{
				if(this.picDisable != null)
				{
					this.picDisable.Clean();
					this.picDisable = null;
				}
				
				foreach(UIAtlasSimpleBg uia in this.starGroove)
				{
					if(uia != null)
					{
						uia.Clean();
					}
				}
				
				starGroove.Clear();
				
				if(this.picStation != null)
				{
					this.picStation.Clean();
					this.picStation = null;
				}
				
				foreach(UIAtlasSimpleBg uia in this.starList)
				{
					if(uia != null)
					{
						uia.Clean();
					}
				}
				
				starList.Clear();
				
				if(this.picPass != null)
				{
					this.picPass.Clean();
					this.picPass = null;
				}
			}
		}
		#endregion
	}
}
