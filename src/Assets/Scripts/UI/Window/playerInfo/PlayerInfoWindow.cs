/*
 * Shows the player's character sheet: name, VIP mark, HP, MP and experience bars, combat stats,
 * level, luck, kill value, career and faction, plus an equipment panel and a button list. OnStart
 * loads the level table, builds every widget in InitUI, registers a PlayerInfoMediator and
 * schedules setPlayerData, which fills labels and bars from PlayerData and RolePlayer. The other
 * public methods refresh one bar or forward to the equipment panel. destroy releases the panel,
 * the window atlas and the mediator.
 */
using Proto;
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;

public class PlayerInfoWindow : Window
{
    /// <summary>
    /// Created and registered in OnStart and removed by name in destroy; the two calls must stay
    /// paired.
    /// </summary>
    private PlayerInfoMediator mediator;
    private PlayerInfoPanel infoPanel;
    private ButtonList buttonList;
    private UILabel nameText;
    private ProgressBar hpBar; //血条
    private ProgressBar energyBar; //魔法条
    private ProgressBar expBar;      //经验条
    private UILabel attackText;
    private UILabel defenceText;
    private UILabel criticalText;
    private UILabel hitText;
    private UILabel toughnessText;
    private UILabel dodgeText;
    private UILabel factionNameText;
    private UILabel factionPositionText;
    private UILabel lvlText;
    private UILabel luckyText;
    private UILabel slaughter;
    private UILabel profession;
    private VIPSprite vipSprite;
    private UILabel propertyText;

	private UISprite rightBg; //右侧背景条
	private UISprite board; //背景板
	private UISprite nameBg; //名字背景
	private UISprite highlight; //高光
	private UISprite cutoffRule; //分割线
    /// <summary>
    /// Level table from the "level" config, read by UpdateExp with the level within the reborn as a
    /// string key.
    /// </summary>
    private Dictionary<string, object> config;

    protected override void OnStart()
    {
        isHaveModel = true;
        config = ConfigManager.getInstance().getMiniJson("level") as Dictionary<string, object>;
        InitUI();
        mediator = new PlayerInfoMediator(this);//主要通讯器
        AppFacade.getInstance().RegisterMediator(mediator);
        // setPlayerData is also scheduled inside InitUI at 0.5 s, so the widgets are filled twice
        // after the window opens.
        Invoke("setPlayerData", 0.1f);
    }

