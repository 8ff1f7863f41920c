/*
 * Builds a recruit dialog whose list area is filled in two stages. OnStart sizes the window,
 * creates the scroll container and registers a RecruitAvatarMediator; the container's onComplete
 * callback then runs initUI, which lays out headers, corner ornaments, a multi-select list of
 * RecruitAvatarCell rows and the recruit button, and finally sends "sRecruitNewbie". onAvatarList
 * fills the list and schedules setBox to resize the drag collider. onRecruit sends one
 * "sFubenRecruit" per checked row and closes the window if it sent any. destroy removes the
 * mediator by the same name it was registered under.
 */
using System.Collections;
using System.Collections.Generic;
using Proto;

namespace AssemblyCSharp
{
    public class RecruitAvatarWindow : Window
    {
        /// <summary>
        /// Kept as a field so show() can register the same instance again after destroy has removed
        /// it by name.
        /// </summary>
        RecruitAvatarMediator mediator;

		private ScrollContainer container;
        private TileList lstRecruit;
        private Button btnRecruit;
        private Button btnClear;

		protected override void OnStart ()
	    {
			setSize(550, 476);
			setBGStyle("cellbg1");
            // initUI waits for this container's onComplete, so lstRecruit stays null until then;
            // onAvatarList and onRecruit use lstRecruit without a null check and expect initUI to
            // have run.
            container = UICreate.createScrollContainer(content);
            container.dragable = true;
			container.setSize(490,286);
			container.setLocation(36, -68, 0);
            container.onComplete = initUI;
            // The name string passed here must match the one destroy passes to RemoveMediator, or
            // the mediator stays registered.
            mediator = new RecruitAvatarMediator("RecruitAvatarMediator", this);
            AppFacade.getInstance().RegisterMediator(mediator);

        }

