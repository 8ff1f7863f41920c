/*
 * Builds and drives the combat skill bar: one base-skill button at the panel origin and four
 * active-skill buttons fanned on an arc around it, with taps routed into GlobalVar.fight.useSkill.
 * Other systems push state in through the public methods: SkillCool starts a cooldown and flags
 * the other skills as attacking, UpdateMp greys out skills the player cannot pay for, and
 * setSkillData fills the active slots. The constructor stores the static instance that getInstance
 * returns. The class also shows a temporary wing-skill icon with a loaded effect. It also runs the
 * newbie-guide highlight, whose effect object and callback are shared by ShowNewbie,
 * ShowSkillEffect and both NewbieOver overloads.
 */
namespace AssemblyCSharp
{
    using System;
    using UnityEngine;
    using System.Collections.Generic;


    public class SkillIconPanel : EventDispatcher
    {
        /// <summary>
        /// Resting position from setLocation; showEverything slides back to it, and the newbie
        /// guide waits until the content's x equals px.
        /// </summary>
        private int px;
        private int py;
        private int pz;
        public GameObject content;
        private static SkillIconPanel instance;
        private UIAtlasSimpleBg wingSkill;
        private GameObject wingSkillEffect;
        public bool isSilence = false;
        public VoidCallback callBack;
        private UIEffect skillEffect;
        /// <summary>
        /// Slot 0 is the base skill; slots 1 to 4 are the active skills that SkillCool,
        /// setSkillData and EnableSkill address.
        /// </summary>
        private SkillItem[] skill = new SkillItem[5];

        public SkillIconPanel(GameObject parent)
        {
            this.content = UICreate.createGameObject(parent, 0f, 0f, 0f);
            this.content.name = "SkillIconPanel";
            // Starting angle in degrees for the first active slot; each later slot is 38 degrees
            // lower, so slots 1 to 4 sit at 195, 157, 119 and 81 degrees on a circle of radius 140
            // around the base button.
            int angle = 0xc3;
            for (int i = 0; i < this.skill.Length; i++)
            {
                this.skill[i] = UICreate.create<SkillItem>(this.content, 0f, 0f, -10f);
                this.skill[i].isScale = true;
                this.skill[i].index = i;
                if (i == 0)
                {
                    // The base slot takes its ID from PlayerData when the panel is built;
                    // setSkillData never touches index 0.
                    this.skill[i].skillID = PlayerData.getInstance().baseSkill;
                    this.skill[i].onClick = new UIEventListener.VoidDelegate(this.OnBaseSkillClick);
                    // Only the base button gets a long-press component, with its time set to 0.3.
                    ScreenLongPress press = this.skill[i].gameObject.AddComponent<ScreenLongPress>();

                    this.skill[i].skillBgName = "baseSkillBg";
                    press.time = 0.3f;
                }
                else
                {
                    this.skill[i].skillBgName = "activeSkillBg";
                    this.skill[i].skillSize = 0x4e;
                    // Degrees to radians; for example 195 degrees places the first active slot at
                    // about (-135, -36).
                    float radians = 0.01745329f * angle;


                    this.skill[i].transform.localPosition = new Vector3(Mathf.Cos(radians) * 140f, Mathf.Sin(radians) * 140f, -10f);
                    this.skill[i].onClick = new UIEventListener.VoidDelegate(this.OnActiveSkillClick);
                    angle -= 38;


                }
            }
            // Overwrites any earlier panel, so getInstance returns the most recently constructed
            // one.
            instance = this;
        }

