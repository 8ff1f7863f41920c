/*
 * Shows a face-down reward card that flips to reveal an item icon and count when clicked or
 * selected. Start loads the atlas asynchronously, and the sprites exist only once initUI runs.
 * setTool fills in the item, and play turns the card one frame tick at a time through playCard,
 * which may schedule AwardDouble to double the shown count. PackConfig.CELL_MAX_COUNTS is saved
 * and raised in Start, then restored in OnDestroy.
 */
using System;
using UnityEngine;
using Proto;
using AssemblyCSharp;

	public class PlayCard : MonoBehaviour
	{
		private string spriteName="card2";
		private int vipMultiple=0;
		public UIEventListener.VoidDelegate onClick;
		private UIAtlas atlas;
		private UISprite card;
		private ToolImage tool;		
		private UISprite selecctCard2;
		private UISprite selecctLight;
		private UISprite doubleAward;
		private int CELL_MAX_COUNTS;
		void Start ()
		{
			// card and tool stay null until this callback runs, so play does nothing before then
			// and setTool needs it to have finished.
			LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenAtlas", "", "uiatlas").Replace("?", ""), initUI);
			CELL_MAX_COUNTS = PackConfig.CELL_MAX_COUNTS;
			PackConfig.CELL_MAX_COUNTS = 999999;
		}
		
		private void initUI(LoadParam param)
		{
			atlas = param.uiatlas;
			card = UICreate.createUISprite(gameObject, "card1", 0, 0, onClick0, atlas);
			card.depth=1;
			selecctCard2 = UICreate.createUISprite(gameObject, "select_card2", 0, 5, null, atlas);
			selecctCard2.depth=2;
			selecctCard2.gameObject.SetActive(false);
			this.selecctLight=UICreate.createUISprite(selecctCard2.gameObject, "selectLight", 2, 0, null, atlas);
			selecctLight.depth=3;
			tool = UICreate.create<ToolImage>(gameObject, 0, 0, 0);
			tool.setPackImageDepth(4);
			tool.isBgImageShow = false;
			tool.ShowSingleGrid=false; 
			// The item image stays hidden until the flip reaches 88 degrees.
			tool.gameObject.SetActive(false);
			tool.setSize(70,70);
			tool.setLocation(-1,6,0);
		}

		private void onClick0(GameObject g)
		{
			play ();			
			this.onClick(gameObject);
			this.spriteName="card2";
			//设置选中框效果
			selecctCard2.gameObject.SetActive(true);

		}
		public void setSelected()
		{
			this.onClick0(this.gameObject);
		}

		public void play()
		{
			if(card != null) {
				// Clearing the click handler stops a second click from starting another flip.
				UIEventListener.Get(card.gameObject).onClick = null;
				FrameTimerManager.getInstance().add(1, 0, playCard);
			}
		}
		
		public void setEnable()
		{
			UIEventListener.Get(card.gameObject).onClick = null;
		}

		public void setTool(ProtoItem item,int vip_multiple)
		{	
			vipMultiple=vip_multiple;
			// Some incoming ids are rewritten before lookup. For example, id 0 becomes 207000001
			// and takes the ToolVO branch, while id 5 stays below 10 and loads its icon straight
			// from the toolIcon atlas.
			if(item.id == 101) item.id = 207000006;
			if(item.id == 102) item.id = 207000003;
			if(item.id == 0)     item.id = 207000001;
			if(item.id == 2)     item.id = 207000004;
			if(item.id <10)
			{
				tool.Url=UrlManager.ModuleAtlasPath("toolIcon",item.id.ToString(),"uiatlas");
			}else{
				ToolVO vo=new ToolVO();
				vo=MoreUtil.PackVo(item.id.ToString());
				vo.bind=item.bind;
				tool.Value=vo;
			}
			
			tool.counts=item.amount;

			AudioManager.play("script_award");
		}
		
		int i=0;
		void playCard()
		{
			// i rises by 8 each tick, so frames 0 to 88 turn the card toward edge-on. At 88 the
			// face sprite and item appear and i jumps to 270, so the next angle is 278. The flip
			// continues through 358, and 366 ends it.
			if(i > 360 || transform == null) {
				if(spriteName != "card2" && vipMultiple == 1)
				{
					doubleAward = (UICreate.createUISprite(gameObject, "double_award", 0, 70, null, atlas));
					doubleAward.enabled = false;
					doubleAward.depth = 3;
					FrameTimerManager.getTimer().add(2, 1, AwardDouble);
				}

				atlas = null;
				FrameTimerManager.getInstance().remove(playCard);
				if(tool.transform.Find("bindImage") != null)
					(tool.transform.Find("bindImage")).transform.localEulerAngles = new Vector3(0, 0, 0);
			} else {
				transform.transform.localEulerAngles = new Vector3(0, i, 0);
				if(i == 88) {
					card.spriteName = spriteName;
					tool.gameObject.SetActive(true);
					i = 270;
				}
				i += 8;
			}
		}

		private void AwardDouble()
		{
			if(doubleAward != null)
			{
				Destroy(doubleAward.gameObject);
				doubleAward = null;
			}
			tool.counts *= 2;
		}

		void OnDestroy(){
			PackConfig.CELL_MAX_COUNTS = CELL_MAX_COUNTS;
			FrameTimerManager.getInstance().remove(playCard);
		}
}
