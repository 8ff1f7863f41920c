/*
 * Wraps a SkillItem as one cell of the skill window. Index 0 is a list entry with name, level,
 * equip mark and upgrade dot; other indexes are scheme slots. Awake creates the background and the
 * item, and the item's onFinishInit runs Init once the item has built itself. Pressing an icon
 * sends sSelectSkill. Dragging lifts the icon onto its own panel under the window root; releasing
 * it returns the icon and runs OnDropFinish. OnDropFinish uses the item's last trigger overlap to
 * assign, swap or clear scheme slots through SkillDataCenter.
 */
using UnityEngine;
using AssemblyCSharp;

public class SkillListCell : MonoBehaviour
{
    /// <summary>
    /// Forwards to the wrapped item, so it is valid only after Awake.
    /// </summary>
    public int index
    {
        set { skillItem.index = value; }
        get { return skillItem.index; }
    }

    private SkillItem skillItem;

    private UIAtlasSimpleBg bg;

    public UIAtlasSimpleBg skillType;

    private UISprite sptEquip;

    private UISprite sptRedPot;

    private UILabel lblSkillInfo;

    private UILabel lblSkillTag;

    private UIPanel panel;

    void Awake()
    {
        bg = UICreate.createUIAtlasSimpleBg(this.gameObject, "", 0, -1);
        bg.name = "bg";
        bg.Url = UrlManager.ModuleAtlasPath("skill", "itemBg", "uiatlas");

        skillItem = UICreate.create<SkillItem>(this.gameObject, 0, 0);
        // A null background name makes the item skip its own background, because the cell draws
        // one.
        skillItem.skillBgName = null;
		skillItem.onFinishInit = this.Init;
    }

    /// <summary>
    /// Runs from the item's Start. List cells also get the equip mark, name tag and info label. It
    /// then applies depth, any skill ID already set and the player's skill data. Finally it makes
    /// the collider an 87 by 87 trigger so that drag overlaps reach the item's trigger callbacks.
    /// </summary>
    private void Init()
    {
        skillType = UICreate.createUIAtlasSimpleBg(skillItem.gameObject, "", -35, 30);
        skillType.name = "skillType";
        skillType.gameObject.SetActive(false);

        if (index == 0)
        {
            this.sptEquip = UICreate.createUISprite(this.gameObject, "equip", 30, 30);
            sptEquip.gameObject.SetActive(false);
            this.lblSkillTag = UICreate.createLabel(this.gameObject, "", 0, 0);
            lblSkillTag.pivot = UIWidget.Pivot.Center;
			lblSkillTag.transform.localPosition =new Vector3(0,-60);
            lblSkillTag.effectStyle = UILabel.Effect.None;

            this.lblSkillInfo = UICreate.createLabel(this.gameObject, "", 0, 0);
            lblSkillInfo.pivot = UIWidget.Pivot.Bottom;
			lblSkillInfo.transform.localPosition =new Vector3(0,-35);
            lblSkillInfo.fontSize = 18;
            lblSkillInfo.overflowMethod = UILabel.Overflow.ResizeHeight;
            lblSkillInfo.SetDimensions(200, 50);
            lblSkillInfo.effectStyle = UILabel.Effect.None;
        }
        this.SetDepth(skillItem.depth);

        if (skillItem.skillID > 0)
            this.SetSkillID(skillItem.skillID);

        if (SkillDataCenter.HasData())
            this.UpdateSkillData();

		skillItem.box.isTrigger = true;
        skillItem.box.size = new Vector3(87, 87, 2);
    }
    private bool isPassive = false;

    /// <summary>
    /// Before Init, only the item and background change. The extra widgets get their depth when
    /// Init calls this again.
    /// </summary>
    public void SetDepth(int depth)
    {
        skillItem.depth = depth;
        bg.depth = depth;
        if (skillType != null)
        {
            skillType.setDepth(depth + 2);
            if (index == 0)
            {
                sptEquip.depth = depth + 3;
                lblSkillTag.depth = depth;
                lblSkillInfo.depth = depth + 3;
            }
        }
        
    }

