/*
 * Faction shop window that shows a paged list of shop items beside the player's pack panel.
 * OnStart registers a FactionShopMediator and builds the UI. initUI requests shop info for type 0,
 * and timers then run rPackSort after 0.1s and DelaySetItem after 0.5s. DelaySetItem fills the
 * list from the "factionShop" config and, 0.3s later, requests info again for the configured type.
 * Responses go to returnLeftCount, which keeps only those whose type matches currentType and
 * pushes the left counts into the matching cells. destroy shows the salary again, frees the list
 * and atlas, removes the mediator and sends "menuOpen".
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Proto;
using System;
using PureMVC.Patterns;
using AssemblyCSharp;

public class FactionShopWindow : Window
{
	public static FactionShopWindow instance;
	private FactionShopMediator mediator;
	private DragList dragList;
	private Dictionary<string, object> objData;
	private ButtonList buttonList;
	private UILabel currentContributionText;
	private UILabel tips;
	private UIAtlasSimpleBg titleImage;
	
	
	private UISprite bgImage;
	private UISprite blank;
	
	private PackListContainer listContainer;
	/// <summary>
	/// Pack mode passed to the pack container; setWindowType changes it and refreshes the sale
	/// state and the pack contents.
	/// </summary>
	private int windowType = (int)PackType.PT_SHOP;
	public string currType = "";
	/// <summary>
	/// Numeric shop type sent with "sGetFactionShopInfo" and compared with the "type" of each
	/// response.
	/// </summary>
	private int currentType;
	public float StartPositionX = -0.44f;
	public float EndPositionX = 1.5f;
	public int currentContri = 0;
	
	/// <summary>
	/// Last left-count list received, kept so returnInitItem can refresh a single cell after its
	/// data is set.
	/// </summary>
	private List<ProtoLeagueShop> AllListleftCountData;
	public FactionShopWindow()
	{
		instance = this;
	}
	
	protected override void OnStart ()
	{
		mediator = new FactionShopMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		
		
		initUI();
		
		// The salary display is hidden while this window is open, and destroy shows it again.
		if(HallPanel.instance != null)HallPanel.instance.ShowSalary(false);

	}
	
	public override void destroy ()
	{
		if(HallPanel.instance != null)HallPanel.instance.ShowSalary(true);
		
		titleImage = null;
		blank = null;
		dragList.dispose();
		dragList = null;
		LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("shop", "uiatlas"));
		base.destroy();
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		
		AppFacade.getInstance().SendNotification ("menuOpen",new ModuleParam("packView",-1,(int)ActiveType.ACTIVITY_CHANGE, null)); 
	}
	
	protected void initUI (){
		setSize (1038,598);
		
		content.transform.localPosition = new Vector3(21f,-120f,0f);
		
		gameObject.name = "factionShop";
		// The config is loaded at most once per window and is reused by every later
		// setFactionShopType call.
		if(objData == null){
			objData = ConfigManager.getInstance().getMiniJson ("factionShop") as Dictionary<string, object>;
		}
		
		
		bgImage = UICreate.createUISprite(gameObject,"defaultBoard1",265f,-332f,null,null);
		bgImage.SetDimensions(458,494);
		
		blank = UICreate.createUISprite(gameObject,"ComboBox_defaultImage",265f,-532f,null,null);
		blank.SetDimensions(471,30);
		
		dragList = new DragList (content, new Vector4 (185f, -171f, 488f, 400f), DragList.Horizontal,"dragList");
		dragList.setCell<FactionShopListItem> (125,226, 2, 1, 70f, -35);
		
		dragList.setLocation (58, -7, 0);
		dragList.isHorizontalPage = false;
		dragList.setBarLocation(397,-157,-1);
		dragList.setBarVisible(false);
		dragList.depth = getParentDepth () + 1;

		// The close button sits two levels above the list and pack container (parent + 1) so that
		// it draws on top of them.
		setCloseBtnDepth (getParentDepth () + 3);
		
		
		currentContributionText=UICreate.createLabel(content,"",30,-415,100,30,22);
		currentContributionText.name = "currentContributionText";
		currentContributionText.SetDimensions (160, 32);
		
		tips=UICreate.createLabel(content,LanUtil.getValue(100657),209,-415,100,30,20);
		tips.SetDimensions (213,32);
		tips.fontSize=22;
		tips.name = "tips";
		tips.effectStyle = UILabel.Effect.None;
		
		currType = "prop";
		currentType = 0;
		// This first request goes out with type 0 before the list is filled; if the configured
		// type differs, returnLeftCount drops the reply, and the request sent after
		// setFactionShopType supplies the counts.
		AppFacade.getInstance().SendNotification ("sGetFactionShopInfo",currentType);
		
		
		
		GameObject childObj = new GameObject ();
		
		listContainer =  childObj.AddComponent<PackListContainer> ();
		childObj.name = "listContainer";
		childObj.layer = content.layer;
		childObj.transform.parent = content.transform;
		listContainer.gameObject.transform.localPosition = new Vector3(530+9,-15,0);
		listContainer.StartPositionX=StartPositionX;
		listContainer.EndPositionX=EndPositionX;
		listContainer.setDepth(getParentDepth () + 1);
		checkSaleState ();
		
		
		// rPackSort runs before DelaySetItem, so the pack panel is filled before the shop list is
		// built.
		Invoke ("rPackSort", 0.1f);
		Invoke ("DelaySetItem", 0.5f);
	}
	private void DelaySetItem(){
		setFactionShopType (currType);
	}
	
	private void checkSaleState(){
		if(listContainer == null)return;
		// While an auction or mail window is open, or the pack mode is auction or post, the
		// container is set with (false, true); otherwise it is set with (true, false).
		if (AuctionWindow.instance != null || WriteMailPane.instance != null || windowType == (int)PackType.PT_AUCTION || windowType == (int)PackType.PT_POST) {
			listContainer.setIsAllSale (false, true);
		} else {
			listContainer.setIsAllSale (true, false);
		}
	}
	
	public void updateItems(UpdateVO vo){
		listContainer.updateItems( vo);
	}
	
	public void rGetPackInfo(){
		listContainer.setPackItemsData (windowType, 1, 0);
	}
	
	public void rPackSort(){
		if (listContainer != null) {
			listContainer.setPackItemsData(windowType, 1, 0);
		}
	}
	
	public void updateMoney(){
		listContainer.updateMoney();
	}
	public void updateSale(int s){
		listContainer.updateSale(s);
	}
	
	public void listItemInitOver(){
		listContainer.listItemInitOver();
	}
	
	public void setWindowType(int type){
		windowType = type;
		checkSaleState();
		rPackSort();
	}
	
	///初始化 物品的剩余数量
	public void returnLeftCount(Hashtable obj){
		
		// The body must hold a boxed int under "type", or the cast throws; a reply for any other
		// shop type is ignored.
		if((int)obj["type"] != currentType)return;
		currentContri = (int)obj["currentContri"];
		currentContributionText.text=LanUtil.getValue(100658)+obj["currentContri"];
		currentContributionText.fontSize=22;
		List<ProtoLeagueShop> list = (List<ProtoLeagueShop>) obj["list"];
		AllListleftCountData=list;
		// Each count is applied to the visible cell with the same item id; counts for items that
		// have no cell are skipped.
		for(int i = 0, length = list.Count; i < length; i++){
			ProtoLeagueShop item = list[i];
			updateSingleItem(item.item_id,item.buy_num);
		}
	}
	
	/// <summary>
	/// The string id is compared with each item_id converted to text, and only the first match is
	/// applied; nothing happens before the first response arrives.
	/// </summary>
	public void returnInitItem(string id){
		if(AllListleftCountData!=null){
			for(int i = 0, length = AllListleftCountData.Count; i < length; i++){
				ProtoLeagueShop item = AllListleftCountData[i];
				
				if(id == item.item_id.ToString()){
					updateSingleItem(item.item_id,item.buy_num);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Linear scan of the list's cells that stops at the first cell reporting this id.
	/// </summary>
	private void updateSingleItem(int id,int leftCounts){
		List<ListCell> list = dragList.list.cellList;
		FactionShopListItem item = null;
		
		for (int i = 0; i < list.Count; i++) {
			item = list[i] as FactionShopListItem;
			if(item != null && item.isThisId( id.ToString() )){
				item.updateLeftCount( leftCounts);
				return;
			}
		}
	}
	
	/// <summary>
	/// Builds one FactionShopListVO per id listed under "&lt;type&gt;.id", reading each item's
	/// fields from "&lt;type&gt;.&lt;id&gt;". For example, type "prop" with ids [5, 7] reads
	/// "prop.5" and "prop.7". Missing entries are skipped, and the cost field that gets filled
	/// depends on materialType.
	/// </summary>
	public void setFactionShopType(string type){
		currType = type;
		
		List<object> arr = new List<object>();
		
		List<object> list= JsonUtil.getMiniObject(objData,currType+".id") as List<object>;
		if (list != null) {
			for(int i = 0;i<list.Count;i++){
				Dictionary<string,object> newObj = JsonUtil.getMiniObject(objData,currType+"."+list[i].ToString()) as Dictionary<string,object>;
				if(newObj == null){
					continue;
				}
				
				FactionShopListVO shopVO = new FactionShopListVO();
				shopVO.materialType = System.Convert.ToInt32(newObj["materialType"]);
				shopVO.lvl = System.Convert.ToInt32(newObj["lvl"]);
				shopVO.bind = System.Convert.ToInt32(newObj["bind"]);
				shopVO.id = list[i].ToString();
				// Every VO gets the same shop type, read from "<type>.type".
				shopVO.shopType = System.Convert.ToInt32(JsonUtil.getMiniObject(objData,currType+".type"));
				if(shopVO.materialType == (int)MoneyConfig.FACTION_MONEY){
					// If the donateCost key is absent, the cost becomes 0.
					shopVO.donateCost = System.Convert.ToInt32(newObj.ContainsKey("donateCost") ?newObj["donateCost"] :"0");
				}else if(shopVO.materialType == (int)MoneyConfig.PACKAGE_ITME){
					List<object> materialList = newObj["material"] as List<object>;
					// The material lists are copied into nested ArrayLists because FactionShopUtil
					// casts each entry to ArrayList when it checks pack counts.
					System.Collections.ArrayList list2 = new System.Collections.ArrayList();
					for(int j=0;j<materialList.Count;j++){
						List<object> materiallist2 = materialList[j] as List<object>;
						System.Collections.ArrayList list3 = new System.Collections.ArrayList();
						for(int k=0;k<materiallist2.Count;k++){
							list3.Add( materiallist2[k]);
						}
						list2.Add(list3);
					}
					shopVO.materialArr = list2;
					
				}else{
					shopVO.price = System.Convert.ToInt32(newObj["price"]);
				}
				shopVO.times= System.Convert.ToInt32(newObj["max_number"]);
				arr.Add(shopVO);
			}
		}
		dragList.setListData(arr);
		// currentType changes only after the list data is set, so replies still in flight for the
		// old type are dropped from here on.
		currentType = System.Convert.ToInt32(JsonUtil.getMiniObject(objData,currType+".type"));
		// The info request is delayed 0.3s after the list data is set, so the cells exist when the
		// counts come back.
		Invoke("reqData",0.3f);
	}
	
	private void reqData(){
		AppFacade.getInstance().SendNotification ("sGetFactionShopInfo",currentType);
	}
}
