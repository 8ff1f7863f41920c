/*
 * Shows a full-screen modal popup with a skill's icon, name and description, created through two
 * static entry points. show() builds a tip for a newly unlocked passive skill, kept in instance2.
 * checkSkill() compares an incoming scheme list with SkillDataCenter and builds a popup, kept in
 * instance, for a skill that appears in the new list but not the current one. The static methods
 * create the object and set its fields in the same frame, and Unity runs Start later, which builds
 * the UI from skillId. After about two seconds countDown triggers onClick: a passive skill just
 * closes, while an active skill's icon flies into its SkillIconPanel slot, where check() updates
 * the scheme before destroy() clears both static references.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using System;

//新解锁技能的技能替换弹窗
public class SkillTipsPopup : MonoBehaviour
{
    /// <summary>
    /// instance belongs to the checkSkill popup and instance2 to the show popup; destroy nulls both
    /// together.
    /// </summary>
    private static SkillTipsPopup instance;
    private static SkillTipsPopup instance2;
    /// <summary>
    /// Static copies are read by the deferred callback in checkSkill, because no instance exists
    /// yet to hold them.
    /// </summary>
    private static int staticSkillId;
    private static int staticSkillId2;
    private SkillItem skillItem;
    private GameObject obj;
    private object config;
    private int skillId;
    private int index;
    private int skillId2;
    private int index2;
    private bool isChange = false;
    /// <summary>
    /// countDown starts after 1 second and then ticks once a second: 2 becomes 1, then 0, which
    /// triggers onClick about 2 seconds after Start.
    /// </summary>
    private int count = 2;

    void Start()
    {
        transform.localScale = Vector3.one;
        transform.localPosition = new Vector3(0, 0, -300f);
        // Only show() sets config beforehand, so a popup created by checkSkill loads it here.
        if (config == null)
        {
            config = ConfigManager.getInstance().getMiniJson("player_skill");
        }
        BoxCollider _BoxCollider = NGUITools.AddWidgetCollider(gameObject);
        _BoxCollider.center = new Vector3(0f, 0f, 0f);
        _BoxCollider.size = new Vector3(MainWinUtil.fullScreenWidth, MainWinUtil.fullScreenHeight, 0f);

        UISprite _UISprite;
        // When either static slot is empty, the popup gets a half-transparent black backdrop at
        // panel depth 50; when both are set, it stacks at depth 60 without a second backdrop.
        if (instance == null || instance2 == null)
        {
            _UISprite = UICreate.createUISprite(gameObject, "black_bg", 0, 0);
            _UISprite.SetDimensions((int)MainWinUtil.fullScreenWidth, (int)MainWinUtil.fullScreenHeight);
            _UISprite.alpha = 0.5f;
            gameObject.AddComponent<UIPanel>().depth = 50;
        }
        else
        {
            gameObject.AddComponent<UIPanel>().depth = 60;
        }

        groupSprite g = UICreate.creategroupSprite(gameObject, "defaultBaseboard8", 0, 15, 408, 295, 1, 4, 32, 25);
        g.depth = 11;
        _UISprite = UICreate.createUISprite(gameObject, "defaultBaseboard3", 0, 55);
        _UISprite.SetDimensions(368, 185);
        _UISprite.depth = 12;
        _UISprite = UICreate.createUISprite(gameObject, "titleBg8", 0, 18);
        _UISprite.SetDimensions(288, 35);
        _UISprite.depth = 12;
        obj = UICreate.createGameObject(gameObject, 0, 88);
        skillItem = UICreate.create<SkillItem>(obj);
        skillItem.depth = 12;
        skillItem.skillID = skillId;
        skillItem.onClick = onClick;
        skillItem.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
        // The icon gets its own panel one level above the popup, with a render queue starting at
        // 4000 plus ten times the popup depth; for example, depth 50 gives panel 51 and queue
        // 4500.
        skillItem.gameObject.AddComponent<UIPanel>().depth = gameObject.GetComponent<UIPanel>().depth + 1;
        skillItem.gameObject.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
        skillItem.gameObject.GetComponent<UIPanel>().startingRenderQueue = 4000 + gameObject.GetComponent<UIPanel>().depth * 10;
        UICreate.createEffect(obj, UrlManager.ModelPath("GUI_newSkillActivation", "effects"), 0, 0, 0);
        UILabel _UILabel = UICreate.createNormalLabel(gameObject, LanUtil.getValue(110370), -51, 28, 200, 30);
        _UILabel.depth = 13;
        _UILabel.fontSize = 23;
        _UILabel.color = new Color(95 / 255f, 236 / 255f, 25 / 255f);
        _UILabel = UICreate.createNormalLabel(gameObject, JsonUtil.getString(config, skillId + ".name"));
        _UILabel.fontSize = 25;
        _UILabel.depth = 13;
        _UILabel.pivot = UIWidget.Pivot.Center;
        _UILabel.transform.localPosition = new Vector3(0, -18, 0);
        _UILabel.effectStyle = UILabel.Effect.Outline;
        _UILabel.effectColor = new Color(147 / 255f, 45 / 255f, 205 / 255f);
        UILabel l = UICreate.createNormalLabel(gameObject, JsonUtil.getString(config, skillId + ".desc"), -162, -40, 350, 100);
        l.spacingY = 3;
        l.depth = 13;
        // The flag stays true while the popup is open, and destroy resets it.
        GlobalVar.isDramaing = true;
        // After half a second setBox enlarges the icon's collider to 1500 by 1000, so a click well
        // outside the icon reaches onClick.
        Invoke("setBox", 0.5f);
        InvokeRepeating("countDown", 1f, 1f);
    }

    private void setBox()
    {
        skillItem.GetComponent<BoxCollider>().center = new Vector3(0f, -78f, 0f);
        skillItem.GetComponent<BoxCollider>().size = new Vector3(1500f, 1000f, 0f);
        CancelInvoke("setBox");
    }

    private void countDown()
    {
        count--;
        if (count <= 0)
        {
            count = 0;
            onClick(null);
            CancelInvoke("countDown");
        }
    }

    /// <summary>
    /// The GameObject argument is ignored, which lets countDown call this with null.
    /// </summary>
    private void onClick(GameObject g)
    {
        if (SkillUtil.isPassive(skillId))
        {
            destroy();
        }
        else
        {
            // index comes from checkSkill's second loop and must be a valid child index of the
            // icon panel's content; the icon then tweens to local zero over one second.
            obj.transform.parent = SkillIconPanel.getInstance().content.transform.GetChild(index);
            iTween.MoveTo(obj, iTween.Hash("position", Vector3.zero, "time", 1, "islocal", true));
            // The popup is moved off screen rather than destroyed, so check can keep polling while
            // the icon flies.
            transform.localPosition = new Vector3(0, 2000, 0);
            InvokeRepeating("check", 1f, 0.1f);
        }
    }

    private void check()
    {
        // Unity's Vector3 equality tolerates tiny differences, so this is true once the tween has
        // finished.
        if(obj.transform.localPosition == Vector3.zero)
        {
            obj.transform.GetChild(1).gameObject.SetActive(false);
            // When the new skill's incoming position differs from the empty slot it filled, the
            // displaced id skillId2 is written to the slot and the two positions are swapped. The
            // icon refresh then waits 0.5 seconds and destroy waits 0.6 seconds, after polling is
            // cancelled.
            if (isChange)
            {
                SkillDataCenter.UpdateSchemeSkill(index, skillId2);
                SkillDataCenter.InterchangeSkill(index, index2);
                CancelInvoke("check");
                Invoke("setIcon", 0.5f);
                Invoke("destroy", 0.6f);
            }
            else
            {
                setIcon();
                destroy();
            }
        }
    }

    private void setIcon()
    {
        SkillIconPanel.getInstance().setSkillData(SkillDataCenter.skillIDList);
    }

    private void destroy()
    {
        TaskPanel.instance.startDelay(1);
        CancelInvoke("countDown");
        GlobalVar.isDramaing = false;
        Destroy(obj);
        Destroy(gameObject);
        // Both references are cleared whichever popup closes, so the next show or checkSkill call
        // creates a new popup.
        instance = null;
        instance2 = null;
    }

    /// <summary>
    /// Only positions 1 to 4 are treated as slots, so both skill_list and skillIDList need at least
    /// five entries. If the beginner icon window is showing, creation is put off into its callback.
    /// In that case instance is still null at the second loop, the incoming list is applied at
    /// once, and the popup made later keeps index 0 and isChange false.
    /// </summary>
    public static void checkSkill(List<int> skill_list)
    {
        //1.如果有新技能出现  弹出替换窗口
        int i;
        for (i = 1; i < 5; i++)
        {
            if (skill_list[i] != 0 && SkillDataCenter.skillIDList.IndexOf(skill_list[i]) == -1)
            {
                if (instance == null)
                {
                    if (NewBieOpenIconWindow.isShow)
                    {
                        staticSkillId = skill_list[i];
                        // The skill currently in that same position is remembered as the one the
                        // new skill may displace.
                        staticSkillId2 = SkillDataCenter.skillIDList[i];
                        NewBieOpenIconWindow.callBack = () => {
                            instance = UICreate.create<SkillTipsPopup>(DataUtils.getMainUIGo);
                            instance.skillId = staticSkillId;
                            instance.skillId2 = staticSkillId2;
                        };
                        break;
                    }
                    instance = UICreate.create<SkillTipsPopup>(DataUtils.getMainUIGo);
                }
                instance.skillId = skill_list[i];
                instance.skillId2 = SkillDataCenter.skillIDList[i];
                break;
            }
        }
        // Finds the first empty slot in the current list. Example: current [x,101,0,0,0] and
        // incoming [x,101,205,0,0] give skillId 205 from the first loop, then index 2 and index2
        // 2, so isChange is false. If there is no empty slot or no popup, i reaches 5 and the
        // incoming list is applied directly.
        for (i = 1; i < 5; i++)
        {
            if (SkillDataCenter.skillIDList[i] == 0 && instance != null)
            {
                instance.index = i;
                instance.index2 = skill_list.IndexOf(instance.skillId);
                instance.isChange = instance.index != instance.index2;
                break;
            }
        }
        if (i >= 5)
        {
            SkillDataCenter.UpdateSchemeSkill(skill_list);
            SkillIconPanel.getInstance().setSkillData(skill_list);
        }
    }

    //技能解锁说明tips
    public static void show(int id)
    {
        object config = ConfigManager.getInstance().getMiniJson("player_skill");
        // No popup appears when the skill has no description in config, or in scene "60100".
        if (JsonUtil.getMiniObject(config, id + ".desc") == null) return;
        if (MapConfig.currSceneId == "60100") return;
        // An existing tip is reused. A call before its Start runs replaces the skill id; a call
        // after Start changes only the field, not the UI already built.
        if (instance2 == null)
        {
            instance2 = UICreate.create<SkillTipsPopup>(DataUtils.getMainUIGo);
        }
        instance2.config = config;
        instance2.skillId = id;
    }
}
