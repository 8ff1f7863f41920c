/*
 * Betting window for a match between two teams, where OnStart builds the layout and registers a
 * PeakVsBidMediator that destroy removes again by name. Team data arrives through setData in two
 * calls, the first filling the left side and the second the right, and setBidList supplies three
 * stake amounts. Clicking a team board sets selectTeam and clicking a stake sets copper. onBid
 * checks funds and asks for confirmation, with bid as the callback that sends turns, team and
 * stake as a notification.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class PeakBidWindow : Window
{
	/// <summary>
	/// Defaults to the first team passed to setData until a board is clicked.
	/// </summary>
	private long selectTeam = 0;	//选择的队伍id
	private int copper = 0;	//下注数
	
	private Button btnBid;
	
	private PeakTeamTitle teamTitle1,teamTitle2;
	private PeakMemberCell teamCell1,teamCell2;
	
	private UISprite sp1,sp2,sp3;
	private UILabel lbl1,lbl2,lbl3;
	private UISprite money1,money2,money3;
	private UISprite select_bg;
	private UIAtlasSimpleBg select_bg2;
	
	private GameObject container;
	
	private PeakVsBidMediator mediator;

	private Proto50101510 data1,data2;
	
	private int turns;
	protected override void OnStart ()
	{
		initUI ();
		
		mediator = new PeakVsBidMediator (this);
		AppFacade.getInstance ().RegisterMediator (mediator);
	}
	
	private void initUI ()
	{
		setSize (890, 555);
		
		bgCollider.depth = -1;
		
		setBGStyle("cellbg1");	
		
		UISprite board = UICreate.createUISprite (content, "defaultBoard1", 443 + 2, -246);
		board.SetDimensions (858, 476);
		
		// The two clickable boards sit at x 193 and 697, and onClick tells them apart by that x.
		UICreate.createUISprite (content, "defaultBaseboard2", 193, -202, onClick).SetDimensions (335, 357);
		UICreate.createUISprite (content, "defaultBaseboard2", 693 + 4, -202, onClick).SetDimensions (335, 357);
		UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("peakVS","title_bg","uiatlas"), 426 + 2, 14);

		UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("peakVS","guess","uiatlas"), 443, 16).depth = 2;
		UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("peakVS","opponent","uiatlas"), 444, -200).depth = 1;
		
		//装饰
		UISprite flower0 = UICreate.createUISprite (board.gameObject, "flowerDecorate0");
		flower0.SetDimensions (84, 46);
		flower0.transform.localScale = new Vector2 (-1, 1);
		flower0.transform.localEulerAngles = new Vector3 (0, 0, -140);

		flower0.depth = board.depth ;
		flower0.transform.localPosition = new Vector2 (board.width / 2 - flower0.width / 2 + 6, board.height / -2 + flower0.height / 2 -6);
		
		UISprite flower1 = UICreate.createUISprite (board.gameObject, "flowerDecorate1");
		flower1.SetDimensions (32, 25);
		flower1.transform.localScale = new Vector2 (-1, -1);
		flower1.depth = board.depth ;
		flower1.transform.localPosition = new Vector2 (board.width / -2 + flower1.width / 2, board.height / 2 - flower1.height / 2);
		
		UISprite flowerDragon = UICreate.createUISprite (board.gameObject, "flowerDragon");
		flowerDragon.SetDimensions (213, 251);
		flowerDragon.transform.localScale = new Vector2 (-1, 1);
		flowerDragon.depth = board.depth + 1;
		flowerDragon.transform.localPosition = new Vector2 (board.width / -2 + flowerDragon.width / 2, board.height / -2 + flowerDragon.height / 2);
		
		
		UISprite rule = UICreate.createUISprite (content.gameObject, "cutoffRule", 180 + 16, -115);
		rule.SetDimensions (316, 2);
		rule.depth = 3;
		
		rule = UICreate.createUISprite (content.gameObject, "cutoffRule", 691 + 16, -115);
		rule.SetDimensions (316, 2);
		rule.depth = 3;
	
		UICreate.createNormalLabel (content, "下注金额:", 160, -395, 150, 30, 24);
		
		container = UICreate.createGameObject (content, 0, 0, 0);
		
		// A separate UIPanel three above the parent depth holds the team titles and member cells
		// so they draw over the boards.
		container.AddComponent<UIPanel>().depth = getParentDepth () + 3;
		
		teamTitle1 = UICreate.create<PeakTeamTitle> (container, 86, -71);
		teamTitle2 = UICreate.create<PeakTeamTitle> (container, 590, -71);
		
		teamCell1 = UICreate.create<PeakMemberCell> (container, 86, -162);
		teamCell1.isLeader = true;
		teamCell2 = UICreate.create<PeakMemberCell> (container, 590, -162);
		
		select_bg = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("peakVS","select_bg","uiatlas"), 193, -202);
		select_bg.depth = 1;
		select_bg.SetDimensions (340, 365);
		
		select_bg2 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("peakVS","select_bg","uiatlas"), 322, -413);
		select_bg2.SetDimensions (125, 90);
		select_bg2.SetLocScale (1, 0.5f, 1);
		select_bg2.depth = 2;
		
		sp1 = UICreate.createUISprite (content, "Button_defaultImage", 320 + 2, -405, onSelect);
		sp1.SetDimensions (120, 45);
		sp1.depth = 1;
		lbl1 = UICreate.createLabel (sp1.gameObject, "", -50, 0, 100, 30, 20);
		lbl1.effectStyle = UILabel.Effect.None;
		lbl1.depth = 1;
		money1 = UICreate.createUISprite (sp1.gameObject, "money_0", 35, 0);
		money1.depth = 1;
		
		sp2 = UICreate.createUISprite (content, "Button_defaultImage", 451 + 2, -405, onSelect);
		sp2.SetDimensions (120, 45);
		sp2.depth = 1;
		lbl2 = UICreate.createLabel (sp2.gameObject, "", -50, 0, 100, 30, 20);
		lbl2.effectStyle = UILabel.Effect.None;
		lbl2.depth = 1;
		money2 = UICreate.createUISprite (sp2.gameObject, "money_0", 35, 0);
		money2.depth = 1;
		
		sp3 = UICreate.createUISprite (content, "Button_defaultImage", 580 + 2, -405, onSelect);
		sp3.SetDimensions (120, 45);
		sp3.depth = 1;
		lbl3 = UICreate.createLabel (sp3.gameObject, "", -50, 0, 100, 30, 20);
		lbl3.effectStyle = UILabel.Effect.None;
		lbl3.depth = 1;
		money3 = UICreate.createUISprite (sp3.gameObject, "money_0", 35, 0);
		money3.depth = 1;
		
		btnBid = UICreate.createButton (content, "下注", 443, -456, 100, 50, 22);
		btnBid.setDepth ( 1);
		btnBid.onClick = onBid;
	}
	
	public void setData (Proto50101510 data)
	{
		// The first call fills the left side and makes it the default choice, and every later call
		// overwrites the right side. Each team needs at least one member, and members two and
		// three get new cells created below the first.
		if (data1 == null) {
			data1 = data;
			selectTeam = data.team_id;
			teamTitle1.setData (data);
			teamCell1.setData (data.teamer_list [0]);
			if (data.teamer_list.Count > 1)
				UICreate.create<PeakMemberCell> (container, 86, -246).setData (data.teamer_list [1]);
			
			if (data.teamer_list.Count > 2)
				UICreate.create<PeakMemberCell> (container, 86, -331).setData (data.teamer_list [2]);
		} else {
			data2 = data;
			teamTitle2.setData (data);
			teamCell2.setData (data.teamer_list [0]);
			if (data.teamer_list.Count > 1)
				UICreate.create<PeakMemberCell> (container, 590, -246).setData (data.teamer_list [1]);
			
			if (data.teamer_list.Count > 2)
				UICreate.create<PeakMemberCell> (container, 590, -331).setData (data.teamer_list [2]);
		}
	}
	
	public void setBidList (List<int> list)
	{
		// Each stake is stored in its sprite's object name so onSelect can parse it back; at least
		// three amounts are needed, and the first is preselected.
		sp1.name = list [0].ToString ();
		lbl1.text = sp1.name;
		sp2.name = list [1].ToString ();
		lbl2.text =sp2.name;
		
		sp3.name = list [2].ToString ();
		lbl3.text = sp3.name;
		
		onSelect (sp1.gameObject);
	}
	
	private void onClick (GameObject g)
	{
		select_bg.transform.localPosition = g.transform.localPosition;
		
		// Anything right of the left board's x of 193 means the second team, so a click on the
		// right board at 697 sets selectTeam to data2.team_id.
		if (g.transform.localPosition.x > 193)
			selectTeam = data2.team_id;
		else
			selectTeam = data1.team_id;
	}
	
	private void onSelect (GameObject g)
	{
		// Moves the highlight onto the chosen stake and reads the amount from the object's name,
		// so a button named 500 sets copper to 500.
		select_bg2.transform.localPosition = g.transform.localPosition;
		
		copper = int.Parse (g.name);
	}
	
	public void setTurns (int turns)
	{
		this.turns = turns;
	}
	
	private void onBid (GameObject g)
	{
		// Ordinary and bound copper together must cover the stake; if their sum is below copper an
		// alert shows and nothing is sent.
		if (PlayerData.getInstance ().data.moneyData.copper + PlayerData.getInstance ().data.moneyData.bind_coppper < copper) {
			OperateAlert.getInstance().show( LanUtil.getValue ("110475"));	
			return;
		}
		
		// The confirmation names the team by matching selectTeam against the left team's id,
		// falling back to the right team, and passes bid as the callback.
		MyAlert.getInstance().showWindow(string.Format("[1a251b]是否下注[00ff00]{0}[-]战队[00ff00]{1}[-]铜钱?[-]"
			,selectTeam == data1.team_id ? data1.team_name:data2.team_name,copper),bid,"",null,0,true,24,478,277);
	}
	
	private void bid ()
	{
		// turns comes only from setTurns, so it must be set before a bet is placed.
		AppFacade.getInstance ().SendNotification ("sPeakBid",new List<object>(){turns,selectTeam,copper});
	}

	public override void destroy ()
	{
		base.destroy ();
		// The mediator is removed by the name string PeakVsBidMediator, so that name must match
		// the one the mediator is registered under.
		AppFacade.getInstance ().RemoveMediator ("PeakVsBidMediator");
	}
}