        /// <summary>
        /// Taps are ignored while jumping or swimming or when the item reports canUse false. A
        /// greyed item (set by UpdateMp when MP is short) only shows an alert, and an item flagged
        /// IsAttacking by SetSkillIsAttacking does nothing.
        /// </summary>
        private void OnActiveSkillClick(GameObject go)
        {
            
            if (GlobalVar.player.isJumping || GlobalVar.player.isSwim)
                return;

            SkillItem component = go.GetComponent<SkillItem>();
            if ((component != null) && component.canUse)
            {
                if (component.Gray)
                {
                    OperateAlert.getInstance().show(LanUtil.getValue("101730"));
                }
                else if (!component.IsAttacking)
                {
                    // Runs before the interval check below, so a tap that is then dropped still
                    // ends a pending guide step.
                    this.NewbieOver(null);

                    // Drops the cast if less than FightControl.STOP_INTERVAL seconds of real time
                    // have passed since FightControl.attackTime.
                    if (Time.realtimeSinceStartup - FightControl.attackTime < FightControl.STOP_INTERVAL)
                        return;

                    GlobalVar.fight.useSkill(component.skillID);
                }
            }
            
        }

        /// <summary>
        /// Unlike the active slots, this skips the jump, swim, grey and IsAttacking checks. It
        /// casts skill[0]'s ID because this handler is only attached to slot 0, and it ends the
        /// guide step after the cast.
        /// </summary>
        private void OnBaseSkillClick(GameObject go)
        {
            if (!go.GetComponent<SkillItem>().canUse)
            {
                return;
            }
            GlobalVar.fight.useSkill(this.skill[0].skillID);
            this.NewbieOver(null);
        }

        /// <summary>
        /// Reads the cooldown under the config path "&lt;id&gt;.cool" (skillID 1201 reads
        /// "1201.cool") and starts it on the first active slot holding that ID; the base slot is
        /// never cooled here. Matched or not, every other filled slot is then flagged as attacking.
        /// </summary>
        public void SkillCool(int skillID)
        {
            for (int i = 1; i <= 4; i++)
            {
                if (skillID == this.skill[i].skillID)
                {
                    float cool = JsonUtil.getFloat(SkillConfig.getConfig(), "" + skillID + ".cool");

                    this.skill[i].SetCDTime(cool);
                    break;
                }
            }
            this.SetSkillIsAttacking(skillID, true);
        }

        /// <summary>
        /// Sets IsAttacking on every slot, base included, except the one holding skillID and empty
        /// slots (skillID 0 or less).
        /// </summary>
        public void SetSkillIsAttacking(int skillID, bool isAttacking)
        {
            for (int i = 0; i <= 4; i++)
            {
                if ((this.skill[i].skillID != skillID) && (this.skill[i].skillID > 0))
                {
                    this.skill[i].IsAttacking = isAttacking;
                }
            }
        }

        /// <summary>
        /// With isHasMp true, every filled slot is un-greyed. Otherwise a slot is greyed when its
        /// SkillDataCenter MP cost exceeds curMp: a cost of 30 with curMp 20 greys it, a cost of 20
        /// does not. Slots missing from skillData keep their current grey state.
        /// </summary>
        public void UpdateMp(bool isHasMp, int curMp)
        {
            for (int i = 0; i < this.skill.Length; i++)
            {
                if (this.skill[i].skillID > 0)
                {
                    if (isHasMp)
                    {
                        this.skill[i].Gray = false;
                        continue;
                    }
                    SkillListVO outValue;
                    if(SkillDataCenter.skillData.TryGetValue(this.skill[i].skillID, out outValue))
                    {
                        this.skill[i].Gray = outValue.mp > curMp;
                    }
                }
            }
        }

        /// <summary>
        /// Reads skillList[1] to skillList[4] into the active slots, so the list needs at least
        /// five entries, and its first entry is ignored.
        /// </summary>
        public void setSkillData(List<int> skillList)
        {
            for (int i = 1; i < this.skill.Length; i++)
            {
                this.skill[i].SetSkillID(skillList[i]);
            }
        }

        public static SkillIconPanel getInstance()
        {
            return instance;
        }

        /// <summary>
        /// Stores the slide-in target for showEverything and the x that check compares against.
        /// </summary>
        public void setLocation(int x, int y, int z = 0)
        {
            this.px = x;
            this.py = y;
            this.pz = z;
            this.content.gameObject.transform.localPosition = new Vector3((float) x, (float) y, (float) z);
        }

        public void setVisible(bool isVisible)
        {
            this.content.gameObject.SetActive(isVisible);
        }

