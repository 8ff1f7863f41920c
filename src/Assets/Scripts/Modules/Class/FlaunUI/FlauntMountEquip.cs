/*
 * Displays a mount equipment item's details inside a FlauntWindow. initComponet builds the header,
 * icon, section labels, separators, scroll buttons and price label, and setDatas fills them from
 * the Proto10001 message carried in a FlauntVO. setDatas stacks the sections from top to bottom by
 * moving the shared containMAXHeight cursor further negative after each one. It then uses the
 * final cursor value to size the window and background and to place the corner decorations. If
 * setDatas runs before initComponet, it only stores its arguments, and initComponet replays the
 * call once the widgets exist. Content taller than defaultHeight is clipped into a draggable panel
 * that the up and down buttons spring between two offsets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using ProtoBuf;
using AssemblyCSharp;
public class FlauntMountEquip : BasePanel
{
	/// <summary>
	/// Set to true only at the end of initComponet; setDatas checks it to decide whether it can lay
	/// out now or must defer.
	/// </summary>
	public bool isCreate=false;
	/// <summary>
	/// Set by setDatas when the widgets do not exist yet; initComponet clears it and replays
	/// setDatas with the stored thisvo and flawin.
	/// </summary>
	private bool isWaiting=false;

	private UISprite bgSprite;
	private UISprite nameBg;
    private UILabel itemCareerLabel;// 职业等级要求
    private UILabel itemNameText;// 名字
    private UILabel itemPartText;// 部分
    private UILabel itemLvlText;// 等级需求
    private ToolImage itemImage;// 装备图标
    private UIPanel uiPanel;
    private BoxCollider bc;
	private UIDraggablePanel dragPanel;
    private UILabel itemGradeText;// 品阶
    private UILabel itemProText;// 基础属性
    private UILabel itemSuperProText;//极品属性
    private UILabel itemWashLabel;// 洗练属性
    private UILabel itemInlayLabel;// 镶嵌属性
    private UILabel itemPriceText;//购买价格
	private UISprite moneySprite;

    private UISprite separatorSprite2;// 分隔线
    private UISprite separatorSprite3;// 分隔线
    private UISprite separatorSprite4;// 分隔线
    private UISprite separatorSprite5;// 分隔线
    private UISprite separatorSprite6;//极品
    private UISprite flowBoard1;//边框修饰
    private UISprite flowBoard2;
    private UISprite flowBoard3;
    private UISprite flowBoard4;
    private UISprite flowBoard5;

	/// <summary>
	/// Running vertical layout cursor in local units. It starts at 0 and grows more negative as
	/// setDatas stacks sections downward, and its final absolute value becomes the window height.
	/// </summary>
	public int containMAXHeight=0;

    private void Start()
    {
        // Every widget is created here, so a setDatas call that arrives before Start is held until
        // this has run.
        initComponet();                // 初始化组件
    }

    //初始化
    public void initComponet()
    {
        // The name bar and the name label below share the centre (175, -25), so the label sits on
        // the bar.
        nameBg = UICreate.createUISprite(this.gameObject, "titleBg6", 175, -25);
        nameBg.SetDimensions(300, 30);
        nameBg.name = "nameBg";
        nameBg.depth = 0;

        // The top-left pivot at (15, -42) makes the background's local coordinates run right and
        // downward. setDatas later sizes it to the content, and the flower decorations, created as
        // its children, are placed against its width and height.
        bgSprite = UICreate.createUISprite(this.gameObject, "defaultBoard1", 0, 0);
        bgSprite.pivot = UIWidget.Pivot.TopLeft;
        bgSprite.transform.localPosition = new Vector3(15, -42);
        bgSprite.name = "bg";
        bgSprite.depth = 0;

        //边框修饰
        flowBoard5 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0, 0);
        flowBoard5.SetDimensions(84, 46);
        flowBoard5.transform.localScale = new Vector2(-1, -1);
        flowBoard5.transform.localEulerAngles = new Vector3(0, 0, 140);
        flowBoard5.depth = bgSprite.depth;
        flowBoard4 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0, 0);
        flowBoard4.SetDimensions(84, 46);
        flowBoard4.transform.localScale = new Vector2(-1, 1);
        flowBoard4.transform.localEulerAngles = new Vector3(0, 0, -140);
        flowBoard4.depth = bgSprite.depth;
        flowBoard3 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0, 0);
        flowBoard3.SetDimensions(84, 46);
        flowBoard3.transform.localEulerAngles = new Vector3(0, 0, 140);
        flowBoard3.depth = bgSprite.depth;
        flowBoard2 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate1", 0, 0);
        flowBoard2.SetDimensions(32,25);
        flowBoard2.depth = bgSprite.depth;
        flowBoard1 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate1", 0, 0);
        flowBoard1.SetDimensions(32, 25);
        flowBoard1.transform.localScale = new Vector2(-1, -1);
        flowBoard1.depth = bgSprite.depth;

        itemNameText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemNameText.alignment = NGUIText.Alignment.Center;
        itemNameText.pivot = UIWidget.Pivot.Center;
        itemNameText.transform.localPosition =new Vector3(175, -25, 0);
        itemNameText.name = "itemNameText";
        itemNameText.depth = 1;

        // go is the shared field, used here to host the item icon.
        go = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        itemImage = go.AddComponent<ToolImage>();
        go.name = "itemImage";
        itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        itemImage.setLocation(65, -90, 0);
        itemImage.setPackImageDepth(2);
        itemImage.showItemCount = false;
        itemImage.enable = false;
// 职业等级要求

        itemCareerLabel = UICreate.createNormalLabel(this.gameObject, LanUtil.getValue(110290), 0, 0, 100, 30, 20);
        itemCareerLabel.transform.localPosition = new Vector3(115, -70, 0);
        itemCareerLabel.name = "itemCareerLabel";
        itemCareerLabel.depth = 2;

        //  等级需求
        itemLvlText = UICreate.createNormalLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemLvlText.transform.localPosition = new Vector3(115, -92, 0);
        itemLvlText.name = "itemLvlText";
        itemLvlText.depth = 2;

        //  部分
        itemPartText = UICreate.createNormalLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemPartText.transform.localPosition = new Vector3(115, -114, 0);
        itemPartText.name = "itemPartText";
        itemPartText.depth = 2;

        // Every label and separator whose position depends on the item goes under this separate
        // UIPanel, which gets a fresh depth. That lets only this part be clipped and dragged when
        // the content is too tall, while the name, icon and requirement labels stay on this object
        // and never scroll.
        UIPanel p = UICreate.createGameObject(this.gameObject, 0, 0, 0).AddComponent<UIPanel>();
        p.name = "UIPanel";
        p.depth = PopupUtil.getNewDepth();
        uiPanel = p;
// 品阶

        itemGradeText = UICreate.createNormalLabel(p.gameObject, "", 0, 0, 100, 30, 20);
        itemGradeText.pivot = UIWidget.Pivot.TopLeft;
        itemGradeText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemGradeText.SetDimensions(300, 0);
        itemGradeText.spacingY = 4;
        itemGradeText.name = "itemGradeText";
// 装备属性的分隔线

        separatorSprite2 = UICreate.createUISprite(p.gameObject, "cutoffRule", 0, 0);
        separatorSprite2.SetDimensions(300, 3);
        separatorSprite2.name = "separatorSprite2";
// 基础属性

        itemProText = UICreate.createNormalLabel(p.gameObject, "", 0, 0, 100, 30, 20);
        itemProText.pivot = UIWidget.Pivot.TopLeft;
        itemProText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemProText.SetDimensions(300, 0);
        itemProText.spacingY = 4;
        itemProText.name = "itemProText";
        
        // 装备装备属性的分隔线
        separatorSprite3 = UICreate.createUISprite(p.gameObject, "cutoffRule", 0, 0);
        separatorSprite3.SetDimensions(300, 3);
        separatorSprite3.name = "separatorSprite3";
 //极品属性
        itemSuperProText = UICreate.createNormalLabel(p.gameObject, "", 0, 0, 100, 30, 20);
        itemSuperProText.pivot = UIWidget.Pivot.TopLeft;
        itemSuperProText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemSuperProText.SetDimensions(300, 0);
        itemSuperProText.spacingY = 4;
        itemSuperProText.name = "itemSuperProText";
        // Sections that depend on the item start hidden; setDatas turns on only the ones the item
        // has.
        itemSuperProText.gameObject.SetActive(false);
        
        // 装备属性的分隔线
        separatorSprite6 = UICreate.createUISprite(p.gameObject, "cutoffRule", 0, 0);
        separatorSprite6.SetDimensions(300, 3);
        separatorSprite6.name = "separatorSprite6";
        separatorSprite6.gameObject.SetActive(false);
 //洗练属性
        itemWashLabel = UICreate.createNormalLabel(p.gameObject, "", 0, 0, 100, 30, 20);
        itemWashLabel.pivot = UIWidget.Pivot.TopLeft;
        itemWashLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemWashLabel.SetDimensions(300, 0);
        itemWashLabel.spacingY = 4;
        itemWashLabel.name = "itemWashLabel";
        itemWashLabel.gameObject.SetActive(false);

        separatorSprite4 = UICreate.createUISprite(p.gameObject, "cutoffRule", 0, 0);
        separatorSprite4.SetDimensions(300, 3);
        separatorSprite4.name = "separatorSprite4";
        separatorSprite4.gameObject.SetActive(false);

        itemInlayLabel = UICreate.createNormalLabel(p.gameObject, "", 0, 0, 100, 30, 20);
        itemInlayLabel.pivot = UIWidget.Pivot.TopLeft;
        itemInlayLabel.SetDimensions(300, 0);
        itemInlayLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemInlayLabel.spacingY = 4;
        itemInlayLabel.name = "itemInlayLabel";
        itemInlayLabel.gameObject.SetActive(false);

        separatorSprite5 = UICreate.createUISprite(p.gameObject, "cutoffRule", 0, 0);
        separatorSprite5.SetDimensions(300, 3);
        separatorSprite5.name = "separatorSprite5";
        separatorSprite5.gameObject.SetActive(false);

        // Both buttons start hidden at the same spot. setDatas shows them only when the content
        // overflows and moves them under the price. OnBtnClick tells them apart by these names.
        downBtn=UICreate.createCustomInlayButton(this.gameObject, "downBtn", "down", "down", "", 945, -90, new UIEventListener.VoidDelegate(OnBtnClick));
		downBtn.setDepth (2);
		downBtn.gameObject.SetActive(false);
		downBtn.setSize (30,20);
        upBtn = UICreate.createCustomInlayButton(this.gameObject, "upBtn", "up", "up", "", 945, -90, new UIEventListener.VoidDelegate(OnBtnClick));
        upBtn.setDepth(2);
        upBtn.gameObject.SetActive(false);
        upBtn.setSize(30, 20);
        itemPriceText = UICreate.createLabel(this.gameObject,"", 0, 0, 100, 30, 20);
		itemPriceText.pivot = UIWidget.Pivot.TopLeft;
		itemPriceText.name="itemPriceText";
		// The currency icon is a child of the price label, so it moves with it; it stays hidden
		// until setDatas finds a price above zero.
		moneySprite=UICreate.createMoneyIcon(itemPriceText.gameObject,1,0,0,-0.01f,0);
		moneySprite.gameObject.SetActive(false);
		isCreate = true;
		// Replays a setDatas call that arrived before the widgets existed, using the arguments it
		// stored.
		if(isWaiting==true){
			isWaiting=false;
			this.setDatas(thisvo,flawin);
		}
    }

	/// <summary>
	/// Handles both scroll buttons by the clicked object's name.
	/// </summary>
	private void OnBtnClick(GameObject go)
	{

		if (go.name == "downBtn")
		{
			// The down button springs the clipped content panel toward a y offset of maxHeight
			// minus defaultHeight, at strength 15.
			SpringPanel.Begin(this.uiPanel.gameObject, new Vector3(0, maxHeight-defaultHeight, 0), 15f);
		}
		else
		{
			// Any other button, which here is upBtn, springs the panel back to its origin.
			SpringPanel.Begin(this.uiPanel.gameObject, Vector3.zero, 15f);
		}
	}

	/// <summary>
	/// Height of the fixed header above the scrollable sections. setDatas starts the cursor this
	/// far down, and the clip region and collider leave it out.
	/// </summary>
	int startY=138;
	/// <summary>
	/// Content whose absolute cursor value exceeds this becomes scrollable, and the cursor is then
	/// clamped to it.
	/// </summary>
	int defaultHeight=490;
	int maxHeight=0;

	/// <summary>
	/// thisvo and flawin hold the arguments of a deferred setDatas call; both are cleared once
	/// layout finishes.
	/// </summary>
	FlauntVO thisvo;
	GameObject go;
	/// <summary>
	/// Force value of the shown item, printed truncated to an int.
	/// </summary>
	double equipScore;
	CustomInlayButton downBtn;
	CustomInlayButton upBtn;
	FlauntWindow flawin;
    /// <summary>
    /// 数据源.
    /// </summary>
    /// <param name="data">Data.</param>
    public void setDatas(FlauntVO data,FlauntWindow fw)
    {
		// Null data returns without touching the widgets or the stored state.
		FlauntVO vo=data as FlauntVO;
		if(vo==null)return;
		thisvo=vo;
		flawin=fw;
		if(isCreate==false){
			isWaiting=true;
			}else{
			// The cursor moves startY below its current value; from the initial 0 that is -138.
			containMAXHeight-=startY;
			// The message is deserialized, then an item template is looked up by item_id and
			// overwritten with this copy's bind status, refine level, jewels and special jewels.
			Proto10001 proto10001 = MsgUtil.unSerialize(vo.msg, typeof(Proto10001)) as Proto10001;
			ToolVO tempVO = new ToolVO();
			tempVO = MoreUtil.equip (proto10001.item_id.ToString ());
			tempVO.bind = proto10001.bind_status;
			(tempVO as EquipVO).intensifyLevel = proto10001.refine_level;
			(tempVO as EquipVO).jewel_list = proto10001.jewel_lists;
			(tempVO as EquipVO).specialJewel = proto10001.special_jewels;

			// Wash and extra attributes must be copied into the EquipVO before the sections below
			// read washInfo and superInfo.
			SetEquipWashInfo (tempVO as EquipVO, proto10001);

			itemImage.Value = tempVO; // 图标
            itemCareerLabel.text = "[93d7fe]"+ LanUtil.getValue(110921) + "[-]";	
			// The part name comes from language key 110909 plus the part index from
			// MountEquipUtil. For example, part 3 reads key 110912.
			itemPartText.text = "[93d7fe]"+ LanUtil.getValue(100557) + "[-]"+LanUtil.getValue(110909 + MountEquipUtil.getPart (tempVO.id)); // 装备部分
            itemNameText.text = ToolUtil.getEquipItemName(tempVO as EquipVO); //名称
            itemLvlText.text = "[93d7fe]" + LanUtil.getValue("100546") + "[-]" + tempVO.use_lvl; // 等级需求
            itemGradeText.transform.localPosition = new Vector3(30, containMAXHeight, 0);
			
//追加装备评分
			int part=ToolUtil.getEquipsPart(tempVO.id);
			EquipVO ev=null;
			double firstForce=0;
			if(PlayerData.getInstance().data.equipList.TryGetValue(part,out ev)){
				firstForce=IntensifyUtil.GetForce(ev);
			}
			equipScore=IntensifyUtil.GetForce(tempVO);
			if(ev!=null){
				itemGradeText.text+="[93d7fe]"+LanUtil.getValue(105452) + "[-]" + ((int)equipScore).ToString()+"[-]";
			}else{
			    itemGradeText.text = "[93d7fe]"+LanUtil.getValue(105452) + "[-]" + ((int)equipScore).ToString()+"[-]";
			}
			//武器吉运值显示
			if(part==ToolUtil.PART_WEAPON)
			{
				// Only weapon-part items get a second grade line with the luck value from the
				// message.
				itemGradeText.text += "\n[93d7fe]"+ LanUtil.getValue(107034) + "[-]"+proto10001.luck_value;
			}
            // The cursor drops by the label's printed height plus a 3 px gap, and the first
            // separator goes there.
            containMAXHeight -= (int)itemGradeText.printedSize.y + 3;

            separatorSprite2.transform.localPosition = new Vector3(175, containMAXHeight, 0);
            containMAXHeight -= 5;
            itemProText.text = LanUtil.getValue(107029)+"\n";
            // equipDetail yields one line per positive base stat.
            itemProText.text = equipDetail(tempVO);
			itemProText.transform.localPosition = new Vector3(30, containMAXHeight, 0);
            separatorSprite3.gameObject.SetActive(true);
            // Text from equipDetail always ends in a newline. Subtracting the printed height minus
            // 20 pulls the next separator 20 px up; for example, a printed height of 84 moves the
            // cursor down by only 64.
            containMAXHeight -= (int)itemProText.printedSize.y - 20;
            separatorSprite3.transform.localPosition = new Vector3(175, containMAXHeight, 0);
            containMAXHeight -= 5;
            //加入极品属性
            if ((tempVO as EquipVO).superInfo.Count > 0  && (tempVO as EquipVO).superInfo[0].currPro != 0)
            {
                itemSuperProText.gameObject.SetActive(true);
                itemSuperProText.text = LanUtil.getValue(107030) + "\n";
                separatorSprite6.gameObject.SetActive(true);
                for (int i = 0; i < (tempVO as EquipVO).superInfo.Count; i++)
                {
                    EquipWashGroupVO group = (tempVO as EquipVO).superInfo[i];
                    itemSuperProText.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName(group.attribute_type)+":", "00ff00") + group.currPro + "（" + group.minPro + "-" + group.maxPro + "）";
                    if (i < (tempVO as EquipVO).superInfo.Count - 1)
                        itemSuperProText.text += "\n";
                }
                itemSuperProText.transform.localPosition = new Vector3(30, containMAXHeight, 0);
                containMAXHeight -= (int)itemSuperProText.printedSize.y + 5;
                separatorSprite6.transform.localPosition = new Vector3(175, containMAXHeight, 0);
                containMAXHeight -= 5;
            }

            //  洗练
			if ((tempVO as EquipVO).isWashed ()) {
				itemWashLabel.gameObject.SetActive (true);						
				itemWashLabel.transform.localPosition = new Vector3 (30, containMAXHeight, 0);
				itemWashLabel.text = LanUtil.getValue (107031) + "\n";
				for (int i = 0; i < (tempVO as EquipVO).washInfo.currWashInfo.Count; i++) {
					EquipWashGroupVO group = (tempVO as EquipVO).washInfo.currWashInfo[i];
					if (group.currPro <= 0)
						continue;
					itemWashLabel.text += HtmlUtil.Color(
						IntensifyUtil.switchProStringToName(group.attribute_type)+":" +group.currPro, ToolUtil.QuasInt [group.color]);
					// 如果到换行点就换行，否则就追加空格  洗练属性对其改成两列形式
                    if (i % 2 != 0)
                        itemWashLabel.text += "\n";
					else
						itemWashLabel.text += getSpaceByStr(group.currPro.ToString());
				}
					// With an even count the last index is odd, so the text ends in a newline and
					// 17 px is taken back. For example, 4 entries end with a newline after i=3,
					// while 3 entries end padded after i=2.
					if ((tempVO as EquipVO).washInfo.currWashInfo.Count % 2 == 0) {
						containMAXHeight -= ((int)itemWashLabel.printedSize.y - 17);
					}
					else {
						containMAXHeight -= ((int)itemWashLabel.printedSize.y);
					}

				separatorSprite4.gameObject.SetActive (true);						
				separatorSprite4.transform.localPosition = new Vector3 (175, containMAXHeight, 0);				
			}
			
            // 插槽
			if ((tempVO as EquipVO).jewel_list.Count > 0) {				
				containMAXHeight-=5;
				itemInlayLabel.gameObject.SetActive (true);
				itemInlayLabel.transform.localPosition = new Vector3 (30, containMAXHeight, 0);
				itemInlayLabel.text = LanUtil.getValue(107032) + "\n";

				for (int i = 0; i < (tempVO as EquipVO).jewel_list.Count; i++) {	
					// Each proList entry is read as a two-item list: attribute key, then value.
					ToolVO jewelVO = MoreUtil.getVoById ((tempVO as EquipVO).jewel_list [i].obj_id.ToString ());
					itemInlayLabel.text += jewelVO.name + "     ";
					for (int j = 0; j < jewelVO.proList.Count; j++) {
						List<object> tmp = jewelVO.proList[j] as List<object>;
						itemInlayLabel.text += IntensifyUtil.switchProStringToName(tmp[0].ToString()) +"："+ tmp[1];
					}
					if (i < (tempVO as EquipVO).jewel_list.Count - 1)
						itemInlayLabel.text += "\n";	
				}
				containMAXHeight -= (int)itemInlayLabel.printedSize.y;				
				separatorSprite5.gameObject.SetActive (true);						
				separatorSprite5.transform.localPosition = new Vector3 (175,containMAXHeight, 0);				
			}else if((tempVO as EquipVO).jewel_list.Count<=0&&(tempVO as EquipVO).specialJewel.Count>0){
				//需要把插槽文本描绘出来
				containMAXHeight-=5;
				itemInlayLabel.gameObject.SetActive (true);
				itemInlayLabel.transform.localPosition = new Vector3 (30, containMAXHeight, 0);
				itemInlayLabel.text = LanUtil.getValue(107032);
				containMAXHeight-= 24;
			}
//幻兽装备快速装备插槽描述
			for(int i=0;i<(tempVO as EquipVO).specialJewel.Count;i++)
			{
				if((tempVO as EquipVO).specialJewel[i].obj_id!=0)
				{
					ToolVO jewelVO = MoreUtil.getVoById ((tempVO as EquipVO).specialJewel [i].obj_id.ToString ());
					itemInlayLabel.text += "\n"+jewelVO.name + "     ";
					for (int j = 0; j < jewelVO.proList.Count; j++) {
						List<object> tmp = jewelVO.proList[j] as List<object>;
						itemInlayLabel.text += IntensifyUtil.switchProStringToName(tmp[0].ToString()) +"："+ tmp[1];
					}
					containMAXHeight-=24;
					separatorSprite5.gameObject.SetActive (true);
					separatorSprite5.transform.localPosition = new Vector3 (175,containMAXHeight, 0);
				}
			}
			// Overflow turns on scrolling: the buttons appear, the content panel is clipped, and a
			// collider plus draggable component make it draggable.
			if(DataUtils.absInt(containMAXHeight)>defaultHeight)
			{
				downBtn.gameObject.SetActive (true);
				upBtn.gameObject.SetActive (true);
				uiPanel.clipping=UIDrawCall.Clipping.TextureMask;
				bc = this.uiPanel.gameObject.AddComponent<BoxCollider>();
				// The collider spans the whole content below the header. For example, at a cursor
				// of -700 its centre y is -(700+138)/2 = -419 and its height is 700-138 = 562.
				bc.center=new Vector3(fw.w/2,-(DataUtils.absInt(containMAXHeight)+startY)/2);
				bc.size=new Vector3(fw.w,DataUtils.absInt(containMAXHeight)-startY);

				// The cursor is clamped so the clip region, the price and the window size below
				// all use the visible height rather than the full content height.
				containMAXHeight=-defaultHeight;

				// With the clamped value the clip region has centre y -(490+138)/2 = -314 and
				// height 490-138 = 352, across the window's full w.
				uiPanel.baseClipRegion=new Vector4(fw.w/2,-(DataUtils.absInt(containMAXHeight)+startY)/2,fw.w,DataUtils.absInt(containMAXHeight)-startY);
				dragPanel = this.uiPanel.gameObject.AddComponent<UIDraggablePanel>();
				// Scale Vector3.up restricts dragging to the vertical axis.
				dragPanel.scale=Vector3.up;
				dragPanel.gameObject.AddComponent<UIDragPanelContents>();

			}
			// The price sits 10 px below the last section, and the scroll buttons go 10 px lower
			// at x 270 and 305.
			containMAXHeight-=10;
            itemPriceText.transform.localPosition = new Vector3(30, containMAXHeight, 0);
			downBtn.setLocation(270,containMAXHeight-10,-10);
			upBtn.setLocation(305,containMAXHeight-10,-10);
			// A positive sysPrice shows the amount with a currency icon whose sprite name is built
			// from sellMoneyType. Otherwise a fixed language text is shown and the icon is hidden.
			if((tempVO as EquipVO).sysPrice>0)
			{
				itemPriceText.text= LanUtil.getValue(105501)+"    "+(tempVO as EquipVO).sysPrice;
				moneySprite.spriteName="money_"+(tempVO as EquipVO).sellMoneyType;
				moneySprite.transform.localPosition=new Vector3(65,-10,0);
				moneySprite.gameObject.SetActive(true);
			}else{
				itemPriceText.text=LanUtil.getValue (105502);
				moneySprite.gameObject.SetActive(false);
			}
            // A 35 px bottom margin is added; the cursor's absolute value is now the full window
            // height.
            containMAXHeight -= 35;

				// The window takes the full height. The background is 42 px shorter because it
				// starts at y -42, and 30 px narrower than the window for a 15 px margin on each
				// side.
				flawin.setBGsize(DataUtils.absInt(containMAXHeight));
				// The decorations are then placed against the background size: flowBoard1 at the
				// top-left, flowBoard3 at the bottom-left, flowBoard2 and flowBoard4 at the
				// bottom-right, and flowBoard5 at the top-right. flowBoard5 uses flowBoard4's
				// width, which is the same 84. The 6 px offsets push the large ornaments slightly
				// past the corners.
				bgSprite.SetDimensions(fw.width-30,DataUtils.absInt(containMAXHeight)-42);
			//添加边框修饰
			//修饰1
			flowBoard1.transform.localPosition = new Vector2(flowBoard1.width / 2, flowBoard1.height/-2);
			//修饰2
			flowBoard2.transform.localPosition = new Vector2(bgSprite.width-flowBoard2.width/2, bgSprite.height*-1 + (flowBoard2.height / 2));
			//修饰3
			flowBoard3.transform.localPosition = new Vector2(flowBoard3.width/2-6, bgSprite.height*-1 + (flowBoard3.height / 2)-6);
			//修饰4
			flowBoard4.transform.localPosition = new Vector2(bgSprite.width-flowBoard4.width /2 + 6, bgSprite.height * -1 + (flowBoard4.height / 2) - 6);
			//修饰5
			flowBoard5.transform.localPosition = new Vector2(bgSprite.width - flowBoard4.width / 2 + 6,flowBoard5.height / -2 + 6);
			//释放资源
			flawin=null;
			// The window and data references are dropped once layout is done; this call no longer
			// needs them.
			thisvo=null;
			}
			
        
	}

		

    /// <summary>
    /// Builds one NGUI-coloured line per positive base stat, in a fixed order: attack, defence,
    /// health, hit, dodge, crit, toughness. Each line ends in a newline. An item that is not an
    /// EquipVO yields an empty string, as does an EquipVO with no positive stats.
    /// </summary>
    private string equipDetail(ToolVO tempVO)
    {
        EquipVO vo = tempVO as EquipVO;
        string str = "";
        if (vo == null)
            return "";
        if (vo.attack_min > 0)
            str += "[00ff00]" + IntensifyUtil.switchProStringToName("attack") + "：[-][ffffff]" + vo.attack_min + "[-]\n";
        if (vo.defence_min > 0)
            str += "[00ff00]" + IntensifyUtil.switchProStringToName("defence") + "：[-][ffffff]" + vo.defence_min + "[-]\n";
        if (vo.hp > 0)
            str += "[00ff00]" + IntensifyUtil.switchProStringToName("health") + "：[-][ffffff]" + vo.hp + "[-]\n";
        if (vo.hit > 0)
            str += "[00ff00]" + IntensifyUtil.switchProStringToName("hit") + "：[-][ffffff]" + vo.hit + "[-]\n";
        if (vo.dodge > 0)
            str += "[00ff00]" + IntensifyUtil.switchProStringToName("dodge") + "：[-][ffffff]" + vo.dodge + "[-]\n";
        if (vo.crit > 0)
            str += "[00ff00]" + IntensifyUtil.switchProStringToName("crit") + "：[-][ffffff]" + vo.crit + "[-]\n";
        if (vo.toughness > 0)
            str += "[00ff00]" + IntensifyUtil.switchProStringToName("toughness") + "：[-][ffffff]" + vo.toughness + "[-]\n";
        return str;
    }

    private string equipDetail(ToolVO tempVO, string pro)
    {
        EquipVO vo = tempVO as EquipVO;
        string diff = "";
        if (IntensifyConfig.getConfig() != null)
        {
           string[] ProArray = IntensifyUtil.getProString().ToArray();
           Dictionary<string, object> t = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "1") as Dictionary<string, object>;
           int count = (JsonUtil.getMiniObject(t, "refine_result") as List<object>).Count;
           for (int i = 0; i < count; ++i)
           {
               if (JsonUtil.getInt(t, "refine_result." + i + ".equip_part") == vo.part)
               {
                       Dictionary<string, object> tmpObject = JsonUtil.getMiniObject(t, "refine_result." + i) as Dictionary<string, object>;
                       List<string> array = IntensifyUtil.intensifyProArray[vo.part - 1];
                       for (int j = 0; j < array.Count; j++)
                       {
                           int min, max;
                           if (vo.intensifyLevel != 0)
                               min = JsonUtil.getInt(tmpObject, array[j] + "." + (vo.intensifyLevel - 1) + ".0");
                           else
                               min = 0;
                           if (vo.intensifyLevel != 0)
                               max = JsonUtil.getInt(tmpObject, array[j] + "." + (vo.intensifyLevel - 1) + ".1");
                           else
                               max = 0;
                           if (array[j] == pro)
                           {
                               if (DataUtils.absInt(min - max) == 0)
                               {
                                   break;
                               }
                               diff += HtmlUtil.Color("+"+DataUtils.absInt(min - max).ToString(), "609bfd");
                               break;
                           }
                       }
               }
            }
        }
        return diff;
    }

//在原先字符串的长度上添加3倍长度的字符串，并且内容是空格字符串
private string get3LengthStrByStr(string str)
{
	if(str.Length==1)
	{
		return str+"                   ";
	}else if(str.Length==2){
		return str+"                 ";
	}else if(str.Length==3){
		return str+"                ";
	}else if(str.Length==4){
		return str+"              ";
	}else if(str.Length==5){
		return str+"            ";
	}else if(str.Length==6){
		return str+"          ";
	}else if(str.Length==7){
		return str+"        ";
	}else if(str.Length==8){
		return str+"      ";
	}else if(str.Length==9){
		return str+"   ";
	}else if(str.Length==10){
		return str+"  ";
	}else
	return str;
}

//洗练属性走位调整
private string getSpaceByStr(string str)
{
	// Returns padding that puts the second wash column in line. Values 1 to 5 characters long get
	// their own padding, shrinking as the value gets longer. Any other length, including 0 and 6
	// or more, gets the default.
	string space="          ";
	if(str.Length==1)
	{
		space="             ";
    }else if(str.Length==2){
		space="           ";
	}else if(str.Length==3){
		space="         ";
	}else if(str.Length==4){
		space="       ";
	}else if(str.Length==5){
		space="      ";
	}
	return space;
}

/// <summary>
/// 数据转换
/// </summary>
/// <param name="equip"></param>
/// <param name="data"></param>
private void SetEquipWashInfo(EquipVO equip,Proto10001 data)
{
	// Rebuilds the wash data from the message each call. Current, single and batch groups copy
	// type, colour, value, lock index and max field for field; none of them sets minPro.
	equip.washInfo = new EquipWashInfo();					
	equip.washInfo.processValue = data.base_polish.process_value;
	for (int i = 0; i < data.base_polish.cur_polish_info.equip_polish_info.Count; i++) {
		EquipWashGroupVO info = new EquipWashGroupVO ();
		info.attribute_type = data.base_polish.cur_polish_info.equip_polish_info [i].attr_type;
		info.color = data.base_polish.cur_polish_info.equip_polish_info [i].color;
		info.currPro = data.base_polish.cur_polish_info.equip_polish_info [i].cur_value;
		info.index = data.base_polish.cur_polish_info.equip_polish_info [i].lock_index;
		info.maxPro = data.base_polish.cur_polish_info.equip_polish_info [i].max_value;
		equip.washInfo.currWashInfo.Add (info);
	}
	for (int i = 0; i < data.base_polish.single_polish_info.equip_polish_info.Count; i++) {
		EquipWashGroupVO info = new EquipWashGroupVO ();
		info.attribute_type = data.base_polish.single_polish_info.equip_polish_info [i].attr_type;
		info.color = data.base_polish.single_polish_info.equip_polish_info [i].color;
		info.currPro = data.base_polish.single_polish_info.equip_polish_info [i].cur_value;
		info.index = data.base_polish.single_polish_info.equip_polish_info [i].lock_index;
		info.maxPro = data.base_polish.single_polish_info.equip_polish_info [i].max_value;
		equip.washInfo.singleWashInfo.Add (info);
	}
	// Each batch entry becomes its own list of groups, added in message order.
	for (int i = 0; i < data.base_polish.batch_polish_info.Count; i++) {
		List<EquipWashGroupVO> tmpList = new List<EquipWashGroupVO> ();
		for(int j=0;j<data.base_polish.batch_polish_info[i].equip_polish_info.Count;j++){
			EquipWashGroupVO info = new EquipWashGroupVO ();
			info.attribute_type = data.base_polish.batch_polish_info[i].equip_polish_info [j].attr_type;
			info.color = data.base_polish.batch_polish_info[i].equip_polish_info [j].color;
			info.currPro = data.base_polish.batch_polish_info[i].equip_polish_info [j].cur_value;
			info.index = data.base_polish.batch_polish_info[i].equip_polish_info [j].lock_index;
			info.maxPro = data.base_polish.batch_polish_info[i].equip_polish_info [j].max_value;
			tmpList.Add (info);
		}
		equip.washInfo.batchWashInfo.Add (tmpList);
	}
	// Extra attributes replace any existing superInfo. Their min and max come from config rather
	// than from the message.
	equip.superInfo = new List<EquipWashGroupVO>();
	for (int i = 0; i < data.extras_attr.equip_polish_info.Count; i++)
	{
		EquipWashGroupVO group = new EquipWashGroupVO();
		group.attribute_type = data.extras_attr.equip_polish_info[i].attr_type;
		group.color = data.extras_attr.equip_polish_info[i].color;
		group.currPro = data.extras_attr.equip_polish_info[i].cur_value;
		group.index = data.extras_attr.equip_polish_info[i].lock_index;
		// Looks up the range under "13.ex_proper_data." plus the attribute type. When the lookup
		// yields null, minPro and maxPro keep their default values.
		List<object> proList = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "13.ex_proper_data." + group.attribute_type) as List<object>;
		if (proList != null)
		{
			group.minPro = System.Convert.ToInt32(proList[0]);
			group.maxPro = System.Convert.ToInt32(proList[1]);
		}
		equip.superInfo.Add(group);
	}
}
}