    /// <summary>
    /// Always forwards the ID to the item; the rest waits until Init has created skillType. A
    /// positive ID picks the passive, group or single badge and hooks the press handler, plus the
    /// drag handler for slots. List cells also switch to the passive background when needed and
    /// show the name. Zero removes the handlers and the badge.
    /// </summary>
    public void SetSkillID(int skillID,bool isSendToServer = false)
    {
        skillItem.SetSkillID(skillID);
        if (skillType == null)
            return;

        if (skillID > 0)
        {
            isPassive = SkillUtil.isPassive(skillID);
            skillType.gameObject.SetActive(true);
            if (isPassive)
                skillType.Url = UrlManager.ModuleAtlasPath("skill", "passive", "uiatlas");
            else
                skillType.Url = UrlManager.ModuleAtlasPath("skill", SkillUtil.isMulit(skillID) ? "group" : "single", "uiatlas");
            if (index == 0)
            {
                bg.Url = UrlManager.ModuleAtlasPath("skill", isPassive ? "itemBg2" : "itemBg", "uiatlas");
                if (isPassive)
                {
                    bg.transform.localPosition = Vector3.zero;
                    bg.SetDimensions(92, 92);
                }
                lblSkillTag.text = JsonUtil.getString(SkillConfig.getConfig(), skillID + ".name");
            }
            else
                skillItem.listener.onDrag = this.OnSkillIconDrag;

            skillItem.listener.onPress = this.OnSkillIconPress;

            skillItem.setSkillSize(78);
            
           
		}
		else 
		{
            skillItem.listener.onPress = null;
            skillItem.listener.onDrag = null;
            skillType.Unload();
			if (index == 0) 
			{
				lblSkillTag.text = "";
			}
		}
    }

    /// <summary>
    /// Applies only to list cells that are initialised and hold a skill. A learned skill shows its
    /// name with level, equip state and upgrade dot. An unlearned skill shows its unlock level:
    /// below 1000 it is used directly, otherwise it is split as useLvl / 1000 and useLvl % 1000, so
    /// 2035 gives 2 and 35.
    /// </summary>
    public void UpdateSkillData()
    {
        if (index != 0||skillItem.skillID==0||skillType==null)
            return;

        SkillListVO vo;
        if (SkillDataCenter.skillData.TryGetValue(skillItem.skillID, out vo))
        {
            this.Equip(SkillDataCenter.HasEquipped(skillItem.skillID));
            lblSkillInfo.text = "";
			lblSkillTag.text = JsonUtil.getString(SkillConfig.getConfig(), skillItem.skillID + ".name") +
				"(" + "Lv." + vo.skillLvl + ")";

            this.CheckUpgrade(vo);
        }
        else
        {
            int useLvl = JsonUtil.getInt(SkillConfig.getConfig(), skillItem.skillID + ".useLvl.0");
            if (useLvl < 1000)
            {
                lblSkillTag.text = JsonUtil.getString(SkillConfig.getConfig(), skillItem.skillID + ".name");
                lblSkillInfo.text = string.Format(LanUtil.getValue(101701), useLvl);
            }
            else
            {
                lblSkillTag.text = JsonUtil.getString(SkillConfig.getConfig(), skillItem.skillID + ".name");
                lblSkillInfo.text = string.Format(LanUtil.getValue(101702), useLvl / 1000, useLvl % 1000);
            }
        }
    }

    /// <summary>
    /// sptEquip exists only in list cells. Equipped skills lose their drag handler; unequipped
    /// active skills get one, and passive ones are given none.
    /// </summary>
    public void Equip(bool hasEquipped)
    {
        sptEquip.gameObject.SetActive(hasEquipped);

        if (hasEquipped)
            skillItem.listener.onDrag = null;
        else if(!isPassive)
            skillItem.listener.onDrag = this.OnSkillIconDrag;
    }

    /// <summary>
    /// Shows the upgrade dot when bound copper, savvy and player level all meet the costs at index
    /// skillLvl. Only bound copper is compared here. The dot is created on first need and toggled
    /// afterwards.
    /// </summary>
    public void CheckUpgrade(SkillListVO skillvo)
    {
        if (index != 0 || skillvo.IsMaxLevel)
            return;

        object obj = JsonUtil.getMiniObject(SkillConfig.getConfig(), "" + skillItem.skillID);

        int money = JsonUtil.getInt(obj, "money." + (skillvo.skillLvl));
        int playerCopper = PlayerData.getInstance().data.moneyData.bind_coppper;
        int savvy = JsonUtil.getInt(obj, "savvy." + (skillvo.skillLvl));
        int useLvl = JsonUtil.getInt(obj, "useLvl." + (skillvo.skillLvl));

        bool canUpgrade = playerCopper >= money && SkillDataCenter.savvy >= savvy
            && PlayerData.getInstance().data.lvl >= useLvl;

        if (canUpgrade)
        {
            if (sptRedPot == null)
            {
                this.sptRedPot = UICreate.createUISprite(this.gameObject,
                    "tipsIcon", 30, -30);

                sptRedPot.depth = skillItem.depth+2;
            }
            else
                this.sptRedPot.gameObject.SetActive(true);
        }
        else
		{
            if (sptRedPot != null)
                this.sptRedPot.gameObject.SetActive(false);
		}
	}


