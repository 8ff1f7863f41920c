/*
 * Builds a panel that shows one fashion or weapon item from a flaunt message: its name, level,
 * description, stats, a rotating 3D preview and a price line. Start calls initComponet, which
 * creates every widget. If setDatas arrives before that, it only stores its arguments, and
 * initComponet replays the call once the widgets exist. setDatas decodes a Proto10003, looks the
 * item up through MoreUtil.equip and fills the labels. It then walks containMAXHeight downward to
 * stack each section, and the final value sizes both the owning FlauntWindow and the background
 * board.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class FlauntFashion : BasePanel
{


	/// <summary>
	/// Set at the end of initComponet; setDatas does no layout until this is true.
	/// </summary>
	public bool isCreate = false;
	/// <summary>
	/// True while a setDatas call is pending because the widgets were not yet built.
	/// </summary>
	private bool isWaiting = false;

	private UILabel itemNameText;
	private UILabel itemLvlText;
	private UILabel itemDesText;
	private UILabel itemBindText;
	private UILabel itemPriceText;
	private UILabel itemProText;
	private UILabel itemlistDes;
	private ToolImage itemImage;
	private ToolImage tempitemImage;

	private UISprite titleBg;
	private UISprite bg;
	private UISprite moneySprite;
	private UISprite separatorSprite1,separatorSprite2,separatorSprite3;
	private UISprite flowBoard1,flowBoard2,flowBoard3,flowBoard4,flowBoard5;
	/// <summary>
	/// Running y offset, negative going down, starting below the header; setDatas subtracts each
	/// section's height from it, and its absolute value becomes the panel height.
	/// </summary>
	public int containMAXHeight = -143;

 
	private int thisID;
	private FlauntVO thisvo = null;
	private GameObject go;
	private GameObject petModel = null;
	private List<object> giftList;
	
	/// <summary>
	/// Y offset captured just before the model section and used to place the 3D avatar.
	/// </summary>
	private int tempHeight = 0;
	/// <summary>
	/// Window that receives the final height; it is held only for the length of one layout pass.
	/// </summary>
	private FlauntWindow flawin;

	void Start()
	{
		initComponet();
	}
	
	private string modelName = "";
	public RotationPlayer avatar = null;
	private UsData modelData;
	private Dictionary<int,EquipVO> fashionDic;
	private int sex = 0;
	/// <summary>
	/// Maps mall type ids to a career value; loadModelByID takes the value whose key appears in the
	/// item's mall type list.
	/// </summary>
	private Dictionary<int,int> careers = new Dictionary<int,int>(){{1018,1},{1019,3},{1020,2}};
	/// <summary>
	/// Creates all labels, sprites, the item icon and the separators, with fixed positions for the
	/// top part only. The lower parts are positioned in setDatas once text heights are known, and a
	/// pending setDatas call is replayed at the end.
	/// </summary>
	public void initComponet()
	{
		itemNameText = UICreate.createLabel(gameObject, "",0,0,100,30,20);
		itemNameText.name = "itemNameText";
		itemNameText.alignment = NGUIText.Alignment.Center;
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.transform.localPosition = new Vector3(176f,-26f,0f);
		
		itemLvlText = UICreate.createLabel(gameObject, "",0,0,100,30,20);
		itemLvlText.name = "itemLvlText";
		itemLvlText.pivot = UIWidget.Pivot.TopLeft;
		itemLvlText.transform.localPosition = new Vector3(111f,-58f,0f);
		
		itemLvlText.spacingY = 4;
		itemLvlText.effectStyle = UILabel.Effect.Outline;//outline
		itemLvlText.effectColor = new Color(147f/255f,45f/255f,205f/255f);
		
		itemBindText = UICreate.createNormalLabel(gameObject, "",111,-95,100,30,20);
		itemBindText.name = "itemBindText";
		
		itemDesText = UICreate.createNormalLabel(gameObject, "",0,0,100,30,20);
		itemDesText.name = "itemDesText";
		itemDesText.pivot = UIWidget.Pivot.TopLeft;
		itemDesText.transform.localPosition = new Vector3(30f,-143f,0f);
		itemDesText.SetDimensions(300,100);
		itemDesText.spacingY = 4;
		itemDesText.overflowMethod = UILabel.Overflow.ClampContent;
		
		itemProText = UICreate.createNormalLabel(gameObject, "",0,0,100,30,20);
		itemProText.name = "itemProText";

		itemProText.pivot = UIWidget.Pivot.TopLeft;
		itemProText.SetDimensions(300,100);
		itemProText.spacingY = 4;
		itemProText.overflowMethod = UILabel.Overflow.ClampContent;
				
		itemlistDes = UICreate.createNormalLabel(gameObject, LanUtil.getValue(105500),0,0,100,30,20);
		itemlistDes.pivot = UIWidget.Pivot.TopLeft;
		itemlistDes.name = "itemlistDes";
		itemlistDes.transform.localPosition = new Vector3(22f,-111.8f,0f);
		itemlistDes.SetDimensions(180,100);
		itemlistDes.spacingY = 7;
		itemlistDes.overflowMethod = UILabel.Overflow.ClampContent;
		
		titleBg = UICreate.createUISprite(gameObject, "titleBg6", 176f, -26f, null);
		titleBg.SetDimensions(277,33);
		

		bg = UICreate.createUISprite(gameObject, "defaultBoard1", 0f, 0f, null);
		bg.pivot = UIWidget.Pivot.TopLeft;
		bg.transform.localPosition = new Vector3(14f,-47f,0f);

		// One decoration sprite is mirrored and rotated in different ways to make each corner
		// piece. All five are children of the board and are only positioned in setDatas, after the
		// board is resized.
		flowBoard5 = UICreate.createUISprite(bg.gameObject, "flowerDecorate0", 0f, 0f, null);
		flowBoard5.SetDimensions(84,46);
		flowBoard5.transform.localScale = new Vector2(-1f,-1f);
		flowBoard5.transform.localEulerAngles = new Vector3(0f,0f,140f);
		flowBoard5.depth = bg.depth;
		flowBoard4 = UICreate.createUISprite(bg.gameObject, "flowerDecorate0", 0f, 0f, null);
		flowBoard4.SetDimensions(84,46);
		flowBoard4.transform.localScale = new Vector2(-1f,1f);
		flowBoard4.transform.localEulerAngles = new Vector3(0f,0f,-140f);
		flowBoard4.depth = bg.depth;
		flowBoard3 = UICreate.createUISprite(bg.gameObject, "flowerDecorate0", 0f, 0f, null);
		flowBoard3.SetDimensions(84,46);
		flowBoard3.transform.localEulerAngles = new Vector3(0f,0f,140f);
		flowBoard3.depth = bg.depth;
		flowBoard2 = UICreate.createUISprite(bg.gameObject, "flowerDecorate1", 0f, 0f, null);
		flowBoard2.SetDimensions(32,25);
		flowBoard2.depth = bg.depth;
		flowBoard1 = UICreate.createUISprite(bg.gameObject, "flowerDecorate1", 0f, 0f, null);
		flowBoard1.SetDimensions(32,25);
		flowBoard1.transform.localScale = new Vector2(-1f,-1f);
		flowBoard1.depth = bg.depth;
		
		go = UICreate.createGameObject(gameObject, 0, 0, 0);
		itemImage = go.AddComponent<ToolImage>();
		itemImage.setSize(PackUtil.packBgWidth, PackUtil.packBgWidth);
		itemImage.setLocation(61, -93f, -1f);
		go.name = "items";

		itemImage.showItemCount = false;
		itemImage.enable = false;
		itemImage.setPackImageDepth(2);

		// The grid frame is placed at the icon's local position, so setLocation on the icon has to
		// run before this.
		UICreate.createImageGrid(gameObject, itemImage.transform.localPosition.x, itemImage.transform.localPosition.y);

		itemPriceText = UICreate.createLabel(gameObject, LanUtil.getValue(105501),0,0,100,30,20);
		itemPriceText.name = "itemPriceText";
		itemPriceText.pivot = UIWidget.Pivot.TopLeft;
		itemPriceText.transform.localPosition = new Vector3(0f,0f,0f);

		itemImage.showItemCount = false;
		
		// The money icon is a child of the price label, so it moves whenever the label is
		// repositioned.
		moneySprite = UICreate.createMoneyIcon(itemPriceText.gameObject, 1, 0f, 0f, -0.01f);

		separatorSprite1 = UICreate.createUISprite(gameObject, "cutoffRule", 0f,0f,null);
		separatorSprite1.transform.localPosition = new Vector3(175f, -138f,0f);
		separatorSprite1.transform.localScale = new Vector3(1f,1f,1f);
		separatorSprite1.name = "separatorSprite1";
		separatorSprite2 = UICreate.createUISprite(gameObject, "cutoffRule", 0f, 0f, null);
		separatorSprite2.name = "separatorSprite2";
		separatorSprite2.transform.localScale = new Vector3(1f,1f,1f);
		
		separatorSprite3 = UICreate.createUISprite(gameObject, "cutoffRule", 0f, 0f, null);
		separatorSprite3.transform.localScale = new Vector3(1f,1f,1f);
		separatorSprite3.name = "separatorSprite3";

		separatorSprite1.SetDimensions(300,2);
		separatorSprite2.SetDimensions(300,2);
		separatorSprite3.SetDimensions(300,2);
	
		
		
		
		isCreate = true;
		
		// Replays a setDatas call that came in before the widgets existed, using the stored
		// message and window.
		if(isWaiting)
		{
			isWaiting = false;
			setDatas(thisvo, flawin);
		}
	}



	/// <summary>
	/// Returns at once for anything that is not a FlauntVO. Both arguments are stored before the
	/// isCreate check so a deferred call can be replayed with the same values.
	/// </summary>
	public void setDatas(object data, FlauntWindow fw)
	{

		FlauntVO vo = data as FlauntVO;
		if(vo == null) return;
		
		thisvo = vo;

		flawin = fw;

		if(!isCreate)
		{
			isWaiting = true;
			return;
		}

		// The message payload is decoded as a Proto10003, which supplies the item id and the bind
		// status.
		Proto10003 proVO = MsgUtil.unSerialize(vo.msg,typeof(Proto10003)) as Proto10003;

		ToolVO tempVO = new ToolVO();
		 
		// The ToolVO allocated above is replaced by the item looked up from the id string. The
		// bind status is then taken from the message, not from the item table.
		tempVO = MoreUtil.equip(proVO.item_id+"");
		tempVO.bind = proVO.bind_status;

		itemNameText.text = ToolUtil.getEquipItemName(tempVO as EquipVO);
		
		itemLvlText.text = LanUtil.getValue("100546") + tempVO.use_lvl;

		itemDesText.text = tempVO.des;


		
		// bind is used directly as an index into BIND_TYPE_ARR.
		itemBindText.text = ToolUtil.BIND_TYPE_ARR[tempVO.bind];
		
	
		if(tempVO.sysPrice > 0){
			itemPriceText.text = LanUtil.getValue(105501) + tempVO.sysPrice;
			moneySprite.spriteName = "money_"+tempVO.sellMoneyType;
			moneySprite.gameObject.SetActive(true);
			moneySprite.MakePixelPerfect();
		}else{
			itemPriceText.text = LanUtil.getValue(105502);
			moneySprite.gameObject.SetActive(false);
		}
		itemImage.Value = tempVO;
		
		

		//first height for text
		containMAXHeight -= (int)itemDesText.printedSize.y;

		// The stats label starts right under the description, whose printed height was just
		// subtracted. For example, a start value of -143 and a 60-pixel description put the stats
		// at y = -203.
		itemProText.transform.localPosition = new Vector3(30f, containMAXHeight ,0 );
		itemProText.text = equipDetail(tempVO);

		// Subtracts the stats height less 20, so a block of 80 pixels moves -203 to -143 - 60 - 60
		// = -263, where the third separator is placed.
		containMAXHeight -= (int)itemProText.printedSize.y - 20;
		
		separatorSprite3.transform.localPosition = new Vector3(175f, containMAXHeight ,0 );
		
		

		containMAXHeight -= 176;//star line
		
		// The avatar is placed relative to this value, so it must be captured after the 176-pixel
		// reservation and before loadModelByID runs.
		tempHeight = containMAXHeight;

		loadModelByID(tempVO);
		
		containMAXHeight -= 70;//model height

		
		// The source text is prefixed with a localized caption and coloured yellow before its
		// printed height is measured.
		itemlistDes.text = HtmlUtil.Color((LanUtil.getValue(100584) + tempVO.outputDes), HtmlUtil.yellow);
		itemlistDes.transform.localPosition = new Vector3(22f, containMAXHeight ,0 );
		itemlistDes.gameObject.AddComponent<HreflLabel>();
		// The extra 10 pixels leave a gap before the second separator.
		containMAXHeight -= (int)itemlistDes.printedSize.y + 10;
		separatorSprite2.transform.localPosition = new Vector3(175f,containMAXHeight+0.5f,0f );
		

		containMAXHeight -= 10;//second line
		
		itemPriceText.transform.localPosition = new Vector3(205f, containMAXHeight-6f ,0f);
		moneySprite.transform.localPosition = new Vector3(65f,-10,0);
		

		containMAXHeight -= 20;//bind&column
		
		// The price text and its position are set again here, replacing the values from earlier in
		// the method. With a price, the amount follows the caption after four spaces, and the
		// money icon stays at x 65 inside the label. Without a price, the free-text entry is shown
		// at the same spot.
		if(tempVO.sysPrice > 0){
			itemPriceText.text = LanUtil.getValue(105501) + "    " +tempVO.sysPrice;
			itemPriceText.transform.localPosition = new Vector3(30f, containMAXHeight+20 ,0);
			moneySprite.spriteName = "money_" + tempVO.sellMoneyType;
			moneySprite.MakePixelPerfect();
		}else{
			itemPriceText.text = LanUtil.getValue(105502);
			itemPriceText.transform.localPosition = new Vector3(30f, containMAXHeight+20 ,0);
		}

		// The window gets the absolute total, and the board is 322 wide and 50 shorter. For
		// example, a total of -560 gives a 560 background and a 322 x 510 board.
		flawin.setBGsize(DataUtils.absInt(containMAXHeight));
		
		bg.SetDimensions(322, DataUtils.absInt(containMAXHeight)-50);
	

		// The corner decorations are placed from the board's new size. Because the board's pivot
		// is top left, -bg.height is its bottom edge, and the 6-pixel offsets push the three
		// larger pieces slightly past the edges.
		flowBoard1.transform.localPosition = new Vector2(flowBoard1.width / 2, flowBoard1.height/ -2);
		flowBoard2.transform.localPosition = new Vector2(bg.width - flowBoard2.width / 2, bg.height * -1 + flowBoard2.height / 2);
		flowBoard3.transform.localPosition = new Vector2(flowBoard3.width / 2 - 6, bg.height * -1 + flowBoard3.height / 2 - 6);
		flowBoard4.transform.localPosition = new Vector2(bg.width - flowBoard4.width / 2 + 6, bg.height * -1 + flowBoard4.height / 2 - 6);
		flowBoard5.transform.localPosition = new Vector2(bg.width - flowBoard5.width / 2 + 6, flowBoard5.height / -2 + 6);


		
		
		// The window reference is dropped once the height has been reported.
		flawin = null;
	}
	
	/// <summary>
	/// Returns one "name：value" line for each of the seven stats that is positive, in a fixed
	/// order, skipping zero or negative ones. A non-EquipVO gives an empty string. For example,
	/// attack 120 and hp 500 yield two lines, each ending in a newline.
	/// </summary>
	public string equipDetail(ToolVO tempVO)
	{
		EquipVO equipVO =  tempVO as EquipVO; 
		string teseStr = "";
		
		if(equipVO == null) return "";

		if(equipVO.attack >0)
			teseStr = teseStr + IntensifyUtil.switchProStringToName("attack")+"："+ equipVO.attack +"\n";
		
		if(equipVO.defence >0)
			teseStr = teseStr +IntensifyUtil.switchProStringToName("defence")+"："+ equipVO.defence +"\n";
		
		if(equipVO.hp > 0)
			teseStr = teseStr +IntensifyUtil.switchProStringToName("health")+"："+ equipVO.hp +"\n";
		
		if(equipVO.hit >0)
			teseStr = teseStr + IntensifyUtil.switchProStringToName("hit")+ "："+ equipVO.hit +"\n";
		
		if(equipVO.dodge > 0)
			teseStr = teseStr +IntensifyUtil.switchProStringToName("dodge")+"："+ equipVO.dodge +"\n";
		
		if(equipVO.crit >0)
			teseStr = teseStr +IntensifyUtil.switchProStringToName("crit")+ "："+ equipVO.crit +"\n";
		
		if(equipVO.toughness > 0)
			teseStr = teseStr +IntensifyUtil.switchProStringToName("toughness") +"："+ equipVO.toughness +"\n";
		
		return teseStr;
	}
	
	
	/// <summary>
	/// Builds a UI-only character description wearing the item and creates a RotationPlayer preview
	/// for it. Gender comes from the thousands part of the id: 20512 / 1000 = 20 is even, giving
	/// sex 2, while 21005 gives 21, which is odd, giving sex 1.
	/// </summary>
	private void loadModelByID(ToolVO fashionVO)
	{
		int gen = Convert.ToInt32(fashionVO.id) / 1000;
		
		if(gen % 2 == 0)
			sex = 2;
		else
			sex = 1;
		
		 
		fashionDic = new Dictionary<int,EquipVO>();
		modelData = new UsData();
		
		fashionDic = new Dictionary<int,EquipVO>();
		modelData = new UsData();
		
		// pt takes the career of a mall type key found in the item's type list, or the player's
		// own career when no key matches. When several keys match, the last one visited wins.
		int pt = -1;
		if(fashionVO.mallData != null)
		{
			foreach(KeyValuePair<int,int> kv in careers)
			{
				if(fashionVO.mallData.typeList.Contains(kv.Key))
					pt = kv.Value;
			}
		}
		if(pt == -1)
			pt = PlayerData.getInstance().data.career;

		// The model's career comes from the item id itself, and the user model id is derived from
		// that career and the gender above.
		modelData.career = ToolUtil.getEquipCareer(fashionVO.id);
		modelData.gender = sex;
		modelData.category = "roles";
		modelData.srcCid = AnUtil.getUserCId(modelData.career, modelData.gender);
		modelData.nickname = "";
		modelData.hp = 1;
		modelData.kind = AnKind.USER;
		modelData.IsUI = true;
		modelData.camp_id = 0;
		
		// Part 2 is worn as clothing through fashionList, with the weapon slot set to null. Any
		// other part goes into the weapon slot through equipList.
		if(ToolUtil.getEquipsPart(fashionVO.id) == 2)
		{
			fashionDic[ToolUtil.PART_CLOTH] = fashionVO as EquipVO;
			fashionDic[ToolUtil.PART_WEAPON] = null;
			modelData.fashionList = fashionDic;
			
		}else{
			
			fashionDic[ToolUtil.PART_WEAPON] = fashionVO as EquipVO;
			modelData.equipList = fashionDic;
		}
		// Any previous preview object is destroyed before a new one is created.
		if(avatar != null && avatar.avatar != null){
			GameObject.Destroy(avatar.avatar);
			avatar = null;
		}
		// A new preview is created here only for parts 2 and 11.
		if(ToolUtil.getEquipsPart(fashionVO.id) == 2)
		{
			avatar = new RotationPlayer(gameObject, "", modelData, null, null);
			
		}else if(ToolUtil.getEquipsPart(fashionVO.id) == 11)
		{
			avatar = new RotationPlayer(gameObject, "", modelData, null, null);
		}
		
		
		// The avatar is placed 50 pixels below the captured tempHeight, pushed back on z and
		// scaled to 80 percent. changeBody then applies the equipment set above.
		avatar.setLocation(166,tempHeight - 50,-150);
		avatar.setLocalScale(0.8f,0.8f,0.8f);
		
		avatar.changeBody();
		
	}

	/// <summary>
	/// Reports the height as the absolute value of the negative running offset.
	/// </summary>
	public override int getHeight()
	{
		return DataUtils.absInt(containMAXHeight);
	}

	/// <summary>
	/// Resets containMAXHeight to -110, clears the held references and destroys this panel's
	/// GameObject.
	/// </summary>
	public void dispose()
	{
		containMAXHeight = -110;
		petModel = null;
		giftList = null;
		GameObject.Destroy(gameObject);
	}
}
