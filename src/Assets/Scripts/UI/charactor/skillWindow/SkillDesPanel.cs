/*
 * Builds and refreshes the detail panel for one selected skill: icon, name, level, equip state,
 * current and next-level effect text, and the upgrade requirements. Start builds every child
 * widget once and marks the panel as created. It then applies any skill ID that SetSkillID stored
 * earlier, so callers may set the ID before or after Start. UpdateData reads the skill's JSON
 * config and the player's SkillDataCenter entry to fill all labels. It also decides whether the
 * upgrade button sends an upgrade notification or shows an alert. Equip rewrites only the state
 * label.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class SkillDesPanel : MonoBehaviour
{
    /// <summary>
    /// Set by UpdateData by comparing the player's level with the config's first useLvl entry.
    /// OnSkillUpgrade reads it to choose between sending the upgrade notification and showing an
    /// alert.
    /// </summary>
    private bool isActive = false;//是否可以升级

    /// <summary>
    /// False until createChildren has run in Start. While false, SetSkillID only stores the ID,
    /// because the widgets it would fill do not exist yet.
    /// </summary>
    private bool isCreate = false;
    /// <summary>
    /// 0 means no skill is chosen; Start replays SetSkillID only when this is positive.
    /// </summary>
    private int skillID = 0;
    private SkillItem selectedSkill = null;
    private UILabel nameLab = null;
    private UILabel lvlLab = null;

	private UISprite[] separator = new UISprite[2];
    private UILabel[] lblEffect = new UILabel[2];
    public UILabel lblState;
    public UILabel lblCost;
    private Button btnSkillUpgrade;
    private UILabel lblSkillType;
    private UILabel levelInfo=null;
    private UILabel moneyInfo = null;
    private UILabel savvyInfo=null;
    /// <summary>
    /// Created on the first level-up refresh and then reused by toggling its GameObject.
    /// </summary>
    private UIEffect lvlUpEffect = null;

    void Start()
    {
        this.createChildren();
        isCreate = true;
        
        // Replays a SetSkillID call that arrived before the children existed.
        if (skillID > 0)
            this.SetSkillID(skillID);
            
        CheckNewbie();
    }
    /// <summary>
    /// While the newbie guide runs, it points the guide at the upgrade button. It registers a
    /// callback that delays the task panel by 2 seconds and ends the guide. This must run after
    /// createChildren, which creates btnSkillUpgrade.
    /// </summary>
    private void CheckNewbie()
    {
        if (NewBieUtil.IsGuiding())
        {
            NewBieUtil.callBack=delegate()
            {
                TaskPanel.instance.startDelay(2f);
                NewBieUtil.GuideOver();
            };
            NewBieUtil.ShowGuiding(btnSkillUpgrade,NewBieUtil.GuideCloseWindow,1);
        }
    }

	/// <summary>
	/// Creates all child widgets at fixed local positions and is called once, from Start. skinDis
	/// doubles as the 18-point font size for the effect, cost, money and savvy labels. desPos is
	/// reassigned as the x origin of each column.
	/// </summary>
	protected void createChildren()
	{
        this.selectedSkill = UICreate.create<SkillItem>(this.gameObject,-100, 17);

        int skinDis = 18;
        int desPos = -45;
        this.nameLab = UICreate.createLabel(this.gameObject, "", desPos, 40);
        this.nameLab.depth = 1;
        this.nameLab.name = "nameLab";
        this.nameLab.fontSize = 24;
        this.nameLab.effectStyle = UILabel.Effect.None;

        this.lvlLab = UICreate.createLabel(this.gameObject, "", desPos, 12);
        this.lvlLab.depth = 1;
        this.lvlLab.name = "lvlLab";
        this.lvlLab.effectStyle = UILabel.Effect.None;

        this.lblState = UICreate.createLabel(this.gameObject, "", desPos, -14);
        this.lblState.depth = 1;
        this.lblState.name = "skillState";
        this.lblState.effectStyle = UILabel.Effect.None;

        this.lblSkillType = UICreate.createLabel(this.gameObject, "label", 0, 0);
        this.lblSkillType.pivot = UIWidget.Pivot.Center;
        this.lblSkillType.fontSize = 24;
        this.lblSkillType.transform.localPosition = new Vector3(0, -55);
        this.lblSkillType.name = "skillType";
        this.lblSkillType.effectStyle = UILabel.Effect.Outline;
        this.lblSkillType.effectColor = new Color(0.5764706f,0.1764706f,0.8039216f);

        UISprite lbltype_bg = UICreate.createUISprite(lblSkillType.gameObject, "titleBg1", 0, 0);
        lbltype_bg.SetDimensions(200, 30);

        #region 被动主动说明

        desPos = -147;

        // Y positions of the two effect labels. Index 0 holds the current-level effect and index 1
        // the next level, or the max-level text.
        int[] husanPos = {-92, -179};

        for (int i = 0; i < this.lblEffect.Length; i++)
        {
            this.lblEffect[i] =
                UICreate.createLabel(this.gameObject, LanUtil.getValue(20), 0, 0);
            // With ResizeHeight and a TopLeft pivot, the label keeps its 300 width and grows
            // downward for multi-line text; the height of 4 is only a starting value.
            this.lblEffect[i].overflowMethod = UILabel.Overflow.ResizeHeight;
            this.lblEffect[i].pivot = UIWidget.Pivot.TopLeft;
            this.lblEffect[i].transform.localPosition = new Vector3(desPos, husanPos[i]);
            this.lblEffect[i].SetDimensions(300, 4);
            this.lblEffect[i].name = "efffect" + i;
            this.lblEffect[i].fontSize = skinDis;
            this.lblEffect[i].effectStyle = UILabel.Effect.None;
        }

		// The array is reused for the y positions of the two separator lines.
		husanPos = new int[]{-170, -256};

		for (int i = 0; i < this.separator.Length; i++)
		{
            this.separator[i] =
                    UICreate.createUISprite(this.gameObject, "cutoffRule", 0, husanPos[i]);
            this.separator[i].SetDimensions(270, 2);
            this.separator[i].name = "separator" + i;
        }

        this.lblCost = UICreate.createLabel(this.gameObject, "", 0, 0);
        this.lblCost.transform.localPosition = new Vector3(desPos, -79);
        this.lblCost.name = "cost";
        this.lblCost.fontSize = skinDis;
        this.lblCost.effectStyle = UILabel.Effect.None;

        #endregion

        #region 升级.
         // levelInfo is the parent of the whole upgrade block: cost caption, button, currency
         // icons, and the money and savvy labels. UpdateData therefore hides all of it at max
         // level by deactivating this one GameObject.
         this.levelInfo = UICreate.createLabel(this.gameObject, "label", 0, 0);
        this.levelInfo.pivot = UIWidget.Pivot.TopLeft;
        this.levelInfo.transform.localPosition = new Vector3(desPos, -263);
        this.levelInfo.effectStyle = UILabel.Effect.None;
        
        UILabel costlbl=
            UICreate.createNormalLabel(this.levelInfo.gameObject, LanUtil.getValue(101715), -2, -90);
        costlbl.fontSize = 18;
        costlbl.overflowMethod = UILabel.Overflow.ResizeFreely;
        costlbl.gameObject.AddComponent<HreflLabel>();
        // The button is created only if none exists yet. Clicks go to OnSkillUpgrade, and its
        // depth is set above the widgets already under this panel.
        if (btnSkillUpgrade == null)
        {
            btnSkillUpgrade = UICreate.createButton(this.levelInfo.gameObject, "button", 0, 0);
            btnSkillUpgrade.name = "skillUpgrade";
            btnSkillUpgrade.setText(LanUtil.getValue(101713));
            btnSkillUpgrade.setSize(125, 60);
            btnSkillUpgrade.spaceX = 0;
            btnSkillUpgrade.setLocation(239, -97, 0);
			btnSkillUpgrade.onClick = this.OnSkillUpgrade;
            btnSkillUpgrade.setDepth (NGUITools.CalculateNextDepth (this.gameObject));
        }

        UISprite type_money = 
            UICreate.createUISprite(this.levelInfo.gameObject, "money_0", 102, -34);

        UISprite type_savvy = 
            UICreate.createUISprite(this.levelInfo.gameObject, "lingli", 100, -61);

        // x position for the money and savvy values, just right of their icons at x 102 and 100.
        desPos = 120;

        this.moneyInfo = UICreate.createLabel(this.levelInfo.gameObject, "", desPos, -34);
        this.moneyInfo.fontSize = skinDis;
        this.moneyInfo.effectStyle = UILabel.Effect.None;

        this.savvyInfo = UICreate.createLabel(this.levelInfo.gameObject, "", desPos, -61);
        this.savvyInfo.fontSize = skinDis;
        this.savvyInfo.effectStyle = UILabel.Effect.None;
        #endregion
	}

    /// <summary>
    /// Plays the click sound, then either sends sSkillUpgrade with the current skill ID or, when
    /// isActive is false, shows an alert. isActive comes from the last UpdateData call.
    /// </summary>
    private void OnSkillUpgrade(GameObject sender)
    {
        AudioUtil.playClickBtnSound();
        if(isActive)
            AppFacade.getInstance().SendNotification("sSkillUpgrade", skillID);
        else OperateAlert.getInstance().show(LanUtil.getValue(101725));
    }

    /// <summary>
    /// Always stores the ID. Before Start has built the children it returns early, and Start
    /// applies the stored ID later. After that it sets the icon and refreshes all text.
    /// </summary>
    public void SetSkillID(int skillID)
    {
        this.skillID = skillID;
        if (!isCreate)
            return;

        this.selectedSkill.SetSkillID(skillID);
        this.UpdateData();
    }
   
    /// <summary>
    /// Fills every label from the skill's config entry and the player's data. With isLevelUp true
    /// it also plays the level-up effect, creating it the first time.
    /// </summary>
    public void UpdateData(bool isLevelUp = false)
    {
        if (isLevelUp)
        {
            if (lvlUpEffect != null)
            {
                // Turning the object off and on again restarts the existing effect.
                lvlUpEffect.gameObject.SetActive(false);
                lvlUpEffect.gameObject.SetActive(true);
            }
            else
            {
                lvlUpEffect = UICreate.createEffect(this.gameObject, UrlManager.ModelPath("GUI_skillLevelUp", "effects/fight"), 75, 15, 0);
            }
           
        }
        // The config entry is keyed by the skill ID as a string; for example, skill 1001 reads key
        // "1001".
        Dictionary<string, object> skillCfg =
            JsonUtil.getMiniObject(SkillConfig.getConfig(), "" + this.skillID) as Dictionary<string, object>;

        // Default state key, kept when the player has no entry for this skill.
        int skill_state = 101704;

        SkillListVO skillvo;

        // An unlearned skill gets a blank VO with level 0 and mp 0, so the code below can still
        // read its fields.
        if(!SkillDataCenter.skillData.TryGetValue(skillID, out skillvo))
        {
            skillvo = new SkillListVO();
            skillvo.skillID = skillID;
        }
        else
        {
            skill_state = SkillDataCenter.HasEquipped(skillID) ? 101706 : 101705;//101704=未装备/101705=已装备/101706=已部署
        }
        this.lvlLab.text = string.Format(LanUtil.getValue(101731), skillvo.skillLvl);

        bool isPassive = SkillUtil.isPassive(skillID);

        // Passive skills hide the cost label entirely.
        lblCost.gameObject.SetActive(!isPassive);

        if (!isPassive)
        {
            lblCost.text = string.Format(LanUtil.getValue(101711), skillvo.mp);
        }
        
        this.lblState.text = LanUtil.getValue(skill_state);
        // 名字.
        this.nameLab.text = "[044d83]" + JsonUtil.getString(skillCfg, "name") + "[-]";
        //描述.

        string[] colors = {"[ffff00]" , "[00ff00]"};

        // The level shown as current is 1 for an unlearned skill, whose VO level is 0, and
        // otherwise the learned level.
        int lvl = skill_state == 101704 ? 1 : skillvo.skillLvl;

        // Row 0 shows the current level and row 1 the next. Details are indexed from 0, so at
        // level 3 the paths are detail.2.effect.0 and detail.3.effect.0. At max level the second
        // row gets the max-level text and the loop stops.
        for (int i = 0; i < 2; i++)
        {
            if (skillvo.IsMaxLevel && i == 1)
            {
                lblEffect[i].text = LanUtil.getValue(101732);
                break;
            }
            object effect = JsonUtil.getMiniObject(skillCfg, "detail." + (lvl + i - 1) + ".effect.0");

            // Uses the effect's value when it is positive, otherwise its max_value.
            int hurt =  JsonUtil.getInt(effect, "value") > 0 ? JsonUtil.getInt(effect, "value"): JsonUtil.getInt(effect, "max_value");

            // The config's reMark is a format string: {0} receives the percent and {1} the hurt
            // number, each wrapped in the row's color tag from colors.
            string mark = string.Format(JsonUtil.getString(skillCfg, "reMark"), colors[i] + JsonUtil.getFloat(effect, "percent") + "%[-]",
                colors[i] + hurt + "[-]");

            // The caption key is 101707 for the current row and 101708 for the next.
            this.lblEffect[i].text = string.Format(LanUtil.getValue(101707+i), mark);
        }
        RoleData role = PlayerData.getInstance().data;

        lblSkillType.text = LanUtil.getValue(isPassive ? 101710 : 101709);

        // 点击技能升级检查...

        this.isActive = (role.lvl < JsonUtil.getInt(skillCfg, "useLvl.0")) ? false : true;

        // 升级条件......,满级隐藏, 金币＋灵力＋等级判断

        levelInfo.gameObject.SetActive(!skillvo.IsMaxLevel);
        // Costs are read at index skillLvl, which is index 0 for a level-0 skill. Each cost label
        // shows required/owned, and the owned part is wrapped in the [ff0000] tag when it falls
        // short.
        if (!skillvo.IsMaxLevel)
        {
            int money = JsonUtil.getInt(skillCfg, "money." + (skillvo.skillLvl));
            // Owned copper counts both bound and unbound copper.
            int playerCopper = role.moneyData.bind_coppper + role.moneyData.copper;
            moneyInfo.text = string.Format("{0}/{1}", money, money > playerCopper ? "[ff0000]" + playerCopper + "[-]" : "" + playerCopper);

            int savvy = JsonUtil.getInt(skillCfg, "savvy." + (skillvo.skillLvl));
            savvyInfo.text = string.Format("{0}/{1}", savvy, savvy > SkillDataCenter.savvy ? "[ff0000]" + SkillDataCenter.savvy + "[-]" : "" + SkillDataCenter.savvy);

            // The required player level is formatted by PlayerInfoUtil.ChangeLvl and tagged when
            // the player's level is below it.
            int useLvl = JsonUtil.getInt(skillCfg, "useLvl." + (skillvo.skillLvl));
            string lvlStr=PlayerInfoUtil.ChangeLvl(useLvl);
            if (role.lvl < useLvl)
                lvlStr = "[ff0000]" + lvlStr + "[-]";
            levelInfo.text = string.Format(LanUtil.getValue(101712), lvlStr);
        }
    }

    /// <summary>
    /// Uses the same key mapping as UpdateData. The equipped text appears when hassEquipped is
    /// true; otherwise the text depends on whether SkillDataCenter.skillData holds this skill.
    /// </summary>
    public void Equip(bool hassEquipped)
    {
        if(hassEquipped)
            this.lblState.text = LanUtil.getValue(101706);
        else
            this.lblState.text = LanUtil.getValue(SkillDataCenter.skillData.ContainsKey(this.skillID) ? 101705 : 101704);
    }
    private static VoidCallback ls=null;
}
