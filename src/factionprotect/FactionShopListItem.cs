/*
 * List cell for one faction shop item, showing its icon, name, cost text and remaining count.
 * setData builds a ToolVO for the icon and records the item by id in the shared
 * FactionShopUtil.shopWindowData. It then writes the cost text according to materialType and sends
 * "initFactionShopItem" with the id, which FactionShopMediator passes to
 * FactionShopWindow.returnInitItem. updateLeftCount later sets the remaining count and writes it
 * back into the same shared entry, so setData must run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class FactionShopListItem:DragListCell {
	private ToolImage itemImage;
	private UILabel itemNameText;
	private UILabel materialText;
	private UILabel leftCountText;
	private Button exchangeBtn;
	private ToolVO toolData;
	private FactionShopListVO itemData;
	private UISprite bgImage;
	
	public FactionShopListItem ()
	{
	}
	
	protected override void createChildren ()
	{
		// The click handler is assigned before base.createChildren runs; the handler itself does
		// nothing.
		onClick = onAllClick;
		base.createChildren ();
		bgImage = UICreate.createUISprite (gameObject, "defaultBaseboard6", 68,-35);
		bgImage.SetDimensions(216,115);
		bgImage.depth = -1;
		
		GameObject gameObj=new GameObject();
		itemImage=gameObj.AddComponent<ToolImage>();
		itemImage.name="itemImage";
		gameObj.layer=gameObject.layer;
		gameObj.transform.parent=gameObject.transform;
		
		itemImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
		itemImage.setLocation(8,-48);
		// UIDragPanelContents lets a drag that starts on the icon scroll the list.
		gameObj.AddComponent<UIDragPanelContents>();
		
		itemImage.setDepth(NGUITools.CalculateNextDepth(gameObject));
		
		leftCountText=UICreate.createLabel(gameObject,"",50,-65);
		leftCountText.name="leftCountText";
		leftCountText.depth=NGUITools.CalculateNextDepth(gameObject);
		leftCountText.fontSize=18;
		
		materialText=UICreate.createLabel(gameObject,"",51,-28);
		materialText.name="materialText";
		materialText.multiLine = true;
		materialText.transform.localPosition=new Vector3(50,-28,0);
		materialText.depth=NGUITools.CalculateNextDepth(gameObject);
		materialText.fontSize=18;
		
		itemNameText=UICreate.createLabel(gameObject,"",40,0);
		itemNameText.name="itemNameText";
		itemNameText.depth=NGUITools.CalculateNextDepth(gameObject);
	}
	
	private void onAllClick(GameObject gameObject){
	}
	
	protected override void setData (object v){
		itemData=v as FactionShopListVO;
		
		itemImage.cellType=10;
		itemImage.showItemCount=false;
		toolData=MoreUtil.PackVo(itemData.id);
		toolData.bind = itemData.bind;
		// Same affordable-count rule as the buy window: for example, contribution 250 at cost 100
		// gives 2, and anything under one unit gives 1.
		if (FactionShopWindow.instance.currentContri / itemData.donateCost > 0)
			toolData.counts = FactionShopWindow.instance.currentContri / itemData.donateCost;
		else
			toolData.counts = 1; 
		
		itemImage.Value=toolData;
		itemNameText.text=toolData.name;
		if(FactionShopUtil.shopWindowData == null){
			FactionShopUtil.shopWindowData = new Dictionary<string, FactionShopListVO>();
		}
		// Overwriting or adding keeps exactly one entry per item id in the shared dictionary.
		if(FactionShopUtil.shopWindowData.ContainsKey(itemData.id)){
			FactionShopUtil.shopWindowData[itemData.id] = itemData;
		}else{
			FactionShopUtil.shopWindowData.Add(itemData.id,itemData);
		}
		materialText.text="";
		// Type 4 shows the contribution cost. Type 5 lists each materialArr entry as an ArrayList
		// of item id and count, one "NamexCount" per line. Any other type shows the price followed
		// by MONEY_TYPE_ARR indexed by materialType.
		if(itemData.materialType==4){
			materialText.text=LanUtil.getValue(100662)+itemData.donateCost;
		}else if(itemData.materialType==5){
			int l=itemData.materialArr.Count;
			for(int i = 0; i < l; i++){
				materialText.text+=MoreUtil.PackVo((itemData.materialArr[i] as ArrayList)[0].ToString()).name
					+"x"+(itemData.materialArr[i] as ArrayList)[1];
				if(i<l-1) materialText.text+="\n";
			}
		}else{
			materialText.text=itemData.price+MoneyConfig.MONEY_TYPE_ARR[itemData.materialType];
		}
		AppFacade.getInstance().SendNotification("initFactionShopItem",itemData.id);
	}
	
	public void updateLeftCount(int count){
		leftCountText.text=LanUtil.getValue(100655)+count;
		// Stores the count in the item itself, so the buy window's times cap uses this value
		// through the shared entry.
		this.itemData.times=count;
		if(FactionShopUtil.shopWindowData.ContainsKey(itemData.id)){
			FactionShopUtil.shopWindowData[itemData.id] = itemData;
		}else{
			FactionShopUtil.shopWindowData.Add(itemData.id,itemData);
		}
	}
	
	/// <summary>
	/// Returns false until setData has given the cell an item.
	/// </summary>
	public bool isThisId(string id){
		if(itemData==null) return false;
		return itemData.id==id;
	}
	
	private void onExchangeClick(GameObject gameObject){
		FactionShopUtil.onItemClick(itemData.id);
	}
	
	public override void clean ()
	{
	}
}
