/*
 * Builds one expandable main-category cell for a drag list. setData takes a category key, loads
 * that entry from AuctionWindow.objData and keeps its child list. A click is accepted only once
 * AuctionPanel reports the main drag finished, and it toggles the cell. Opening builds one
 * AuctionSubItem per child under subParent and sends the select flag and child count in a
 * notification; closing destroys those rows. The cell records itself and its type in
 * AuctionPanel's static fields.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

public class AuctionTypeCell : DragListCell
{
	/*背景*/
	private UIAtlasSimpleBg rootBg;
	
	private UIAtlasSimpleBg nameBg;
	
	private UISprite signSprite;
	
	private Dictionary<string,object> objData;
	
	private List<object> subDataList;
	
	private List<AuctionSubItem> subItemList;

	private AuctionSubItem subItem;
	
	/// <summary>
	/// Container 55 units below the cell; the sub rows stack downward inside it.
	/// </summary>
	private GameObject subParent;
	
	private bool isSelect = false;
	private string type;

	protected override void createChildren()
	{
		onClick = OnAllClick;
		base.createChildren();
		
		subItemList = new List<AuctionSubItem>();
		
		rootBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("auction","mainType","uiatlas"),0,0,180,50);
		rootBg.setDepth(0);
		
		nameBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("auction","hujian","uiatlas"),15,0,70,35);
		nameBg.setDepth(1);
		nameBg.MakePixelPerfect();
		
		signSprite = UICreate.createUISprite(gameObject,"plus",-60,0);
		signSprite.SetDimensions(35,35);
		signSprite.depth = 2;
		
		subParent = UICreate.createGameObject(gameObject,0,-55,0);
        subParent.name = "subParent";
		
	}
	
	private void OnAllClick(GameObject go){
        if (!AuctionPanel.IsMainDragComplete) return;
		isSelect = !isSelect;
		AuctionPanel.selectMainType = this;
		selected(isSelect);
	}

	protected override void setData(object obj)
	{
		base.setData(data);
        type = obj.ToString();
		objData = JsonUtil.getMiniObject(AuctionWindow.objData,obj.ToString()) as Dictionary<string,object>;
		subDataList = JsonUtil.getMiniObject(objData,"child") as List<object>;
		nameBg.Url = UrlManager.ModuleAtlasPath("auction",JsonUtil.getString(objData,"name"),"uiatlas");
		
	}
	
	public override void clean()
	{
        base.clean();
		if(rootBg != null){
			rootBg.Clean();
			rootBg = null;
		}
		if(nameBg != null){
			nameBg.Clean();
			nameBg = null;
		}
		if(signSprite != null){
			signSprite = null;
		}
		if(subItem != null){
			subItem.Clean();
			subItem = null;
		}
		if(subItemList != null){
			for(int i=0;i<subItemList.Count;i++){
				subItemList[i].Clean();
				subItemList[i] = null;
			}
			subItemList.Clear();
			subItemList = null;
		}
        CancelInvoke("SetDefaultType");
	}
	
	
	public void selected(bool s){
		var notiData = new Hashtable ();
		notiData.Add ("select", s ? 1 : 0);
		notiData.Add ("count", subDataList.Count);
		
		isSelect = s;
		// Opening or closing a main category resets the sub type to 0, so a previously chosen sub
		// row no longer applies.
		AuctionPanel.mainType = int.Parse(type);
		AuctionPanel.subType = 0;
		AppFacade.getInstance().SendNotification("ClickAuctionMainType",notiData);
		
		if(signSprite) signSprite.spriteName = s ? "reduce" : "plus";
		
		if(s){
			CreateSubTypeBtn();
		}else{
			int len = subItemList.Count;
			for(int i = 0;i<len;i++){
				subItemList[i].Clean();
				subItemList[i] = null;
			}
			subItemList.Clear();
		}
	}
	
	private void CreateSubTypeBtn(){
		int len = subDataList.Count;
		for(int i = 0; i < len; i++){
			// Rows are spaced 55 units apart from the container's origin: the third child (i = 2)
			// sits at y = -110, which is -165 from the cell.
			subItem = UICreate.create<AuctionSubItem>(subParent.gameObject,0,-i * 55,0);
			// The object name becomes the child key, which AuctionSubItem parses for its sub type
			// when clicked.
			subItem.name = subDataList[i].ToString();
			subItem.SetData(int.Parse(type),subDataList[i]);
			subItemList.Add (subItem);
		}
	}
}
