/*
 * Builds a panel that sets the player's current attribute totals beside the gains of the next
 * round, with the level and cultivation requirements, a skill icon and an action button. OnStart
 * builds every widget once, registers a ChangeLifeMediator and sends "sEnterChangeLife". The
 * public setData method takes a Proto51402701 message and fills the labels and the shared SkillVO.
 * The button only sends "sDoChangeLife". ShowResult takes a Proto51402702 message and, on success,
 * plays an effect and sends "sEnterChangeLife" again. destroy releases the skill images and
 * removes the mediator by name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Widget depths form layers: all_bg at 0; middle_bg, the arrow and the two boards at 1; lines,
/// flowers, titles and the skill frame at 2; the info labels and the skill icon at 3.
/// </summary>
public class ChangeLifeWindow : Window
{
    UILabel lbl_current_title;
    UILabel lbl_next_title;
    UILabel lbl_middle_title;
    UILabel lbl_need_level;
    UILabel lbl_need_behaviour;
    UILabel lbl_middle_info;
    UILabel lbl_rule;
    UILabel lbl_goto_behaviour;
    UILabel lbl_current_info;
    UILabel lbl_next_info;
    UILabel lbl_skill;
    Button btn_change_life;
    UIAtlasSimpleBg sprite_skill;
    UIAtlasSimpleBg sprite_skill_bg;
    UISprite sprite_arrow;
    UISprite current_bg;
    UISprite next_bg;
    UISprite middle_bg;
    groupSprite all_bg;
    UISprite bgline1;
    UISprite bgline2;
    UISprite bgFlower1;
    UISprite bgFlower2;

    Proto.Proto51402701 myData;
    protected override void OnStart()
    {
        initUI();
    }

    private void initUI()
    {
        // Registered before anything else, so the mediator exists by the time "sEnterChangeLife"
        // is sent at the end of this method. destroy removes it again by name.
        AppFacade.getInstance().RegisterMediator(new ChangeLifeMediator(this));
        setSize(1038, 598);
        moduleName = LanUtil.getValue(107507);

        var buttonList = (new GameObject()).AddComponent<ButtonList>();
        buttonList.name = "ButtonList";
        // Given the content's layer so that the camera rendering the window content also renders
        // and raycasts this list.
        buttonList.gameObject.layer = content.layer;
        buttonList.gameObject.transform.parent = content.transform;
        buttonList.gameObject.transform.localPosition = new Vector3(-140, 30);
        buttonList.setType((int)ButtonList.ListType.PLAYER, "ChangeLifeWindow");

        //花朵素材
        bgFlower1 = UICreate.createUISprite(content, "flowerDragon", 182, -305);
        bgFlower1.SetDimensions(213, 251);
        bgFlower1.depth = 2;
        // The negative x scale mirrors the second copy of the same sprite, so the flowers at x 182
        // and 818 frame the panel symmetrically.
        bgFlower1.transform.localScale = new Vector3(-1, 1, 1);

        bgFlower2 = UICreate.createUISprite(content, "flowerDragon", 818, -305);
        bgFlower2.SetDimensions(213, 251);
        bgFlower2.depth = 2;

        //分割线
        bgline1 = UICreate.createUISprite(content, "cutoffRule", 255, -132);
        bgline1.name = "bgline1";
        bgline1.SetDimensions(340, 3);
        bgline1.depth = 2;

        bgline2 = UICreate.createUISprite(content, "cutoffRule", 745, -132);
        bgline2.name = "bg";
        bgline2.SetDimensions(340, 3);
        bgline2.depth = 2;

        lbl_middle_title = UICreate.createLabel(content, LanUtil.getValue(107508), 0, 0);
        lbl_middle_title.gameObject.name = "middle_title";
        lbl_middle_title.pivot = UIWidget.Pivot.Center;
        lbl_middle_title.transform.localPosition = new Vector3(499, -68);
        lbl_middle_title.effectStyle = UILabel.Effect.Outline;
        lbl_middle_title.fontSize = 22;
        lbl_middle_title.depth = 2;

        // The text "label" is only a placeholder. setData overwrites it with the round number.
        lbl_middle_info = UICreate.createLabel(content, "label", 0, 0);
        lbl_middle_info.gameObject.name = "middle_info";
        lbl_middle_info.transform.localPosition = new Vector3(572, -68);
        lbl_middle_info.color = new Color32(240, 224, 39, 255);
        lbl_middle_info.effectStyle = UILabel.Effect.Outline;
        lbl_middle_info.fontSize = 22;
        lbl_middle_info.depth = 2;

        lbl_current_title = UICreate.createLabel(content, LanUtil.getValue(107509), 0, 0);
        lbl_current_title.gameObject.name = "current_title";
        lbl_current_title.pivot = UIWidget.Pivot.Center;
        lbl_current_title.transform.localPosition = new Vector3(255, -115);
        lbl_current_title.color = new Color32(240, 224, 39, 255);
        lbl_current_title.effectStyle = UILabel.Effect.None;
        lbl_current_title.fontSize = 22;
        lbl_current_title.depth = 2;

        lbl_next_title = UICreate.createLabel(content, LanUtil.getValue(107510), 0, 0);
        lbl_next_title.gameObject.name = "next_title";
        lbl_next_title.pivot = UIWidget.Pivot.Center;
        lbl_next_title.transform.localPosition = new Vector3(745, -115);
        lbl_next_title.color = new Color32(240, 224, 39, 255);
        lbl_next_title.effectStyle = UILabel.Effect.None;
        lbl_next_title.fontSize = 22;
        lbl_next_title.depth = 2;

        // Left empty here. setData picks one of several templates for this label and fills it.
        lbl_need_level = UICreate.createLabel(content, @"", 0, 0);
        lbl_need_level.pivot = UIWidget.Pivot.Center;
        lbl_need_level.gameObject.name = "need_level";
        lbl_need_level.transform.localPosition = new Vector3(495, -470);
        lbl_need_level.effectStyle = UILabel.Effect.None;

        lbl_need_behaviour = UICreate.createLabel(content, @"", 0, 0);
        lbl_need_behaviour.pivot = UIWidget.Pivot.Center;
        lbl_need_behaviour.gameObject.name = "need_behaviour";
        lbl_need_behaviour.transform.localPosition = new Vector3(495, -500);
        lbl_need_behaviour.effectStyle = UILabel.Effect.None;

        btn_change_life = UICreate.createButton(content, LanUtil.getValue(107501), 519, -500, 140, 60, 22);
        btn_change_life.gameObject.name = "change_life_btn";
        // This overrides the 519, -500 position passed to createButton, so the button ends up at
        // 775, -486.
        btn_change_life.transform.localPosition = new Vector3(775, -486);
        btn_change_life.onClick = OnClickHandler;
        btn_change_life.effectStyle(UILabel.Effect.Outline, new Color32(15, 67, 94, 255));
        btn_change_life.setDepth(1);

        lbl_current_info = UICreate.createLabel(content, @"", 0, 0);
        lbl_current_info.gameObject.name = "current_info";
        lbl_current_info.pivot = UIWidget.Pivot.Center;
        lbl_current_info.transform.localPosition = new Vector3(255, -240);
        lbl_current_info.spacingY = 6;
        lbl_current_info.effectStyle = UILabel.Effect.None;
        lbl_current_info.alignment = NGUIText.Alignment.Left;
        lbl_current_info.depth = 3;

        lbl_next_info = UICreate.createLabel(content, @"", 0, 0);
        lbl_next_info.gameObject.name = "next_info";
        lbl_next_info.pivot = UIWidget.Pivot.Center;
        lbl_next_info.transform.localPosition = new Vector3(745, -240);
        lbl_next_info.spacingY = 6;
        lbl_next_info.effectStyle = UILabel.Effect.None;
        lbl_next_info.alignment = NGUIText.Alignment.Left;
        lbl_next_info.depth = 3;

        lbl_skill = UICreate.createLabel(content, LanUtil.getValue(107511), 0, 0);
        lbl_skill.gameObject.name = "skill";
        lbl_skill.pivot = UIWidget.Pivot.Left;
        lbl_skill.transform.localPosition = new Vector3(600, -385);
        lbl_skill.color = new Color32(240, 224, 39, 255);
        lbl_skill.effectStyle = UILabel.Effect.None;
        lbl_skill.depth = 2;


        //中间连接处背景
        middle_bg = UICreate.createUISprite(content, "titleBg6", 499, -68);
        middle_bg.name = "middle_bg";
        middle_bg.SetDimensions(407, 36);
        middle_bg.depth = 1;

        //最大背景
        all_bg = UICreate.creategroupSprite(content, "defaultBaseboard7", 499, -285, 938, 485, 1, 2);
        all_bg.name = "all_bg";
        all_bg.depth = 0;

        // The starting icon comes from a fixed atlas entry. setData replaces its Url with the real
        // skill id, or hides the icon when the id is 0.
        sprite_skill = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("skill", "411100004", "uiatlas"), 745, -389, 81, 81);
        sprite_skill.depth = 3;

        sprite_skill_bg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("skill", "itemBg", "uiatlas"), 745, -390, 88, 88);
        sprite_skill_bg.depth = 2;


        // NGUI delivers clicks through UIEventListener only to objects with a collider. The box is
        // sized to the icon, so a click anywhere on it opens ChangeLifeSkillWindow.
        BoxCollider bc = sprite_skill.gameObject.AddComponent<BoxCollider>();
        bc.size = new Vector3(sprite_skill.width, sprite_skill.height);
        bc.gameObject.AddComponent<UIEventListener>().onClick += delegate(GameObject go)
        {
            ChangeLifeSkillWindow.Instance.show();
        };

        sprite_arrow = UICreate.createUISprite(content, "rightArrow", 500, -260);
        sprite_arrow.SetDimensions(90, 70);
        sprite_arrow.type = UISprite.Type.Sliced;
        sprite_arrow.depth = 1;

        current_bg = UICreate.createUISprite(content, "defaultBoard4", 255, -270);
        current_bg.SetDimensions(364, 357);
        current_bg.type = UISprite.Type.Sliced;
        current_bg.depth = 1;


        next_bg = UICreate.createUISprite(content, "defaultBoard4", 745, -270);
        next_bg.SetDimensions(364, 357);
        next_bg.type = UISprite.Type.Sliced;
        next_bg.depth = 1;


        lbl_rule = UICreate.createLabel(content, LanUtil.getValue(107512), 0, 0);
        lbl_rule.gameObject.name = "rule";
        lbl_rule.pivot = UIWidget.Pivot.Center;
        lbl_rule.transform.localPosition = new Vector3(100, -500);
        lbl_rule.effectStyle = UILabel.Effect.Outline;
        lbl_rule.color = new Color32(255, 247, 153, 255);

        BoxCollider bc1 = lbl_rule.gameObject.AddComponent<BoxCollider>();
        // The size is read from the label right after its text is set, so the clickable area
        // matches the rule text as it is built here.
        bc1.size = new Vector3(lbl_rule.width, lbl_rule.height);
        bc1.gameObject.AddComponent<UIEventListener>().onClick += delegate(GameObject go)
        {
            TipsPanel.getInstance().ShowWindow(LanUtil.getValue(107502), LanUtil.getValue(107513), 430, 250);
        };

        lbl_goto_behaviour = UICreate.createLabel(content, LanUtil.getValue(107514), 0, 0);
        lbl_goto_behaviour.gameObject.name = "goto_behaviour";
        lbl_goto_behaviour.pivot = UIWidget.Pivot.Center;
        lbl_goto_behaviour.transform.localPosition = new Vector3(900, -500);
        lbl_goto_behaviour.effectStyle = UILabel.Effect.Outline;
        lbl_goto_behaviour.color = new Color32(255, 247, 153, 255);
        // bc1 is reused for the second clickable label. Only the local variable is replaced; the
        // rule label keeps its own collider.
        bc1 = lbl_goto_behaviour.gameObject.AddComponent<BoxCollider>();
        bc1.size = new Vector3(lbl_goto_behaviour.width, lbl_goto_behaviour.height);
        bc1.gameObject.AddComponent<UIEventListener>().onClick += delegate(GameObject go)
        {
            ExchangeBehaviourWindow.Instance.show();
        };
        // Sent last, once every widget that setData writes to exists.
        AppFacade.getInstance().SendNotification("sEnterChangeLife");
    }

    /// <summary>
    /// Each lookup builds a dotted path into the "player_skill" config keyed by the skill id. For
    /// id 5 the paths are "5.name", "5.cool", "5.magic" and "5.detail.0.effect.0.value". The
    /// results go into the shared SkillVO.Instance singleton rather than into this window.
    /// </summary>
    public void setData(Proto.Proto51402701 data)
    {
        myData = data;
        var skillDict = ConfigManager.getInstance().getMiniJson("player_skill") as Dictionary<string, object>;

        SkillVO.Instance.ID = data.skill_id;

        string effect_value = JsonUtil.getString(skillDict, string.Format("{0}.detail.0.effect.0.value", data.skill_id));
        string effect_percent = JsonUtil.getString(skillDict, string.Format("{0}.detail.0.effect.0.percent", data.skill_id));
        // Turns a percent of "12" into "12%". It becomes {0} of the reMark template, with the raw
        // effect value as {1}.
        effect_percent += "%";
        SkillVO.Instance.Name = JsonUtil.getString(skillDict, string.Format("{0}.name", data.skill_id));
        SkillVO.Instance.My = JsonUtil.getString(skillDict, string.Format("{0}.cool", data.skill_id));
        SkillVO.Instance.Level = data.skill_lvl.ToString();
        SkillVO.Instance.Magic = JsonUtil.getString(skillDict, string.Format("{0}.magic", data.skill_id));
        // With skill id 0 no template is formatted, so Detail keeps whatever value an earlier call
        // left in SkillVO.
        if(data.skill_id!=0)
        SkillVO.Instance.Detail = string.Format(JsonUtil.getString(skillDict, string.Format("{0}.reMark", data.skill_id)), effect_percent, effect_value);

        // The requirement counts as met when current cultivation reaches the required amount. A
        // requirement of 500 with 600 current picks 107517, and with 400 current picks 107518.
        // Both templates receive the required value first and the current value second.
        if (data.cultivation <= data.cur_cultivation)
        {
            lbl_need_behaviour.text = string.Format(LanUtil.getValue(107517), data.cultivation, data.cur_cultivation);
        }
        else
        {
            lbl_need_behaviour.text = string.Format(LanUtil.getValue(107518), data.cultivation, data.cur_cultivation);
        }
        // Once round is at least 1, the level templates also show the round number. At round 0
        // they show only the needed level. In each branch, level >= need_lvl selects the "met"
        // variant.
        if (data.round >= 1)
        {
            if (data.level >= data.need_lvl)
            {
                lbl_need_level.text = string.Format(LanUtil.getValue(107536), data.round, data.need_lvl);
            }
            else
            {

                lbl_need_level.text = string.Format(LanUtil.getValue(107537), data.round, data.need_lvl);
            }
        }
        else
        {
            if (data.level >= data.need_lvl)
            {
                lbl_need_level.text = string.Format(LanUtil.getValue(107515), data.need_lvl);
            }
            else
            {
                lbl_need_level.text = string.Format(LanUtil.getValue(107516), data.need_lvl);
            }
        }

        string str1 = LanUtil.getValue(107519);
        string str2 = LanUtil.getValue(107520);
        // The next-round values are passed as text with a "+" prefix. Attack and defence are split
        // across two arguments: with cur_attack_low 10 and cur_attack 20 the arguments are "+(10"
        // and "20)", so a template placing them around a separator shows a bracketed range. The
        // totals below are passed as raw numbers in the same ten-field order.
        lbl_next_info.text = string.Format(str2, "+("+data.cur_attack_low, data.cur_attack+")", "+("+data.cur_defence_low, data.cur_defence+")", "+"+data.cur_crit, "+"+data.cur_toughness, "+"+data.cur_hit, "+"+data.cur_avoid, "+"+data.cur_magic, "+"+data.cur_health);
        lbl_current_info.text = string.Format(str1, data.total_attack_low, data.total_attack, data.total_defence_low, data.total_defence, data.total_crit, data.total_toughness, data.total_hit, data.total_avoid, data.total_magic, data.total_health);
        lbl_middle_info.text = string.Format("{0}", data.round);

        // SkillVO.Instance.ID was set from data.skill_id above, so a message without a skill hides
        // both icon images and swaps the caption text.
        if (SkillVO.Instance.ID == 0)
        {
            sprite_skill.gameObject.SetActive(false);
            lbl_skill.text = LanUtil.getValue(110237);
            sprite_skill_bg.gameObject.SetActive(false);
        }
        else
        {
            sprite_skill.gameObject.SetActive(true);
            lbl_skill.text = LanUtil.getValue(107511);
            sprite_skill.Url = UrlManager.ModuleAtlasPath("skill", data.skill_id.ToString(), "uiatlas");
            sprite_skill_bg.gameObject.SetActive(true);
        }

        //[1040级] - “清空”的轮回和数值太复杂无法完成，先用一句话敷衍下策划
        if(data.level == 90 && data.round == 11)
        {
            this.lbl_need_behaviour.gameObject.SetActive(false);
            this.lbl_need_level.text = LanUtil.getValue(110236);
        }

        // The callback is assigned before GuideCloseWindow so that it is already in place when the
        // guide step finishes. It restarts the task panel after a 2 second delay and ends the
        // guide.
        if (NewBieUtil.IsGuiding()) // [纯功效引导 - 一转UI] - 要求的教学
        {
            NewBieUtil.callBack = delegate()
            {
                TaskPanel.instance.startDelay(2f);
                NewBieUtil.GuideOver();
            };
            NewBieUtil.GuideCloseWindow();
        }
    }

    public void ShowResult(Proto.Proto51402702 data)
    {
        // Only flag 1 gets a reaction. Any other value leaves the window unchanged and plays no
        // effect.
        if (data.flag == 1)
        {
            UICreate.createEffect(content, UrlManager.ModelPath("GUI_zhuanSheng_chenggongZITI", "effects"), 495, -184, -127);
            AppFacade.getInstance().SendNotification("sEnterChangeLife");

            // [纯功效引导 - 一转UI] - 升级技能
            this.Invoke("check", 0.5f);
        }
    }

    private void check()
    {
        // Reads the player's level at the moment the delayed call runs, not when the result
        // arrived. The skill list notification is sent only at exactly 1040.
        if (PlayerData.getInstance().data.lvl == 1040)
            AppFacade.getInstance().SendNotification("sSkillList");
    }

    private void OnClickHandler(GameObject go)
    {
        // No requirement is checked on this side. The click only raises the notification, and the
        // outcome comes back through ShowResult.
        AppFacade.getInstance().SendNotification("sDoChangeLife");
    }

    public override void destroy()
    {
        // The atlas-backed images are cleaned before base.destroy tears down the window. Each one
        // is null-checked because initUI may not have created it yet.
        if (sprite_skill != null)
        {
            sprite_skill.Clean();
        }
        if (sprite_skill_bg != null)
        {
            sprite_skill_bg.Clean();
        }
        if (all_bg != null)
        {
            all_bg = null;
        }
        base.destroy();
        // Removed after the base teardown, by the mediator name rather than by the instance
        // registered in initUI.
        AppFacade.getInstance().RemoveMediator("ChangeLifeMediator");
    }

}