        /// <summary>
        /// Tweens the panel with iTween to its stored location when shown, or 300 right and 250
        /// down from it when hidden, over MainWinUtil's show or hide time. It sends hideMiniChat
        /// with 1 for show and 2 for hide.
        /// </summary>
        public void showEverything(bool isShow)
        {
            if (isShow)
            {
                AppFacade.getInstance().SendNotification("hideMiniChat", 1);
                iTween.MoveTo(this.content.gameObject, iTween.Hash(new object[] { "position", new Vector3((float) this.px, (float) this.py, (float) this.pz), "time", MainWinUtil.flashShowTime, "islocal", true, "oncomplete", "SwithOutEnd" }));
            }
            else
            {
                AppFacade.getInstance().SendNotification("hideMiniChat", 2);
                iTween.MoveTo(this.content.gameObject, iTween.Hash(new object[] { "position", new Vector3((float) (this.px + 300), (float) (this.py - 250), (float) this.pz), "time", MainWinUtil.flashHideTime, "islocal", true, "oncomplete", "SwithOutEnd" }));
            }
        }

        /// <summary>
        /// Acts only when no wing icon exists, so calls before removeEffect runs are ignored. The
        /// icon atlas is chosen by id and placed at (-250, -15), and the effect bundle loads
        /// asynchronously into loadEffectComplete.
        /// </summary>
        internal void OnWingSkill(int id)
        {
            if (this.wingSkill == null)
            {
                this.wingSkill = UICreate.createUIAtlasSimpleBg(this.content.gameObject, UrlManager.ModuleAtlasPath("skill", id.ToString(), "uiatlas"), -250, -15, 60, 60, 0f);
                this.wingSkill.setDepth(2);
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xianYu_skill", "effects/wingEffect"), new LoadRequest.DownCompleteDelegate(this.loadEffectComplete), null, null, null, 2);
            }
        }

        /// <summary>
        /// Replaces any leftover effect and instantiates the bundle's prefab over the wing icon. It
        /// then frees the loaded resource by URL and schedules removeEffect on the default frame
        /// timer, so the icon and effect clear themselves.
        /// </summary>
        private void loadEffectComplete(LoadParam param)
        {
            if (this.wingSkillEffect != null)
            {
                UnityEngine.Object.Destroy(this.wingSkillEffect);
                this.wingSkillEffect = null;
            }
            this.wingSkillEffect = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_xianYu_skill", typeof(GameObject))) as GameObject;
            this.wingSkillEffect.name = "wingSkillEffect";
            this.wingSkillEffect.transform.parent = this.content.transform;
            this.wingSkillEffect.transform.localPosition = new Vector3(-250f, -15f, -10f);
            this.wingSkillEffect.transform.localScale = Vector3.one;
            EffectUitl.resetShader(this.wingSkillEffect.transform, false);
            LoadManager.getInstance().removeResource(param.url);
            FrameTimerManager.getInstance("default").add(220, 1, new FrameTimeItem.OnTick0(this.removeEffect), null, -1);
        }

        /// <summary>
        /// Clears both wing objects; nulling wingSkill lets the next OnWingSkill build a fresh
        /// icon.
        /// </summary>
        private void removeEffect()
        {
            if (this.wingSkillEffect != null)
            {
                UnityEngine.Object.Destroy(this.wingSkillEffect);
                this.wingSkillEffect = null;
            }
            if (this.wingSkill != null)
            {
                this.wingSkill.Clean();
                this.wingSkill = null;
            }
        }

