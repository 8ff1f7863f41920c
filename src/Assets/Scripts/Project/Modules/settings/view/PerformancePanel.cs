/*
 * Builds the settings page for sound, game display and visibility, and keeps a shared SettingData
 * record in step with every control. OnStart positions the panel, builds the fixed widgets and
 * sliders, and finally sends sSettingInfo. The shield check boxes are created only when the scroll
 * container calls onContainerComplete. setData dereferences every check box, so it needs that
 * callback to have run first. Clicks go to three handlers: OnClickManager for separate toggles,
 * EffectGruopClick for the four exclusive player-count boxes, and OnVolumeClick for the two
 * sliders. Each handler writes SettingData and then sends sEditSetting with the whole record.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;


public class PerformancePanel : BasePanel {
	private UIPanel PerPanel;

	/// <summary>
	/// The music and effect check boxes and both sliders are static, so all PerformancePanel
	/// instances share them. The handlers read these fields rather than the clicked object.
	/// </summary>
	private static CheckBox isMusic;
	private static CheckBox isSound_Effect;
    private CheckBox isShowAttack;

	private static VolumeSlider volumeS;
	private static VolumeSlider sound_EffectSlider;
	
	private object data;
  
	/// <summary>
	/// CheckList holds only the four player-count boxes. EffectGruopClick uses it as a radio group,
	/// and dispose destroys its entries.
	/// </summary>
	private List<CheckBox> CheckList;
	private UISprite topBg;
	private UISprite middleBg;
	private UISprite bottomBg;
    private CheckBox openNotice;
    private UISprite Bg;
    private CheckBox isAutoAdjust;
    private CheckBox isFluency;
    private ScrollContainer shieldContainer;
    private CheckBox isShieldWing;
    private CheckBox isShieldEffect;
    private CheckBox isShieldPet;
    private CheckBox isShieldTalisman;
    private CheckBox isShieldIntensifyRing;
    private CheckBox isShieldSelfEffect;
    private CheckBox isShieldMap;
    private CheckBox isShieldRoleTitle;
    private CheckBox isShieldMonsterName;
    private CheckBox isShieldToolName;
    private CheckBox isShieldMasterpiece;
    private CheckBox isShieldAllPlayer;
    private CheckBox isShowFivePlayer;
    private CheckBox isShowTenPlayer;
    private CheckBox isShowTwentyPlayer;


	/// <summary>
	/// The two static sliders are destroyed and nulled, and the boxes in CheckList are destroyed.
	/// The remaining fields are only set to null.
	/// </summary>
	public override void dispose()
	{
        base.dispose();

        if(PerPanel!=null)
        PerPanel = null;

        if (volumeS != null)
        {
            volumeS.destroy();
            volumeS = null;
        }

        if (sound_EffectSlider != null)
        {
            sound_EffectSlider.destroy();
            sound_EffectSlider = null;
        }

        if (CheckList != null)
        {
            int length = CheckList.Count;

            for (int i = 0; i < length; i++)
            {
                CheckBox box = CheckList[i];

                UnityEngine.Object.Destroy(box);
            }

            CheckList.Clear();
        }
        Bg = null;
        topBg = null;
        middleBg = null;
        bottomBg = null;
	}

	protected override void OnStart()
	{
		transform.localPosition = new Vector3(-2.5f,-8f);
        CreateChildren();
	}

	void CreateChildren()
	{
        CheckList = new List<CheckBox>();
        // The new UIPanel takes this panel's depth, so everything under items draws at that depth.
        PerPanel = gameObject.AddComponent<UIPanel>();
        PerPanel.depth = depth;

		GameObject items = new GameObject("Items");
		items.transform.parent = PerPanel.transform;
		items.transform.localPosition = new Vector3(0,0,-0.2f);
		items.transform.localScale = Vector3.one;

        Bg = UICreate.createUISprite(items.gameObject, "defaultBaseboard2", 570f, -293f, null, null);
        Bg.SetDimensions(805, 473);
        Bg.depth = 0;
        Bg.name = "PerformanceBg";

        UISprite Lefttop = UICreate.createUISprite(Bg.gameObject, "flowerDecorate0", 0f, 0f, null, null);
        Lefttop.SetDimensions(84, 46);
        // The corner ornament is flipped vertically and turned -140 degrees. It is then placed at
        // Bg's top-left using integer widget sizes: x = -805/2 + 84/2 - 6 = -402 + 42 - 6 = -366,
        // and y = 473/2 - 46/2 + 6 = 236 - 23 + 6 = 219.
        Lefttop.transform.localScale = new Vector2(1f, -1f);
        Lefttop.transform.localEulerAngles = new Vector3(0, 0, -140);
        Lefttop.depth = Bg.depth;
        Lefttop.transform.localPosition = new Vector2(-Bg.width / 2 + Lefttop.width / 2 - 6, (Bg.height / 2) - Lefttop.height / 2 + 6);


        UILabel m_sound = UICreate.createLabel(items, "声音振动", 185, -80, 100, 30, 20);
        m_sound.fontSize = 24;
        m_sound.effectStyle = UILabel.Effect.Outline;
        m_sound.effectColor = new Color32(98, 75, 82, 255);
        m_sound.effectDistance = new Vector2(2f, 2f);
		topBg = UICreate.createUISprite(items,"defaultBaseboard5",570f,-144f,null,null);
        topBg.depth = 1;
        topBg.SetDimensions(782, 97);
		topBg.name = "TopBg";
        // volume object
		isMusic = UICreate.createCheckBox(items, LanUtil.getValue(107102), 208, -101-24);
        isMusic.name = "openMusic";
		isMusic.onClick =OnClickManager;
		volumeS = UICreate.CreateVolume(items,LanUtil.getValue(107103),"Volume",730,-130,0);
        volumeS.depth = 5;
		// Each slider starts from the stored volume, while the check boxes get their state later
		// in setData.
		volumeS.value = SettingData.getInstance().VoData.Volume;
		// The collider is 160 by 45, centred at (20, 6). It lets the slider area receive clicks
		// that OnVolumeClick handles. The effect slider below gets the same collider.
		BoxCollider boxCollider = volumeS.gameObject.AddComponent<BoxCollider>();
        boxCollider.center = new Vector3(20, 6);
        boxCollider.size = new Vector3(160, 45);
		volumeS.gameObject.AddComponent<UIEventListener>().onClick = OnVolumeClick;


        isSound_Effect = UICreate.createCheckBox(items, LanUtil.getValue(107104), 208, -168);
        isSound_Effect.name = "openSound_Effect";
        isSound_Effect.onClick = OnClickManager;
        sound_EffectSlider = UICreate.CreateVolume(items, LanUtil.getValue(107105), "Sound_EffectSlider", 730, -172, 0);
        sound_EffectSlider.depth = 5;
        sound_EffectSlider.value = SettingData.getInstance().VoData.Effect_Volume;
        boxCollider = sound_EffectSlider.gameObject.AddComponent<BoxCollider>();
        boxCollider.center = new Vector3(20, 6);
        boxCollider.size = new Vector3(160, 45);
        sound_EffectSlider.gameObject.AddComponent<UIEventListener>().onClick = OnVolumeClick;

        UILabel m_Show = UICreate.createLabel(items, "游戏表现", 185, -214, 100, 30, 20);
        m_Show.fontSize = 24;
        m_Show.effectStyle = UILabel.Effect.Outline;
        m_Show.effectColor = new Color32(98, 75, 82, 255);
        m_Show.effectDistance = new Vector2(2f, 2f);
        middleBg = UICreate.createUISprite(items, "defaultBaseboard5", 570f, -255,  null, null);
        middleBg.SetDimensions(782, 52);
        middleBg.name = "MiddleBg";
        middleBg.depth = 1;

		GameObject effectGroup = new GameObject("EffectGroup");
		effectGroup.transform.parent = items.transform;
		effectGroup.transform.localPosition = new Vector3(51+194+128,-335,-0.1f);
		effectGroup.transform.localScale = Vector3.one;

        isAutoAdjust = UICreate.createCheckBox(items, LanUtil.getValue(107109), 208, -255);
        isAutoAdjust.name = "isAutoAdjust";

        isAutoAdjust.onClick = OnClickManager;

        isFluency = UICreate.createCheckBox(items, LanUtil.getValue(107127), 770, -255);
        isFluency.name = "isFluency";

        isFluency.onClick = OnClickManager;

        UILabel m_Mail = UICreate.createLabel(items, "活动设置", 185, -304, 100, 30, 20);
        m_Mail.fontSize = 24;
        m_Mail.effectStyle = UILabel.Effect.Outline;
        m_Mail.effectColor = new Color32(98, 75, 82, 255);
        m_Mail.effectDistance = new Vector2(2f, 2f);
        bottomBg = UICreate.createUISprite(items, "defaultBaseboard5", 570f,-420f, null, null);
        bottomBg.name = "BottomBg";
        bottomBg.depth = 1;
        bottomBg.SetDimensions(782, 203);

        // The container is 782 by 200, matching bottomBg's width. Its check boxes are added only
        // in onContainerComplete.
        shieldContainer = UICreate.createScrollContainer(items);
        shieldContainer.setSize(782, 200);
        shieldContainer.setLocation(100, -33);
        shieldContainer.dragable = true;
        shieldContainer.depth = 110;
		shieldContainer.onComplete = onContainerComplete;

        // The request for current settings is sent as the last step, after every widget that
        // OnStart builds exists.
        AppFacade.getInstance().SendNotification("sSettingInfo");
	}

    void onContainerComplete(GameObject obj)
    {
        // The clip range is centre (470, -390) with a size of 782 by 200.
        shieldContainer.content.clipRange = new Vector4(470, -390, 782, 200);

        // The boxes form three columns at x 106, 389 and 674, with rows about 39 to 40 units apart
        // starting at y -310.
        isShieldWing = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107116), 106, -310);
        isShieldWing.name = "isShieldWing";
        isShieldWing.onClick = OnClickManager;

        isShieldEffect = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107117), 106, -349);
        isShieldEffect.name = "isShieldEffect";

        isShieldEffect.onClick = OnClickManager;

        isShieldPet = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107119), 106, -388);
        isShieldPet.name = "isShieldPet";
        isShieldPet.onClick = OnClickManager;

        isShieldRoleTitle = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107118), 106, -428);
        isShieldRoleTitle.name = "isShieldRoleTitle";

        isShieldRoleTitle.onClick = OnClickManager;


        isShieldTalisman = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107130), 106, -467);
        isShieldTalisman.name = "isShieldTalisman";
        isShieldTalisman.onClick = OnClickManager;

        isShieldIntensifyRing = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107131), 106, -507);
        isShieldIntensifyRing.name = "isShieldIntensifyRing";

        isShieldIntensifyRing.onClick = OnClickManager;

        // These four player-count boxes are wired to EffectGruopClick and added to CheckList.
        // Every other box in the container goes to OnClickManager.
        isShieldAllPlayer = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107122), 389, -310);
        isShieldAllPlayer.name = "isShieldAllPlayer";

        isShieldAllPlayer.onClick = EffectGruopClick;
        CheckList.Add(isShieldAllPlayer);

        isShowFivePlayer = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107124), 389, -349);
        isShowFivePlayer.name = "isShowFivePlayer";

        isShowFivePlayer.onClick = EffectGruopClick;

        CheckList.Add(isShowFivePlayer);

        isShowTenPlayer = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107125), 389, -388);
        isShowTenPlayer.name = "isShowTenPlayer";
        isShowTenPlayer.onClick = EffectGruopClick;

        CheckList.Add(isShowTenPlayer);

        isShowTwentyPlayer = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107126), 389, -428);
        isShowTwentyPlayer.name = "isShowTwentyPlayer";
        isShowTwentyPlayer.onClick = EffectGruopClick;

        CheckList.Add(isShowTwentyPlayer);

        isShowAttack = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107111), 389, -467);
        isShowAttack.name = "isShowAttack";
        isShowAttack.onClick = OnClickManager;

        isShieldToolName = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107121), 674, -310);
        isShieldToolName.name = "isShieldToolName";

        isShieldToolName.onClick = OnClickManager;

        isShieldMonsterName = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107120), 674, -349);
        isShieldMonsterName.name = "isShieldMonsterName";

        isShieldMonsterName.onClick = OnClickManager;
        
        

        isShieldSelfEffect = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107128), 674, -388);
        isShieldSelfEffect.name = "isShieldSelfEffect";

        isShieldSelfEffect.onClick = OnClickManager;

        isShieldMap = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107129), 674, -428);
        isShieldMap.name = "isShieldMap";

        isShieldMap.onClick = OnClickManager;

        isShieldMasterpiece = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107132), 389, -507);
        isShieldMasterpiece.name = "isShieldMasterpiece";

        isShieldMasterpiece.onClick = OnClickManager;

        // The content collider is switched off and turned back on by setBoxCollider after 0.5
        // seconds. Invoke calls it by its name string, so renaming that method silently stops the
        // re-enable.
        shieldContainer.content.GetComponent<BoxCollider>().enabled = false;
        Invoke("setBoxCollider", 0.5f);
    }

    void setBoxCollider()
    {
        shieldContainer.content.GetComponent<BoxCollider>().enabled = true;
    }

	/// <summary>
	/// Each case matches the GameObject name given at creation, so a name and its case label must
	/// change together. Names with no case still reach the visibility refresh and the broadcast at
	/// the end.
	/// </summary>
	void OnClickManager(GameObject go)
	{

        switch (go.name)
        {
            case "openMusic":
                // setAllMute receives the inverse of the box's state: checking music passes false.
                AudioUtil.setAllMute(!go.GetComponent<CheckBox>().Selected);

                SettingData.getInstance().VoData.IsMusic = isMusic.Selected;
                // When music is switched on while the stored volume is exactly 0, volume is reset
                // to 0.6 and the slider is moved to match, so turning it on is not silent. The
                // effect volume below follows the same rule.
                if (!(SettingData.getInstance().VoData.Volume != 0) && isMusic.Selected) {
                    SettingData.getInstance().VoData.Volume = 0.6f;
                    volumeS.value = 0.6f;
                    volumeS.SetValue(false);
                }

                volumeS.SetIconEnable(isMusic.Selected);

                break;
            case "openSound_Effect":
                SettingData.getInstance().VoData.IsSound_Effect = isSound_Effect.Selected;
                if (!(SettingData.getInstance().VoData.Effect_Volume != 0) && isSound_Effect.Selected)
                {
                    SettingData.getInstance().VoData.Effect_Volume = 0.6f;
                    sound_EffectSlider.value = 0.6f;
                    sound_EffectSlider.SetValue(false);
                }

                sound_EffectSlider.SetIconEnable(isSound_Effect.Selected);

                break;
            case "isAutoAdjust":
                SettingData.getInstance().VoData.IsAutoAdjustExpress = isAutoAdjust.Selected;
                break;
            // Turning fluency on forces the listed shield boxes on. It also sets the player-count
            // group to shield-all players at performance level 1. Monster name, tool name, map and
            // show-attack are left unchanged. Turning fluency off changes nothing else.
            case "isFluency":
                SettingData.getInstance().VoData.isFluency = isFluency.Selected;
                if (SettingData.getInstance().VoData.isFluency)
                {
                    isShieldWing.Selected = true;
                    SettingData.getInstance().VoData.isShieldWing = true;

                    isShieldEffect.Selected = true;
                    SettingData.getInstance().VoData.isShieldEffect = true;

                    isShieldPet.Selected = true;
                    SettingData.getInstance().VoData.isShieldPet = true;

                    isShieldRoleTitle.Selected = true;
                    SettingData.getInstance().VoData.isShieldRoleTitle = true;

                    isShieldAllPlayer.Selected = true;
                    isShowFivePlayer.Selected = false;
                    isShowTenPlayer.Selected = false;
                    isShowTwentyPlayer.Selected = false;

                    SettingData.getInstance().VoData.isShieldAllPlayer = true;
                    SettingData.getInstance().VoData.isShowFivePlayer = false;
                    SettingData.getInstance().VoData.isShowTenPlayer = false;
                    SettingData.getInstance().VoData.isShowTwentyPlayer = false;
                    SettingControl.getInstance().perpormance_level = 1;

                    isShieldSelfEffect.Selected = true;
                    SettingData.getInstance().VoData.isShieldSelfEffect = true;

                    isShieldTalisman.Selected = true;
                    SettingData.getInstance().VoData.isShieldTalisman = true;

                    isShieldIntensifyRing.Selected = true;
                    SettingData.getInstance().VoData.isShieldIntensifyRing = true;

                    isShieldMasterpiece.Selected = true;
                    SettingData.getInstance().VoData.isShieldMasterpiece = true;

                }
                break;
            // Wing, effect, pet, role title, talisman, ring and self-effect each call
            // changeFluency, so toggling any of them in either direction clears fluency.
            case "isShieldWing":
                SettingData.getInstance().VoData.isShieldWing = isShieldWing.Selected;
                changeFluency();
                break;
            case "isShieldEffect":
                SettingData.getInstance().VoData.isShieldEffect = isShieldEffect.Selected;
                changeFluency();
                break;
            case "isShieldPet":
                SettingData.getInstance().VoData.isShieldPet = isShieldPet.Selected;
                changeFluency();
                break;

            case "isShieldRoleTitle":
                SettingData.getInstance().VoData.isShieldRoleTitle = isShieldRoleTitle.Selected;
                changeFluency();
                break;
            // Monster name, tool name, map and masterpiece do not clear fluency, even though
            // fluency sets masterpiece.
            case "isShieldMonsterName":
                SettingData.getInstance().VoData.isShieldMonsterName = isShieldMonsterName.Selected;
                break;
            case "isShieldToolName":
                SettingData.getInstance().VoData.isShieldToolName = isShieldToolName.Selected;
                break;

            case "isShieldTalisman":
                SettingData.getInstance().VoData.isShieldTalisman = isShieldTalisman.Selected;
                changeFluency();
                break;
            case "isShieldIntensifyRing":
                SettingData.getInstance().VoData.isShieldIntensifyRing = isShieldIntensifyRing.Selected;
                changeFluency();
                break;
            case "isShieldMap":
                SettingData.getInstance().VoData.isShieldMap = isShieldMap.Selected;

                // The map toggle also applies the change to the map at once via fluencyMap.
                GlobalVar.map.fluencyMap();
                break;
            case "isShieldSelfEffect":
                SettingData.getInstance().VoData.isShieldSelfEffect = isShieldSelfEffect.Selected;
                changeFluency();
                break;
            case "isShowAttack":
                SettingData.getInstance().VoData.ShowAttack = isShowAttack.Selected;
                // ShowAttack is mirrored into SettingControl's activities_perpormance.
                SettingControl.getInstance().activities_perpormance = isShowAttack.Selected;
                break;
            case "isShieldMasterpiece":
                SettingData.getInstance().VoData.isShieldMasterpiece = isShieldMasterpiece.Selected;
                break;
        }

        // Visibility is reapplied, rSetting runs, and then the whole record is broadcast.
        SettingControl.getInstance().setUserVisible();
        SettingUtil.rSetting();
        AppFacade.getInstance().SendNotification("sEditSetting", SettingData.getInstance().VoData);
		
	}

    /// <summary>
    /// Clears the fluency box and its stored flag if set, both in step. When fluency is already off
    /// this does nothing.
    /// </summary>
    void changeFluency()
    {
        if (isFluency.Selected){
            isFluency.Selected = false;
            SettingData.getInstance().VoData.isFluency = false;
        }
    }

	/// <summary>
	/// The SettingVO values are copied into the controls. Setting Selected here does not write back
	/// to SettingData. The slider icons are enabled to match their check boxes.
	/// </summary>
	public override void setData (object obj)
	{
		data = obj;

        SettingVO vo = data as SettingVO;

        isMusic.Selected = vo.IsMusic;
        volumeS.SetIconEnable(isMusic.Selected);
        
        isSound_Effect.Selected = vo.IsSound_Effect;
        sound_EffectSlider.SetIconEnable(isSound_Effect.Selected);

        isAutoAdjust.Selected = vo.IsAutoAdjustExpress;
        isFluency.Selected = vo.isFluency;
        isShieldWing.Selected = vo.isShieldWing;
        isShieldEffect.Selected = vo.isShieldEffect;
        isShieldPet.Selected = vo.isShieldPet;
        isShieldRoleTitle.Selected = vo.isShieldRoleTitle;
        isShieldMonsterName.Selected = vo.isShieldMonsterName;
        isShieldToolName.Selected = vo.isShieldToolName;
        isShieldAllPlayer.Selected = vo.isShieldAllPlayer;
        isShowFivePlayer.Selected = vo.isShowFivePlayer;
        isShowTenPlayer.Selected = vo.isShowTenPlayer;
        isShowTwentyPlayer.Selected = vo.isShowTwentyPlayer;
        isShowAttack.Selected = vo.ShowAttack;
        isShieldMap.Selected = vo.isShieldMap;
        isShieldSelfEffect.Selected = vo.isShieldSelfEffect;
        isShieldTalisman.Selected = vo.isShieldTalisman;
        isShieldIntensifyRing.Selected = vo.isShieldIntensifyRing;
        isShieldMasterpiece.Selected = vo.isShieldMasterpiece;

	}

    /// <summary>
    /// All four boxes are cleared and then the clicked one is selected, so exactly one stays on.
    /// Levels map 1 to 4 across shield-all, five, ten and twenty players. Any choice except
    /// shield-all also clears fluency. Example: clicking ten players gives level 3, fluency off,
    /// and stored flags false, false, true, false.
    /// </summary>
    void EffectGruopClick(GameObject go)
    {
        int length = CheckList.Count;

        for (int i = 0; i < length; i++)
        {
            CheckBox box = CheckList[i];
            box.Selected = false;
        }

        CheckBox target = go.GetComponent<CheckBox>();
        target.Selected = true;
        switch (go.name)
        {
            case "isShieldAllPlayer":
                SettingControl.getInstance().perpormance_level = 1;

                break;
            case "isShowFivePlayer":
                SettingControl.getInstance().perpormance_level = 2;
                isFluency.Selected = false;
                SettingData.getInstance().VoData.isFluency = false;

                break;
            case "isShowTenPlayer":
                SettingControl.getInstance().perpormance_level = 3;
                isFluency.Selected = false;
                SettingData.getInstance().VoData.isFluency = false;

                break;
            case "isShowTwentyPlayer":
                SettingControl.getInstance().perpormance_level = 4;
                isFluency.Selected = false;
                SettingData.getInstance().VoData.isFluency = false;

                break;
        }

        SettingData.getInstance().VoData.isShieldAllPlayer = isShieldAllPlayer.Selected;
        SettingData.getInstance().VoData.isShowFivePlayer = isShowFivePlayer.Selected;
        SettingData.getInstance().VoData.isShowTenPlayer = isShowTenPlayer.Selected;
        SettingData.getInstance().VoData.isShowTwentyPlayer = isShowTwentyPlayer.Selected;

        SettingControl.getInstance().setUserVisible();
        AppFacade.getInstance().SendNotification("sEditSetting", SettingData.getInstance().VoData);
    }

  
	/// <summary>
	/// The clicked slider commits its value, and then both slider values are copied into
	/// SettingData. Only the clicked slider's check box is updated, selected when its value is
	/// above 0. For example, dragging music to 0 unchecks music and stores IsMusic false.
	/// </summary>
	private void OnVolumeClick(GameObject go)
	{
       
        go.transform.GetComponent<VolumeSlider>().SetValue(true);
        SettingData.getInstance().VoData.Volume = volumeS.value;
        SettingData.getInstance().VoData.Effect_Volume = sound_EffectSlider.value;

        switch (go.transform.name)
        {
            case "Volume":
                isMusic.Selected = SettingData.getInstance().VoData.Volume > 0 ? true : false;
                break;
            case "Sound_EffectSlider":
                isSound_Effect.Selected = SettingData.getInstance().VoData.Effect_Volume > 0 ? true : false;
                break;
        }

        SettingData.getInstance().VoData.IsMusic = isMusic.Selected;
        SettingData.getInstance().VoData.IsSound_Effect = isSound_Effect.Selected;

        SettingUtil.rSetting();
        AppFacade.getInstance().SendNotification("sEditSetting", SettingData.getInstance().VoData);
	}
}
