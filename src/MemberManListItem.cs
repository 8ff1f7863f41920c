/*
 * One row of the member list. createChildren builds a divider, five text columns and a per-row
 * button, and setData fills them from a MemberItemVO. The row shows a sign for leader and
 * assistant posts, colours the viewer's own civilian row green, and shows the button only when the
 * viewer's rank allows acting on that member. Clicking the row opens a popup for other members,
 * and clicking the button sends showFactionMenu with the row's data. clean destroys the signs and
 * returns the pooled widgets.
 */
using UnityEngine;

namespace AssemblyCSharp
{
public class MemberManListItem:DragListCell {

		public MemberManListItem () {}


        private UILabel nameLabel;
        private UILabel lvLabel;
        private UILabel donateLabel;
        private UILabel fightingLabel;
        private UILabel onLineLabel;
		private Button manBtn;
		private MemberItemVO itemData;
	
	private UISprite bg;
	
	private UIAtlasSimpleBg assLeader_sign;
	private UIAtlasSimpleBg leader_sign;
	
        protected override void createChildren()
        {
			// The row click handler is assigned before base.createChildren runs.
			this.onClick = onAllClick;
            base.createChildren();
			
			
			if(bg == null)
			{
                bg = UICreate.createUISprite(gameObject, "cutoffRule", 0f, 0f, null, null);
				bg.depth = NGUITools.CalculateNextDepth(this.gameObject);
				bg.transform.localPosition = new Vector3(214f, -30f, 0.2f);

				bg.SetDimensions(607, 2);
			}
		
            if (nameLabel == null)
            {
                nameLabel = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30);
				nameLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
                nameLabel.name = "nameLabel";
                nameLabel.pivot = UIWidget.Pivot.Center;
                nameLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
				nameLabel.transform.localPosition=new Vector3(-50f,-2,0);
				nameLabel.effectStyle = UILabel.Effect.None;
            }
            if (lvLabel == null)
            {
                lvLabel = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30);
				lvLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
                lvLabel.name = "lvLabel";
                lvLabel.pivot = UIWidget.Pivot.Center;
				lvLabel.transform.localPosition=new Vector3(76f,-2,0);
                lvLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
				lvLabel.effectStyle = UILabel.Effect.None;
            }
            if (donateLabel == null)
            {
                donateLabel = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30);
				donateLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
                donateLabel.name = "donateLabel";
                donateLabel.pivot = UIWidget.Pivot.Center;
				donateLabel.transform.localPosition=new Vector3(193f,-2,0);
                donateLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
				donateLabel.effectStyle = UILabel.Effect.None;
            }
            if (fightingLabel == null)
            {
                fightingLabel = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30);
				fightingLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
                fightingLabel.name = "fightingLabel";
                fightingLabel.pivot = UIWidget.Pivot.Center;
               	fightingLabel.transform.localPosition=new Vector3(314f,-2,0);
                fightingLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
				fightingLabel.effectStyle = UILabel.Effect.None;
            }
            if (onLineLabel == null)
            {
                onLineLabel = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30);
				onLineLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
                onLineLabel.name = "onLineLabel";
				onLineLabel.transform.localPosition=new Vector3(391f,-2,0);
                onLineLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
				onLineLabel.effectStyle = UILabel.Effect.None;
            }
			
			if(manBtn== null)
			{
				manBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
				manBtn.name = "manBtn";
				manBtn.setText(LanUtil.getValue("100648"));
				manBtn.setSize(71, 48);
				manBtn.setLocation(482,-2,-5);
				manBtn.onClick = onBtnClick;
				// UIDragPanelContents lets a drag that starts on the button still scroll the list.
				manBtn.gameObject.AddComponent<UIDragPanelContents>();
				manBtn.setDepth(NGUITools.CalculateNextDepth(this.gameObject));
				manBtn.effectStyle(UILabel.Effect.None,new Color(96/255f,36/255f,0,1));
			}
        }
		/// <summary>
		/// Does nothing on the viewer's own row; itemData must already have been set by setData.
		/// </summary>
		private void onAllClick(GameObject go)
		{
			if(itemData.id == PlayerData.getInstance().data.roleId)return;
			MenuListVO m = new MenuListVO();
			m.roleID = itemData.id;
			m.roleName = itemData.name;
			m.roleLevel = itemData.lv;
			MenuPopUpList.getInstance().showWindow(MenuPopUpList.T_FACTION_MEMBER,m);
			// Example: with Screen.height 640 and pointer y 300, 300-640+205 = -135, which is
			// clamped to -124; pointer y 500 gives 65, which is clamped to 8.
			MenuPopUpList.getInstance().transform.localPosition = new Vector3(397,Mathf.Clamp(Input.mousePosition.y -Screen.height+ 205,-124,8));
		}
		private void onBtnClick(GameObject go)
		{
			AppFacade.getInstance().SendNotification("showFactionMenu",itemData);
		}
		
		/// <summary>
		/// Zero returns "0". Above 7 days only the key-30 text is returned: 691200 (8 days) hits
		/// that branch, while 604800 (exactly 7 days) gives "7" plus the key-27 text. From one hour
		/// up to one day the result is whole hours, so 7200 gives "2" plus the key-28 text.
		/// Anything under an hour shows "1" with the same suffix.
		/// </summary>
		public string transSeconds2(long HowManySecond)
		{           
			if (HowManySecond == 0)
			{
				return "0";
			}
			string output ="";
			if (HowManySecond >= 86400)
			{   
				if(HowManySecond/86400 > 7)
				{
					output = LanUtil.getValue(30);
				}else
				{
					output = (int)(HowManySecond/86400)+LanUtil.getValue(27);
				}
			}else if(HowManySecond >= 3600)
			{
				output = (int)(HowManySecond /3600)+LanUtil.getValue(28);    
			}else
			{
				output = "1"+LanUtil.getValue(28);
			}
			return output;                    
		}
		/// <summary>
		/// Splits lvl into thousands and remainder. 2035 gives 2 and 35, formatted with key 110516;
		/// 85 has a zero thousands part and shows as "85".
		/// </summary>
		private string ChangeLvl(int lvl)
		{
			int major = lvl / 1000;
			int minor = lvl  % 1000;
			if(major == 0)return minor.ToString();
			return string.Format(LanUtil.getValue("110516"),major,minor);
		}

        protected override void setData(object v)
        {
            MemberItemVO data = v as MemberItemVO;
            if (data == null) return;
			itemData = data;
            nameLabel.text = data.name.ToString();
            lvLabel.text = ChangeLvl(data.lv);
            donateLabel.text = data.currentDonate + "/" + data.totalDonate;
            fightingLabel.text = data.fighting.ToString();
            // A leftTime of 0 shows the key-100649 text instead of a duration; any other value
            // goes through transSeconds2.
            onLineLabel.text = data.leftTime == 0 ? LanUtil.getValue(100649) : transSeconds2(data.leftTime);

	   
	   	   // Sign icons are created on first need and placed at the cell origin. Only the civilian
	   	   // branch hides them.
	   	   if(itemData.post == FactionUtil.LEADER_TYPE)
		   {
			   if(leader_sign == null)
			   {
			    	leader_sign = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("faction", "leagueSign", "uiatlas"), 0, 0, 46, 54);
				    leader_sign.setDepth(NGUITools.CalculateNextDepth(this.gameObject));
            	}
				leader_sign.setLocation(0,0,0);
				leader_sign.gameObject.SetActive(true);
		   }else if(itemData.post == FactionUtil.ASSISTANT_LEADER_TYPE)
		   {
				if(assLeader_sign == null)
				{
					assLeader_sign = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("faction", "secleagueSign", "uiatlas"), 0, 0, 46, 54);
					assLeader_sign.setDepth(NGUITools.CalculateNextDepth(this.gameObject));
				}
				assLeader_sign.setLocation(0,0,0);
				assLeader_sign.gameObject.SetActive(true);
		   }else if(itemData.post == FactionUtil.CIVILIAN_TYPE)
		   {
               if (assLeader_sign != null) assLeader_sign.gameObject.SetActive(false);
               if (leader_sign != null) leader_sign.gameObject.SetActive(false);
				// Only the viewer's own civilian row turns green.
				if(PlayerData.getInstance().data.roleId == itemData.id)
				{
					nameLabel.color=Color.green;
					lvLabel.color=Color.green;
					donateLabel.color=Color.green;
					fightingLabel.color=Color.green;
					onLineLabel.color=Color.green;
					
					lvLabel.effectStyle = UILabel.Effect.None;
	              	donateLabel.effectStyle = UILabel.Effect.None;
	                fightingLabel.effectStyle = UILabel.Effect.None;
	                onLineLabel.effectStyle = UILabel.Effect.None;
				}else
				{
					nameLabel.effectStyle = UILabel.Effect.None;
					lvLabel.effectStyle = UILabel.Effect.None;
	              	donateLabel.effectStyle = UILabel.Effect.None;
	                fightingLabel.effectStyle = UILabel.Effect.None;
	                onLineLabel.effectStyle = UILabel.Effect.None;
				}

		   }
			
			
			// For a leader viewer the button shows on every row except their own. For an assistant
			// viewer it shows only on other rows whose post is neither leader nor assistant. For
			// any other viewer it is always hidden.
			if(FactionUtil.isLeader())
			{
				manBtn.gameObject.SetActive(true);
				if(PlayerData.getInstance().data.roleId == itemData.id)
				{
					manBtn.gameObject.SetActive(false);
				}
			}else if(FactionUtil.isAssistant())
			{
				manBtn.gameObject.SetActive(true);
				if(PlayerData.getInstance().data.roleId == itemData.id)
				{
					manBtn.gameObject.SetActive(false);
				}
					if(itemData.post == FactionUtil.LEADER_TYPE)
					{
						manBtn.gameObject.SetActive(false);
					}
					if(itemData.post == FactionUtil.ASSISTANT_LEADER_TYPE)
					{
						manBtn.gameObject.SetActive(false);
					}
			}else
			{
				manBtn.gameObject.SetActive(false);
			}
	    }

        /// <summary>
        /// The signs are destroyed through Clean and set to null, so a reused cell creates them
        /// again. The button and labels go back to UIPool.
        /// </summary>
        public override void clean()
        {
			if(bg!=null)
			{
				bg=null;
			}
			
			if(assLeader_sign != null)
			{
				assLeader_sign.Clean();
				assLeader_sign = null;
			}
			if(leader_sign != null)
			{
				leader_sign.Clean();
				leader_sign = null;
			}
			UIPool.retrunButton(manBtn);
			UIPool.retrunUISprite(bg);
		   
            UIPool.retrunUILabel(nameLabel);
            UIPool.retrunUILabel(lvLabel);
            UIPool.retrunUILabel(donateLabel);
            UIPool.retrunUILabel(fightingLabel);
            UIPool.retrunUILabel(onLineLabel);
        }

}
}
