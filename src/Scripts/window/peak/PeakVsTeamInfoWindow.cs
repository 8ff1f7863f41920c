/*
 * Shows one team's title and up to three member cells, with the first member marked as leader, and
 * registers a mediator that delivers the team info. setData expects at least one member in
 * teamer_list.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PeakVsTeamInfoWindow : Window {
	PeakTeamTitle teamTitle;
	PeakMemberCell teamCell1;

	GameObject container;

	PeakVsTeamInfoMediator mediator;
	protected override void OnStart ()
	{
		initUI();
		mediator = new PeakVsTeamInfoMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}

	void initUI(){
		setSize(375, 435);
		dragPanel.depth = -1;
		setBGStyle("cellbg1");

		UISprite sprite = UICreate.createUISprite(content, "defaultBoard1", 188, -164);
		sprite.SetDimensions(332, 390);

		sprite = UICreate.createUISprite(content, "defaultBaseboard2", 187, -168);
		sprite.SetDimensions(320, 366);

		UISprite cutoffRule = UICreate.createUISprite(content, "cutoffRule", 196, -80);
		cutoffRule.SetDimensions(316, 2);

		container = UICreate.createGameObject(content, -6, 34);
		UIPanel panel = container.AddComponent<UIPanel>();
		panel.depth = this.getParentDepth() + 3;

		teamTitle = UICreate.create<PeakTeamTitle>(container, 86, -71, 0);
		teamCell1 = UICreate.create<PeakMemberCell>(container, 86, -162);
		teamCell1.isLeader = true;
	}

	public void setData(Proto50101510 data){
		teamTitle.setData(data);
		teamCell1.setData(data.teamer_list[0]);
		// The second and third members get cells created on each call, stacked below the leader
		// cell at -246 and -331.
		if(data.teamer_list.Count > 1) UICreate.create<PeakMemberCell>(container, 86, -246).setData(data.teamer_list[1]);
		if(data.teamer_list.Count > 2) UICreate.create<PeakMemberCell>(container, 86, -331).setData(data.teamer_list[2]);
	}

	public override void destroy(){
		base.destroy();
		// Removed by name, matching PeakVsTeamInfoMediator.NAME.
		AppFacade.getInstance().RemoveMediator("PeakVsTeamInfoMediator");
	}
}
