/*
 * Shows the player's own team for the peak contest, where initUI builds two hidden containers: one
 * with create and join buttons, and one with team details, three member cells and action buttons.
 * setTeamInfo chooses which container is visible from the server data. The signup time counts down
 * once per second through Unity's InvokeRepeating on countDown, which shares the count field with
 * setTeamInfo. onEntry picks its notification from the entry button's current text, so that text
 * doubles as state, while leader flag, team name and signup status are written into the static
 * PeakVSData.
 */
using UnityEngine;
using AssemblyCSharp;
using System;
using Proto;

public class MyTeamPanel : MonoBehaviour
{
	private GameObject container1 = null; //创建战队容器
	private GameObject container2 = null; //战队信息容器
	private UILabel lblTeamName, lblTeamBattle, lblLeftTimes, lblTime; //战队名 ， 战队战力 ，报名时间 ， 淘汰赛时间   晋级赛时间
	private UIAtlasSimpleBg teamIcon; //战队图标
	private PeakTeamCell cell1,cell2,cell3; //战队队员单元格
	private Button btnEntry,btnDissolve,btnQuit; //报名按钮 解散按钮 退出按钮
	
	
	void Start ()
	{
		initUI ();
	}

	private void initUI ()
	{
		container1 = UICreate.createGameObject (gameObject);
		container2 = UICreate.createGameObject (gameObject);
		
		// Both containers start hidden so nothing shows until setTeamInfo decides whether the
		// player has a team.
		container1.SetActive (false);
		container2.SetActive (false);
		
		//创建战队id
		UICreate.createUIAtlasSimpleBg (container1, UrlManager.ModuleAtlasPath ("peakVS", "title_Tips", "uiatlas"), 0, 85, 1, 1);
		UICreate.createButton (container1, "创建战队", -92, 0, 125, 54, 22).onClick = onCreate;
		UICreate.createButton (container1, "加入战队", 92, 0, 125, 54, 22).onClick = onJoin;
		
		UICreate.createAtlasBtn (gameObject, UrlManager.ModuleAtlasPath ("peakVS", "desc", "uiatlas"), "", -465, -175, 84, 91).onClick = openDesc;
		
		//姓名倒影
		
		UICreate.createUIAtlasSimpleBg (container2, UrlManager.ModuleAtlasPath ("peakVS", "bg3", "uiatlas"), 61, 233).SetDimensions (247, 60);
		UICreate.createUIAtlasSimpleBg (container2, UrlManager.ModuleAtlasPath ("peakVS", "fg1", "uiatlas"), -9, 233).depth = 1;
		
		UISprite sprBlack = UICreate.createUISprite (container2, "black_bg", 0, 232);
		sprBlack.alpha = 0.35f;
		sprBlack.SetDimensions (905 + 150, 82);
		
		//战队头像
		
		UICreate.createUISprite (container2, "single_grid", -99, 232).SetDimensions (76, 76);
		teamIcon = UICreate.createUIAtlasSimpleBg (container2, UrlManager.ModuleAtlasPath ("peakVS", "team_1", "uiatlas"), -99, 233);
		teamIcon.depth = 1;
		//战队名称
		lblTeamName = UICreate.createNormalLabel (container2, "战队名称", 39, 256);
		//战队战力
		lblTeamBattle = UICreate.createNormalLabel (container2, "战力", 39, 226);
		
		lblLeftTimes = UICreate.createNormalLabel (container2, "", -302, -203, 300);
		
		cell1 = UICreate.create<PeakTeamCell> (container2, -332, -200);
		cell1.isLeader = true;
		cell2 = UICreate.create<PeakTeamCell> (container2, 0, -200);
		cell3 = UICreate.create<PeakTeamCell> (container2, 326, -200);
		 
		btnEntry = UICreate.createButton (container2, "报 名", 0, -188, 125, 58, 22);
		btnEntry.onClick = onEntry;
		btnDissolve = UICreate.createButton (container2, "战队解散", 281, -188, 125, 58, 22);
		btnDissolve.onClick = onDissolve;
		btnQuit = UICreate.createButton (container2, "退出队伍", 431, -188, 125, 58, 22);
		btnQuit.onClick = onQuit;
		
		lblTime = UICreate.createNormalLabel (gameObject, "", -511, 263, 300, 100);
		lblTime.depth = 3;
		lblTime.spacingY = 10;
	}

	
	public void setTeamInfo (Proto50101501 data)
	{
		// Both timestamps are seconds since 1970 and are formatted through getDateStr.
		lblTime.text = string.Format ("[00ff00]{0}进行淘汰赛\n{1}举行晋级赛[-]", getDateStr (data.knockout_tick), getDateStr (data.promot_tick));
		
		if (data.is_create == 0) {
			container2.SetActive (false);
			container1.SetActive (true);
		} else {
			container1.SetActive (false);
			container2.SetActive (true);
			
			count = data.left_signup_tick;
			
			// Any running countdown is cancelled first so repeated updates never stack several
			// countDown timers; a left_signup_tick of -1 starts no countdown at all.
			CancelInvoke ();
			if (data.left_signup_tick != -1)
				InvokeRepeating ("countDown", 1, 1);
			
			teamIcon.Url = UrlManager.ModuleAtlasPath ("peakVS", "team_"+(data.team_icon+1), "uiatlas");
			lblTeamName.text = data.team_name;
			lblTeamBattle.text = data.team_force.ToString ();
			
			PeakVSData.isLeader = data.leader_id == AssemblyCSharp.PlayerData.getInstance ().data.roleId;
			
			lblLeftTimes.gameObject.SetActive (PeakVSData.isLeader);
			lblLeftTimes.gameObject.SetActive (data.left_signup_tick != 0);
			
			PeakVSData.teamName = data.team_name;
			PeakVSData.isEnroll = data.is_signup == 1;
			
			// An unsigned team can sign up only while time remains; a left_signup_tick of 0 then
			// overrides both cases so the button enters the scene.
			if (data.is_signup == 0) {
				btnEntry.enable = count > 0;
				btnEntry.setText ("报 名");
			} else {
				btnEntry.enable = false;
				btnEntry.setText ("已报名");
			}
			
			if (data.left_signup_tick == 0) {
				btnEntry.enable = true;
				btnEntry.setText ("进入场景");
			}
			btnDissolve.gameObject.SetActive (PeakVSData.isLeader);
			
			cell1.apply_amount = cell2.apply_amount = cell3.apply_amount = data.apply_amount;
			// Each cell is told whether a member exists at its slot, and only existing slots get
			// setData, so with two members cell3 receives false and no data.
			cell1.isEmpty (data.teamer_info.Count > 0);
			cell2.isEmpty (data.teamer_info.Count > 1);
			cell3.isEmpty (data.teamer_info.Count > 2);


			if (data.teamer_info.Count > 0)
				cell1.setData (data.teamer_info [0]);
			if (data.teamer_info.Count > 1)
				cell2.setData (data.teamer_info [1]);
			if (data.teamer_info.Count > 2)
				cell3.setData (data.teamer_info [2]);
		}
	}
	