        private void initUI(UnityEngine.GameObject gameobjec)
        {
            // Resets content to the origin so the absolute offsets used below line up.
            content.transform.localPosition = UnityEngine.Vector3.zero;
			UISprite sprite = UICreate.createUISprite(content, "titleBg6", 275, -42);
			sprite.SetDimensions(504, 44);
			sprite.depth = 0;
            sprite.type = UISprite.Type.Sliced;
            
            // The board behind the list (504x286, close to the 490x286 container); the corner
            // ornaments below are its children, so their positions are relative to its centre.
            sprite = UICreate.createUISprite(content, "defaultBoard1", 275, -212);
			sprite.SetDimensions(504,286);
			sprite.depth = 0;
            sprite.type = UISprite.Type.Sliced;


            // Top-right ornament, computed with integer division: x = 504/2 - 84/2 + 6 = 216 and y
            // = 286/2 - 46/2 + 6 = 126, which places it 6 units outside the corner; the scale and
            // rotation orient it.
            UISprite sprite1 = UICreate.createUISprite(sprite.gameObject, "flowerDecorate0", 0, 0);
            sprite1.SetDimensions(84, 46);
            sprite1.transform.localScale = new UnityEngine.Vector2(-1,-1);
            sprite1.transform.localEulerAngles = new UnityEngine.Vector3(0, 0, 140);
            sprite1.depth = sprite.depth;
            sprite1.transform.localPosition = new UnityEngine.Vector2(sprite.width / 2 - sprite1.width / 2 + 6, sprite.height / 2 - sprite1.height / 2 + 6);


            // Bottom-right ornament, mirrored on one axis: x stays 216 and y = -143 + 23 - 6 =
            // -126.
            sprite1 = UICreate.createUISprite(sprite.gameObject, "flowerDecorate0", 0, 0);
            sprite1.SetDimensions(84, 46);
            sprite1.transform.localScale = new UnityEngine.Vector2(-1, 1);
            sprite1.transform.localEulerAngles = new UnityEngine.Vector3(0, 0, -140);
            sprite1.depth = sprite.depth;
            sprite1.transform.localPosition = new UnityEngine.Vector2(sprite.width / 2 - sprite1.width / 2 + 6, sprite.height / -2 + sprite1.height / 2 - 6);

            // Bottom-left ornament: x = -252 + 42 - 6 = -216 and y = -126.
            sprite1 = UICreate.createUISprite(sprite.gameObject, "flowerDecorate0", 0, 0);
            sprite1.SetDimensions(84, 46);
            sprite1.transform.localEulerAngles = new UnityEngine.Vector3(0, 0, 140);
            sprite1.depth = sprite.depth;
            sprite1.transform.localPosition = new UnityEngine.Vector2(sprite.width / -2 + sprite1.width / 2 - 6, sprite.height / -2 + sprite1.height / 2 - 6);


            // The small ornament has no outward offset: x = 252 - 16 = 236 and y = -143 + 25/2 =
            // -143 + 12 = -131.
            sprite1 = UICreate.createUISprite(sprite.gameObject, "flowerDecorate1", 0, 0);
            sprite1.SetDimensions(32, 25);
            sprite1.depth = sprite.depth;
            sprite1.transform.localPosition = new UnityEngine.Vector2(sprite.width / 2 - sprite1.width / 2, sprite.height / -2 + sprite1.height / 2);


            // The same small ornament flipped on both axes and placed at the top-left corner:
            // (-236, 131).
            sprite1 = UICreate.createUISprite(sprite.gameObject, "flowerDecorate1", 0, 0);
            sprite1.SetDimensions(32, 25);
            sprite1.transform.localScale = new UnityEngine.Vector2(-1, -1);
            sprite1.depth = sprite.depth;
            sprite1.transform.localPosition = new UnityEngine.Vector2(sprite.width / -2 + sprite1.width / 2, sprite.height / 2 - sprite1.height / 2);
            
            // The four header labels share one outline colour and one top-to-bottom gradient,
            // written as byte/255 floats (254/255 ≈ 0.996). Their x positions step by 117: 58,
            // 175, 292 and 409.
            UILabel lbl = UICreate.createColorLabel(content, LanUtil.getValue("102600"), 58, -42, 100, 30, 25);
            lbl.effectStyle = UILabel.Effect.Outline;
            lbl.effectColor = new UnityEngine.Color((float)52/255,(float)18 /255,(float)00 /255,1);
            lbl.gradientTop = new UnityEngine.Color((float)254/255,(float)248/255,(float)146/255,1);
            lbl.gradientBottom = new UnityEngine.Color((float)254 / 255, (float)174 / 255, (float)91 / 255, 1);
            lbl = UICreate.createColorLabel(content, LanUtil.getValue("110313"), 175, -42, 100, 30, 25);
			lbl.effectStyle = UILabel.Effect.Outline;
			lbl.effectColor = new UnityEngine.Color((float)52 / 255, (float)18/ 255, (float)00 / 255, 1);
			lbl.gradientTop = new UnityEngine.Color((float)254 / 255, (float)248 / 255, (float)146 / 255, 1);
			lbl.gradientBottom = new UnityEngine.Color((float)254 / 255, (float)174 / 255, (float)91 / 255, 1);
			lbl = UICreate.createColorLabel(content, LanUtil.getValue("102601"), 292, -42, 100, 30, 25);
			lbl.effectStyle = UILabel.Effect.Outline;
			lbl.effectColor = new UnityEngine.Color((float)52 / 255, (float)18 / 255, (float)00 / 255, 1);
			lbl.gradientTop = new UnityEngine.Color((float)254 / 255, (float)248 / 255, (float)146 / 255, 1);
			lbl.gradientBottom = new UnityEngine.Color((float)254 / 255, (float)174 / 255, (float)91 / 255, 1);
			lbl = UICreate.createColorLabel(content, LanUtil.getValue("102602"), 409, -42, 100, 30, 25);
			lbl.effectStyle = UILabel.Effect.Outline;
			lbl.effectColor = new UnityEngine.Color((float)52 / 255, (float)18 / 255, (float)00 / 255, 1);
			lbl.gradientTop = new UnityEngine.Color((float)254 / 255, (float)248 / 255, (float)146 / 255, 1);
			lbl.gradientBottom = new UnityEngine.Color((float)254 / 255, (float)174 / 255, (float)91 / 255, 1);
			// The list is parented under the container's content, so it moves with the scroll
			// panel.
			lstRecruit = UICreate.createTileList(this.container.content.gameObject, 0, 0);
            lstRecruit.setCell<RecruitAvatarCell>();
            lstRecruit.maxPerLine = 1;
            lstRecruit.selectedRule = BaseTileList<ListCell>.RuleType.MULTI;
            // FuBenTeamWindow.canRecruitNum is read once, when initUI runs; a later change to it
            // does not affect this list.
            lstRecruit.maxSelectCount = FuBenTeamWindow.canRecruitNum;
            lstRecruit.cellWidth = 480;
            lstRecruit.cellHeight = 50;
            container.setBarLocation(new UnityEngine.Vector3(395, -153));
			// One above the parent depth, so the list draws over the depth-0 board sprites.
			this.container.setDepth(getParentDepth() + 1);
            btnRecruit = UICreate.createButton(content, LanUtil.getValue("102624"), 472, -420, 110, 55, 22);
            btnRecruit.onClick = onRecruit;
			lbl = UICreate.createLabel(this.content.gameObject,"",0,0,100,30,20);
            lbl.alignment = NGUIText.Alignment.Left;
            lbl.text = LanUtil.getValue("102625");
            lbl.transform.localPosition = new UnityEngine.Vector3(27, -385, 0);
			lbl.fontSize = 24;
			lbl.effectStyle = UILabel.Effect.None;
			// Sent only after the list exists.
			AppFacade.getInstance().SendNotification("sRecruitNewbie", 0);
        }

