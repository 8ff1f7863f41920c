/*
 * Builds the round-by-round window for a peak match and registers a mediator that feeds it combat
 * results. setData fills the team names and shows the promotion icon over whichever team id equals
 * win_team_id. It also turns the message into list rows for RoundListCell. destroy cleans the
 * atlas backgrounds it tracked, then closes the window and unregisters the mediator.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class PeakVsStateWindow : Window {
	DragList lstRound;
	UILabel lblTeamName1;
	UILabel lblTeamName2;
	UISprite promotIcon1;
	UISprite promotIcon2;

	/// <summary>
	/// Atlas backgrounds that destroy must Clean; each one added in initUI is appended here.
	/// </summary>
	List<UIAtlasSimpleBg> simpleBgList = new List<UIAtlasSimpleBg>();

	PeakVsStateMediator mediator;
	protected override void OnStart ()
	{
		initUI();
		// The mediator is registered after initUI, so notifications find the labels and list
		// already built.
		mediator = new PeakVsStateMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}

	void initUI(){
		setSize(690, 420);
		dragPanel.depth = -1;
		setBGStyle("cellbg1");
		
		UICreate.creategroupSprite(content, "defaultBaseboard7", 346, -173, 650, 330, 1, 2, 32, 25);

		UISprite sprite = UICreate.createUISprite(content, "defaultBaseboard1", 346, -190);
		sprite.SetDimensions(639, 285);

		UISprite title = UICreate.createUISprite(content, "titleBg6", 346, -28);
		title.SetDimensions(650, 33);

		UIAtlasSimpleBg atlas = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "battle", "uiatlas"), 346, -28);
		atlas.depth = 2;
		simpleBgList.Add(atlas);

		atlas = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "title_bg", "uiatlas"), 346, 14);
		simpleBgList.Add(atlas);

		atlas = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "result_1", "uiatlas"), 357, 16);
		atlas.depth = 2;
		simpleBgList.Add(atlas);

		promotIcon1 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "promotion", "uiatlas"), 84, -38);
		promotIcon1.depth = 2;
		promotIcon1.gameObject.SetActive(false);

		promotIcon2 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "promotion", "uiatlas"), 600, -38);
		promotIcon2.depth = 2;
		promotIcon2.gameObject.SetActive(false);

		lblTeamName1 = UICreate.createNormalLabel(content, "", 0, 0, 150, 30, 20);
		lblTeamName1.pivot = UIWidget.Pivot.Center;
		lblTeamName1.transform.localPosition = new Vector3(188, -28, 0);

		lblTeamName2 = UICreate.createNormalLabel(content, "", 0, 0, 150, 30, 20);
		lblTeamName2.pivot = UIWidget.Pivot.Center;
		lblTeamName2.transform.localPosition = new Vector3(540, -28, 0);

		lstRound = new DragList(gameObject, new Vector4(0, -100, 635, 270), DragList.Horizontal, "dragList");
		lstRound.setCell<RoundListCell>(45, 635);
		lstRound.setLocation(346, -143, 0);
		lstRound.depth = PopupUtil.z + 1;
	}

	public void setData(Proto50101519 data){
		lblTeamName1.text = data.left_team.team_name;
		lblTeamName2.text = data.right_team.team_name;
		promotIcon1.gameObject.SetActive(data.win_team_id == data.left_team.team_id);
		promotIcon2.gameObject.SetActive(data.win_team_id == data.right_team.team_id);
		List<object> source = new List<object>();
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict["promot_turns"] = data.promot_turns;
		dict["fight_result"] = data.fight_result;
		// The first row carries promot_turns and fight_result; round rows follow only when
		// fight_result is nonzero.
		source.Add(dict);
		// Rounds are added newest first: with three winners, the rows are turns 3, 2 and 1. Each
		// row marks leftResult when that round's winner id equals the left team id.
		for (int i = data.win_team_list.Count - 1; i >= 0 && data.fight_result != 0; i--) {
			dict = new Dictionary<string, object>();
			dict["turns"] = i + 1;
			dict["leftResult"] = data.win_team_list[i] == data.left_team.team_id;
			dict["result"] = data.win_team_list[i];
			source.Add(dict);
		}
		lstRound.setListData(source);
	}

	public override void destroy(){
		if(simpleBgList != null){
			for(int i = 0; i < simpleBgList.Count; i++){
				UIAtlasSimpleBg atlas = simpleBgList[i];
				atlas.Clean();
				atlas = null;
			}
			simpleBgList.Clear();
			simpleBgList = null;
		}
		base.destroy();
		// The name string must match PeakVsStateMediator.NAME for the removal to find it.
		AppFacade.getInstance().RemoveMediator("PeakVsStateMediator");
	}
}