    /// <summary>
    /// Press selects the skill. Release after a drag moves the icon back under this cell and
    /// removes the temporary panel. Setting the parent keeps the world position, so OnDropFinish
    /// sees the drop point relative to this cell; the icon is recentered only afterwards.
    /// </summary>
    private void OnSkillIconPress(GameObject go, bool isPress)
    {
        if (isPress)
        {
            AppFacade.getInstance().SendNotification("sSelectSkill", skillItem.skillID);
        }
        else if (myTran != null)
        {
            myTran.parent = this.transform;
            Destroy(panel);
            panel = null;
            NGUITools.MarkParentAsChanged(myTran.gameObject);
            this.OnDropFinish();
            myTran.localPosition = Vector3.zero;
            myTran = null;
        }
    }
	private Transform myTran=null;

    /// <summary>
    /// On the first drag event, the icon is lifted under SkillWindow.root with its own UIPanel at
    /// dragItemDepth. The pixel delta is scaled to a 640-high virtual screen when the aspect ratio
    /// is above 1.5, and to 1136-wide otherwise. For example, at 1920x1080 a 54 px move becomes 32
    /// units.
    /// </summary>
    private void OnSkillIconDrag(GameObject go, Vector2 delta)
    {
        if (myTran == null)
        {
            myTran = skillItem.transform;
            if (index == 0)
                myTran.localPosition = new Vector3(0, 0, -5);
            myTran.parent = SkillWindow.root;
            panel = myTran.gameObject.AddComponent<UIPanel>();
            panel.depth = SkillConfig.dragItemDepth;
            NGUITools.MarkParentAsChanged(myTran.gameObject);
        }
        if((float)Screen.width/Screen.height > 1.5f)
            myTran.localPosition += new Vector3(delta.x, delta.y) / (float)Screen.height * 640f;
        else myTran.localPosition += new Vector3(delta.x, delta.y) / (float)Screen.width * 1136f;
    }



    /// <summary>
    /// A slot icon dropped more than 90 units above its cell is cleared from the scheme. Otherwise
    /// the target is the item last overlapped. A list icon dropped on a slot assigns its skill
    /// there; a slot icon dropped on another slot swaps the two. Drops on a list cell change
    /// nothing.
    /// </summary>
    private void OnDropFinish()
    {
        if (index != 0 && skillItem.transform.localPosition.y > 90)
        {
            this.SetSkillID(0);
            SkillDataCenter.UpdateSchemeSkill(index, 0);
            return;
        }
        
        if (!skillItem.collision)
            return;

        SkillItem item = skillItem.collision.GetComponent<SkillItem>();
        if (item == null)
            return;
        SkillListCell cell = item.transform.parent.GetComponent<SkillListCell>();

        if (cell == null)
            return;

        if (index == 0)
        {
            if (item.index != 0)
            {
                cell.SetSkillID(skillItem.skillID);
                // item.skillID already holds the new ID, because cell.SetSkillID has just set it.
                SkillDataCenter.UpdateSchemeSkill(item.index, item.skillID);
            }
        }
        else
        {
            if (item.index != 0)
            {
                // The target's ID is saved before the swap overwrites it.
                int skillID = item.skillID;

                cell.SetSkillID(skillItem.skillID); // 交换图标

                this.SetSkillID(skillID);

                SkillDataCenter.InterchangeSkill(index, item.index);
            }
        }
    }

    void OnDestroy()
    {
        if (this.skillType != null)
        {
            this.skillType.Clean();
            this.skillType = null;
        }
        if (this.bg != null)
        {
            this.bg.Clean();
            this.bg = null;
        }
    }
}
