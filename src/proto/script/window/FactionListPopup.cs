/*
 * Paged faction ranking popup. Each page is requested by sending sCrystal_FactionList with the
 * page number, and FactionListMediator hands the Proto50100633 reply to setData. Page 1 replaces
 * the DragList rows and later pages are appended. The list's next-page callback is
 * refreshCallBack, which requests pages until total_page is passed. FactionLisCell draws one
 * ProtoLeagueItem row with an enter button. The mediator is registered in OnStart and removed in
 * destroy.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using Proto;

public class FactionListPopup: Window
{
	private int currentPageIndex = 1;
	private int totalPage = 1;

	public FactionListPopup() {
	}

	private DragList lstFaction;
	private FactionListMediator mediator;

	protected override void OnStart ()
	{
		this.gameObject.name = "factionListPopup";
		this.setSize (1038,598);

		mediator = new FactionListMediator (this);
		AppFacade.getInstance ().RegisterMediator (mediator);

		initUI ();
	}

	private void initUI ()
	{
		content.transform.localPosition = new Vector3 (178,-121,0);

		UISprite bg = UICreate.createUISprite (this.content, "defaultBaseboard2", 319, -205);
		bg.SetDimensions (920, 475);

		UISprite topBg = UICreate.createUISprite (this.content, "titleBg4", 323, 6);
		topBg.SetDimensions (845, 36);
		topBg.depth = 2;

		UILabel factionTips = UICreate.createLabel (this.content, LanUtil.getValue (110267), -32, 7, 100, 30, 20);
		factionTips.depth = 3;
		LanUtil.ChangeToLabel (factionTips, this.content);

		UISprite factionbg = UICreate.createUISprite (this.content, "defaultBaseboard6", 318, -220);
		factionbg.SetDimensions (885, 409);
		factionbg.depth = 2;

		// Dragging is turned on in setData, and only when there is more than one page.
		lstFaction = new DragList (this.gameObject, new Vector4 (0, -188, 862, 440), DragList.Horizontal, "dragList");
		lstFaction.setCell<FactionLisCell>(70, 580, 1, 1, 0, 0);
		lstFaction.setLocation (497, -169, 0);
		lstFaction.setBarVisible (false);
		lstFaction.isNeedToLoadNextData = true;
		lstFaction.autoRefreshNextPageCallBack = refreshCallBack;
		lstFaction.setAutoRefreshPos(323, -435);
		lstFaction.depth = getParentDepth () + 1;
		reqData ();
	}
	
	/// <summary>
	/// The page counter advances before the check. Past the last page, this shows alert 7 and sends
	/// no request. When a reply arrives, setData overwrites the counter with the reply's
	/// page_index.
	/// </summary>
	public void refreshCallBack(){
		currentPageIndex ++;
		if (currentPageIndex <= totalPage) {
			reqData ();
		} else {
			//已经最后一页
			OperateAlert.getInstance ().show (LanUtil.getValue (7));
		}
	}

	public void reqData ()
	{
		AppFacade.getInstance ().SendNotification ("sCrystal_FactionList",currentPageIndex);
	}

	/// <summary>
	/// The page and total come from the reply, not from the requested index. A reply for page 1 of
	/// 3 replaces the rows and enables dragging; a reply for page 2 appends its rows.
	/// </summary>
	public void setData (Proto50100633 data)
	{
		currentPageIndex = data.page_index;
		totalPage = data.total_page;

		List<object> list = new List<object> ();
		for (int i = 0; i < data.league_set.Count; i++)
			list.Add (data.league_set [i]);

		if (currentPageIndex == 1) {
			lstFaction.setListData (list);
			lstFaction.dragable(totalPage>1);
		} else {
			lstFaction.addNewData (list);
		}

		lstFaction.refresh ();
	}

	/// <summary>
	/// Nulling the field keeps a repeated destroy from removing the mediator a second time.
	/// </summary>
	public override void destroy(){
		if (mediator != null) {
			AppFacade.getInstance ().RemoveMediator (mediator.MediatorName);
			mediator = null;
		}
		base.destroy ();
	}

}

namespace AssemblyCSharp
{
	public class FactionLisCell: DragListCell
	{
		private UILabel lblNo;
		private UILabel lblName;
		private UILabel lblLvl;
		private UILabel lblBattle;
		private Button btnEnter;

		protected override void createChildren(){
			base.createChildren ();
			
			UISprite cutoffRule = UICreate.createUISprite (this.gameObject, "cutoffRule", 0, -33);
			cutoffRule.SetDimensions (875, 2);

			lblNo = UICreate.createLabel (this.gameObject, "1", -341, 7, 100, 30, 20);
			lblName = UICreate.createLabel (this.gameObject, LanUtil.getValue(107489), 0, 0, 200, 30, 20);
			lblName.pivot = UIWidget.Pivot.Center;
			lblName.transform.localPosition = new Vector3 (-162,0,-1);
			lblLvl = UICreate.createLabel (this.gameObject, "55", -13, 7, 100, 30, 20);
			lblBattle = UICreate.createLabel (this.gameObject, "100096", 114, 7, 100, 30, 20);
			btnEnter = UICreate.createButton (this.gameObject, LanUtil.getValue(110266), 330, 0, 106, 52, 22);
			btnEnter.effectStyle (effect:UILabel.Effect.None, color:new Color32(96, 36, 0, 255));
			btnEnter.setDepth (1);
			btnEnter.onClick = enter;
		}

		private void enter (GameObject g)
		{
			// Sends sEnterOtherFaction with the league_index of the item this row was given.
			AppFacade.getInstance ().SendNotification ("sEnterOtherFaction",(data as ProtoLeagueItem).league_index);
		}

		protected override void setData (object obj)
		{
			ProtoLeagueItem vo = obj as ProtoLeagueItem;
			
			lblNo.text = vo.rank_index + "";
			
			lblName.text = vo.league_name + "";
			lblLvl.text = vo.league_lvl + "";
			lblBattle.text = vo.league_force + "";
			
			// Rows whose league_index equals the player's faction index are tinted green.
			if (vo.league_index == PlayerData.getInstance ().data.factionVo.index) {
				lblNo.color=lblName.color=lblLvl.color=lblBattle.color=new Color32(0,190,0,255);
			}
		}
	}
}
