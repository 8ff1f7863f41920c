/*
 * Draws the head-to-head bar for a peak match: a two-digit countdown in the middle and up to three
 * member cells per side, green on the left and red on the right. A match message given to setData,
 * before or after Start, fills the cells. Start also hides the player panel, shifts the NPC panel
 * 1000 units left and starts a once-a-second check. check counts the tick down and keeps the
 * camera on a living ally while the local player is dead. When the scene id leaves its two
 * accepted values, check tears the bar down and restores the panels and camera. Each MemberCell
 * builds itself on its first data and then refreshes its bars from the live player every second;
 * RankListCell is a separate list row for ranking data.
 */
using UnityEngine;
using Proto;

namespace AssemblyCSharp{
	public class PeakVsTopbar : MonoBehaviour {
		/// <summary>
		/// Set by the constructor to the newest bar and cleared in check just before the bar
		/// destroys itself.
		/// </summary>
		public static PeakVsTopbar instance;
		UISprite num1;
		UISprite num2;
		MemberCell cell1;
		MemberCell cell2;
		MemberCell cell3;
		MemberCell cell4;
		MemberCell cell5;
		MemberCell cell6;
	
		/// <summary>
		/// Match message shared by setData, Start and check; check decrements its left_tick in
		/// place, so the countdown state lives on this object.
		/// </summary>
		Proto80101502 data;

		/// <summary>
		/// NPC panel position captured in Start before the panel is shifted away, and used by check
		/// to put it back.
		/// </summary>
		Vector3 npcHeadPos;

		public PeakVsTopbar(){
			instance = this;
		}

		void Start () {
			UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS2", "head", "uiatlas"), 0, -3);
			num1 = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS2", "5", "uiatlas"), -21, -3);
			num2 = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS2", "7", "uiatlas"), 21, -3);

			cell1 = UICreate.create<MemberCell>(gameObject, -480, 0);
			cell2 = UICreate.create<MemberCell>(gameObject, -311, 0);
			cell3 = UICreate.create<MemberCell>(gameObject, -141, 0);
			cell4 = UICreate.create<MemberCell>(gameObject, 141, 0);
			cell5 = UICreate.create<MemberCell>(gameObject, 311, 0);
			cell6 = UICreate.create<MemberCell>(gameObject, 480, 0);

			// Colors must be set before the first setData call, because MemberCell.initUI copies
			// color into the name label only once.
			cell1.color = cell2.color = cell3.color = Color.green;
			cell4.color = cell5.color = cell6.color = Color.red;

			PeakVSData.teamId = data.left_team_id;
			InvokeRepeating("check", 1, 1);
			// The original NPC panel position is saved first; the next two lines hide the player
			// panel and move the NPC panel 1000 units left, and check undoes both.
			npcHeadPos = GlobalVar.mainPanel.npcPanel.content.transform.localPosition;
			GlobalVar.mainPanel.playerPanel.content.SetActive(false);
			GlobalVar.mainPanel.npcPanel.setLocation((int)npcHeadPos.x - 1000, 0);
			// Replays data that arrived before Start, when setData could only store it because the
			// cells did not exist yet.
			if(data != null) setData(data);
		}

		public void setData(Proto80101502 data){
			this.data = data;
			// Before Start the cells are null, so the message is only kept; Start calls back here
			// once they exist.
			if(cell1 == null) return;
			// The first left slot is filled unconditionally; each other slot is filled if its team
			// list is long enough and hidden otherwise, e.g. two left members hide cell3.
			cell1.setData(data.left_teamers[0]);
			if(data.left_teamers.Count > 1) cell2.setData(data.left_teamers[1]);
			else cell2.gameObject.SetActive(false);
			if(data.left_teamers.Count > 2) cell3.setData(data.left_teamers[2]);
			else cell3.gameObject.SetActive(false);
			if(data.right_teamers.Count > 0) cell4.setData(data.right_teamers[0]);
			else cell4.gameObject.SetActive(false);
			if(data.right_teamers.Count > 1) cell5.setData(data.right_teamers[1]);
			else cell5.gameObject.SetActive(false);
			if(data.right_teamers.Count > 2) cell6.setData(data.right_teamers[2]);
			else cell6.gameObject.SetActive(false);
		}

