/*
 * Draws one pet skill slot. Awake creates the background sprite and a centred name label. Start
 * adds an empty effect child only if isCreateEffect was set before it ran.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 宠物技能格子的内容:底图、技能名与等级、可选的特效
/// </summary>
public class PetSkillItem : MonoBehaviour
{
	public bool isCreateEffect = false;
	private UISprite bg;
	private UILabel nameLabel;
	private GameObject effect;

	void Awake()
	{
		bg = UICreate.createUISprite(gameObject, "hangBtnNormal");
		bg.name = "bg";
		nameLabel = UICreate.createLabel(gameObject, "", 0, -30, 100, 30, 18);
		nameLabel.name = "nameLabel";
		nameLabel.pivot = UIWidget.Pivot.Center;
	}

	void Start()
	{
		// isCreateEffect must be set before Start runs, otherwise no effect child is made and
		// GetEffect returns null.
		if (isCreateEffect)
		{
			effect = UICreate.createGameObject(gameObject, 0, 0, -1);
			effect.name = "effect";
		}
	}

	public void setBG(string sprite)
	{
		bg.spriteName = sprite;
	}

	public GameObject GetBg()
	{
		return bg.gameObject;
	}

	public GameObject GetEffect()
	{
		return effect;
	}

	public void SetName(string text)
	{
		nameLabel.text = text;
	}

	// 技能名(宠物技能配置 skill.技能id.name)与等级
	public void setNameAndLvl(Proto.ProtoBeastSkill skill)
	{
		string name = JsonUtil.getString(MountEvolutionConfig.getSkillConfig(), "skill." + skill.skill_id + ".name");
		// When the config has no name, the skill id is shown instead. For example, skill 12 at
		// level 3 shows as "12 Lv3".
		nameLabel.text = (name ?? skill.skill_id.ToString()) + " Lv" + skill.skill_level;
	}

	public void setProDepth(int depth)
	{
		bg.depth = depth;
		// The label is one depth above the background so it draws on top.
		nameLabel.depth = depth + 1;
	}

	// 清空技能:只留底图
	public void resetFun()
	{
		nameLabel.text = "";
		bg.spriteName = "hangBtnNormal";
	}

	public void dispose()
	{
		// Destroy(this) removes only this component. The GameObject and its child sprites stay.
		Destroy(this);
	}
}