	public void showModel (bool b)
	{
		cell1.showModel (b);
		cell2.showModel (b);
		cell3.showModel (b);
	}

	
	private string getDateStr (int ticks)
	{
		// Seconds become TimeSpan ticks by appending seven zeros, i.e. multiplying by 10,000,000;
		// for example 90 becomes 900000000 ticks, 1 minute 30 seconds after the 1970 epoch
		// converted to local time. The month is written as a plain number before the 月dd日HH:mm
		// pattern.
		DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime (new DateTime (1970, 1, 1));
		long t = long.Parse (ticks + "0000000");
		TimeSpan toNow = new TimeSpan (t);
	
		time = time.Add (toNow); 
		
		return time.Month + time.ToString ("月dd日HH:mm");
	}
	
	public void setModelInfo (Proto50100156 data)
	{
		// Model data goes to whichever cell holds the member with the same role_id; the null
		// checks skip slots that were never filled.
		if (cell1.data != null && cell1.data.role_id == data.role_id)
			cell1.setModel (data);
		if (cell2.data != null && cell2.data.role_id == data.role_id)
			cell2.setModel (data);
		if (cell3.data != null && cell3.data.role_id == data.role_id)
			cell3.setModel (data);
	}
	
	private int count;//报名剩余时间
	/// <summary>
	/// Runs each second and shows the count before decrementing it, so starting from 2 the ticks
	/// show 2, 1, 0, and the third tick, seeing a count below 1, switches the button to entering
	/// the scene and stops the timer.
	/// </summary>
	private void countDown ()
	{
		lblLeftTimes.text = string.Format ("报名剩余时间：{0}", TimeTransform.getInstance ().transSeconds6 (count));
		if (count < 1) {
			btnEntry.enable = true;
			btnEntry.setText ("进入场景");
			CancelInvoke ();
		}
		count--;
	}
	
	private void onCreate (GameObject g)
	{
		AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("peakVsCreateTeam"));
	}
	
	private void onJoin (GameObject g)
	{
		AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("peakVsJoinTeam"));
	}
	
	private void onEntry (GameObject g)
	{
		// The text set by setTeamInfo or countDown decides between entering the scene and signing
		// up.
		if (btnEntry.getText () == "进入场景") 
		AppFacade.getInstance().SendNotification("sPeakEnter");
		else 
		AppFacade.getInstance ().SendNotification ("sPeakEnroll");
	}
	
	private void onDissolve (GameObject g)
	{
		AppFacade.getInstance ().SendNotification ("sPeakDissolutionTeam");
	}
	
	private void onQuit (GameObject g)
	{
		AppFacade.getInstance ().SendNotification ("sPeakExitTeam");
	}

	private void openDesc(GameObject g)
	{
		IntroduceWindow.getInstance(LanUtil.getValue("101040"),-1).show ();
	}
}