        public void onAvatarList(List<ProtoRpmRoleInfo> list)
        {
            // The typed list is copied into an ArrayList, which is what setListData is given. An
            // empty list gives an empty array, and dragging is then disabled.
            int len = list.Count;
            ArrayList array = new ArrayList();
            ProtoRpmRoleInfo info;
            for (int i = 0; i < len; i++)
            {
                info = list[i];
                array.Add(info);
            }
			lstRecruit.setListData(array);
			// With six or fewer rows, the drag panel's UIDraggablePanel is switched off.
			if (array.Count <= 6) {
				container.dragPanel.GetComponent<UIDraggablePanel>().enabled = false;
			}
            // Unity's Invoke runs setBox 0.5 s later, and setBox reads lstRecruit.items at that
            // later time.
            Invoke("setBox",0.5f);
        }

        private void setBox()
        {
            UnityEngine.BoxCollider box = this.container.dragPanel.gameObject.GetComponent<UnityEngine.BoxCollider>();
			// The collider is cellWidth wide and half the items' total height tall, using integer
			// math: 8 items give 50 * 8 / 2 = 200. Its centre is at (240, -100), so the box hangs
			// down from the panel's top edge.
			box.size =  new UnityEngine.Vector3(lstRecruit.cellWidth,lstRecruit.cellHeight * lstRecruit.items.Count / 2,1);
			box.center = new UnityEngine.Vector3(lstRecruit.cellWidth / 2,-box.size.y / 2);
		}

		/// <summary>
		/// Goes straight to onRecruit, which acts only on rows that are already checked.
		/// </summary>
		public void onAvatarClick()
		{
			onRecruit(null);
		}

		/// <summary>
		/// 邀请助战 点击默认为第一个 
		/// </summary>
		public void onChooseFirst()
        {
			// Returns quietly if initUI has not built the list yet or the list has no rows.
			if (lstRecruit == null || lstRecruit.transform == null || lstRecruit.transform.childCount == 0)
				return;
			RecruitAvatarCell cell = lstRecruit.transform.GetChild(0).GetComponent<RecruitAvatarCell>();
            if (cell != null)
            {
                cell.selected(true);
            }
        }

        /// <summary>
        /// Walks the child transforms rather than the list data. Every child must carry a
        /// RecruitAvatarCell, and its data must be a ProtoRpmRoleInfo.
        /// </summary>
        void onRecruit(UnityEngine.GameObject g)
        {
            int count = 0;
			for (int i = 0; i < lstRecruit.transform.childCount; i++)
			{
				RecruitAvatarCell cell = lstRecruit.transform.GetChild(i).GetComponent<RecruitAvatarCell>();
				// Each checked row sends its own notification. For example, two checked rows send
				// two role_ids, count becomes 2, and the window is destroyed; with none checked
				// the window stays open.
				if (cell.isChecked())
				{
					count++;
                    AppFacade.getInstance().SendNotification("sFubenRecruit", ((ProtoRpmRoleInfo)cell.data).role_id);
				}
            }

			if (count > 0) 
				destroy();
        }

        public override void show()
        {
            // Registers the stored mediator again each time the window is shown.
            base.show();
            if (mediator != null)
            {
                AppFacade.getInstance().RegisterMediator(mediator);
            }
        }

        public override void destroy()
        {
            base.destroy();
            AppFacade.getInstance().RemoveMediator("RecruitAvatarMediator");
        }
	}
}