		int sceneId;
		/// <summary>
		/// Runs every second, starting one second after Start.
		/// </summary>
		void check(){
			sceneId = PlayerData.getInstance().data.sceneId;
			// Outside the two listed scene ids the bar ends: the static reference is cleared, the
			// object is destroyed, and the panels, camera target and atlas resource are restored
			// or released.
			if(sceneId != 70102 && sceneId != 70202){
				instance = null;
				Destroy(gameObject);
				BatterPanel.Instance.Reset(true);
				GlobalVar.mainPanel.playerPanel.content.SetActive(true);
				GlobalVar.mainPanel.npcPanel.setLocation((int)npcHeadPos.x, (int)npcHeadPos.y);
				CameraControl.Instance.SetFollowTarget(GlobalVar.player.avatar.transform);
				LoadManager.getInstance().removeResource(UrlManager.ModelPath("peakVS2", "uiatlas"));
			}
			else{
				// Counts down once per call while left_tick is at least 0, e.g. 57 shows sprites 5
				// and 7; at 0 both digits are hidden, and the decrement to -1 stops further
				// updates.
				if(data.left_tick > -1){
					num1.gameObject.SetActive(data.left_tick != 0);
					num2.gameObject.SetActive(data.left_tick != 0);
					num1.spriteName = (data.left_tick / 10).ToString();
					num2.spriteName = (data.left_tick % 10).ToString();
					// The ready-go sound and window fire on the last visible second, and only
					// while fight_state is 1.
					if(data.left_tick == 1 && data.fight_state == 1){
						AudioManager.play("readygo");
						AreaReadyGo.getInstance().showWindow();
					}
					data.left_tick -= 1;
				}
				// While the local player is dead the camera is moved to a teammate; otherwise it
				// is put back on the player's own avatar every second.
				if(GlobalVar.player.isDead) updateCamera();
				else CameraControl.Instance.SetFollowTarget(GlobalVar.player.avatar.transform);
			}
		}

		void setMove(){
			GlobalVar.isDramaing = false;
		}
		
		/// <summary>
		/// Walks the left team in order and stops at the first member found in the scene and not
		/// dead; the camera then follows that member, and the local player's current point and
		/// scene coordinates are set to its position.
		/// </summary>
		void updateCamera(){
			UserPlayer player = null;
			for (int i = 0; i < data.left_teamers.Count; i++) {
				player = ThingUtil.getThingById(data.left_teamers[i].role_id) as UserPlayer;
				if(player != null && !player.isDead) break;
			}
			if(player != null && player.avatar != null) {
				CameraControl.Instance.SetFollowTarget(player.avatar.transform);
				GlobalVar.player._currentPoint = player.currentPoint;
				GlobalVar.player.updateSceneXY();
			}
		}
	}

	/// <summary>
	/// One member's portrait, name, and hp and mp bars with percentages; its UI is created on the
	/// first setData and afterwards refreshed from the live player.
	/// </summary>
	class MemberCell : MonoBehaviour{
		UILabel lblName;
		UILabel lblHp;
		UILabel lblMp;
		UISprite head;
		UIAtlasSimpleBg hpBar;
		UIAtlasSimpleBg mpBar;

		ProtoTravelTeamer data;

		public Color color;

		int sceneId;

		/// <summary>
		/// Reactivates the cell, since PeakVsTopbar may have hidden it, and builds the UI only on
		/// the first call; later calls just replace data.
		/// </summary>
		public void setData(ProtoTravelTeamer data){
			gameObject.SetActive(true);
			this.data = data;
			if(!isCreate) initUI();
		}

		bool isCreate = false;
		void initUI(){
			isCreate = true;
			UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS2", "head_info", "uiatlas"), 0, 0);
			head = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS2", "career_" + data.role_career, "uiatlas"), -45, 0);
			head.depth = 5;
			hpBar = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS2", "hp", "uiatlas"), 35, -3, 92, 15);
			hpBar.pivot = UIWidget.Pivot.Left;
			hpBar.depth = 1;
			// Bars use a left pivot, so scaling x shrinks them toward the left; hp 30 of 120 gives
			// scale 0.25, and the ratio is capped at 1.
			hpBar.SetLocScale(Mathf.Min((float)data.left_blood / (float)data.total_blood, 1), 1, 1);

			mpBar = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS2", "mp", "uiatlas"), 20, -19, 82, 14);
			mpBar.depth = 1;
			mpBar.pivot = UIWidget.Pivot.Left;
			mpBar.SetLocScale((float)data.left_magic / (float)data.total_magic, 1, 1);
			lblName = UICreate.createNormalLabel(gameObject, data.role_name, 2, 24, 150, 20, 18);
			lblName.color = color;
			// Integer division truncates the percentage, e.g. 59 of 120 gives 5900 / 120 = 49%.
			lblHp = UICreate.createNormalLabel(gameObject, (data.left_blood * 100 / data.total_blood).ToString() + "%", 10, 5, 100, 20, 17);
			lblHp.depth = 2;
			lblMp = UICreate.createNormalLabel(gameObject, (data.left_magic * 100 / data.total_magic).ToString() + "%", 10, -12, 100, 20, 17);
			lblMp.depth = 2;

			// The collider is sized to the portrait so the head receives clicks through
			// UIEventListener.
			head.gameObject.AddComponent<BoxCollider>().size = new Vector3(75, 75, 1);
			UIEventListener.Get(head.gameObject).onClick = onSelect;
			// Starts the once-a-second refresh; update here is a plain method invoked by name, not
			// Unity's per-frame Update.
			InvokeRepeating("update", 1, 1);
		}

