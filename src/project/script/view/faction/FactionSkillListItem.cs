/*
 * A skill row's data (FactionSkillItemVO) and the list cell that shows it and handles its clicks.
 * On setData the cell sends "initFactionSkillItem", and FactionSkillMediator passes that to the
 * window's returnInitItem. updateData(lv) stores the next level, reads that level's costs from
 * FactionUtil.skillConfig and redraws the cell. Levels are capped at factionMaxLv*2+1, which marks
 * the top. The learn button checks money, donation and faction level before it sends
 * "sLearnFactionSkill". The static count is shared by every cell and counts updateData calls, so
 * that the last one selects its cell.
 */
using UnityEngine;
using AssemblyCSharp;

public class FactionSkillItemVO{
	public string id = "";
	public string name;
	public int moneyType = 0;
	public int price = 0;
	public int donateCost;
	public int factionLv;
	public string desc;
	public int lv;
	public string currDesc;
	public FactionSkillItemVO(){
		
	}
}
public class FactionSkillListItem : DragListCell
{
	private UIAtlasSimpleBg itemImage;
	private UILabel itemNameText;
	private UILabel materialText;
	private Button learnBtn;
	private ToolVO toolData;
	
	private FactionSkillItemVO itemData;
	
	private groupSprite bg;
	
	private UISprite geBg;

	private bool isTopLv = false;

	private bool _isUpgrageData = false;
	public bool  is_first = true;
	protected override void createChildren(){
		onClick = onAllClick;
		// bg is built only while it is null; clean sets it back to null so it is rebuilt.
		if (bg == null) {
			bg = UICreate.creategroupSprite (gameObject,"defaultBoard4",85,-35,290,140,1,2,32,25,null);				
			bg.depth = NGUITools.CalculateNextDepth(gameObject);
		}
		
		geBg = UICreate.createUISprite(gameObject,"single_grid",4,-35,null,null);
		geBg.depth = NGUITools.CalculateNextDepth(gameObject);
		geBg.SetDimensions( 85,85);
		
		itemImage = UICreate.createUIAtlasSimpleBg(gameObject,"",337,0,75,75,0);
		itemImage.setLocation (4, -35, 0);
		itemImage.setDepth (NGUITools.CalculateNextDepth (gameObject));
		
		itemNameText=UICreate.createLabel(gameObject,"",60,-8,100,30,20);
		itemNameText.name = "itemNameText";
		itemNameText.color= new Color(0x53/(float)0xFF,0x2C/(float)0xFF,0x4D/(float)0xFF);
		itemNameText.transform.localScale = new Vector3 (1, 1, 1);
		itemNameText.depth = NGUITools.CalculateNextDepth (gameObject);
		itemNameText.effectStyle = UILabel.Effect.None;
		
		
		materialText=UICreate.createLabel(gameObject,"",60,-30,100,30,20);
		materialText.name = "materialText";
		materialText.multiLine = true;
		materialText.lineWidth =  140;
		materialText.transform.localScale = new Vector3 (1, 1, 1);
		materialText.overflowMethod = UILabel.Overflow.ShrinkContent;
		materialText.SetDimensions(140,42);
		materialText.depth = NGUITools.CalculateNextDepth (gameObject);
		materialText.transform.localPosition= new Vector3 (60,-30,0);
		materialText.effectStyle = UILabel.Effect.None;
		
		materialText.color= new Color(0x53/(float)0xFF,0x2C/(float)0xFF,0x4D/(float)0xFF);
		
		learnBtn = UICreate.createButton(gameObject,"button",0,0,125,54,22);
		
		learnBtn.setText (LanUtil.getValue(100659));
		learnBtn.name = "learnBtn";
		learnBtn.setLocation (94, -69, -10);
		learnBtn.setSize( 76,43);
		learnBtn.onClick = onLearnClick;
		learnBtn.setDepth(NGUITools.CalculateNextDepth (gameObject));
		learnBtn.effectStyle(UILabel.Effect.None,new Color(0x60/(float)0xFF,0x24/(float)0xFF,0x00/(float)0xFF,0xFF/(float)0xFF));
		learnBtn.FontSize = 20;
		
		
		base.createChildren ();
		
	}
	
	
	protected override void setData(object v){		
		itemData = v as FactionSkillItemVO;
		// When updateData passes isUpgrageData true, redrawing skips this notification.
		if(!_isUpgrageData)AppFacade.getInstance().SendNotification ("initFactionSkillItem",(itemData as FactionSkillItemVO).id);
		itemImage.Url = UrlManager.ModuleAtlasPath ("faction", "skill"+itemData.id, "uiatlas");
		
		// itemData.lv holds the displayed level plus one, so the name shows lv-1. For example,
		// with factionMaxLv 5 the cap is 10, so lv 11 shows level 10 and text key 10 in place of
		// the costs.
		if(itemData.lv > System.Convert.ToInt32(FactionUtil.config["factionMaxLv"]) * 2){
			itemNameText.text=itemData.name+" "+(itemData.lv-1)+LanUtil.getValue(100660);
			
			materialText.text= LanUtil.getValue(10);
		}else{
			itemNameText.text=itemData.name+" "+(itemData.lv-1)+LanUtil.getValue(100660);
			
			
			materialText.text="";
			// A negative moneyType means there is no money cost, and only the donation line is
			// shown.
			if(itemData.moneyType>=0)materialText.text+=LanUtil.getValue(100661)+MoneyConfig.MONEY_TYPE_ARR[itemData.moneyType]+":"+itemData.price;
			materialText.text+=LanUtil.getValue(100662)+itemData.donateCost;
		}
		
	}
	
