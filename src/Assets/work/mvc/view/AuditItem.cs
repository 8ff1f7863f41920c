/*
 * Draws one audit-list row in a DragList: a divider, name, level, combat value, online text, an
 * optional VIP badge and an accept button. setData binds an AuditItemVO, clears the one-shot
 * accept guard and shows the button only to leaders or assistants. The button sends the row id, in
 * a one-element list, in the same sAcceptFactionAudit notification that the bulk accept in
 * FactionAudit uses.
 */
using UnityEngine;
using System.Collections.Generic;
namespace AssemblyCSharp
{
	public class AuditListItem:DragListCell
	{
		private UILabel nameLabel;
		private UILabel lvLabel;
		private UILabel fightingLabel;
		private UILabel onLineLabel;
		private Button manBtn;
		private AuditItemVO itemData;
		private UISprite bg;
		private UIAtlasSimpleBg vip;
		/// <summary>
		/// Blocks repeat accept clicks. setData clears it, so a cell bound to new data can accept
		/// again.
		/// </summary>
		private bool isAcceted=false;
		
		
		public AuditListItem():base()
		{
		}
		
		protected override void createChildren()
		{
			base.createChildren();
			if (bg == null) {
				bg = UICreate.createUISprite (this.gameObject, "cutoffRule", 0, 0, null, null);
				bg.depth = NGUITools.CalculateNextDepth (this.gameObject);
				bg.transform.localPosition = new Vector3 (180, -25, 0);
				bg.SetDimensions (607, 2);
			}
			
			if (nameLabel == null) {
				nameLabel = UICreate.createNormalLabel (this.gameObject, "label", 0, 0, 100, 30);
				nameLabel.depth = NGUITools.CalculateNextDepth (this.gameObject);
				nameLabel.name = "nameLabel";
				nameLabel.pivot=UIWidget.Pivot.Center;
				nameLabel.transform.localPosition = new Vector3 (-25,-2, 0);
				nameLabel.depth=NGUITools.CalculateNextDepth(gameObject);
			}
			
			if (lvLabel == null) {
				lvLabel = UICreate.createNormalLabel (this.gameObject, "label", 0, 0, 100, 30);
				lvLabel.depth = NGUITools.CalculateNextDepth (this.gameObject);
				lvLabel.name = "lvLabel";
				lvLabel.pivot=UIWidget.Pivot.Center;
				lvLabel.transform.localPosition = new Vector3 (108, -2, 0);
				lvLabel.depth=NGUITools.CalculateNextDepth(gameObject);
			}
			if (fightingLabel == null) {
				fightingLabel = UICreate.createNormalLabel (this.gameObject, "label", 0, 0, 100, 30);
				fightingLabel.depth = NGUITools.CalculateNextDepth (this.gameObject);
				fightingLabel.name = "fightingLabel";
				fightingLabel.pivot=UIWidget.Pivot.Center;
				fightingLabel.transform.localPosition = new Vector3 (231, -2, 0);
				fightingLabel.depth=NGUITools.CalculateNextDepth(gameObject);
			}
			
			if (onLineLabel == null) {
				onLineLabel = UICreate.createNormalLabel (this.gameObject, "label", 0, 0, 100, 30);
				onLineLabel.depth = NGUITools.CalculateNextDepth (this.gameObject);
				onLineLabel.name = "onLineLabel";
				onLineLabel.pivot=UIWidget.Pivot.Center;
				onLineLabel.transform.localPosition = new Vector3 (361, -2, 0);
				onLineLabel.depth=NGUITools.CalculateNextDepth(gameObject);
			}
			
			if (manBtn == null) {
				manBtn=UICreate.createButton(this.gameObject,"button",0,0,125,54,22);
				manBtn.setText(LanUtil.getValue(100652));
				manBtn.setLocation(492,-2,0);
				manBtn.name="manBtn";
				manBtn.setSize(70,40);
				manBtn.onClick=onBtnClick;
				
				// Lets a drag that starts on the button scroll the list panel.
				manBtn.gameObject.AddComponent<UIDragPanelContents>();
				manBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
			}
			
		}




		void onBtnClick(GameObject go)
		{
				// Only the first click sends a request; later clicks return here until setData
				// runs again.
				if(	isAcceted  )	return;
				isAcceted=true;
			List<long> l = new List<long>();
			l.Add(itemData.id);
			AppFacade.getInstance().SendNotification("sAcceptFactionAudit",l);
		}

		/// <summary>
		/// Splits lvl into lvl/1000 and lvl%1000. For example, 2035 gives 2 and 35, formatted with
		/// text 110215. A value of 35 gives 0, so only 35 is formatted with text 110216.
		/// </summary>
		public  string Show(int lvl){
			int guan=lvl/1000;
			int xing=lvl%1000;
			if (guan >0) {
				return string.Format(LanUtil.getValue(110215),guan,xing);
			}else{
				return string.Format(LanUtil.getValue(110216),xing);
			}
		}
		
		protected override void setData(object v)
		{
			AuditItemVO data = v as AuditItemVO;
		    // Input that is not an AuditItemVO leaves the previous contents shown.
		    if(data==null) return;
			isAcceted=false;
			itemData = data;
			// The badge is created the first time a row has a nonzero vip, then reused and only
			// hidden when vip is 0.
			if(data.vip!=0){
				if(vip==null){
					vip = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("faction","vip","uiatlas"),-85,-2,28,16);
					vip.setDepth(2);
				}
				vip.gameObject.SetActive(true);
			}else{
				if (vip!=null) 
					vip.gameObject.SetActive(false);
			}
			
			nameLabel.text = data.name.ToString();
			lvLabel.text = Show(data.lv);
			fightingLabel.text = data.fighting+"";
			onLineLabel.text = data.isOnline==true?LanUtil.getValue(100649):LanUtil.getValue(100653);
			// Permission is checked again on every bind.
			this.manBtn.gameObject.SetActive (FactionUtil.isLeaderOrAssistant ());
		}
		
		public override void clean()
		{
			// The badge is cleaned directly; the other widgets are returned to UIPool.
			if (vip != null) {
				vip.Clean ();
				vip = null;
			}
			UIPool.retrunButton(manBtn);
			UIPool.retrunUISprite(bg);
			
			UIPool.retrunUILabel(nameLabel);
			UIPool.retrunUILabel(lvLabel);
			UIPool.retrunUILabel(fightingLabel);
			UIPool.retrunUILabel(onLineLabel);
		}
	}
}
