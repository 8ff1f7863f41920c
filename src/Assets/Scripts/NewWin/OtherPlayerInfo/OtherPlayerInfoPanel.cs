/*
 * Builds and fills the equipment view of another player: twelve equipment slots around a
 * background, with a rotating character model. Start calls createChildren, which makes an
 * EquipImage, a placeholder sprite and a grid frame for each slot at the matching btnPos row.
 * setUsData must come after that, since it writes into those lists. It turns a Proto50100156 reply
 * into a UsData for the model and EquipVO items for the slots, using the static SetEquipWashInfo
 * to copy polish data. destroy releases the effect, slot images, model and pack atlas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class OtherPlayerInfoPanel : MonoBehaviour
{
    /// <summary>
    /// One grid frame per slot, in slot order, drawn at depth 4 under the item.
    /// </summary>
    private List<UIAtlasSimpleBg> equipGridList;

    /// <summary>
    /// One placeholder sprite per slot, in slot order. setUsData hides entry part-1 when an item of
    /// that part is present.
    /// </summary>
    private List<UIAtlasSimpleBg> equipSpriteList;

    public int imageType = -1;

    /// <summary>
    /// Model description rebuilt on every setUsData call. The RotationPlayer is made from the first
    /// one only.
    /// </summary>
    private UsData modelData;

    public RotationPlayer playerModel = null;

    private SimpleBg leftBg;

    private UISprite playerBg;

    private UISprite playerAttack;

    private UISprite nameBg;

    /// <summary>
    /// Glow effect shown when the overall refine level is above zero. It is destroyed and recreated
    /// on each setUsData call.
    /// </summary>
    private UIEffect intensifyRing;

    private ProtoItem tempItem;

    private List<EquipImage> imageArr = null;

    /// <summary>
    /// Twelve (x, y) local positions. Row r places slot r+1's image, placeholder and grid frame, so
    /// the row count must match the loop in createChildren.
    /// </summary>
    private float[,] btnPos = new float[,]
    {
        {
            14f,
            12f
        },
        {
            14f,
            -82f
        },
        {
            14f,
            -176f
        },
        {
            14f,
            -270f
        },
        {
            14f,
            -364f
        },
        {
            125f,
            -364f
        },
        {
            363f,
            12f
        },
        {
            363f,
            -364f
        },
        {
            363f,
            -270f
        },
        {
            363f,
            -176f
        },
        {
            363f,
            -82f
        },
        {
            245f,
            -364f
        }
    };

    public void destroy()
    {
        if (this.intensifyRing != null)
        {
            UnityEngine.Object.Destroy(this.intensifyRing.gameObject);
            this.intensifyRing = null;
        }
        // Clears the list reference after disposal so later code cannot reach the disposed images.
        DestoryUtil.disposeEquipImage(this.imageArr);
        this.imageArr = null;
        if (this.playerModel != null)
        {
            this.playerModel.destroy();
        }
        // Releases the pack atlas path that the per-slot placeholder sprites were loaded from.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("pack", "uiatlas"));
    }

    /// <summary>
    /// The lists that setUsData indexes are only created here, so data must not be applied before
    /// Start has run.
    /// </summary>
    private void Start()
    {
        this.createChildren();
        this.gameObject.transform.localScale = Vector3.one;
    }

    protected void createChildren()
    {
        this.imageArr = new List<EquipImage>();
        this.equipSpriteList = new List<UIAtlasSimpleBg>();
        this.equipGridList = new List<UIAtlasSimpleBg>();
        string name = "equipImage";
        // Slots are numbered from 1 to 12, and i-1 indexes btnPos and the placeholder sprite name.
        // For example, i = 3 uses row 2 (14, -176) and sprite equip_2.
        for (int i = 1; i <= 12; i++)
        {
            GameObject gameObject = new GameObject();
            EquipImage equipImage = gameObject.AddComponent<EquipImage>();
            gameObject.name = LanUtil.StringProfile(new string[]
            {
                name,
                i.ToString()
            });
            gameObject.layer = this.gameObject.layer;
            gameObject.transform.parent=this.gameObject.transform;
            equipImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            equipImage.setLocation(this.btnPos[i - 1, 0],this.btnPos[i - 1, 1], 0f);
            equipImage.setPackImageDepth(5);
            equipImage.showItemCount = false;
            equipImage.showBind = false;
            // Copies imageType at creation time, so changing imageType afterwards does not affect
            // existing slots.
            equipImage.cellType = this.imageType;
            equipImage.ShowSingleGrid=false;
            this.imageArr.Add(equipImage);
            // Placeholder art for an empty slot, drawn at depth 5, the same depth as the item
            // image.
            UIAtlasSimpleBg uIAtlasSimpleBg = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("pack", "equip_" + (i - 1).ToString(), "uiatlas"), 0, 0, 1, 1, 0f);
            uIAtlasSimpleBg.name = "GetEquipSprite_" + i;
            uIAtlasSimpleBg.transform.localPosition=new Vector3(this.btnPos[i - 1, 0], this.btnPos[i - 1, 1], 0f);
            uIAtlasSimpleBg.depth = 5;
            this.equipSpriteList.Add(uIAtlasSimpleBg);
            UIAtlasSimpleBg uIAtlasSimpleBg2 = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("otherToolIcon", "equip_grid", "uiatlas"), 0, 0, 1, 1, 0f);
            uIAtlasSimpleBg2.name = "equip_grid";
            uIAtlasSimpleBg2.depth = 4;            
            uIAtlasSimpleBg2.transform.localPosition=new Vector3(this.btnPos[i - 1, 0], this.btnPos[i - 1, 1], 0f);
            this.equipGridList.Add(uIAtlasSimpleBg2);
        }
        // The background, name plate and fighting-power sprite are added after the slots with
        // lower depths (1 and 2), so they draw beneath the slot art.
        this.leftBg = UICreate.createSimpleBg(this.gameObject, UrlManager.GetImagesPath("others/view_bg.png"), 189, -170, 0, 0, 0f);
        this.leftBg.setSize(456, 492);
        this.leftBg.name = "leftBg";
        this.leftBg.depth = 1;
        this.playerAttack = UICreate.createUISprite(this.gameObject, "fighting", 216f, 10f, null, null);
        this.playerAttack.SetDimensions(234, 48);
        this.playerAttack.depth = 2;
        this.nameBg = UICreate.createUISprite(this.gameObject, "titleBg6", 191f, 50f, null, null);
        this.nameBg.depth = 2;
        this.nameBg.SetDimensions(312, 35);
    }

    /// <summary>
    /// Call only after Start, because imageArr and equipSpriteList are filled there. Each call adds
    /// items to the slots without clearing slots that the new data leaves empty.
    /// </summary>
    public void setUsData(Proto50100156 infoData)
    {
        this.modelData = new UsData();
        this.modelData.career = infoData.career;
        this.modelData.IsUI = true;
        // The model's source id comes from career and sex together, not career alone.
        this.modelData.srcCid = AnUtil.getUserCId(infoData.career, infoData.sex);
        this.modelData.category = "roles";
        this.modelData.nickname = "";
        this.modelData.hp = 1;
        this.modelData.kind = AnKind.USER;
        this.modelData.wingId = infoData.top_wing_id;
        this.modelData.wingLvl = infoData.top_wing_level;
        this.modelData.talismanId = infoData.mw_id;
        // Integer division groups ranks in tens. For example, mw_rank_lvl 0 to 9 gives grade 1,
        // and 25 gives 2 + 1 = 3.
        this.modelData.talismanGrade = infoData.mw_rank_lvl / 10 + 1;
        this.modelData.allIntensifyLvl = infoData.equip_refine_view_index;
        this.modelData.masterpiece = infoData.fairy_act;
        EquipVO equipVO;
        // An id of 0 means nothing is worn, so that part is left out of the model's equipment and
        // fashion maps.
        if (infoData.clothes != 0)
        {
            equipVO = new EquipVO();
            equipVO = equipVO.getInstanceEquipVo(equipVO, infoData.clothes.ToString());
            this.modelData.equipList.Add(ToolUtil.PART_CLOTH, equipVO);
        }
        if (infoData.weapon != 0)
        {
            equipVO = new EquipVO();
            equipVO = equipVO.getInstanceEquipVo(equipVO, infoData.weapon.ToString());
            this.modelData.equipList.Add(ToolUtil.PART_WEAPON, equipVO);
        }
        if (infoData.fashion_clothes != 0)
        {
            equipVO = new EquipVO();
            equipVO = equipVO.getInstanceEquipVo(equipVO, infoData.fashion_clothes.ToString());
            this.modelData.fashionList.Add(ToolUtil.PART_CLOTH, equipVO);
        }
        if (infoData.fashion_weapon != 0)
        {
            equipVO = new EquipVO();
            equipVO = equipVO.getInstanceEquipVo(equipVO, infoData.fashion_weapon.ToString());
            this.modelData.fashionList.Add(ToolUtil.PART_WEAPON, equipVO);
        }
        // Each entry carries its own slot index and part, so list order decides neither. The i ==
        // 10 test below is the only place that position matters.
        int equipList = infoData.equip_list.Count;
        for (int i = 0; i < equipList; i++)
        {
            this.tempItem = infoData.equip_list[i];
            ToolVO toolVO = new ToolVO();
            toolVO = MoreUtil.equip(this.tempItem.id.ToString());
            // Bind state and the refine, jewel and luck values are copied from the message onto
            // the item built from the config id.
            toolVO.bind = infoData.equip_list[i].bind;
            (toolVO as EquipVO).intensifyLevel = infoData.equip_list[i].equipment.refine_level;
            (toolVO as EquipVO).jewel_list = infoData.equip_list[i].equipment.jewel_lists;
            (toolVO as EquipVO).specialJewel = infoData.equip_list[i].equipment.special_jewels;
            (toolVO as EquipVO).luckValue = infoData.equip_list[i].equipment.luck_value;
            // When the eleventh list entry is reached and a weapon was added to modelData above,
            // its refine level and luck are copied onto that weapon EquipVO.
            if (i == 10 && this.modelData.equipList.TryGetValue(ToolUtil.PART_WEAPON, out equipVO))
            {
                equipVO.intensifyLevel = (toolVO as EquipVO).intensifyLevel;
                equipVO.luckValue = (toolVO as EquipVO).luckValue;
            }
            SetEquipWashInfo(toolVO as EquipVO, infoData.equip_list[i].equipment);

            // Each suit record is matched on color, part property name and use level. If several
            // records match, the last one wins, because later matches overwrite suitInfo.
            if(infoData.suit_info != null)
            {
                for(int k = 0; k < infoData.suit_info.Count; k++)
                {
                    if(toolVO.color == infoData.suit_info[k].color && IntensifyUtil.GetPropertyNameByPart(ToolUtil.getEquipsPart(toolVO.id)) == ToolUtil.proType[infoData.suit_info[k].suit_type] && toolVO.use_lvl == infoData.suit_info[k].level)
                        (toolVO as EquipVO).suitInfo = infoData.suit_info[k];
                }
            }
            // tempItem.index is 1-based, so an index of 1 fills imageArr[0]. It must lie between 1
            // and 12.
            this.imageArr[this.tempItem.index - 1].Value=toolVO;
            // Hides the empty-slot placeholder for this item's part, which is also 1-based.
            this.equipSpriteList[(toolVO as EquipVO).part - 1].gameObject.SetActive(false);
        }
        // Any ring from an earlier call is removed before deciding whether to make a new one.
        if (this.intensifyRing != null)
        {
            UnityEngine.Object.Destroy(this.intensifyRing.gameObject);
            this.intensifyRing = null;
        }
        // The effect name carries the level. For example, allIntensifyLvl 3 gives
        // "GUI_guanghuan3".
        string text = "GUI_guanghuan" + this.modelData.allIntensifyLvl;
        // No ring is made at level 0, or when a child named root/ plus that effect name already
        // exists.
        if (this.modelData.allIntensifyLvl > 0 && this.transform.FindChild("root/" + text) == null)
        {
            this.intensifyRing = UICreate.createEffect(this.gameObject, UrlManager.ModelPath(text, "effects"), 388f, -159f, -200f, null);
        }
        // Only the first call creates the model. Later calls keep the existing RotationPlayer and
        // do not pass it the new modelData.
        if (this.playerModel == null)
        {
            this.playerModel = new RotationPlayer(this.gameObject, "", this.modelData, null, null);
            // Career 3 is placed 10 units lower on y than every other career.
            this.playerModel.setLocation(192f, (float)((modelData.career == 3) ? -320 : -310), -245f);
        }
    }
    
    //设置装备洗练属性信息
    public static void SetEquipWashInfo(EquipVO equip,ProtoEquip data)
    {
        // Replaces any earlier wash info on the item. It reads base_polish and extras_attr without
        // null checks, so both must be present in data.
        equip.washInfo = new EquipWashInfo();
        equip.washInfo.processValue = data.base_polish.process_value;
        // The current, single and batch lists copy attr_type, color, cur_value, lock_index and
        // max_value field for field into EquipWashGroupVO.
        for (int i = 0; i < data.base_polish.cur_polish_info.equip_polish_info.Count; i++)
        {
            EquipWashGroupVO wash = new EquipWashGroupVO();
			wash.attribute_type = data.base_polish.cur_polish_info.equip_polish_info[i].attr_type;
			wash.color = data.base_polish.cur_polish_info.equip_polish_info[i].color;
			wash.currPro = data.base_polish.cur_polish_info.equip_polish_info[i].cur_value;
			wash.index = data.base_polish.cur_polish_info.equip_polish_info[i].lock_index;
			wash.maxPro = data.base_polish.cur_polish_info.equip_polish_info[i].max_value;
            equip.washInfo.currWashInfo.Add(wash);
        }
        for (int i = 0; i < data.base_polish.single_polish_info.equip_polish_info.Count; i++)
        {
            EquipWashGroupVO wash = new EquipWashGroupVO();
			wash.attribute_type = data.base_polish.single_polish_info.equip_polish_info[i].attr_type;
			wash.color = data.base_polish.single_polish_info.equip_polish_info[i].color;
			wash.currPro = data.base_polish.single_polish_info.equip_polish_info[i].cur_value;
			wash.index = data.base_polish.single_polish_info.equip_polish_info[i].lock_index;
			wash.maxPro = data.base_polish.single_polish_info.equip_polish_info[i].max_value;
            equip.washInfo.singleWashInfo.Add(wash);
        }
        // Batch results stay grouped: each batch_polish_info entry becomes its own inner list, in
        // message order.
        for (int i = 0; i < data.base_polish.batch_polish_info.Count; i++)
        {
            List<EquipWashGroupVO> list2 = new List<EquipWashGroupVO>();
            for (int j = 0; j < data.base_polish.batch_polish_info[i].equip_polish_info.Count; j++)
            {
                EquipWashGroupVO wash = new EquipWashGroupVO();
				wash.attribute_type = data.base_polish.batch_polish_info[i].equip_polish_info[j].attr_type;
				wash.color = data.base_polish.batch_polish_info[i].equip_polish_info[j].color;
				wash.currPro = data.base_polish.batch_polish_info[i].equip_polish_info[j].cur_value;
				wash.index = data.base_polish.batch_polish_info[i].equip_polish_info[j].lock_index;
				wash.maxPro = data.base_polish.batch_polish_info[i].equip_polish_info[j].max_value;
                list2.Add(wash);
            }
            equip.washInfo.batchWashInfo.Add(list2);
        }
        // Extra attributes take no max from the message. Their min and max come from the intensify
        // config instead.
        equip.superInfo = new List<EquipWashGroupVO>();
        for (int i = 0; i < data.extras_attr.equip_polish_info.Count; i++)
        {
            EquipWashGroupVO wash = new EquipWashGroupVO();
			wash.attribute_type = data.extras_attr.equip_polish_info[i].attr_type;
			wash.color = data.extras_attr.equip_polish_info[i].color;
			wash.currPro = data.extras_attr.equip_polish_info[i].cur_value;
			wash.index = data.extras_attr.equip_polish_info[i].lock_index;
			// The config path ends with the attribute type. For example, type 5 reads
			// "13.ex_proper_data.5", expected as a list of [min, max].
			List<object> obj = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "13.ex_proper_data." + wash.attribute_type) as List<object>;
			// If the lookup is not a list, minPro and maxPro keep whatever EquipWashGroupVO starts
			// with.
			if (obj != null)
			{
				wash.minPro = Convert.ToInt32(obj[0]);
				wash.maxPro = Convert.ToInt32(obj[1]);
			}
            equip.superInfo.Add(wash);
        }
    }
}
