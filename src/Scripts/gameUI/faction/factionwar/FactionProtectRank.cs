/*
 * Window that lists the faction protect ranking with paging. OnStart sizes the window, registers
 * FactionProtectRankMediator and builds the UI. initUI resets FactionWarUtil.page to 1 and sends
 * "sFactionProtectRank"; the mediator passes the "rFactionProtectRank" reply to setRankingData,
 * which fills the DragList. The page counter is shared through FactionWarUtil, so nextPageData and
 * lastPageData move it before requesting again. destroy unregisters the mediator by its name.
 */
using System;
using System.Collections.Generic;
namespace AssemblyCSharp
{
	public class FactionProtectRank:Window
	{
		private UISprite winBg;
		private UISprite winBg1;
		private UISprite winBg2;
		private UILabel title;
		private UILabel indexLabel;
		private UILabel nameLabel;
		private UILabel scoreLabel;
		private DragList dragList;

		public FactionProtectRank ()
		{

		}

		/// <summary>
		/// The mediator is registered before initUI sends the ranking request, so the reply has a
		/// receiver when it arrives.
		/// </summary>
		protected override void OnStart () {
			setBGStyle ("cellbg1");
			setSize(794,555);
			AppFacade.getInstance().RegisterMediator(new FactionProtectRankMediator(this));
			initUI();
		}

		protected void initUI () {
			if(title == null) {
				title = UICreate.createLabel (gameObject, LanUtil.getValue("110559"), 325, -33, 100, 30, 24);
				title.depth = 1;
				title.effectStyle = UILabel.Effect.DropShadow;
				title.effectColor = new UnityEngine.Color(147/255.0f, 45/255.0f, 205/255.0f);
			}

			if(indexLabel == null) {
				indexLabel = UICreate.createLabel (gameObject, LanUtil.getValue("110560"), 109, -75, 100, 30, 20);
				indexLabel.depth = 1;
				indexLabel.effectStyle = UILabel.Effect.DropShadow;
				indexLabel.effectColor = new UnityEngine.Color(147/255.0f, 45/255.0f, 205/255.0f);
			}

			if(nameLabel == null) {
				nameLabel = UICreate.createLabel (gameObject, LanUtil.getValue("104802"), 367, -75, 100, 30, 20);
				nameLabel.depth = 1;
				nameLabel.effectStyle = UILabel.Effect.DropShadow;
				nameLabel.effectColor = new UnityEngine.Color(147/255.0f, 45/255.0f, 205/255.0f);
			}

			if(scoreLabel == null) {
				scoreLabel = UICreate.createLabel (gameObject, LanUtil.getValue("104803"), 637, -75, 100, 30, 20);
				scoreLabel.depth = 1;
				scoreLabel.effectStyle = UILabel.Effect.DropShadow;
				scoreLabel.effectColor = new UnityEngine.Color(147/255.0f, 45/255.0f, 205/255.0f);
			}

			if (winBg == null) {
				winBg = UICreate.createUISprite (gameObject, "defaultBaseboard3", 397, -285);
				winBg.SetDimensions (766,479);
			}
			
			if (winBg1 == null) {
				winBg1 = UICreate.createUISprite (gameObject, "titleBg6", 397, -33);
				winBg1.SetDimensions (270,32);
			}
			
			if (winBg2 == null) {
				winBg2 = UICreate.createUISprite (gameObject, "titleBg4", 397, -75);
				winBg2.SetDimensions (752,35);
			}

			if(dragList==null) {
				dragList =  new DragList(content, new UnityEngine.Vector4(298, -205, 780, 420), DragList.Horizontal, "dragList");
				dragList.setCell<FactionProtectRankCellItem>(37, 630,1, 1, 315, -18);
				dragList.setLocation(95, -55, -1);
				dragList.setBarLocation (650, -210, -2);
				dragList.isNeedToLoadNextData = false;
				dragList.autoRefreshNextPageCallBack = this.nextPageData;
				dragList.depth = getParentDepth()+1;
				dragList.refresh();
			}

			FactionWarUtil.page = 1;
			AppFacade.getInstance().SendNotification("sFactionProtectRank");
		}

		/// <summary>
		/// Data is ignored when the list has not been built yet.
		/// </summary>
		public void setRankingData (System.Collections.Generic.List<Object> data) {
			if(this.dragList!=null) {
				this.dragList.setListData(data);
			}
		}

		/// <summary>
		/// The shared page is advanced before it is checked. With totalPage 3 and page 3, page
		/// becomes 4, which exceeds 3, so no request is sent.
		/// </summary>
		public void nextPageData () {
			FactionWarUtil.page++;
			if (FactionWarUtil.totalPage < FactionWarUtil.page) {
								return;
			} else {
				AppFacade.getInstance ().SendNotification ("sFactionProtectRank");
			}
		}

		/// <summary>
		/// A request is sent only while the decremented page is still 1 or more. From page 1 it
		/// becomes 0 and nothing is sent.
		/// </summary>
		public void lastPageData () {
			FactionWarUtil.page--;
			if (FactionWarUtil.page > 0) {
				AppFacade.getInstance ().SendNotification ("sFactionProtectRank");
			}
		}

		/// <summary>
		/// Releases the factionwar ui atlas and unused assets, then removes the mediator by the
		/// same string as its NAME constant.
		/// </summary>
		public override void destroy () {
			LoadManager.getInstance().removeResource(UrlManager.ModelPath("factionwar","uiatlas"));
			LoadManager.UnloadUnusedAssets();
			AppFacade.getInstance ().RemoveMediator ("FactionProtectRankMediator");
			base.destroy ();
		}

	}
}