    /**
     *释放UI相关内存，图集内存
     */ 
    public override void destroy()
    {
        infoPanel.dispose();
        vipSprite = null;
        rightBg = null;
        nameBg = null;
        board = null;
		// Removes the atlas loaded for this window's path after the panel is disposed and the
		// sprite references are cleared.
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("playerInfo", "uiatlas"));
		LoadManager.UnloadUnusedAssets();
        // Pairs with RegisterMediator in OnStart; base.destroy runs last.
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);  
        base.destroy();
    }

    private void InitUI()
    {
        // Coordinates below are local, with negative y, so larger negative values sit lower in the
        // window.
        setSize(1038, 598);
        gameObject.name = "playerInfo";

		// Backgrounds use depths 0 and 1 so the highlights and labels at depths 2 and 3 draw on
		// top of them.
		rightBg = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard2", 734, -335);	//右侧背景条
		rightBg.SetDimensions(462, 464);
		rightBg.depth = 0;
		rightBg.name = "RightBg";

		board = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard3", 730, -412);//背景板
		board.SetDimensions(422, 284);
		board.name = "Board";
		board.depth = 1;
		
		// Parented to board, so 12,286 is relative to the board sprite, not the window.
		nameBg = UICreate.createUISprite(board.gameObject, "titleBg6", 12, 286);//名字背景
		nameBg.SetDimensions(358, 33);
		nameBg.depth = 1;

		propertyText = UICreate.createLabel(content, LanUtil.getValue(110316), 518, -162); //基础属性
        propertyText.depth = 1;
        propertyText.spacingY = 14; //行距
        propertyText.fontSize  = 24;
        propertyText.effectStyle = UILabel.Effect.None;
		
		// Three highlight strips 38 units apart line up with the bars at y -116, -154 and -192;
		// the field is reassigned each time and keeps only the last sprite.
		highlight = UICreate.createUISprite(imageContain.gameObject, "highlight", 586, -161.4f); //高光
		highlight.depth = 2;
		highlight = UICreate.createUISprite(imageContain.gameObject, "highlight", 586, -161.4f - 38);
		highlight.depth = 2;
		highlight = UICreate.createUISprite(imageContain.gameObject, "highlight", 586, -161.4f - 76);
		highlight.depth = 2;
		
		cutoffRule = UICreate.createUISprite(imageContain.gameObject, "cutoffRule", 739, -367);//分割线
		cutoffRule.SetDimensions(380, 3);
		cutoffRule.depth = 2;
		
		nameText = UICreate.createLabel(content, "", 736, -78); //名字
        nameText.name = "nameText";
        nameText.pivot = UIWidget.Pivot.Center;
        nameText.depth = 3;
        nameText.effectStyle = UILabel.Effect.None;
        nameText.fontSize = 24;
		
        // Each bar is sized 270 x 30, styled, has its side parts hidden, then resized to its final
        // 358 x 27.
        hpBar = UICreate.createProgressBar(content); //血条
        hpBar.name = "hpBar";
        hpBar.setSize(270, 30);
        hpBar.setLocation(577, -116);
        hpBar.styleName = "ProgressBarHp";
        hpBar.hideLeftRight();
        hpBar.setSize(358, 27);
		
		energyBar = UICreate.createProgressBar(content); //魔法条
		energyBar.name = "energyBar";
		energyBar.setSize(270, 30);
		// -116 - 38 = -154, one 38-unit step below the HP bar.
		energyBar.setLocation(577, -116 - 38);
		energyBar.styleName = "ProgressBarEnergy";
		energyBar.hideLeftRight();
		energyBar.setSize(358, 27);

		expBar = UICreate.createProgressBar(content); //经验
		expBar.name = "ExpBar";
		expBar.setSize(270, 30);
		// -192 + 38 - 38 = -192, a further 38 units below the MP bar.
		expBar.setLocation(577, -192 + 38 - 38);
		expBar.styleName = "ProgressBarExp";
		expBar.hideLeftRight();
		expBar.setSize(358, 27);
        
        // Stat labels start at "0" and get their real text in setPlayerData; the left column is at
        // x 550, the right at x 744.
        attackText = UICreate.createLabel(content, "0", 550, -343);
        attackText.name = "attackText";
        attackText.pivot = UIWidget.Pivot.TopLeft;
        attackText.depth = 2;
        attackText.effectStyle = UILabel.Effect.None;

        defenceText = UICreate.createLabel(content, "0", 744, -343);
        defenceText.name = "defenceText";
        defenceText.pivot = UIWidget.Pivot.TopLeft;
        defenceText.depth = 2;
        defenceText.effectStyle = UILabel.Effect.None;

        criticalText = UICreate.createLabel(content, "0", 550, -435);
        criticalText.name = "criticalText";
        criticalText.pivot = UIWidget.Pivot.TopLeft;
        criticalText.depth = 2;
        criticalText.effectStyle = UILabel.Effect.None;

        hitText = UICreate.createLabel(content, "0", 550, -388);
        hitText.name = "hitText";
        hitText.pivot = UIWidget.Pivot.TopLeft;
        hitText.depth = 2;
        hitText.effectStyle = UILabel.Effect.None;

        toughnessText = UICreate.createLabel(content, "0", 744, -434);
        toughnessText.name = "toughnessText";
        toughnessText.pivot = UIWidget.Pivot.TopLeft;
        toughnessText.depth = 2;
        toughnessText.effectStyle = UILabel.Effect.None;

        dodgeText = UICreate.createLabel(content, "0", 744, -389);
        // The GameObject is named avoidText, not dodgeText.
        dodgeText.name = "avoidText";
        dodgeText.pivot = UIWidget.Pivot.TopLeft;
        dodgeText.depth = 2;
        dodgeText.effectStyle = UILabel.Effect.None;
        factionNameText = UICreate.createLabel(content, LanUtil.getValue(110317), 550, -291);
        factionNameText.name = "factionNameText";
        factionNameText.pivot = UIWidget.Pivot.TopLeft;
        factionNameText.depth = 2;
        factionNameText.effectStyle = UILabel.Effect.None;
        
        factionPositionText = UICreate.createLabel(content, "0", 432, -327);
        factionPositionText.name = "factionPositionText";
        factionPositionText.pivot = UIWidget.Pivot.TopLeft;
        factionPositionText.transform.localPosition = new Vector3(432, -327, 0);
        // Created hidden; setPlayerData still writes its text.
        factionPositionText.gameObject.SetActive(false);
        factionPositionText.depth = 1;
        factionPositionText.effectStyle = UILabel.Effect.None;

        // Both child objects take content's layer and parent so they sit with the other widgets.
        GameObject obj = new GameObject();
        buttonList = obj.AddComponent<ButtonList>();
        obj.name = "ButtonList";
        obj.layer =  content.layer;
        obj.transform.parent = content.transform;
        buttonList.setType(9, "playerInfo");

        obj = new GameObject();
        infoPanel = obj.AddComponent<PlayerInfoPanel>();
        obj.name = "PlayerInfoPanel";
        obj.layer = content.layer;
        obj.transform.parent = content.transform;
        infoPanel.gameObject.transform.localPosition = new Vector3(86-10, -116, 0);
        infoPanel.imageType = 7;

        // Created with a placeholder of 99 at 491,-265, then moved to 550,-245; setPlayerData
        // replaces the text.
        lvlText = UICreate.createLabel(content, string.Format(LanUtil.getValue(102800), 99), 491, -265);
        lvlText.name = "lvlText";
        lvlText.pivot = UIWidget.Pivot.TopLeft;
        lvlText.transform.localPosition = new Vector3(550, -245, 0);
        lvlText.depth = 2;
        lvlText.effectStyle = UILabel.Effect.None;
        
        luckyText = UICreate.createLabel(content, "", 550, -479);
        luckyText.name = "luckyText";
        luckyText.pivot = UIWidget.Pivot.TopLeft;
        luckyText.depth = 2;
        luckyText.effectStyle = UILabel.Effect.None;

        slaughter = UICreate.createLabel(content, "", 744, -291);
        slaughter.name = "slaughter";
        slaughter.pivot = UIWidget.Pivot.TopLeft;
        slaughter.depth = 2;
        slaughter.effectStyle = UILabel.Effect.None;
        
        profession = UICreate.createLabel(content, "", 744, -255);
        profession.name = "profession";
        profession.pivot = UIWidget.Pivot.TopLeft;
        profession.depth = 2;
        profession.effectStyle = UILabel.Effect.None;
        
        //VIP标识
        vipSprite = UICreate.CreateVIPSprite(content, PlayerData.getInstance().data.vipType, 554, -77, 100, 32);
        vipSprite.name = "vipSprite";
        vipSprite.setDepth(3);
        // Sent during InitUI, which OnStart runs before the mediator is registered.
        AppFacade.getInstance().SendNotification("sSlaughter");
        Invoke("setPlayerData", 0.5f);
    }

    /// <summary>
    /// Every value except the nickname, which comes from RolePlayer, is read from PlayerData. This
    /// must run after InitUI, because most labels are written without null checks.
    /// </summary>
    public void setPlayerData()
    {
		nameText.text = FontConfig.makeColorStr(RolePlayer.getInstance().data.nickname, "FFFFFF");
        attackText.text = string.Format(LanUtil.getValue(110318), PlayerData.getInstance().data.attack_lower, PlayerData.getInstance().data.attack_upper);
        defenceText.text = string.Format(LanUtil.getValue(110319), PlayerData.getInstance().data.defence_lower, PlayerData.getInstance().data.defence_upper);
        hitText.text = string.Format(LanUtil.getValue(110320), PlayerData.getInstance().data.hit);
        dodgeText.text = string.Format(LanUtil.getValue(110321), PlayerData.getInstance().data.dodge);
        criticalText.text = string.Format(LanUtil.getValue(110322), PlayerData.getInstance().data.crit);
        toughnessText.text = string.Format(LanUtil.getValue(110323), PlayerData.getInstance().data.toughness);
        
		//转生
        if (PlayerData.getInstance().data.lvl >= 1000)
	        lvlText.text = string.Format(LanUtil.getValue(110324), PlayerData.getInstance().data.lvl/1000, PlayerData.getInstance().data.lvl%1000);
        else
		    lvlText.text = string.Format(LanUtil.getValue(110325), PlayerData.getInstance().data.lvl);
		
        luckyText.text = string.Format(LanUtil.getValue(110326), PlayerData.getInstance().data.lucky);
        slaughter.text = string.Format(LanUtil.getValue(110327), PlayerData.getInstance().data.killValue);
        // Career 1 and 2 select texts 107026 and 107027; any other value, including 0, falls to
        // 107028.
        profession.text = string.Format(LanUtil.getValue(110328), PlayerData.getInstance().data.career == 1 ? LanUtil.getValue(107026) : (PlayerData.getInstance().data.career == 2 ? LanUtil.getValue(107027) : LanUtil.getValue(107028)));

        updatePlayerHp();
        updatePlayerMp(PlayerData.getInstance().data.mp);
        UpdateExp();

        if (infoPanel != null)
        {
            infoPanel.changeForce();
        }
        vipSprite.SetType(PlayerData.getInstance().data.vipType);

		// Faction index 0 shows text 102801 instead of a name. The label is then rewritten through
		// format 110329 using its own first value.
		factionNameText.text = PlayerData.getInstance().data.factionVo.index == 0 ? LanUtil.getValue(102801) : PlayerData.getInstance().data.factionVo.name;
        factionNameText.text = string.Format(LanUtil.getValue(110329), factionNameText.text);
		
		// The same index-0 rule chooses between text 102801 and the numeric position.
		factionPositionText.text = LanUtil.getValue("100451") + (PlayerData.getInstance().data.factionVo.index == 0 ? LanUtil.getValue(102801) : PlayerData.getInstance().data.factionVo.position.ToString());
    }

    public void updatePlayerHp()
    {
        // A call made before InitUI has created the bar does nothing.
        if (hpBar == null)
            return;
        // The value is set before the max; the text shows current/max, e.g. 350/1200.
        hpBar.setValue(PlayerData.getInstance().data.hp);
        hpBar.setMax(PlayerData.getInstance().data.maxHp);
        hpBar.setText(PlayerData.getInstance().data.hp + "/" + PlayerData.getInstance().data.maxHp);
    }

    /// <summary>
    /// Current MP arrives as body rather than being read from PlayerData; only the maximum comes
    /// from PlayerData.
    /// </summary>
    public void updatePlayerMp(int body)
    {
        if (energyBar == null)
            return;
        energyBar.setValue(body);
        energyBar.setMax(PlayerData.getInstance().data.maxMp);
        energyBar.setText(body + "/" + PlayerData.getInstance().data.maxMp);
    }

    public void UpdateExp()
    {
        if (expBar == null)
            return;
        expBar.setValue(PlayerData.getInstance().data.exp);
        // The experience cap is looked up by the level within the reborn: level 2040 reads entry
        // "40", and that entry's first element, parsed as a long, is the cap. If there is no
        // entry, the value is still set but the max and text keep their earlier values.
        List<object> exps = JsonUtil.getMiniObject(config, (PlayerData.getInstance().data.lvl % 1000).ToString()) as List<object>;
        if (exps != null)
        {
            long maxExp = long.Parse(exps[0].ToString());
            expBar.setMax(maxExp);
            expBar.setText(PlayerData.getInstance().data.exp + "/" + maxExp);
        }
    }

    /// <summary>
    /// This and updateEquip forward to the infoPanel created in InitUI.
    /// </summary>
    public void refreshInfoPanel()
    {
        infoPanel.refreshList();
    }

    public void updateEquip(int index)
    {
        infoPanel.updateEquip(index);
    }
}
