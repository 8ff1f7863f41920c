/*
 * Builds and fills a read-only profile view of another player. Start calls createChildren, which
 * creates every label, background, power number, VIP badge and an OtherPlayerInfoPanel. The data
 * is requested with the "sGetOtherInfo" notification, which otherPlayerInfoCommand routes to
 * OtherPlayerInforProxy.sOtherInfo. setPlayerData then writes a Proto50100156 reply into the
 * labels, builds one SkillPreview per skill and passes the same data to infoPanel. init may come
 * before or after creation, so iscreatedOver and isWaiting hand the request over between them, and
 * isHaveSend limits it to one send per panel. destroy releases the children and two atlas
 * resources.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;

public class OtherPlayerPanel : MonoBehaviour, ITabbed
{
	//右侧数据展示窗的位置配置
	int[,] btnPos = new int[,] { 
        { 422, -233 }, 
        { 606, -233 }, 
        { 422, -305 },
        { 606, -305 },
        { 422, -373 } 
    };
	
	public OtherPlayerInfoPanel infoPanel;
	
	UILabel lvlText;//等级
	UILabel liftText;//生命值
	UILabel nameText;//名字
	UILabel attackText;//攻击
	UILabel defenceText;//防御
	UILabel criticalText;//暴击
	UILabel hitText;//命中
	UILabel toughnessText;//韧性
	UILabel dodgeText;//躲闪
	UILabel factionNameText;//帮派
	
	NumberImage forceText;//战斗力
	UILabel luckyText;//幸运值
	UILabel hpText;
	VIPSprite vipSprite;//vip
	
	/// <summary>
	/// Set only at the end of createChildren; until then the labels are null, so init just marks
	/// isWaiting.
	/// </summary>
	bool iscreatedOver = false;
	/// <summary>
	/// Records an init call that came before createChildren finished, so that createChildren sends
	/// the request itself.
	/// </summary>
	bool isWaiting = false;
    /// <summary>
    /// Once true, sendMsg returns at once, so repeated init calls on the same panel send the
    /// request only once.
    /// </summary>
    bool isHaveSend = false;

	GameObject content;
	GameObject imageContain;

	UIAtlasSimpleBg skillIcon; //人物技能
	UILabel skillName;//技能名字

	GameObject bgEffect; //背景动画

	UIAtlasSimpleBg nameBg;//姓名框
	UIAtlasSimpleBg attackBg;//攻击框
	groupSprite rightBg;//右侧窗口背景框
	UIAtlasSimpleBg propertyBg;//人物属性框

	UISprite textBg;//右侧文字的背景框

	groupSprite skillBg;//技能背景框

	/// <summary>
	/// Filled by setPlayerData with one SkillPreview per skill; only destroy empties it.
	/// </summary>
	List<SkillPreview> skillList = new List<SkillPreview>();

	Dictionary<string, object> skillData;

	UILabel slaughter;
	UILabel profession;
	void Start()
	{
		skillData = SkillConfig.getConfig();
		this.gameObject.name = "OtherPlayerPanel";
		// createChildren runs synchronously here, so by the time Start returns iscreatedOver is
		// true and any waiting request has been sent.
		createChildren();

		this.gameObject.transform.localPosition = new Vector3(91f, -35f, 0f);
	}

	protected void createChildren()
	{
		// content gets its own UIPanel with a fresh depth from PopupUtil, so its widgets are
		// depth-sorted as a separate panel.
		content = UICreate.createGameObject(this.gameObject, 0, 0);
		content.AddComponent< UIPanel>();
		content.transform.localPosition = new Vector3(0f, -40, 0f);
		content.GetComponent<UIPanel>().depth = PopupUtil.getNewDepth();

		imageContain = UICreate.createGameObject(this.gameObject, 0, 0);
		imageContain.name = "imgConteng";
		// imageContain sits slightly back at z 0.1 and holds the right-hand background board.
		imageContain.transform.localPosition = new Vector3(0, 0, 0.1f);

		GameObject propertyGroup = UICreate.createGameObject( this.gameObject, 0, 0);
		propertyGroup.name = "propertyGroup";
		// Stat labels are placed inside propertyGroup, so their coordinates are relative to this
		// (-85, 172) offset.
		propertyGroup.transform.localPosition = new Vector3(-85, 172);

		UILabel title = UICreate.createLabel(content, "label", 0, 0, 100, 30, 20);
		title.text = LanUtil.getValue( 110331 );  
		title.fontSize = 30;
		title.name = "titleLabel";
		title.spacingX = 4;
		title.color = new Color32(245, 229, 229, 255);
		title.fontSize = 32;
		title.pivot = UIWidget.Pivot.Left;
		title.effectStyle = UILabel.Effect.Outline8;
		title.transform.localPosition = new Vector3(29, 41);
		title.depth = 2;

		UISprite cutoffRule7 = UICreate.createUISprite(propertyGroup, "cutoffRule", 733, -315);
		cutoffRule7.SetDimensions(330, 3);
		cutoffRule7.depth = 2;

		rightBg = UICreate.creategroupSprite(imageContain.gameObject, "defaultBaseboard7", 648, -274, 460, 488, 1, 2, 32, 25, null);
        rightBg.setSize(460, 488);
		rightBg.depth = 0;

		skillBg = UICreate.creategroupSprite(propertyGroup, "defaultBaseboard5", 733, -366, 436, 300, 2, 2, 121, 68);
        skillBg.setSize(436, 300);
		skillBg.depth = 1;

		lvlText = UICreate.createLabel(propertyGroup, string.Format(LanUtil.getValue(102800), 99), 491, -265, 100, 30, 20);
		lvlText.name = "lvlText";
		// Each stat label uses a Left pivot, so its x coordinate marks the label's left edge
		// rather than its centre.
		lvlText.pivot = UIWidget.Pivot.Left;
		lvlText.transform.localPosition = new Vector3(540,-245,0);
		lvlText.depth = 2;
		lvlText.effectStyle = UILabel.Effect.None;

		liftText = UICreate.createLabel(propertyGroup, "0", 656, -87, 100, 30, 20);
		liftText.name = "liftText";
		liftText.pivot = UIWidget.Pivot.Left;
		liftText.transform.localPosition = new Vector3(670,-66);

		nameText = UICreate.createLabel(content, "", 175, -17, 100, 30, 20);
		nameText.name = "nameText";
		nameText.pivot = UIWidget.Pivot.Center;
		nameText.depth = 3;
		nameText.effectStyle = UILabel.Effect.Outline8;
		nameText.effectColor = new Color(147/255f, 45/255f, 205/255f);
		nameText.fontSize = 24;
		hpText = UICreate.createLabel(propertyGroup, "0", 540, -388, 100, 30, 20);
		hpText.name = "hpText";
		hpText.pivot = UIWidget.Pivot.Left;
		hpText.effectStyle = UILabel.Effect.None;
		hpText.depth = 2;

		attackText = UICreate.createLabel(propertyGroup, "0", 540, -343, 100, 30, 20);
		attackText.name = "attackText";
		attackText.pivot = UIWidget.Pivot.Left;
		attackText.depth = 2;
		attackText.effectStyle = UILabel.Effect.None;
		defenceText = UICreate.createLabel(propertyGroup, "0", 757, -343, 100, 30, 20);
		defenceText.name = "defenceText";
		defenceText.pivot = UIWidget.Pivot.Left;
		defenceText.depth = 2;
		defenceText.effectStyle = UILabel.Effect.None;

		criticalText = UICreate.createLabel(propertyGroup, "0", 757, -435, 100, 30, 20);
		criticalText.name = "criticalText";
		criticalText.pivot = UIWidget.Pivot.Left;
		criticalText.depth = 2;
		criticalText.effectStyle = UILabel.Effect.None;

		hitText = UICreate.createLabel(propertyGroup, "0", 757, -388, 100, 30, 20);
		hitText.name = "hitText";
		hitText.pivot = UIWidget.Pivot.Left;
		hitText.depth = 2;
		hitText.effectStyle = UILabel.Effect.None;
		toughnessText = UICreate.createLabel(propertyGroup, "0", 540, -479, 100, 30, 20);
		toughnessText.name = "toughnessText";
		toughnessText.pivot = UIWidget.Pivot.Left;
		toughnessText.depth = 2;
		toughnessText.effectStyle = UILabel.Effect.None;
		dodgeText = UICreate.createLabel(propertyGroup, "0", 540, -434, 100, 30, 20);
		dodgeText.name = "avoidText";
		dodgeText.pivot = UIWidget.Pivot.Left;
		dodgeText.depth = 2;
		dodgeText.effectStyle = UILabel.Effect.None;

		factionNameText = UICreate.createLabel(propertyGroup, LanUtil.getValue( 110317 ), 540, -291, 100, 30, 20);
		factionNameText.name = "factionNameText";
		factionNameText.pivot = UIWidget.Pivot.Left;
		factionNameText.depth = 2;
		factionNameText.effectStyle = UILabel.Effect.None;
		// The null guard reuses an existing power display instead of stacking a second one.
		if (forceText == null)
		{
			forceText = UICreate.create<NumberImage>(content, 188, -60f);
			forceText._depth = nameText.depth;
			forceText.name = "forceText";
			forceText.numWidth = 12;
            forceText.prefix = "at_";
		}
        // The info panel is not built through UICreate, so the code copies content's layer and
        // sets the parent itself to put the panel in the same UI hierarchy.
        GameObject otherPlayerInfoFightPkg = new GameObject();
        infoPanel = otherPlayerInfoFightPkg.AddComponent< OtherPlayerInfoPanel>();
		otherPlayerInfoFightPkg.name = "otherPlayerInfoPanel";
		otherPlayerInfoFightPkg.layer = content.layer;
        otherPlayerInfoFightPkg.transform.parent = content.transform;
		infoPanel.gameObject.transform.localPosition = new Vector3(-14f, -66f, 0f);
		infoPanel.imageType = 7;

		luckyText = UICreate.createLabel(propertyGroup, "", 757, -479, 100, 30, 20);
		luckyText.name = "luckyText";
		luckyText.pivot = UIWidget.Pivot.Left;
		luckyText.depth = 2;
		luckyText.effectStyle = UILabel.Effect.None;

		slaughter = UICreate.createLabel(propertyGroup, "", 757, -291, 100, 30, 20);
		slaughter.name = "slaughter";
		slaughter.pivot = UIWidget.Pivot.Left;
		slaughter.depth = 2;
		slaughter.effectStyle = UILabel.Effect.None;

		profession = UICreate.createLabel(propertyGroup, "", 757, -255, 100, 30, 20);
		profession.name = "profession";
		profession.pivot = UIWidget.Pivot.Left;
		profession.depth = 2;
		profession.effectStyle = UILabel.Effect.None;

		//VIP徽章
		vipSprite = UICreate.CreateVIPSprite(content, PlayerData.getInstance().data.vipType, 825, -35f, 100, 32);
		vipSprite.name = "vipSprite";
		vipSprite.setDepth(3);

		// The flag and the pending check come last, so a deferred request is sent only after every
		// label exists to take the reply.
		iscreatedOver = true;
		if (isWaiting)
		{
			isWaiting = false;
			sendMsg();
		}
	}

	public void init()
	{
		// Sends now if the widgets exist; otherwise it defers the send to the end of
		// createChildren.
		if (iscreatedOver)
		{
			sendMsg();
		}
		else
		{
			isWaiting = true;
		}
	}

	void sendMsg()
	{
		if (isHaveSend)
			return;
		isHaveSend = true;
		AppFacade.getInstance().SendNotification("sGetOtherInfo");
	}

	public void setPlayerData(Proto50100156 infoData)
	{
		// createChildren must already have run, because every label here is used without a null
		// check. Each stat goes into its own LanUtil format string.
		nameText.text = FontConfig.makeColorStr(infoData.role_name, "FFFFFF");
		attackText.text = string.Format(LanUtil.getValue(110318), infoData.attack_lower, infoData.attack_upper);
		defenceText.text = string.Format(LanUtil.getValue(110319), infoData.defence_lower, infoData.defence_upper);
		hitText.text = string.Format(LanUtil.getValue(110320), infoData.hit);
		dodgeText.text = string.Format(LanUtil.getValue(110321), infoData.dodge);
		criticalText.text = string.Format(LanUtil.getValue(110322), infoData.crit);
		toughnessText.text = string.Format(LanUtil.getValue(110323), infoData.toughness);
        hpText.text = string.Format(LanUtil.getValue(110332), infoData.max_blood);
		liftText.text = infoData.max_blood.ToString();
		// Levels of 1000 and above are split into two parts for format 110324. For example, 1005
		// gives 1005 / 1000 = 1 and 1005 % 1000 = 5. Levels below 1000 go straight into format
		// 110325.
		if (infoData.level >= 1000)
			lvlText.text = string.Format(LanUtil.getValue(110324), infoData.level / 1000, infoData.level % 1000);
		else
			lvlText.text = string.Format(LanUtil.getValue(110325), infoData.level);
		luckyText.text = string.Format(LanUtil.getValue(110326), infoData.lucky);

		slaughter.text = string.Format( LanUtil.getValue( 110327 ), infoData.killing_value );
		// career 1 and career 2 each pick their own text key; any other value, including 0, falls
		// through to 107028.
		profession.text = string.Format(LanUtil.getValue(110328), infoData.career == 1 ? LanUtil.getValue(107026) : infoData.career  == 2 ? LanUtil.getValue(107027):LanUtil.getValue(107028));
        vipSprite.SetType(infoData.vip_status);

		// A league_id of 0 shows text 105310 instead of league_name.
		factionNameText.text = string.Format( LanUtil.getValue( 110329 ), infoData.league_id == 0 ? LanUtil.getValue(105310 ): infoData.league_name ); 

		forceText.setNum(infoData.fight_force, "");

		// Skills sit in one row at y -392, 115 units apart: index 0 at x 470, index 1 at 585,
		// index 2 at 700. New previews are appended to skillList and are not cleared here.
		for (int i = 0; i < infoData.skill_list.Count; i++)
		{
			SkillPreview item = new SkillPreview(content, infoData.skill_list[i].skill_id, infoData.skill_list[i].skill_level, 470 + i * 115, -392);

			skillList.Add(item);
		}
		// infoPanel gets the same message after the labels are filled.
		infoPanel.setUsData(infoData);
	}

	public void destroy()
	{
		// Null checks skip any field that was never assigned. Atlas backgrounds get Clean before
		// their references are nulled; other widgets are only dereferenced.
		if (infoPanel != null)
		{
			infoPanel.destroy();
			infoPanel = null;
		}

		vipSprite = null;


		if (bgEffect != null)
			bgEffect = null;

		if (propertyBg != null)
		{
			propertyBg.Clean();
			propertyBg = null;
		}

		skillBg = null;
		if (nameBg != null)
		{
			nameBg.Clean();
			nameBg = null;
		}

		if (attackBg != null)
		{
			attackBg.Clean();
			attackBg = null;
		}

		if (rightBg != null)
		{
			rightBg = null;
		}

		textBg = null;

		if (skillIcon != null)
		{
			skillIcon.Clean();
			skillIcon = null;
		}

		if (skillName != null)
		{
			skillName.text = "";
			skillName = null;
		}

		// Each SkillPreview releases its atlas images before the list is emptied.
		foreach (SkillPreview item in skillList)
		{
			item.destroy();
		}
		skillList.Clear();

		//釋放記憶體
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("skillIcon", "uiatlas"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("pack", "uiatlas"));
	}

	#region ITabbed implement 

	public bool isCreated()
	{
		// Always reports true, whatever the state of iscreatedOver.
		return true;
	}

	public string getTitle()
	{
		return LanUtil.getValue(102806);
	}
	public string getEnglishTitle()
	{
		return "OtherPlayerPanel";
	}

	/// <summary>
	/// Empty; teardown happens in destroy, which has to be called on its own.
	/// </summary>
	public void dispose()
	{
	}
	#endregion
}

/// <summary>
/// One skill slot: a child object at (x, y) under the given parent, holding an icon, a frame, a
/// single or group badge, a name and a level label.
/// </summary>
public class SkillPreview
{
	UIAtlasSimpleBg skillIcon;
	UIAtlasSimpleBg skillFrame;
	UIAtlasSimpleBg skillType;
	UILabel skillName;
	UILabel skillLevel;

	public SkillPreview(GameObject p, int skill_id, int skill_lvl, int x = 0, int y = 0)
	{
		GameObject g = UICreate.createGameObject(p, x, y);
		// Named "skill" plus the id, so id 1201 gives skill1201.
		g.name = "skill" + skill_id;

		skillIcon = UICreate.createUIAtlasSimpleBg(g, UrlManager.ModuleAtlasPath("skill", skill_id.ToString(),"uiatlas"), 0, 0, 74, 74);
		skillIcon.depth = 2;
		skillFrame = UICreate.createUIAtlasSimpleBg(g, UrlManager.ModuleAtlasPath("skill", "itemBg", "uiatlas"), 0, 0, 88, 88);
		// SkillUtil.isMulit selects the "group" badge atlas, otherwise "single". The badge sits at
		// the icon's upper left, at (-27, 27).
		skillType = UICreate.createUIAtlasSimpleBg(g, UrlManager.ModuleAtlasPath("skill", SkillUtil.isMulit(skill_id) ? "group" : "single", "uiatlas"), -27, 27, 1, 1);
		skillType.depth = 3;
		// The name is looked up in SkillConfig under the key "<id>.name", for example "1201.name".
		skillName = UICreate.createLabel(g, JsonUtil.getString(SkillConfig.getConfig(), skill_id + ".name"), 0, 0, 100, 30, 20);
		skillName.pivot = UIWidget.Pivot.Center;
		skillName.transform.localPosition = new Vector3(-2, -59);
		skillLevel = UICreate.createLabel(g, "Lv." + skill_lvl, -17, -27, 100, 30, 20);
		skillLevel.color = Color.yellow;
		skillLevel.fontSize = 18;
		skillLevel.depth = 5;
	}

	public void destroy()
	{
		// Cleans the three atlas images and nulls them; the null checks make a second call do
		// nothing for these fields.
		if (skillIcon != null)
		{
			skillIcon.Clean();
			skillIcon = null;
		}

		if (skillFrame != null)
		{
			skillFrame.Clean();
			skillFrame = null;
		}

		if (skillType != null)
		{
			skillType.Clean();
			skillType = null;
		}

	}

}
