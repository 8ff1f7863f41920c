/*
 * Builds and fills a shop detail panel for a fashion item. initComponet creates the labels, icon,
 * separators, background board and corner ornaments once. setDatas then writes the item's text and
 * lays the pieces out from top to bottom. If setDatas runs before the widgets exist, it parks its
 * arguments in tempData and flawin, and initComponet replays the call when it finishes. Layout
 * moves containMAXHeight, a negative y cursor, down by each section's printed height. Its absolute
 * value becomes the window's background height and getHeight's result, and loadModelByID adds a
 * rotating 3D preview of the clothing or weapon.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class FashionItem : BasePanel
{
	/// <summary>
	/// Running y cursor for the layout, which becomes more negative as setDatas places each section
	/// lower down; the panel's height is its absolute value.
	/// </summary>
	public int containMAXHeight = -143;
	/// <summary>
	/// Set only at the end of initComponet; setDatas reads it to decide whether to lay out now or
	/// wait for the widgets.
	/// </summary>
	public bool isCreate = false;
	
	private int thisID;
	/// <summary>
	/// Item parked by setDatas while the widgets are not built yet; cleared as soon as layout
	/// begins.
	/// </summary>
	private ToolVO tempData = null;
	/// <summary>
	/// Tells initComponet to replay setDatas with the parked tempData and flawin.
	/// </summary>
	private bool isWaiting = false;
	private UILabel itemNameText;
	private UILabel itemLvlText;
	private UILabel itemBindText;
	private UILabel itemDesText;
	private UILabel itemPriceText;
	private UILabel itemlistDes;
	private UILabel itemProText;
	private ToolImage itemImage;
	private UISprite titleBg;
	private UISprite bg;
	private UISprite moneySprite;
	private GameObject go;
	private GameObject petModel;
	private List<object> giftList;
	private UISprite separatorSprite1;
	private UISprite separatorSprite2;
	private UISprite separatorSprite3;
	/// <summary>
	/// Cursor value captured after the property block and its reserved gap; loadModelByID places
	/// the 3D preview relative to it.
	/// </summary>
	private int tempHeight = 0;
	private UISprite flowBoard1;
	private UISprite flowBoard2;
	private UISprite flowBoard3;
	private UISprite flowBoard4;
	private UISprite flowBoard5;

	/// <summary>
	/// Window whose background setDatas resizes; it is held only for one setDatas call, or until
	/// the deferred replay, and set to null at the end.
	/// </summary>
	private ItemDetailWindow flawin;
	
	// Use this for initialization
	void Start () {
		initComponet();
	}
	
	/// <summary>
	/// Creates every widget as a child of this object. Widgets whose y depends on text length are
	/// left at zero here and positioned by setDatas.
	/// </summary>
	public void initComponet(){
		itemNameText = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		itemNameText.name = "itemNameText";
		itemNameText.alignment = NGUIText.Alignment.Center;
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.transform.localPosition = new Vector3(176f, -30f, 0);
		
		itemLvlText = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		itemLvlText.name = "itemLvlText";
		itemLvlText.pivot = UIWidget.Pivot.TopLeft;
		itemLvlText.transform.localPosition = new Vector3(111f, -58f, 0);
		itemLvlText.spacingY = 4;
		itemLvlText.effectStyle = UILabel.Effect.Outline;
		itemLvlText.effectColor = new Color(147f / 255f, 45f / 255f, 205f / 255f);
		
		itemBindText = UICreate.createNormalLabel(gameObject,"",111,-95,100,30,20);
		itemBindText.name = "itemBindText";
		
		itemDesText = UICreate.createNormalLabel(gameObject,"",0,0,100,30,20);
		itemDesText.name = "itemDesText";
		itemDesText.pivot = UIWidget.Pivot.TopLeft;
		itemDesText.transform.localPosition = new Vector3(30f, -143f, 0);
		itemDesText.SetDimensions(300,100);
		itemDesText.spacingY = 4;
		itemDesText.overflowMethod = UILabel.Overflow.ClampContent;
		
		itemProText = UICreate.createNormalLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemProText.name = "itemProText";
		itemProText.pivot = UIWidget.Pivot.TopLeft;
		itemProText.SetDimensions (300, 100);
		itemProText.spacingY = 4;
		itemProText.overflowMethod = UILabel.Overflow.ClampContent;
		
		itemlistDes = UICreate.createNormalLabel(gameObject,LanUtil.getValue(105500),0,0,100,30,20);
		itemlistDes.pivot = UIWidget.Pivot.TopLeft;
		itemlistDes.name = "itemlistDes";
		itemlistDes.transform.localPosition = new Vector3(22f, -111.8f, 0);
		itemlistDes.SetDimensions(180,100);
		itemlistDes.spacingY = 7;
		itemlistDes.overflowMethod = UILabel.Overflow.ClampContent;
		
		go = UICreate.createGameObject(gameObject,0,0,0);
		itemImage = go.AddComponent<ToolImage>();
		//计算图片位置，使其居中 
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation(61f, -93f, -1f);
		go.name = "items";
		itemImage.showItemCount = false;
		itemImage.enable = false;
		itemImage.setPackImageDepth(2);
		
		itemPriceText = UICreate.createLabel(gameObject,LanUtil.getValue(105501),0,0,100,30,20);
		itemPriceText.name = "itemPriceText";
		itemPriceText.pivot = UIWidget.Pivot.TopLeft;
		itemPriceText.effectStyle = UILabel.Effect.None;
		itemPriceText.transform.localPosition = new Vector3(0, 0, 0);
		itemImage.showItemCount = false;
		
		
		// The money icon is a child of the price label, so it moves with that label; it stays
		// hidden until setDatas finds a sell price.
		moneySprite = UICreate.createMoneyIcon(itemPriceText.gameObject, 1, 0, 0, -0.01f);
		moneySprite.gameObject.SetActive(false);
		
		//装备名背景板
		titleBg = UICreate.createUISprite(gameObject, "titleBg6", 176f, -30f);
		titleBg.SetDimensions(277, 34);
		//属性背景板
		bg = UICreate.createUISprite(gameObject, "defaultBoard1", 0, 0);
		bg.pivot = UIWidget.Pivot.TopLeft;
		bg.transform.localPosition = new Vector3(14f, - 47f);
		
		//设置角落装饰
		flowBoard5 = UICreate.createUISprite(bg.gameObject, "flowerDecorate0", 0, 0);
		flowBoard5.SetDimensions(84, 46);
		flowBoard5.transform.localScale = new Vector2(-1f, -1f);
		flowBoard5.transform.localEulerAngles = new Vector3 (0, 0, 140f);
		flowBoard5.depth = bg.depth;
		
		flowBoard4 = UICreate.createUISprite(bg.gameObject, "flowerDecorate0", 0, 0);
		flowBoard4.SetDimensions(84, 46);
		flowBoard4.transform.localScale = new Vector2(-1f, 1f);
		flowBoard4.transform.localEulerAngles = new Vector3 (0, 0, -140f);
		flowBoard4.depth = bg.depth;
		
		flowBoard3 = UICreate.createUISprite(bg.gameObject, "flowerDecorate0", 0, 0);
		flowBoard3.SetDimensions(84, 46);
		flowBoard3.transform.localEulerAngles = new Vector3 (0, 0, 140f);
		flowBoard3.depth = bg.depth;
		
		flowBoard2 = UICreate.createUISprite(bg.gameObject, "flowerDecorate1", 0, 0);
		flowBoard2.SetDimensions(32, 25);
		flowBoard2.depth = bg.depth;
		
		flowBoard1 = UICreate.createUISprite(bg.gameObject, "flowerDecorate1", 0, 0);
		flowBoard1.SetDimensions(32, 25);
		flowBoard1.transform.localScale = new Vector2(-1f, -1f);
		flowBoard1.depth = bg.depth;
		
		//分割条1
		separatorSprite1 = UICreate.createUISprite(gameObject,"cutoffRule",0,0);
		separatorSprite1.transform.localPosition = new Vector3(175f,- 138f,0);
		separatorSprite1.SetDimensions(300,3);
		separatorSprite1.depth = 1;
		separatorSprite1.name = "separatorSprite1";
		//分割条2
		separatorSprite2 = UICreate.createUISprite(gameObject,"cutoffRule",0,0);
		separatorSprite2.SetDimensions(300,3);
		separatorSprite2.depth = 1;
		separatorSprite2.name = "separatorSprite2";
		//分割条3
		separatorSprite3 = UICreate.createUISprite(gameObject,"cutoffRule",0,0);
		separatorSprite3.SetDimensions(300,3);
		separatorSprite3.depth = 1;
		separatorSprite3.name = "separatorSprite3";
		isCreate = true;
		// A setDatas call that arrived before the widgets existed is replayed here with the parked
		// item and window.
		if (isWaiting) {
			isWaiting = false;
			setDatas (tempData, flawin);
		}
	}
	
	/// <summary>
	/// Fills the panel from one item and walks the cursor down through name, level, bind,
	/// description, stats, preview gap, source text and price. It finishes by resizing flawin's
	/// background and the board. A null item is ignored, and before initComponet has run the call
	/// is only recorded.
	/// </summary>
	public void setDatas(ToolVO data, ItemDetailWindow fw){
		
		if(data == null) return;
		tempData = data;
		flawin = fw;
		if(!isCreate){
			isWaiting = true;
			return;
		}
		tempData = null;
		itemNameText.text = ToolUtil.getItemNameWithColor(data);
		itemLvlText.text = LanUtil.getValue("100546") + data.use_lvl;
		// Levels above 1000 are split into quotient and remainder by 1000 for the formatted text;
		// for example, 2015 gives 2 and 15.
		if(data.use_lvl > 1000)
			itemLvlText.text = LanUtil.getValue("100546") + string.Format(LanUtil.getValue(107538), data.use_lvl / 1000,  data.use_lvl % 1000);
		itemBindText.text = ToolUtil.BIND_TYPE_ARR[data.bind];
		itemDesText.text = data.des;
		
		itemImage.Value = data;
		//设置道具属性项的位置
		float temp1 = itemDesText.printedSize.y;
		containMAXHeight -= (int)temp1;
		itemProText.transform.localPosition = new Vector3(30f, containMAXHeight, 0f);
		itemProText.text = equipDetail(data);
		float temp2 = itemProText.printedSize.y;
		// Worked example: starting at -143, a description 40 high moves the cursor to -183, where
		// the stats go. Stats 60 high then move it by 40 to -223.
		containMAXHeight -= ((int)temp2 - 20);
		
		separatorSprite3.transform.localPosition = new Vector3(175f, containMAXHeight + 0.5f, 0);
		// The 176 units below the third separator are kept for the 3D preview, which loadModelByID
		// places 50 below tempHeight.
		containMAXHeight -= 176;
		tempHeight = containMAXHeight;
		
		//设置随机获取途径描述
		loadModelByID(data);
		containMAXHeight -= 33;
		itemlistDes.text = HtmlUtil.Color(LanUtil.getValue(100584)+data.outputDes, HtmlUtil.yellow);
		itemlistDes.transform.localPosition = new Vector3(30f,containMAXHeight,0);
		itemlistDes.gameObject.AddComponent<HreflLabel>();
		float temp3 = itemlistDes.printedSize.y;
		// Moves down by the source text's height plus 10; separator2 then sits 15 above the new
		// cursor.
		containMAXHeight -= ((int)temp3+10);
		separatorSprite2.transform.localPosition = new Vector3(175f, (int)(containMAXHeight + 15), 0);
		containMAXHeight -= 20;		

		//是否出售
		if(data.sysPrice > 0){
			
			itemPriceText.text = LanUtil.getValue(105501) + "    " + data.sysPrice;
			itemPriceText.transform.localPosition = new Vector3(30f, (int)(containMAXHeight + 20), 0);
			moneySprite.spriteName = "money_" + data.sellMoneyType;
			moneySprite.MakePixelPerfect ();
		}else{
			itemPriceText.text = LanUtil.getValue(105502);
			itemPriceText.transform.localPosition = new Vector3(30f, (int)(containMAXHeight + 20), 0);
		}
		if(data.sysPrice > 0){
			temp3 = NGUIMath.CalculateRelativeWidgetBounds(itemPriceText.transform).size.x *  itemPriceText.transform.localScale.x;
			// The offset is relative to the price label, the icon's parent.
			moneySprite.transform.localPosition = new Vector3(65, -10f, 0);
			moneySprite.gameObject.SetActive(true);
		}else{
			moneySprite.gameObject.SetActive(false);
		}
		containMAXHeight -= 15;
		
		// The final cursor's absolute value sizes the window, and the board is 60 shorter; for
		// example, a cursor of -500 gives a window of 500 and a board of 320 by 440.
		flawin.setBGsize(DataUtils.absInt(containMAXHeight), -4);
		bg.SetDimensions(320, DataUtils.absInt(containMAXHeight) - 60);
		
		// Ornaments are placed from bg's new size. With a TopLeft pivot, the board spans x 0 to
		// width and y 0 to minus height. Ornaments 3 to 5 are pushed 6 units outward past their
		// corners, and the integer halves truncate odd sizes.
		flowBoard1.transform.localPosition = new Vector2(flowBoard1.width / 2, flowBoard1.height / -2);
		flowBoard2.transform.localPosition = new Vector2(bg.width - flowBoard2.width / 2, bg.height * -1 + flowBoard2.height / 2);
		flowBoard3.transform.localPosition = new Vector2(flowBoard3.width / 2 - 6, bg.height * -1 + flowBoard3.height / 2 - 6);
		flowBoard4.transform.localPosition = new Vector2(bg.width - flowBoard4.width / 2 + 6, bg.height * -1 + flowBoard4.height / 2 - 6);
		flowBoard5.transform.localPosition = new Vector2(bg.width - flowBoard5.width / 2 + 6, flowBoard5.height / -2 + 6);
		
		flawin = null;
		return;
	}
	
	private string modelName = "";
	private UsData modelData;
	Dictionary<int,EquipVO> fashionDic;
	public AssemblyCSharp.RotationPlayer avatar = null;
	private int sex = 0;
	
	Dictionary<int,int> careers = new Dictionary<int, int>(){
		{1018,1},{1019,3},{1020,2}
	};
	/// <summary>
	/// Builds a UI-only user model whose career comes from the item. It puts the item in
	/// fashionList as cloth for part 2, with an explicit null weapon entry, or as weapon for part
	/// 11. It replaces any earlier preview with a new RotationPlayer at 0.8 scale and asks it to
	/// change body.
	/// </summary>
	private void loadModelByID(ToolVO fashionVO){
		int fashionKind = System.Convert.ToInt32(fashionVO.id)/1000;
		if (fashionKind%2==0) {
			sex = 2;
		} else {
			sex = 1;
		}
		
		fashionDic = new Dictionary<int, EquipVO>();
		
		modelData = new UsData();
		modelData.career = ToolUtil.getEquipCareer(fashionVO.id);
		modelData.category = "roles";
		modelData.srcCid = AnUtil.getUserCId(modelData.career, modelData.gender);
		modelData.nickname = "";
		modelData.hp = 1;
		modelData.kind = AnKind.USER;
		modelData.IsUI = true;
		modelData.px = 100;
		modelData.py = 300;
		
		fashionDic = new Dictionary<int, EquipVO>();
		if (ToolUtil.getEquipsPart(fashionVO.id) == 2) {
			fashionDic[ToolUtil.PART_CLOTH] = fashionVO as EquipVO;
			fashionDic[ToolUtil.PART_WEAPON] = null ;
			modelData.fashionList = fashionDic;
		} else if (ToolUtil.getEquipsPart(fashionVO.id) == 11) {
			fashionDic[ToolUtil.PART_WEAPON] = fashionVO as EquipVO;
			modelData.fashionList = fashionDic;
		}
		
		// The earlier preview is destroyed only when its avatar GameObject exists.
		if (avatar != null) {
			if (avatar.avatar != null) {
				GameObject.Destroy(avatar.avatar);
				avatar = null;
			}
		}
		if (ToolUtil.getEquipsPart(fashionVO.id) == 2) {
			avatar = new RotationPlayer(gameObject,"",modelData,null,setClothAction1);
		} else if (ToolUtil.getEquipsPart(fashionVO.id) == 11) {
			avatar = new RotationPlayer(gameObject,"",modelData,null,setWeaponAction1);
		}
		
		avatar.setLocation(166, tempHeight - 50, -150);
		avatar.setLocalScale(0.8f, 0.8f, 0.8f);
		avatar.changeBody();
	}
	
	//换装后的animation设置
	private void setClothAction1() {
	}

	private void setWeaponAction1() {
		// MonoBehaviour.Invoke finds setWeaponActionDelay by its name and calls it 0.2 seconds
		// later, so the string and the method name must stay in step.
		Invoke ("setWeaponActionDelay", 0.2f);
	}
	
	public void setWeaponActionDelay() {
	}
	
	public GameObject itemModel
	{
		get{
			return null;
		}
	}
	
	/// <summary>
	/// 装备属性
	/// </summary>
	/// <returns></returns>
	private string equipDetail(ToolVO tempVO){
		// Returns one line per positive stat, in a fixed order, as name, full-width colon and
		// value. Non-equipment items, and equipment whose stats are all zero, give an empty
		// string. For example, attack 120 and hp 500 give two lines.
		EquipVO equipDetailVO = tempVO as EquipVO;
		string temp = "";
		
		if (equipDetailVO == null) {
			return "";
		}
		
		if(equipDetailVO.attack > 0)
			temp += IntensifyUtil.switchProStringToName("attack") + "：" + equipDetailVO.attack + "\n";
		
		if(equipDetailVO.defence > 0)
			temp += IntensifyUtil.switchProStringToName("defence") + "：" + equipDetailVO.defence + "\n";
		
		if(equipDetailVO.hp > 0)
			temp += IntensifyUtil.switchProStringToName("health") + "：" + equipDetailVO.hp + "\n";
		
		if(equipDetailVO.hit > 0)
			temp += IntensifyUtil.switchProStringToName("hit") + "：" + equipDetailVO.hit + "\n";
		
		if(equipDetailVO.dodge > 0)
			temp += IntensifyUtil.switchProStringToName("dodge") + "：" + equipDetailVO.dodge + "\n";
		
		if(equipDetailVO.crit > 0)
			temp += IntensifyUtil.switchProStringToName("crit") + "：" + equipDetailVO.crit + "\n";
		
		if(equipDetailVO.toughness > 0)
			temp += IntensifyUtil.switchProStringToName("toughness") + "：" + equipDetailVO.toughness + "\n";
		
		return temp;
	}
	
	/// <summary>
	/// Meaningful only after setDatas has moved the cursor; before that it returns the starting
	/// offset.
	/// </summary>
	public override int getHeight(){
		return DataUtils.absInt(containMAXHeight);
	}
	
	/// <summary>
	/// Resets the cursor and drops references before destroying the panel's GameObject. Unity's
	/// Destroy takes effect at the end of the frame, so the preview teardown below still runs.
	/// </summary>
	public void dispose() {
		
		CancelInvoke("setWeaponAction1");
		containMAXHeight = -110;
		tempData = null;
		petModel = null;
		giftList = null;
		GameObject.Destroy(gameObject);
		if (avatar != null) {
			avatar.destroy();
			avatar = null ;
		}
	}
}