	private void onAllClick(GameObject go){
		FriendUtil.showLightBg(gameObject,true,0,301,86,150,-36,NGUITools.CalculateNextDepth(gameObject));
		AppFacade.getInstance().SendNotification ("clickFactionSkill",itemData);
	}
	
	public void updateData(int lv,bool isSetData = true,bool isUpgrageData = false){
		_isUpgrageData = isUpgrageData;

		// For example, lv 3 stores 4 and reads config "<id>.4". Any lv at or above factionMaxLv*2
		// stores the cap plus one and sets isTopLv, which is never cleared.
		if(lv >= System.Convert.ToInt32(FactionUtil.config["factionMaxLv"]) * 2){
			isTopLv = true;
			itemData.lv = System.Convert.ToInt32(FactionUtil.config["factionMaxLv"]) * 2 + 1;
		}else{
			itemData.lv = lv+1;
		}
		System.Collections.Generic.Dictionary<string, object> obj = null;

        // If the lookup throws, the method returns with itemData.lv already changed and the other
        // fields left as they were.
        try
        {
		if(isTopLv){
	
			 // At the top level the row for lv-1 (the cap) is read, because no row exists above
			 // it.
			 obj = JsonUtil.getMiniObject(FactionUtil.skillConfig,(itemData.id).ToString()+"."+(itemData.lv-1).ToString()) as System.Collections.Generic.Dictionary<string, object>;
		}else{
			 obj = JsonUtil.getMiniObject(FactionUtil.skillConfig,(itemData.id).ToString()+"."+(itemData.lv).ToString()) as System.Collections.Generic.Dictionary<string, object>;
		}
        }
        catch (System.Exception)
        {
            return;
        }
		System.Collections.Generic.List<object> priceList = obj["price"] as System.Collections.Generic.List<object>;
		// "price" is [moneyType, amount]. Convert.ToInt16 throws for values outside -32768..32767.
		itemData.moneyType = System.Convert.ToInt16(priceList[0]);
		itemData.price = System.Convert.ToInt16(priceList[1]) ;
		
		itemData.donateCost =  System.Convert.ToInt16(obj["donateCost"]);
		itemData.factionLv =  System.Convert.ToInt16(obj["factionLv"]);
		
		itemData.desc = obj["desc"].ToString();
		
		// currDesc comes from the current level's row (lv-1), which is read only when that level
		// is at least 1.
		if(itemData.lv >1){
			itemData.currDesc = (JsonUtil.getMiniObject(FactionUtil.skillConfig,(itemData.id).ToString()+"."+(itemData.lv-1).ToString())as System.Collections.Generic.Dictionary<string, object>)["currentDesc"].ToString();
		}
		if(isSetData)setData(itemData);

		// The cell named "cell000" highlights and selects itself each time it is updated.
		if (gameObject.name == "cell000" ) {
			FriendUtil.showLightBg(gameObject,true,0,301,86,150,-36,NGUITools.CalculateNextDepth(gameObject));
			AppFacade.getInstance().SendNotification ("clickFactionSkill",itemData);
		}
		count++;
		
		// For example, with a window length of 4 the fourth call makes count 4, and 5 > 4 selects
		// this cell; clean resets count to 0.
		if(count+1 > FactionSkillWindow.getInstance().length){
			onAllClick(null);
		}
	}
	
	
	public bool isThisId(string id){
		if (itemData == null )return false;
		
		return itemData.id == id;
		
	}
	
	
	private void onLearnClick(GameObject go)
	{
		
		// A skill past the cap cannot be learned and shows an alert.
		if(itemData.lv > System.Convert.ToInt32(FactionUtil.config["factionMaxLv"]) * 2){
			OperateAlert.getInstance().show(LanUtil.getValue(LanUtil.getValue(10)));
			return;
		}
		
		// The checks run in order (money if a money type is set, then donation, then faction
		// level); the first one that fails shows its alert and stops the learn.
		if(itemData.moneyType >= 0 ){
			if(!MoneyConfig.isEnoughMoney(itemData.price,itemData.moneyType)){
				OperateAlert.getInstance().show(LanUtil.getValue(100656));
				return;
			}
		}
		
		if(FactionUtil.currentDonate<itemData.donateCost){
			OperateAlert.getInstance().show(LanUtil.getValue(100663));
			return;
		}
		
		if(PlayerData.getInstance().data.factionVo.lvl < itemData.factionLv){
			OperateAlert.getInstance().show(LanUtil.getValue(100664));
			return;
		}
		// After the request is sent, the cell is also highlighted and selected, just as a plain
		// click would.
		AppFacade.getInstance().SendNotification ("sLearnFactionSkill",itemData.id);
		
		FriendUtil.showLightBg(gameObject,true,0,301,86,150,-36,NGUITools.CalculateNextDepth(gameObject));
		AppFacade.getInstance().SendNotification ("clickFactionSkill",itemData);
	}
	
	public override void clean(){
		
		if(bg != null ){
			bg = null;
		}
		
		if(itemImage!=null){
			itemImage.Clean();
			itemImage = null;
		}
		
		itemNameText = null;
		materialText = null;
		learnBtn = null;
		count = 0;
	}
	public static int count = 0;
}