		/// <summary>
		/// Clicking your own cell does nothing. A red cell whose player is in the scene becomes the
		/// selected fight target, and the local player moves to it. In two other scene ids a popup
		/// menu for that role also opens just above the cell.
		/// </summary>
		void onSelect(GameObject g){
			UserPlayer player = ThingUtil.getThingById(data.role_id) as UserPlayer;
			if(player == GlobalVar.player) return;
			if(player != null && color == Color.red) {
				FightConfig.selectedId = data.role_id;
				GlobalVar.player.moveToObject(player, RolePlayer.FIGHT);
			}

			sceneId = PlayerData.getInstance().data.sceneId;
			if(sceneId == 70201 || sceneId == 70101){
				MenuListVO vo = new MenuListVO();
				vo.roleID = data.role_id;
				vo.type = 1;
				vo.roleLevel = 3;
				MenuPopUpList.getInstance().showWindow(MenuPopUpList.T_PEAK_VS_DEFAULT, vo);
				MenuPopUpList.getInstance().gameObject.transform.localPosition = transform.localPosition + new Vector3(20, 102, 0);
			}
		}

		void update(){
			// A member not found in the scene leaves the bars and labels at their last values.
			UserPlayer player = ThingUtil.getThingById(data.role_id) as UserPlayer;
			if(player == null) return;
			hpBar.SetLocScale(Mathf.Min((float)player.usData.hp / (float)player.usData.maxHp, 1), 1, 1);
			mpBar.SetLocScale((float)player.usData.mp / (float)player.usData.maxMp, 1, 1);
			lblHp.text = (player.usData.hp * 100 / player.usData.maxHp).ToString() + "%";
			lblMp.text = (player.usData.mp * 100 / player.usData.maxMp).ToString() + "%";
		}
	}

	/// <summary>
	/// Ranking row with rank, team name, force and worth labels centered along a 550-wide board.
	/// </summary>
	public class RankListCell : DragListCell {
		UILabel lblNo;
		UILabel lblName;
		UILabel lblBattle;
		UILabel lblScore;
		protected override void createChildren (){
			base.createChildren ();
			UISprite baseBoard = UICreate.createUISprite(gameObject, "defaultBaseboard3", 0, -8);
			baseBoard.SetDimensions(550, 30);
			lblNo = UICreate.createNormalLabel(gameObject, "1", 0, 0, 150, 30, 20);
			lblNo.pivot = UIWidget.Pivot.Center;
			lblNo.transform.localPosition = new Vector3(-204, -8, 0);
			lblName = UICreate.createNormalLabel(gameObject, "战队名", 0, 0, 425, 30, 20);
			lblName.pivot = UIWidget.Pivot.Center;
			lblName.transform.localPosition = new Vector3(-68, -8, 0);
			lblBattle = UICreate.createNormalLabel(gameObject, "", 0, 0, 425, 30, 20);
			lblBattle.pivot = UIWidget.Pivot.Center;
			lblBattle.transform.localPosition = new Vector3(74, -8, 0);
			lblScore = UICreate.createNormalLabel(gameObject, "", 0, 0, 425, 30, 20);
			lblScore.pivot = UIWidget.Pivot.Center;
			lblScore.transform.localPosition = new Vector3(209, -8, 0);

		}

		/// <summary>
		/// Expects a ProtoTravPeakWorth; each number is shown through ToString.
		/// </summary>
		protected override void setData(object obj){
			ProtoTravPeakWorth vo = obj as ProtoTravPeakWorth;
			lblNo.text = vo.rank.ToString();
			lblName.text = vo.team_name;
			lblBattle.text = vo.team_force.ToString();
			lblScore.text = vo.worth.ToString();
		}
	}
}
