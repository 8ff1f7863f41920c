/*
 * Draws one clickable auction subcategory row with a background, a hidden highlight and a centered
 * label, and adds a collider and click listener in Start. SetData must run before Start, because
 * Start reads the label text that SetData stores. A click moves the one shared selection in
 * AuctionPanel.subItem to this row, writes the main and sub type there and sends
 * ClickAuctionSubType.
 */
using UnityEngine;
using AssemblyCSharp;
/**
*@class AuctionSubItem
*@brief
* 拍卖行子项总类
*/
public class AuctionSubItem: MonoBehaviour
{
	private UIAtlasSimpleBg rootBg;
	private UIAtlasSimpleBg selectBg;
	private UILabel nameLabel;
	/// <summary>
	/// Label text looked up from AuctionWindow.objData in SetData; Start reads it once, so later
	/// SetData calls do not change the label.
	/// </summary>
	private string name;
	private BoxCollider bc;
	private UIEventListener listener;
	private int mainType;
	
	private void Start ()
	{
		rootBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("auction","subType","uiatlas"),0,0,180,50);
		rootBg.setDepth(0);
		
		selectBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("auction","cellSelect","uiatlas"),0,0,180,50);
		selectBg.setDepth(1);
		selectBg.gameObject.SetActive(false);
		
		nameLabel = UICreate.createLabel(gameObject,name, 0,0,100,30,20);
		nameLabel.fontSize = 22;
		nameLabel.pivot = UIWidget.Pivot.Center;
		nameLabel.name = "nameLabel";
		nameLabel.transform.localPosition = Vector3.zero;
		nameLabel.depth = 1;
		nameLabel.effectStyle = UILabel.Effect.None;
		nameLabel.color = new Color(92f/255f, 59f/255f, 63f/255f);
		
		gameObject.AddComponent<UIDragPanelContents>();
		
		bc = gameObject.AddComponent<BoxCollider>();
		bc.center = Vector3.zero;
		bc.size = new Vector3(180f,50f);
		
		
		listener = gameObject.AddComponent<UIEventListener>();
		listener.onClick = OnAllClick;
	}
	
	private void OnAllClick(GameObject go){
		if(AuctionPanel.subItem != null){
			AuctionPanel.subItem.Select(false);
		}
		Select(true);
		AuctionPanel.subItem = this;
		AuctionPanel.mainType = mainType;
		// The sub type is the two characters at index 1 and 2 of the object name, which the
		// creating cell sets to the child key; a name "1203" gives 20. A name shorter than three
		// characters makes Substring throw.
		AuctionPanel.subType = int.Parse(gameObject.name.Substring(1,2));
		AppFacade.getInstance().SendNotification("ClickAuctionSubType");
	}
	
	public void SetData(int type,object obj){
		mainType = type;
		name = JsonUtil.getString(AuctionWindow.objData,obj.ToString()+".name");
	}
	
	public void Clean(){
		if(rootBg != null){
			rootBg.Clean();
			Destroy(rootBg.gameObject);
		}
		if(nameLabel != null){
			Destroy(nameLabel.gameObject);
		}
		Destroy(gameObject);
	}
	
	private void Select(bool s){
		if(s){
			selectBg.gameObject.SetActive(true);
		}else{
			selectBg.gameObject.SetActive(false);
		}
	}
}
