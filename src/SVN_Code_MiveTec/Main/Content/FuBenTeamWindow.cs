/*
 * Builds and runs a team dungeon window with a dungeon list, four difficulty buttons, three member
 * slots, a reward grid and leader or member action buttons. OnStart lays out the widgets and fills
 * the list from the "fuben" config. It registers FuBenTeamMediator and requests team info through
 * notifications. The static fields selectedId, grade, myData and makeTeam keep their values after
 * the window closes, and the click handlers read them. onClick turns selectedId and grade into a
 * stage id, refreshes the rewards and sends "sFubenSwitch" when that id changes. The public
 * methods updateTeam, changeFuben2, updateState, setLeftTimes and CountDownBtn apply team and
 * stage updates to the open window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace AssemblyCSharp
{
	public class FuBenTeamWindow:Window
	{
		
		private FuBenListDrag draglist;
		/// <summary>
		/// Difficulty index shared by every instance. onClick sets it to 0 through 3, and
		/// changeFuben2 may derive it from a stage id. A value of 4 is also accepted and is treated
		/// like the last button.
		/// </summary>
		public static int grade = 0;
		private GameObject awardPanel;
		private FuBenTeamCell member1;
		private FuBenTeamCell member2;
		private FuBenTeamCell member3;
		/// <summary>
		/// Free member slots out of three, recomputed by updateTeam.
		/// </summary>
		public static int canRecruitNum = 2;

		private UISprite listBg;
		private FuBenTeamMediator mediator;
		private Button btnNormal, btnDifficult, btnHell,btnNightmare, btnRecruit, btnStart, btnPrepare, btnExit;
		private UISprite spriteNormal, spriteDifficult, spriteHell, spriteNightmare;
		private UILabel lblName;
		/// <summary>
		/// Stage id chosen before the window opens. onClick builds its switch id from it, and a
		/// value of 0 stops switching.
		/// </summary>
		public static int selectedId = 0;
		/// <summary>
		/// Config entry for the current dungeon. It is read for its name, its "lvl1" to "lvl4"
		/// level limits, its "award.N" lists and its "grade.N" stage ids.
		/// </summary>
		public static Dictionary<string, object> myData = null;
		private UISprite bg1;
		private UISprite bg2;
		private UISprite bg3;
		/// <summary>
		/// Once true, a reopen while the team has team_state 2 asks for "sFubenTeamInfo2" instead
		/// of "sFubenTeamInfo". destroy resets it for leaders who are outside a dungeon.
		/// </summary>
		static bool makeTeam = false;
		private List<FuBenTeamCell> cellList;
		private SimpleBg fubenBg;

		private bool isAiFuben;
		private Button benAiFuben;
		public FuBenTeamWindow ()
		{	
			// Static handle to the open window. destroy clears it.
			instance = this;
		}

		protected override  void OnStart ()
		{
			updateReaderQ (3420);
			setBGStyle ("cellbg1"); 
			this.setSize (877, 595);
			initUI ();
		}

		private void initUI ()
		{
			this.content.transform.localPosition = new Vector3 (3, -60, 0);
			bg1 = UICreate.createUISprite (this.content, "defaultBaseboard8", 697, -242);
			bg1.SetDimensions(300,525);
			groupSprite bg = UICreate.creategroupSprite(this.content,"defaultBoard3",435,-238, 841, 546, 1,2,32,25);
			bg.depth = -1;
			draglist = UICreate.create<FuBenListDrag> (this.content, 0, 0);
			draglist.groupName = "fubenListGroup";
			draglist.setCell <FuBenListDragCell> ();
			draglist.setLocation (694, -118,0.5f);
			draglist.setSize (280, 250);
			draglist.selectChange = this.dragChange;
			draglist.depth = getParentDepth () + 1;

				// A non-empty AIFuBenData.fubenID marks an AI dungeon, which uses its own
				// background image.
				if (AIFuBenData.getInstance ().fubenID != "") {
					fubenBg = UICreate.createSimpleBg (base.gameObject, UrlManager.GetImagesPath ("fuben/aiFuben.png"), 700, -178, 0, 0);
				} else {					
					fubenBg = UICreate.createSimpleBg (base.gameObject, UrlManager.GetImagesPath ("fuben/20301.png"), 700, -178, 0, 0);
				}
			member1 = UICreate.create<FuBenTeamCell> (this.content, 112, -200);
			member2 = UICreate.create<FuBenTeamCell> (this.content, 290, -200);
			member3 = UICreate.create<FuBenTeamCell> (this.content, 462, -200);
			// Fixed slot order. updateState, setLeftTimes and CountDownBtn scan this list to find
			// a member by role id.
			this.cellList = new List<FuBenTeamCell>(){member1,member2,member3};
			
			// The reward grid holds three items per row at 85 by 75 spacing. The loop below draws
			// six empty slot frames on the same spacing so rewards sit on them. For example, i = 4
			// gives (613 + 85, -378 - 75).
			awardPanel = UICreate.createGameObject (content, 613, -378);
			var grid = awardPanel.AddComponent<UIGrid> ();
			grid.maxPerLine = 3;
			grid.cellWidth = 85;
			grid.cellHeight = 75;

			for (int i = 0; i <6; i++)
				UICreate.createUISprite (content, "single_grid", 613 + i %3 * 85, -378 - (i/ 3) * 75).SetDimensions(68,68);
			

			// Recruit/Start and Prepare/Exit share the same two positions, and updateTeam shows
			// only the pair that matches the player's role.
			btnRecruit = UICreate.createButton (this.content, LanUtil.getValue("102606"), 160, -462, 128, 64, 22);
			btnStart = UICreate.createButton (this.content, LanUtil.getValue("102611"), 360, -462, 128, 64, 22);
			btnPrepare = UICreate.createButton (this.content, LanUtil.getValue("102612"), 160, -462, 128, 64, 22);
			btnExit = UICreate.createButton (this.content, LanUtil.getValue("102610"), 360, -462, 128, 64, 22);
			GameObject titleObj = UICreate.createGameObject (this.content, 0, 0);
			titleObj.AddComponent<UIPanel> ().depth = getParentDepth () + 1;
			lblName = UICreate.createLabel (titleObj, "", 0, 0,100,30,20);
			lblName.pivot = UIWidget.Pivot.Center;
			lblName.transform.localPosition = new Vector3(694,-14,0);
			lblName.effectStyle = UILabel.Effect.Outline8;
			lblName.effectColor = new Color32(54,43,57,255);
			UILabel lblGrade = UICreate.createLabel (titleObj, LanUtil.getValue("102379"),0,0,100,30, 20);
			lblGrade.pivot = UIWidget.Pivot.Center;
			lblGrade.transform.localPosition = new Vector3(694+11,-320+1,0);
			lblGrade.effectStyle = UILabel.Effect.Outline8;
			lblGrade.effectColor = new Color32(54,43,57,255);
			
			btnNormal = UICreate.createButton (titleObj, LanUtil.getValue("102613"), 583+7, -273, 60, 50,22);
			btnDifficult = UICreate.createButton (titleObj, LanUtil.getValue("102614"), 583+7 + 71, -273, 60, 50,22);
			btnHell = UICreate.createButton (titleObj, LanUtil.getValue("102615"), 583+7+ 142, -273, 60, 50,22);
			btnNightmare = UICreate.createButton (titleObj, LanUtil.getValue(110309), 583+7 + 213, -273, 60, 50, 22);
			
			btnNormal.onClick = this.onClick;
			btnDifficult.onClick = this.onClick;
			btnHell.onClick = this.onClick;
			btnNightmare.onClick = this.onClick;
			btnRecruit.onClick = this.onRecruit;
			btnStart.onClick = this.onStartFuben;
			btnPrepare.onClick = this.onPrepare;
			btnExit.onClick = this.onExit;
			
			spriteNormal = UICreate.createUISprite (btnNormal.gameObject, "cellSelect", 0, 0);
			spriteNormal.SetDimensions(68,50);
			spriteNormal.type = UIBasicSprite.Type.Sliced;
			spriteDifficult = UICreate.createUISprite (btnDifficult.gameObject, "cellSelect", 0, 0);
			spriteDifficult.SetDimensions(68,50);
			spriteDifficult.type = UIBasicSprite.Type.Sliced;
			spriteHell = UICreate.createUISprite (btnHell.gameObject, "cellSelect", 0, 0);
			spriteHell.SetDimensions(68,50);
			spriteHell.type = UIBasicSprite.Type.Sliced;
			spriteNightmare = UICreate.createUISprite (btnNightmare.gameObject, "cellSelect", 0, 0);
			spriteNightmare.SetDimensions(68,50);
			spriteNightmare.type = UIBasicSprite.Type.Sliced;
			spriteNormal.gameObject.SetActive (false);
			spriteDifficult.gameObject.SetActive (false);
			spriteHell.gameObject.SetActive (false);
			spriteNightmare.gameObject.SetActive (false);
			UISprite titleSprite = UICreate.createUISprite(titleObj, "titleBg6",697, -15);
			titleSprite.SetDimensions(280,38);
			UISprite titleSprite2 = UICreate.createUISprite(titleObj, "titleBg6",697, -320);
			titleSprite2.SetDimensions(280,38);
			// Stage ids from 28110 to 28140 relabel the four difficulty buttons with fixed texts.
			if (selectedId <= 28140 && selectedId >= 28110) {
				btnNormal.setText("人间");
				btnDifficult.setText("荆棘");
				btnHell.setText("血海");
				btnNightmare.setText("鬼狱");
			}
			// Solo players and leaders get the list plus timed auto-selection. Other members get
			// only the list, and changeFuben2 sets their selection later.
			if(!PlayerData.getInstance().data.teamVo.hasTeam || (PlayerData.getInstance().data.teamVo.hasTeam && PlayerData.getInstance().data.teamVo.isLeager))
			setData ();
			else setData1();

			// Seeding lastSelected with selectedId keeps the first onClick from sending a switch
			// unless the derived id differs.
			lastSelected = selectedId;

			mediator = new FuBenTeamMediator (this);
			AppFacade.getInstance ().RegisterMediator (mediator);
			// Team info is requested on the first open, when there is no team, or when team_state
			// is not 2. Members who are not the leader send nothing in that branch.
			if (!makeTeam || !PlayerData.getInstance().data.teamVo.hasTeam || PlayerData.getInstance().data.teamVo.team_state != 2) {
				makeTeam = true;
				if(!PlayerData.getInstance().data.teamVo.hasTeam || (PlayerData.getInstance().data.teamVo.hasTeam && PlayerData.getInstance().data.teamVo.isLeager))
				{
					AppFacade.getInstance ().SendNotification ("sFubenTeamInfo", selectedId);
				}
			} else {
				AppFacade.getInstance ().SendNotification ("sFubenTeamInfo2");
			}
			updateTeam ();
		}
		
		/// <summary>
		/// Keeps only config entries whose "type" matches the localized text and whose key has at
		/// least three characters. It writes the key into each entry as "id" so that changeFuben
		/// can match entries by id. The list holds the same dictionary objects, so the "id" written
		/// after Add is visible through it.
		/// </summary>
		public void setData ()
		{
			ArrayList arr = new ArrayList ();
			Dictionary<string, object> obj = ConfigManager.getInstance ().getMiniJson ("fuben") as Dictionary<string, object>;
			foreach (string key in obj.Keys) {
				if (JsonUtil.getString (obj [key], "type") != LanUtil.getValue("102620") || key.Length < 3) {
					continue;
				}
				arr.Add (obj [key]);
				(obj [key] as IDictionary) ["id"] = key;
			}
			draglist.setListData (arr);
			// changeFuben runs at 0.5 s and selected runs at 1 s, so the dungeon is selected
			// before the difficulty click and the level locks are applied.
			this.Invoke("selected", 1);
			this.Invoke("changeFuben", 0.5f);
		}
		/// <summary>
		/// Tick countdown for check. dragChange resets it to 5.
		/// </summary>
		private int count= 3;
		void changeFuben ()
		{
			changeFuben (selectedId);
		}
		/// <summary>
		/// Re-clicks the button for the stored grade, disables each difficulty whose "lvlN" limit
		/// in myData is above the player's level, then locks the list by disabling the drag
		/// collider and hiding the radio.
		/// </summary>
		void selected ()
		{
			if (grade == 0)
				this.onClick (btnNormal.gameObject);
			else if (grade == 1)
				this.onClick (btnDifficult.gameObject);
			else if (grade == 2)
				this.onClick (btnHell.gameObject);
			else if (grade == 3)
				this.onClick (btnNightmare.gameObject);
			else if (grade == 4)
				this.onClick (btnNightmare.gameObject);

			if (PlayerData.getInstance().data.lvl < JsonUtil.getInt(myData, "lvl1")) {
				btnNormal.enable = false;
			}
			if (PlayerData.getInstance().data.lvl < JsonUtil.getInt(myData, "lvl2")) {
				btnDifficult.enable = false;
			}
			if (PlayerData.getInstance().data.lvl < JsonUtil.getInt(myData, "lvl3")) {
				btnHell.enable = false;
			}
			if (PlayerData.getInstance().data.lvl < JsonUtil.getInt(myData, "lvl4")) {
				btnNightmare.enable = false;
			}

			draglist.dragPanel.GetComponent<BoxCollider>().enabled = false;
			draglist.radioObj.SetActive (false);
		}
		/// <summary>
		/// For an AI dungeon, the parsed fubenID replaces the id passed in. The linear search
		/// leaves SelectedIndex unchanged if no entry has that id.
		/// </summary>
		public void changeFuben (int id)
		{	
			isAiFuben = AIFuBenData.getInstance().fubenID != "";
			if(isAiFuben)
			{
				id = int.Parse(AIFuBenData.getInstance().fubenID);
			}	
			for (int i = 0; i < draglist.listData.Count; i++) {
				if (JsonUtil.getInt (draglist.listData [i], "id") == id) {
					draglist.SelectedIndex = i;
					break;
				}
			}
			if (isAiFuben && draglist.SelectedIndex != -1) 
			{
				Dictionary<string,object> data = draglist.getSelectedValue () as Dictionary<string, object>;
				lblName.text = data["name"].ToString();
			} 
			else if (myData != null)
				lblName.text = myData["name"].ToString();

			// Passing null keeps the current grade, because onClick resets grade only for a real
			// button. The rewards are still redrawn.
			this.onClick (null);
		}
		public void setData1()
		{
			ArrayList arr = new ArrayList ();
			Dictionary<string, object> obj = ConfigManager.getInstance ().getMiniJson ("fuben") as Dictionary<string, object>;
			foreach (string key in obj.Keys) {
				if (JsonUtil.getString (obj [key], "type") != LanUtil.getValue("102620") || key.Length < 3) {
					continue;
				}
				arr.Add (obj [key]);
				(obj [key] as IDictionary) ["id"] = key;
			}
			draglist.setListData (arr);
		}

		/// <summary>
		/// Applies a stage id from outside. It records the id in serverId and lastSelected, so
		/// onClick neither resends it nor loses the source of the member's reward data.
		/// </summary>
		public void changeFuben2 (int id)
		{
			serverId = id;
			if (id >= 28110 && id <= 28140) {
				// The fourth digit minus one gives the grade. For example, 28130 gives "3", so
				// grade is 2.
				grade = int.Parse (id.ToString ().Substring (3, 1)) - 1;
			}
			// Members who are not the leader can see the difficulty but cannot change it.
			if(PlayerData.getInstance().data.teamVo.hasTeam && !PlayerData.getInstance().data.teamVo.isLeager)
			{
				btnNormal.gameObject.GetComponent<BoxCollider>().enabled = false;
				btnDifficult.gameObject.GetComponent<BoxCollider>().enabled = false;
				btnHell.gameObject.GetComponent<BoxCollider>().enabled = false;
				btnNightmare.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			lastSelected = id;
			for (int i = 0; i < draglist.listData.Count; i++) {
				if (JsonUtil.getInt (draglist.listData [i], "id") == id) {
					draglist.SelectedIndex = i;
					break;
				}
			}
			Dictionary<string,object> data = ConfigManager.getInstance().getMiniJson("fuben") as Dictionary<string,object> ;
			// The name is read from the base entry. For example, 20820 / 100 * 100 gives 20800.
			lblName.text =  JsonUtil.getString(data,string.Format("{0}.name",(id/100)*100));
			
			if (grade == 0)
				this.onClick (btnNormal.gameObject);
			else if (grade == 1)
				this.onClick (btnDifficult.gameObject);
			else if (grade == 2)
				this.onClick (btnHell.gameObject);
			else if (grade == 3)
				this.onClick (btnNightmare.gameObject);
			else if (grade == 4)
				this.onClick (btnNightmare.gameObject);
			
			
		}
		int serverId = 0;
		int lastSelected = 0;
		/// <summary>
		/// A button sender resets grade to 0 before matching Difficult, Hell or Nightmare, so
		/// Normal yields 0. Rewards come from myData for solo players and leaders, and otherwise
		/// from the config entry at (serverId / 100) * 100.
		/// </summary>
		private void onClick (GameObject g)
		{
			if (g != null)
				grade = 0;
			if (g == btnDifficult.gameObject) {
				grade = 1;
			} else if (g == btnHell.gameObject) {
				grade = 2;
			}
			else if (g == btnNightmare.gameObject) {
				grade = 3;
			}

			BtnControl (grade);
			Dictionary<string,object> data ;
			if(!PlayerData.getInstance().data.teamVo.hasTeam || (PlayerData.getInstance().data.teamVo.hasTeam && PlayerData.getInstance().data.teamVo.isLeager))
			{
				data = myData;
			}
			else
			{
				data = ConfigManager.getInstance ().getMiniJson ("fuben") as Dictionary<string, object>;
				data = JsonUtil.getMiniObject(data,string.Format("{0}", (serverId/100)*100)) as Dictionary<string,object>;
			}
			List<object> award;
			// AI dungeons show no rewards.
			if(AIFuBenData.getInstance().fubenID != "")
			{
				award = new List<object> ();
			}
			else
				award = JsonUtil.getMiniObject (data, "award." + grade) as List<object>;
			int len = award.Count;
			for (int i = 0; i < len; i++) {
				ToolVO tool = new ToolVO ();
				tool = MoreUtil.PackVo (JsonUtil.getString (award,i + ".id"));
				tool.bind = JsonUtil.getInt (award,i + ".bind");
				ToolImage img;
				// Existing ToolImage children are reused by index and new ones are created only
				// when needed. The loop after this hides any children past the reward count.
				if (i < awardPanel.transform.childCount)
					img = awardPanel.transform.GetChild (i).GetComponent <ToolImage> ();
				else
					img = UICreate.create<ToolImage> (awardPanel, 0, 0);
				img.gameObject.SetActive (true);
				img.setSize (65, 65);
				img.Value = tool;
				img.showItemCount = false;
				img.cellType = 12;
				img.setLocation (i % 3 * 85, -( i/ 3 * 75));
			}
			int count = awardPanel.transform.childCount;
			while (count > len) {
				awardPanel.transform.GetChild (count - 1).gameObject.SetActive (false);
				count--;
			}
			
			// Nothing is switched when both lastSelected and grade are 0, or when no stage is
			// chosen.
			if (lastSelected == 0 && grade == 0)
				return;
			if (selectedId == 0)
				return;
			int id = 0;
			// For 20800, grade 3 adds 40 and the other grades add grade × 10, so Hell gives 20820.
			// Ids in the 281 block add (grade + 1) × 10, so 28105 at grade 2 gives 28130. All
			// other ids add grade × 10 to the base, so 20512 at grade 1 gives 20510.
			if(selectedId == 20800)
			{
				if (grade == 3)
					id = selectedId + (grade + 1) * 10;
				else
					id = selectedId + grade * 10;
			}
			else
			{
				if (selectedId / 100 == 281)
					id = (selectedId / 100) * 100 + (grade + 1) * 10;
				else
					id = (selectedId / 100) * 100 + grade * 10;
			}
			isAiFuben = AIFuBenData.getInstance().fubenID != "";
			if (isAiFuben)
			{
				// An AI dungeon takes its stage id from the selected entry's "grade" array at the
				// grade index.
				List<object> gradeArr = (draglist.getSelectedValue () as Dictionary<string, object>)["grade"] as List<object>;
				id = int.Parse (gradeArr [grade].ToString ());
				if (lastSelected != id) {
					lastSelected = id;
					AppFacade.getInstance ().SendNotification ("sFubenSwitch", lastSelected);
				}
				
				awardPanel.GetComponent<UIGrid>().repositionNow = true;
			}
			else
			{
				if (lastSelected != id) {
					// The switch is sent only if the player's level reaches the selected entry's
					// "lvl" limit for grade + 1. Otherwise lastSelected stays unchanged.
					int lvl = JsonUtil.getInt (draglist.getSelectedValue (), "lvl" + (grade + 1));
					if (PlayerData.getInstance ().data.lvl >= lvl)
					{
						lastSelected = id; 
						AppFacade.getInstance().SendNotification ("sFubenSwitch", lastSelected);
					}
				}
				awardPanel.GetComponent<UIGrid>().repositionNow = true;
			}
		}
		/// <summary>
		/// Highlights exactly one difficulty, with grades 3 and 4 both mapped to Nightmare. It
		/// returns early before initUI has created the sprites.
		/// </summary>
		public void BtnControl(int i)
		{
			if (this.spriteNormal == null)
				return;
			spriteNormal.gameObject.SetActive (i == 0 ? true : false);
			spriteDifficult.gameObject.SetActive (i == 1 ? true : false);
			spriteHell.gameObject.SetActive (i == 2 ? true : false);
			spriteNightmare.gameObject.SetActive (i == 3 || i == 4 ? true : false);
		}
		
		private void onRecruit (GameObject go)
		{
			AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("fuBenRecruit", 0, 0, null));

		}
		private void onStartFuben (GameObject go)
		{
			int teamOrWorld = 0 ;
			// Sends the stage id stored under "grade.<grade>" in myData, followed by the
			// team-or-world flag 0.
			AppFacade.getInstance().SendNotification ("sFubenInto",new List<int>{
				JsonUtil.getInt (myData, "grade." + grade),teamOrWorld});
		}
		private void onPrepare (GameObject go)
		{
			// The button text carries the ready state. updateState sets it to 102622 when the
			// player is not ready, so a click then sends true.
			if(btnPrepare.getText() == LanUtil.getValue("102622"))
				AppFacade.getInstance ().SendNotification ("sFubenPrepare", true);
			else
				AppFacade.getInstance ().SendNotification ("sFubenPrepare", false);
		}
		private void onExit (GameObject go)
		{
			// Asks to leave the team, then closes the window.
			AppFacade.getInstance ().SendNotification ("sExitTeam");
			destroy ();
		}

		private void dragChange (GameObject g)
		{
			Dictionary<string,object> data = draglist.getSelectedValue () as Dictionary<string, object>;
			lblName.text = data["name"].ToString();
			// The difficulty buttons appear only for entries that have a "grade" value. Entries
			// without one refresh through onClick(null), which keeps the grade.
			bool showListBg = JsonUtil.getString (data, "grade") != null;
			btnNormal.gameObject.SetActive (showListBg);
			btnDifficult.gameObject.SetActive (showListBg);
			btnHell.gameObject.SetActive (showListBg);
			btnNightmare.gameObject.SetActive (showListBg);
			if (!showListBg) {
				onClick (null);
			} else
			{
				if (grade == 0)
					this.onClick (btnNormal.gameObject);
				else if (grade == 1)
					this.onClick (btnDifficult.gameObject);
				else if (grade == 2)
					this.onClick (btnHell.gameObject);
				else if (grade == 3)
					this.onClick (btnNightmare.gameObject);
			}

			// Restarts the countdown that check uses.
			count = 5;
		}
		
		private void check ()
		{
			// Runs once per timer tick. When it reaches zero, it sends "sFubenSwitch" with
			// selectedId and removes itself from the default timer.
			count--;
			if(count <= 0)
			{
				AppFacade.getInstance().SendNotification("sFubenSwitch", FuBenTeamWindow.selectedId);
				FrameTimerManager.getTimer ("default").remove (this.check);
			}
		}

		public static FuBenTeamWindow instance;
		public override void show ()
		{
			base.show ();
			// The mediator is null until initUI has run. Afterwards, each show re-registers it and
			// repeats initUI's team-info request rule.
			if(mediator != null)
			{
				AppFacade.getInstance().RegisterMediator(mediator);
				if(!makeTeam || !PlayerData.getInstance().data.teamVo.hasTeam || PlayerData.getInstance().data.teamVo.team_state != 2)
				{
					makeTeam = true;
				if(!PlayerData.getInstance().data.teamVo.hasTeam || (PlayerData.getInstance().data.teamVo.hasTeam && PlayerData.getInstance().data.teamVo.isLeager))
				{
					AppFacade.getInstance ().SendNotification ("sFubenTeamInfo", selectedId);
				}
				}
				else
					AppFacade.getInstance().SendNotification("sFubenTeamInfo2");
			}

		}
		
		public void updateTeam ()
		{
			// Leaders see Recruit and Start, and other members see Prepare and Exit.
			btnRecruit.gameObject.SetActive (PlayerData.getInstance().data.teamVo.isLeager);
			btnStart.gameObject.SetActive (PlayerData.getInstance().data.teamVo.isLeager);
			btnPrepare.gameObject.SetActive (!PlayerData.getInstance().data.teamVo.isLeager);
			btnExit.gameObject.SetActive (!PlayerData.getInstance().data.teamVo.isLeager);
			// Works on a copy, so padding with nulls does not touch teamVo.mems. With one member,
			// canRecruitNum becomes 2 and slots 2 and 3 receive null.
			List<TeamMemVo> arr = new List<TeamMemVo> (PlayerData.getInstance().data.teamVo.mems);
			canRecruitNum = 3 - arr.Count;
			for (int i = arr.Count; i < 3; i++)
				arr.Add ((TeamMemVo)null);
			member1.setValue (arr [0]);
			member2.setValue (arr [1]);
			member3.setValue (arr [2]);
		}

		/// <summary>
		/// Marks each cell whose member matches a ready entry by role_id. The player's own entry
		/// also sets the Prepare text that onPrepare later reads.
		/// </summary>
		public void updateState (Proto.Proto80100404 data)
		{
			if (cellList == null)
				return;
			int len = data.ready_info.Count;
			int icellLen = cellList.Count;
			Proto.ProtoFBReadyInfo readyInfo;
			FuBenTeamCell cell;
			for (int i = 0; i < len; i++) 
			{
				readyInfo = data.ready_info[i];
				for(int n = 0; n < icellLen; n++ )
				{
					cell = cellList[n];
					if(cell.data != null && (cell.data as TeamMemVo).id == readyInfo.role_id)
					{
						cell.updateState(readyInfo.is_ready);
					}
				}
				if(readyInfo.role_id == PlayerData.getInstance().data.roleId)
				{
					if(readyInfo.is_ready)btnPrepare.setText(LanUtil.getValue("102621"));
					else btnPrepare.setText(LanUtil.getValue("102622"));
				}
			}
		}
		
		/// <summary>
		/// Passes each remaining-times entry to the cell whose member has the same role_id. Entries
		/// with no matching member are ignored.
		/// </summary>
		public void setLeftTimes(List<Proto.ProtoFBUseTimes> list)
		{
			Proto.ProtoFBUseTimes info;
			int len = list.Count;
			int icellLen = cellList.Count;
			FuBenTeamCell cell;
			for (int i = 0; i < len; i++) 
			{
				info = list[i];
				for(int n = 0; n < icellLen; n++ )
				{
					cell = cellList[n];
					if(cell.data != null && (cell.data as TeamMemVo).id == info.role_id)
					{
						cell.setLeftTimes(info);
					}
				}
			}
		}

		void onRecruitAll(GameObject g){
			AppFacade.getInstance ().SendNotification ("sFubenRecruitAll");
			// The cooldown ends 30 ticks of GlobalVar.cur_tick from now. tick is static, so the
			// end point outlives the window.
			tick = GlobalVar.cur_tick + 30;
			CountDown ();
		}

		int cdTime;
		static int tick = 0;
		int lastId = 0;
		void CountDown(){
			// Appends the remaining count to the current button text and registers OnCDTimer on
			// the default timer.
			cdTime = tick - GlobalVar.cur_tick;
			btnRecruit.enable = false;
			btnRecruit.setText (btnRecruit.getText() + "(" + cdTime + ")");
			FrameTimerManager.getTimer ("default").add (1, 0, OnCDTimer, null);
		}
		void OnCDTimer(){
			// Counts down once per call. Below 1, it restores the plain text, re-enables the
			// button and stops the timer.
			if (--cdTime < 1) {
				btnRecruit.setText(LanUtil.getValue("102398"));
				btnRecruit.enable = true;
				FrameTimerManager.getTimer ("default").remove (OnCDTimer);
			}
			else
				btnRecruit.setText(LanUtil.getValue("102398")+"(" +cdTime+")");
		}
		/// <summary>
		/// Stops the cooldown timer, clears the AI dungeon id so the next open is a normal one, and
		/// unloads the atlas and the background image.
		/// </summary>
		public override void destroy()
		{
			FrameTimerManager.getTimer ("default").remove (OnCDTimer);
			AIFuBenData.getInstance().fubenID = "";
			LoadManager.getInstance().removeResource(UrlManager.ModelPath("fubenTeam","uiatlas"));
			if(fubenBg != null)
			{
				fubenBg.Unload();
				fubenBg = null;
			}
			base.destroy();
			// Only a leader who is outside a dungeon resets makeTeam and sends
			// "sTeamerCloseWindow".
			if(PlayerData.getInstance().data.teamVo.isLeager)
			{
				if(!FuBenUtil.isFuben())
				{
					makeTeam = false;
					AppFacade.getInstance ().SendNotification ("sTeamerCloseWindow");
				}
			}
			instance = null;
			AppFacade.getInstance().RemoveMediator("FuBenTeamMediator");
		}

		/// <summary>
		/// Passes the same time value to all three member cells.
		/// </summary>
		public void CountDownBtn(int time)
		{
			for (int i= 0, len = cellList.Count; i < len; i++) {
				FuBenTeamCell cell = cellList[i];
				cell.ChangeBtnColor(time);
			}
		}
	}
}