        /// <summary>
        /// Returns the first slot, base included, whose skillID matches, or null when none does.
        /// </summary>
        public SkillItem GetSkillIcon(int skillID)
        {
            for (int i = 0; i < this.skill.Length; i++)
            {
                if (this.skill[i].skillID == skillID)
                {
                    return this.skill[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Highlights the slot at index with the GUI_DJ effect, offset to (-260, 0) relative to
        /// that slot. It keeps callback to run once NewbieOver finds no current guide item.
        /// </summary>
        public void ShowNewbie(int index, VoidCallback callback)
        {
            SkillItem item = this.skill[index];
            if (item == null)
            {
                DebugManager.LogError("skill is null");
            }
            else
            {
                this.callBack = callback;
                this.ShowSkillEffect(item, "GUI_DJ");
                this.skillEffect.transform.localPosition = new Vector3(-260f, (float) 0f);
            }
        }

        /// <summary>
        /// Polled through the frame timer after ShowNewbie found the panel mid-slide; once the
        /// content's x reaches px it shows the guide and unregisters itself.
        /// </summary>
        private void check()
        {
            if (this.content.transform.localPosition.x == this.px)
            {
                this.ShowNewbie();
                FrameTimerManager.getInstance("default").remove(new FrameTimeItem.OnTick0(this.check));
            }
        }

        /// <summary>
        /// Parses NewBieUtil.curGuideThingID as a skill ID and highlights that slot, using the
        /// large effect for the base slot. If the panel is not yet at its resting x, it defers
        /// through check; with no guide item set, it finishes at once via NewbieOver.
        /// </summary>
        public void ShowNewbie()
        {
            if (this.content.transform.localPosition.x != this.px)
            {
                FrameTimerManager.getInstance("default").add(15, 0, new FrameTimeItem.OnTick0(this.check), null, -1);
            }
            else if (NewBieUtil.curGuideThingID == null)
            {
                this.NewbieOver();
            }
            else
            {
                SkillItem skillIcon = this.GetSkillIcon(int.Parse(NewBieUtil.curGuideThingID));
                if (skillIcon != null)
                {
                    this.ShowSkillEffect(skillIcon, (skillIcon.index == 0) ? "GUI_skill_effects_big" : "GUI_skill_effects");
                    NewBieUtil.ShowGuiding(skillIcon, new VoidCallback(this.NewbieOver), 0, 0.01f);
                }
            }
        }

        /// <summary>
        /// Only one guide effect exists at a time: the previous one is destroyed before the new one
        /// is created under item.
        /// </summary>
        public void ShowSkillEffect(SkillItem item, string effectName)
        {
            if (this.skillEffect != null)
            {
                UnityEngine.Object.Destroy(this.skillEffect.gameObject);
                this.skillEffect = null;
            }
            this.skillEffect = UICreate.createEffect(item.gameObject, UrlManager.ModelPath(effectName, "effects/newbie"), (float) 0f, (float) 0f, (float) 0f, null);
        }

        /// <summary>
        /// Click-path overload that does nothing unless a guide effect is showing, so ordinary
        /// casts never fire the guide callback.
        /// </summary>
        private void NewbieOver(GameObject go)
        {
            if (this.skillEffect != null)
            {
                this.NewbieOver();
            }
        }

        /// <summary>
        /// With no current guide item, it removes the effect and invokes the stored callback once,
        /// clearing it. While a guide item is still set, the effect is only hidden. If that item is
        /// the base skill, ShowNewbie is scheduled again to re-show the highlight.
        /// </summary>
        public void NewbieOver()
        {
            if (NewBieUtil.curGuideThingID == null)
            {
                if (this.skillEffect != null)
                {
                    UnityEngine.Object.Destroy(this.skillEffect.gameObject);
                    this.skillEffect = null;
                }
                if (this.callBack != null)
                {
                    this.callBack();
                    this.callBack = null;
                }
            }
            else
            {
                this.skillEffect.gameObject.SetActive(false);
                if (PlayerData.getInstance().baseSkill.ToString() == NewBieUtil.curGuideThingID)
                {
                    FrameTimerManager.getTimer("default").add(2, 1, new FrameTimeItem.OnTick0(this.ShowNewbie), null);
                }
            }
        }

        /// <summary>
        /// Toggles slots 1 to 4 only; the base button is left as it is.
        /// </summary>
        public void EnableSkill(bool enable)
        {
            for (int i = 1; i < this.skill.Length; i++)
            {
                this.skill[i].EnableBtn(enable);
            }
        }
    }
}
