/*
 * Builds a recruit window that lists friends who can be invited to a dungeon team. OnStart sizes
 * the frame, creates a draggable scroll container and registers a FuBenRecruitMediator, whose
 * notifications drive the list updates. Once the container reports completion, initUI lays out the
 * title, header labels and backdrop. It then calls InviteFriends, which creates the friend tile
 * list inside the container and sends sFubenTeamFriend. updateRecruit copies the team's request
 * list into lstRecruit, and destroy removes the mediator by name so it stops receiving
 * notifications.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Proto;


namespace AssemblyCSharp
{
	public class FuBenRecruitWindow : Window
	{
		private ScrollContainer container;
		private FuBenRecruitMediator mediator;
		private TileList lstRecruit;
		private TileList lstFriend;

		protected override void OnStart()
		{
			bg.atlas = MyUISettings.atlas3;
			bg.spriteName ="cellbg1";
			setSize(465, 500);
			
			
			//创建一个滚动容器
			container = UICreate.createScrollContainer(content);		
			container.dragable = true;
			
			container.setSize(405,310);
			container.setLocation(36,-90,0);
			
			container.setDepth(getParentDepth()+1);
			// Layout that depends on the container waits for its completion callback, so initUI
			// runs then and not during OnStart.
			container.onComplete = initUI;
			
			// The name passed here must match the string destroy uses in RemoveMediator, otherwise
			// the mediator stays registered after the window closes.
			mediator = new FuBenRecruitMediator("FuBenRecruitMediator", this);
            AppFacade.getInstance().RegisterMediator(mediator);

			
		
			
		}
		private void initUI(UnityEngine.GameObject gameobjec)
		{		
			btnClose.setLocation (455, -3, -10);
			// Dragging stops when the list content already fits the visible 405x310 area.
			container.dragPanel.disableDragIfFits = true;
			content.transform.localPosition = new UnityEngine.Vector3(0 , -15);

			UILabel lbl九宫飞仙 = UICreate.createLabel(content, LanUtil.getValue("102640"), 0, 0,100,30,20);
			lbl九宫飞仙.pivot = UIWidget.Pivot.Center;
            lbl九宫飞仙.fontSize = 27;
            // A centred pivot at x = w / 2 centres the title across the window width.
            lbl九宫飞仙.transform.localPosition = new UnityEngine.Vector3(w / 2, -27);
			
			
			
			
			UISprite bgBtn = UICreate.createUISprite (content, "defaultBaseboard3", 235f, -226, null, null);
			bgBtn.transform.localScale = new UnityEngine.Vector3(405,348,1);
			
			UISprite bgBt = UICreate.createUISprite (content, "defaultBoard6", 235f, -73);
			bgBt.SetDimensions (397, 36, 1);
			bgBt.type = UIBasicSprite.Type.Sliced;
			bgBt.depth = 0;
			
			UICreate.createLabel(content, LanUtil.getValue("102600"), 73, -72,100,30,20);
			UICreate.createLabel(content, LanUtil.getValue("102601"), 175, -72,100,30,20);
			UICreate.createLabel(content,  LanUtil.getValue("102602"), 280, -72,100,30,20);


			// This must run after the container is ready, because the friend list is parented to
			// container.content.
			InviteFriends();


		}

        /// <summary>
        /// 更新招募列表
        /// </summary>
        public void updateRecruit()
        {
            // The requests are copied into an ArrayList because setListData takes that type; an
            // empty request list yields an empty list.
            ArrayList list = new ArrayList();
            List<TeamMemVo> ls = PlayerData.getInstance().data.teamVo.requestList;
            int max = ls.Count;
            for (int i = 0; i < max; i++)
            {
                list.Add(ls[i]);
            }

            // The call is skipped while lstRecruit has not been created, so it does nothing before
            // the list exists.
            if (lstRecruit != null)
                lstRecruit.setListData(list);
        }

        /// <summary>
        /// 更新好友列表
        /// </summary>
        /// <param name="list"></param>
        public void updateFriend(List<ProtoTeamer> list)
        {
            ArrayList list2 = new ArrayList();

            ProtoTeamer tmpMem;
            int max = list.Count;
            for (int i = 0; i < max; i++)
            {
                tmpMem = list[i];
                list2.Add(tmpMem);
            }

            // Each ProtoTeamer becomes one RecruitListCell row in lstFriend.
            lstFriend.setListData(list2);

        }
		/// <summary>
		/// 邀请好友
		/// </summary>
		private void InviteFriends()
		{
			//创建一个团队列表
			if(lstFriend == null)
			{
				// The null check keeps repeated calls from stacking extra lists, so later calls
				// only request the friend data again.
				lstFriend = UICreate.createTileList(container.content.gameObject ,0, 0);
				lstFriend.setCell<RecruitListCell>();
				// One cell per line gives a single vertical column of 225x50 cells.
				lstFriend.maxPerLine = 1;
				lstFriend.cellWidth = 225;
				lstFriend.cellHeight = 50;
				//滚动条位置
				container.setBarLocation(new UnityEngine.Vector3(395,-153,0));
			}
			
			// The reply arrives as rFubenTeamFriend, which FuBenRecruitMediator forwards to
			// updateFriend.
			AppFacade.getInstance().SendNotification("sFubenTeamFriend");

		}
		
		public override void show(){
			base.show();

            // This registers the mediator again when the window is reshown after OnStart has
            // created it; before OnStart, mediator is null and nothing is registered.
            if (mediator != null)
                AppFacade.getInstance().RegisterMediator(mediator);
		}
		public override void destroy(){
			base.destroy();
			AppFacade.getInstance().RemoveMediator("FuBenRecruitMediator");

		}
	}
}
