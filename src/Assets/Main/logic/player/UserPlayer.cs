/*
 * Builds and keeps up the in-scene model of a user character. It picks the body prefab from
 * equipment and fashion data, then, once the body bundle has loaded, attaches a weapon, wing,
 * talisman, masterpiece, intensify ring, mount, title sprites and buff effects. Each attachment
 * uses the same pattern: an asynchronous LoadManager request carries a name or Hashtable as
 * customParam, and its callback instantiates the prefab under a named bone of _avatar or mount,
 * skipping it if a child of that name already exists. Bundle URLs that must be released later are
 * collected in weaponEffectUnloadList and mountUnloadList. Mounting reparents _avatar, the shadow,
 * the ring and the name node under the mount, and dismounting reverses this. The shield* methods
 * and setPerformanceVisible switch the attachments on and off from performancePriority and the
 * user's settings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
namespace AssemblyCSharp {
/// <summary>
/// A user character drawn as an animated avatar. Every attachment field below is filled by a load
/// callback, so any of them can still be null while its bundle is loading.
/// </summary>
public class UserPlayer : AnimalPlayer {
    public delegate void LoadCallback(); 
	/// <summary>
	/// Invoked at the end of loadBodyComplete and again after updateBody has rebuilt the avatar, so
	/// subscribers run once per rebuild.
	/// </summary>
	public LoadCallback loadCallback = null;
    /// <summary>
    /// Set to true at the end of initMounts and again in loadMountsComplete once the avatar has
    /// been placed on the mount.
    /// </summary>
    public bool isPlayerInitComplete = false;
    /// <summary>
    /// Added to the mount in initMountsCollider, and switched with the mount's renderers whenever
    /// the performance priority is zero.
    /// </summary>
    protected BoxCollider mountsCollider;
    public GameObject weapon;
    public GameObject wingObj;
    /// <summary>
    /// Bone path under _avatar that receives the wing. LoadWingComplete also uses path plus prefab
    /// name to detect a wing that is already attached.
    /// </summary>
    public string _wing_path = @"root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine";
    /// <summary>
    /// Indexed by usData.career - 1, so careers 1 to 3 map to the three entries. The second entry
    /// is a bare name, so Transform.Find only searches the avatar's direct children for it.
    /// stopMove and changeFightState also use index 1 directly for career 2.
    /// </summary>
    public string[] _weapon_hand_path = { "root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone020",
                                "Bone049",
                                "root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bone001"};
    /// <summary>
    /// Back or ride-on bones, indexed by career - 1. weaponOnBack always uses these, whether or not
    /// the character is mounted.
    /// </summary>
    public string[] _weapon_hand_path_when_rideon = { "root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/Bone019",
                                "root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/Bone029",
                                "root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/Bone015"};
    /// <summary>
    /// Bone used by career 2 while walking in fight state; see moveAction and changeFightState.
    /// </summary>
    public string _weapon_u2_path_when_attack_walk = @"root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone047";
    /// <summary>
    /// attack moves the weapon here for skill 412210002.
    /// </summary>
    public string _weapon_shimian_skill_path = @"root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone047";
    /// <summary>
    /// attack moves the weapon here for skill 412210003.
    /// </summary>
    public string _weapon_langtaosha_skill_path = @"root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bone026";
    /// <summary>
    /// The bone the weapon is currently parented to. Every weapon-placement method overwrites it.
    /// </summary>
    public Transform _weapon_hand_p;
    public Transform _wing_parent;
    private GameObject wing05_Effect;//特殊太虚皇翼05特效
    protected GameObject mount = null;
    private Transform _mounts_p;
    /// <summary>
    /// Backing field of the isMount property.
    /// </summary>
    protected bool _isMount = false;

    /// <summary>
    /// roleId of the pet most recently passed to CallOutPet. A repeat call with the same id only
    /// reassigns the owner.
    /// </summary>
    public long callOut_pet_id = 0;
    private UISprite LabelImage = null;
    private UISprite factionImage = null;
    private UISprite vipMark = null;
    private UISprite skillMark = null;
    private UILabel factionLabel = null;
    private Pet _pet = null;

    protected UILabel factionName = null;

    private GameObject talismanObj;
    private GameObject talismanObjParent;
    public bool isStone = false;
    private GameObject intensifyRing;

    /// <summary>
    /// Wing level effects instantiated by loadWingEffect. The list is cleared, without destroying
    /// anything, before the third-level effects are requested again.
    /// </summary>
    List<GameObject> wingEffectList = new List<GameObject>();
    /// <summary>
    /// Fallback bookkeeping for wing loading. It holds 0 until a load fails, then the requested id
    /// while the fallback wing 1 loads, then -1 once the fallback is shown. reLoadWing only acts on
    /// -1.
    /// </summary>
    private int wingId = 0;

    List<string> animalFashionCloths = new List<string> { "103021004", "103022004", "103023004", };

    /// <summary>
    /// 体现战力等级的等级卸载列表
    /// </summary>
    private List<string> weaponEffectUnloadList = new List<string>();

    /// <summary>
    /// Prefab name for loadWeaponComplete. It is shared by all GetWeapon calls, so a second call
    /// before the first bundle arrives changes which prefab the first holder receives.
    /// </summary>
    private string loadWeaponName;

    private GameObject talismanEffect;
    private GameObject masterpiece;
    private GameObject masterpieceEffect;

    /// <summary>
    /// Local position and rotation of the title's parent, captured in initTitle.
    /// SetLabelPosIsMouter restores them when the character is not mounted.
    /// </summary>
    private Vector3 myPos;
    /// <summary>
    /// Cached name node. SetLabelPosIsMouter reads its world x and z while mounted.
    /// </summary>
    private Transform myTr;
    private Vector3 myRot;

    /// <summary>
    /// Remembers the shadow after it has been reparented onto a mount, because it can then no
    /// longer be found at root/shadow under the avatar.
    /// </summary>
    private Transform _shadow;
    /// <summary>
    /// Mount effect instances; loadMountsEffect destroys them before requesting new ones.
    /// </summary>
    private List<GameObject> effect = new List<GameObject>();
    /// <summary>
    /// Holds "updateBody" or "changeBody", the rebuild that onComplete should run once loadSource
    /// delivers the body bundle.
    /// </summary>
    private string waitExe = "";
    private GameObject hunterBuff;

	/// <summary>
	/// 加载主模型
	/// </summary>
	public override void loadBody () {
        // initModelSrc must run first: it resets model_src, which the bundle id below is built
        // from, and destroys the old mount or avatar.
        initModelSrc();

        // The body bundle id is the career id plus model_src's one-letter suffix. For example, a
        // model_src ending in "_b" adds "_b", and one with no such suffix adds nothing.
        data.srcCid = AnUtil.getUserCId(usData.career, 1) + SuffixOfRes(model_src);
		base.loadBody ();
	}

    protected string SuffixOfRes(string prefabName)
    {
        // Matches an underscore and one lowercase letter at the very end of the name. For "x_c"
        // the result is "_c". When there is no match, Match.ToString() returns an empty string.
        var reg = new System.Text.RegularExpressions.Regex("_[a-z]$");
        var suffix = reg.Match(prefabName).ToString();
        return suffix;
    }

    /// <summary>
    /// 主模型加载成功回调
    /// </summary>
    public override void loadBodyComplete(LoadParam param) {
        // Ignores a body bundle that arrives after loading has been cancelled.
        if (!isLoading) {
            return;
        }
		base.loadBodyComplete (param);
        // If the base class could not build root or _avatar, none of the attachments below has
        // anything to hang on.
        if (root == null || _avatar == null) {
            return;
        }
        // Each Init call only starts an asynchronous request. initWeapon receives param because
        // the body bundle may already contain the weapon prefab.
        this.initBodyEffect();
        initWeapon (param);  
        InitWing (param);
        InitTalisman();
        InitMasterpiece();
        // initMounts may start an asynchronous mount load. loadMountsComplete later reparents the
        // avatar, the weapon and the ring.
        initMounts ();
        initLabel();
        InitIntensifyRing();
        
        // When NewBieUtil.isIngoreName is set, the VIP mark and the skill buff icon are not
        // created.
        if (!NewBieUtil.isIngoreName)
        {
            InitVipMark();
            updateSkillIcon();
        }
        if (FuBenUtil.canVisible())
            this.setPerformanceVisible(performancePriority);
        // Places the title at the character's current data coordinates.
        setTitlePoint (data.px, data.py);

        // Runs before the name node is cached and before the hunter buff request, so callbacks
        // must not rely on either.
        if (loadCallback!=null){
            loadCallback();
        }

        // Cached here so that SetLabelPosIsMouter has a name node to read when the character
        // rides.
        if (this._avatar.transform.FindChild("root/root_zhixing/name") != null)
            myTr = this._avatar.transform.FindChild("root/root_zhixing/name").gameObject.transform;

        SetLabelPosIsMouter();

        InitHunterBuff();

        // Only has an effect if the talisman bundle has already been instantiated; otherwise the
        // talisman keeps the action LoadTalismanComplete gave it.
        OnCompleteTalisman();
    }

    /// <summary>
    /// 仙羽皇靴等固定时装装备表现
    /// </summary>
    private void initBodyEffect()
    {
        // Reads the cloth fashion's efffects map of effect name to bone path. Each entry is loaded
        // separately, with the name and point passed in a Hashtable, and its URL is queued for
        // clearWeaponEffect.
        EquipVO vo=null;
        if (usData.fashionList.ContainsKey(ToolUtil.PART_CLOTH))
            vo = usData.fashionList[ToolUtil.PART_CLOTH];
        if (vo == null || vo.efffects == null) return;

        foreach (string effName in vo.efffects.Keys)
        {
            Hashtable ht = new Hashtable();
            ht["name"] = effName;
            ht["point"] = vo.efffects[effName];
            var url = UrlManager.ModelPath(effName, "roles");
            weaponEffectUnloadList.Add(url);
            LoadManager.getInstance().LoadSceneUnity3d(url, initBodyEffect, ht);
        }
    }

    /// <summary>
    /// Load callback for each cloth effect. It does nothing if the bone is missing or already holds
    /// an effect of that name, so repeated initialisation does not duplicate effects. The bundle is
    /// released once the instance exists.
    /// </summary>
    private void initBodyEffect(LoadParam param)
    {
        Hashtable ht = param.customParam as Hashtable;
        string effName = ht["name"].ToString();
        string point = ht["point"].ToString();


        Transform pointTrans = this._avatar.transform.Find(point);
        if (pointTrans == null || pointTrans.Find(effName) != null) return;

        GameObject eff = GameObject.Instantiate(param.assetbundle.Load(effName, typeof(GameObject))) as GameObject;
        eff.name = effName;
        eff.transform.parent = pointTrans;
        eff.transform.localScale = Vector3.one;
        eff.transform.localPosition = Vector3.zero;
        eff.transform.localRotation = new Quaternion(0, 0, 0, 0);
        EffectUitl.resetShader(eff.transform);
        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// The wingId parameter shadows the fallback field of the same name. The wing is destroyed and
    /// reloaded only when the id changes. The title is then shown or hidden, and the shadow's
    /// parent is pushed 8000 units along z when isShow is false, or set back to 0 when it is true.
    /// </summary>
    public void ChangeWing(int wingId, bool  isShow) {
        stopMove();

        if (usData.wingId != wingId)
        {
            usData.wingId = wingId;
            if (wingObj != null) GameObject.Destroy(wingObj);
            InitWing(this.loadParam);
        }

        titleText.transform.parent.gameObject.SetActive(isShow);

        shadow.transform.parent.localPosition = new Vector3(0, 0, isShow ? 0 : 8000);

        
    }
    /// <summary>
    /// Only retries after a failed load has left the fallback wing in place (wingId == -1).
    /// usData.wingId has already been restored to the requested id, so InitWing loads the wanted
    /// wing again.
    /// </summary>
    public void reLoadWing()
    {
        if (wingId == -1)
        {
            if (wingObj != null) GameObject.Destroy(wingObj);
            InitWing(this.loadParam);
        }
    }
	/// <summary>
	/// Wing id 0 means no wing. The prefab name comes from WingConfig under "&lt;id&gt;.srcId" and
	/// is passed as customParam, so the callback knows what to load from the bundle.
	/// </summary>
	protected void InitWing(LoadParam param){
        if (usData.wingId == 0) return;

        //根据Id获取要加载的翅膀文件名
        var wingSrc = JsonUtil.getString(WingConfig.getConfig(), usData.wingId + ".srcId");
        var url = UrlManager.ModelPath(wingSrc, "roles");
        LoadManager.getInstance().LoadSceneUnity3d(url, LoadWingComplete, wingSrc, loadWingError);
    }

    /// <summary>
    /// 兼容翅膀下载失败
    /// </summary>
    /// <param name="request"></param>
    private void loadWingError(LoadRequest request)
    {
        if (usData.wingId == 1)
        {
            if (wingId > 0)
            {
                usData.wingId = wingId;
                wingId = -1;
            }
            return;
        }
        wingId = usData.wingId;
        usData.wingId = 1;

        InitWing(this.loadParam);
    }

    /// <summary>
    /// 申请翅膀资源成功回调
    /// </summary>
    /// <param name="param"></param>
	private void LoadWingComplete(LoadParam param){
        // Bails out if the wing was removed (id 0), the avatar is gone, or a wing with this prefab
        // name already hangs on the wing bone.
        if (usData.wingId == 0 || _avatar == null || _avatar.transform == null || _avatar.transform.Find(_wing_path + "/" + param.customParam) != null) return;

		//初始化翅膀
        _wing_parent = _avatar.transform.Find (_wing_path);
        wingObj = GameObject.Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        wingObj.name = param.customParam.ToString();
		wingObj.transform.parent = _wing_parent;
		wingObj.transform.localScale = new Vector3(1,1,1);
        wingObj.transform.localPosition = Vector3.zero;
        //对翅膀模型位置进行写死调整（策划要求需求）
        if(wingObj.name   ==  "chibang1")
        {
            wingObj.transform.localPosition += new Vector3(-20, 6, 0);
        }
        if (wingObj.name == "chibang3")
        {
            wingObj.transform.localPosition += new Vector3(-20, 0, 0);
        }

        if (wingObj.name == "chibang2")
        {
            wingObj.transform.localPosition += new Vector3(8, 5, 0);
        }
        
        if (wingObj.name == "chibang6")
        {
            wingObj.transform.localPosition += new Vector3(-6 , 9, 0);
        }
        if (wingObj.name == "chibang4")
        {
            wingObj.transform.localPosition += new Vector3(-17, 0, 0);
        }
        if (wingObj.name == "chibang5")
        {
            wingObj.transform.localPosition += new Vector3(-15, 2, 0);
        }
        if (wingObj.name == "chibang7")
        {
            wingObj.transform.localPosition += new Vector3(-15, 0, 0);
        }

        // The rotation is zeroed and then turned by (-90, 90, 0) to give the wing its final
        // orientation on the spine bone.
        wingObj.transform.localRotation = new Quaternion(0, 0, 0, 0);
        wingObj.transform.Rotate(-90, 90, 0);
        // Registers the wing so that its animator is driven with the body's animation.
        animationControl.SetWing(wingObj);
        EffectUitl.resetShader(wingObj.transform);

        // Hides the wing when the performance priority is zero, when it belongs to another player
        // and wings are shielded, or when it is the local player's and self effects are shielded.
        // The same test is repeated later, after child nodes may have been switched on and as
        // effects arrive.
        if (wingObj != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldWing) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
            shieldWing(false);

        // Wing 1001 returns here. It skips the level configuration, the level effects, the
        // fallback-id restore and the bundle release below.
        if (usData.wingId == 1001) return;

        //获取加载附加资源(特效及挂点)
		string effectName ="";
		Dictionary<string,string> effectInfo;

        // levelInfos[1] is the second-level threshold and levelInfos[2] the third. For example,
        // with thresholds 10 and 20 and wingLvl 7, the nodes listed in secondLvl are hidden and no
        // level effects are loaded.
        var levelInfos = JsonUtil.getMiniObject(WingConfig.getConfig(), usData.wingId + ".level") as List<object>;
        if (usData.wingLvl < Convert.ToInt32(levelInfos[1]))//还没有达到第二级，第二级特效是 CB_01 和 CB_02 动画播放
        {
            var ebMaps = JsonUtil.getMiniObject(WingConfig.getConfig(), usData.wingId + ".secondLvl") as List<object>;
            if (ebMaps != null)
            {
                for (int i = 0, n = ebMaps.Count; i < n; i++)
                {
                    var go = wingObj.transform.Find(ebMaps[i].ToString());
                    // Entries naming nodes this prefab lacks are skipped rather than treated as
                    // errors.
                    if (go == null) continue;//避免翅膀锁定等级之外的资源
                    go.gameObject.SetActive(false);
                }
            }
        }
        else 
        {
            // At or above the second threshold, the Animators on CB_01 and CB_02 are enabled if
            // present, which starts their animations.
            var go = wingObj.transform.Find(("CB_01"));
            var animator = go != null ? go.gameObject.GetComponent<Animator>() : null;
            if (go != null && animator != null)
                go.gameObject.GetComponent<Animator>().enabled = true;//播放翅羽特效
            go = wingObj.transform.Find(("CB_02"));
            animator = go != null ? go.gameObject.GetComponent<Animator>() : null;
            if (go != null && animator != null)
                go.gameObject.GetComponent<Animator>().enabled = true;
        }

        // At or above the third threshold, extra effects are requested for the bones listed in
        // "<id>.effectAndPoint". Each entry is [effect name, bone path].
        if (usData.wingLvl >= Convert.ToInt32(levelInfos[2]))//已经到达第三级，第三级是需新增挂点效果
        {
            if (wingObj.name == "chibang7")//太虚皇翼04的CB_03节点
            {
                // Assumes the "chibang7" prefab always has a CB_03 child.
                var go = wingObj.transform.Find(("CB_03")).gameObject;
                go.gameObject.SetActive(true);
            }
            wingEffectList.Clear();

            var effectInfos = JsonUtil.getMiniObject(WingConfig.getConfig(), usData.wingId + ".effectAndPoint") as List<object>;
            for (int i = 0; i < effectInfos.Count; i++)
            {
                var effectInfo1 = effectInfos[i] as List<object>;
                effectName = effectInfo1[0].ToString();
                // UI models use effect prefabs with a GUI_ prefix.
                if (usData.IsUI) effectName = "GUI_" + effectName;
                if (effectName != "")
                {
                    effectInfo = new Dictionary<string, string>();
                    effectInfo["effectName"] = effectName;
                    effectInfo["effectPoint"] = effectInfo1[1].ToString();
                    var url = UrlManager.ModelPath(effectName, "effects/wingEffect");
                    weaponEffectUnloadList.Add(url);
                    LoadManager.getInstance().LoadSceneUnity3d(url, loadWingEffect, effectInfo);
                }
            }
        }

        if (wingObj != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldWing) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
            shieldWing(false);

        // After a fallback wing has loaded, the requested id is restored and wingId is set to -1
        // so that reLoadWing can retry later.
        if (wingId > 0) {
            usData.wingId = wingId;
            wingId = -1;
        }

        LoadManager.getInstance().removeResource(param.url);
	}

    /// <summary>
    /// Load callback for one wing level effect. Effects whose name contains "chiBang05_wingEf" go
    /// directly on the avatar; all others go on their bone inside the wing.
    /// </summary>
    private void loadWingEffect(LoadParam param)
    {
        if (_avatar == null || _avatar.transform == null) return;
        var effectInfo = param.customParam as Dictionary<string, string>;
        var point = effectInfo["effectPoint"];
        var effectName = effectInfo["effectName"];
        Transform parent = null;
        if (effectName.IndexOf("chiBang05_wingEf")>=0)
        {
            parent = this._avatar.transform;
        }
        else
        {
            if (wingObj != null)
                parent = wingObj.transform.Find(point);
            else
            {
                UnityEngine.Debug.Log("wingObj is null");
            }
        }
        if (parent == null) return;
        // An effect that is already present is only reactivated, so reloading the wing never
        // stacks copies.
        if (parent.Find(effectName) != null)
        {
            parent.Find(effectName).gameObject.SetActive(true);
            return;
        }

        GameObject eff = GameObject.Instantiate(param.assetbundle.Load(effectName, typeof(GameObject))) as GameObject;
        eff.name = effectName;
        eff.transform.parent = parent;
        eff.gameObject.SetActive(true);
        eff.transform.localScale = Vector3.one;
        eff.transform.localPosition = Vector3.zero;
        eff.transform.localRotation = new Quaternion(0, 0, 0, 0);
        wingEffectList.Add(eff);

        EffectUitl.resetShader(eff.transform);

        LoadManager.getInstance().removeResource(param.url);

        // Each effect arrives asynchronously, so the wing shielding rule is applied again after
        // every instance.
        if (wingObj != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldWing) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
            shieldWing(false);
    }

    /// <summary>
    /// Serves both as a direct call and as its own load callback: param holds either the body
    /// bundle or the weapon bundle. It first looks up the career's hand bone and adopts any
    /// existing child as the weapon. The fashion slot takes priority over the equip slot, and a
    /// slot holding null aborts.
    /// </summary>
    protected void initWeapon(LoadParam param) {
        if (_avatar == null || _avatar.transform == null) return;
        _weapon_hand_p = _avatar.transform.Find (_weapon_hand_path[usData.career-1]);

        if (weapon == null&& _weapon_hand_p != null  && _weapon_hand_p.childCount > 0)
        {
            weapon = _weapon_hand_p.GetChild(0).gameObject;
        }

        EquipVO vo = null;
        if (usData.fashionList.ContainsKey(ToolUtil.PART_WEAPON))
        {
            vo = usData.fashionList[ToolUtil.PART_WEAPON];
            if (vo == null)
            {
                return;
            }
        }
        else if (usData.equipList.ContainsKey ( ToolUtil.PART_WEAPON ) ) {
			vo = usData.equipList [ToolUtil.PART_WEAPON] ;
			if (vo == null)
            {
                return;
            }
        }

      
        changeTitleColor();

        // With no weapon in either slot, the reference is only cleared; any existing weapon object
        // stays where it is.
        if (vo == null)
        {
            weapon = null;
        }
        else
        {
            // Expected weapon bundle name: career id plus the prefab's suffix. For example, a
            // srcCid ending in "_c" gives the career id plus "_c".
            string weaponName = AnUtil.getUserCId(usData.career, 1) + SuffixOfRes(vo.srcCid);

            // If the supplied bundle is not the weapon bundle, the weapon bundle is requested and
            // this method runs again with it. The instantiate branch below therefore only runs
            // with the matching bundle.
            if (System.IO.Path.GetFileNameWithoutExtension(param.url) != weaponName)
            {
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(weaponName, data.category), initWeapon);
            }
            else
            {
                if (_weapon_hand_p != null)
                {
                    for (int i = 0; i < _weapon_hand_p.childCount; i++)
                    {
                        GameObject.Destroy(_weapon_hand_p.GetChild(0).gameObject);
                    }
                }
                else
                {
                    DebugManager.LogError("_weapon_hand_p is null");
                    return;
                }
                weapon = GameObject.Instantiate(param.assetbundle.Load(vo.srcCid, typeof(GameObject))) as GameObject;
                // An optional material name replaces the main texture with one loaded from the
                // same bundle.
                if (vo.material != null) weapon.renderer.material.mainTexture = param.assetbundle.Load(vo.material, typeof(Texture)) as Texture;
                weapon.name = vo.srcCid;
                weapon.transform.parent = _weapon_hand_p;
                weapon.transform.localScale = Vector3.one;
                weapon.transform.localPosition = Vector3.zero;
                EffectUitl.resetShader(weapon.transform);

                // Effects need the new weapon as their parent, so they are requested only after it
                // exists.
                changeWeaponEffect();

                // weaponOnBack places the weapon on the career's back bone. The mount branch below
                // places it on the same bone again and zeroes its rotation.
                weaponOnBack();
                if (isMount)
                {
                    if (_avatar != null && weapon != null)
                    {
                        _weapon_hand_p = _avatar.transform.Find(_weapon_hand_path_when_rideon[usData.career - 1]);
                        weapon.transform.parent = _weapon_hand_p;
                        weapon.transform.localScale = Vector3.one;
                        weapon.transform.localPosition = Vector3.zero;
                        weapon.transform.localEulerAngles = Vector3.zero;
                    }
                }
            }
        }
	}

    /// <summary>
    /// 卸载体现战力等级的等级资源（包括特效）
    /// </summary>
    private void clearWeaponEffect()
    {
        // The list is null after dispose, so a later call returns here.
        if (weaponEffectUnloadList == null) return;
        var len = weaponEffectUnloadList.Count;
        for (int i = 0; i < len; i++)
        {
            LoadManager.getInstance().removeResource(weaponEffectUnloadList[i]);
        }
        weaponEffectUnloadList.Clear();
    }

    /// <summary>
    /// 换武器时更新武器特效
    /// </summary>
    public void changeWeaponEffect(){
        // The fashion slot takes priority. When both slots are filled, the fashion entry takes the
        // equip entry's intensifyLevel, so effects follow the real enhancement level.
        EquipVO vo = null;
        if (usData.fashionList.ContainsKey(ToolUtil.PART_WEAPON)) vo = usData.fashionList[ToolUtil.PART_WEAPON];
        if (usData.equipList.ContainsKey(ToolUtil.PART_WEAPON))
        {
            if (vo == null) vo = usData.equipList[ToolUtil.PART_WEAPON];
            else vo.intensifyLevel = usData.equipList[ToolUtil.PART_WEAPON].intensifyLevel;
        }
        if (vo== null || weapon == null)
            return;

        //强化等级对特效数量的影响
        if (vo.efffects != null)
        {
            // "path" maps a level threshold (as a string) to that level's effect configuration.
            // Each threshold at or below intensifyLevel qualifies. For example, with keys "3" and
            // "6" and intensifyLevel 5, only "3" is processed.
            Dictionary<string, object> efffectInfo = JsonUtil.getMiniObject(vo.efffects, "path") as Dictionary<string, object>;
            foreach (string level in efffectInfo.Keys)
            {
                if (vo.intensifyLevel < int.Parse(level)) continue;
                // Fashion weapons accept two shapes and return after the first qualifying level.
                // If the level's value is not a dictionary, every value of the "path" map is used
                // as an effect name on the weapon root. If it is a dictionary, its keys are effect
                // names and its values bone paths.
                if (ToolUtil.isFashionOrNot(vo.id))//时装武器特效配置兼容
                {
                    var dic = efffectInfo[level] as Dictionary<string, object>;
                    if (dic == null)//伙翼-仙剑
                    {
                        for (int i = 0; i < efffectInfo.Keys.Count; i++)
                        {
                            string effName = efffectInfo.Values.ToArray()[i].ToString();
                            if (weapon.transform.Find(effName) == null)
                            {
                                weaponEffectUnloadList.Add(UrlManager.ModelPath(effName, "effects/weaponEffect"));
                                var ht = new Hashtable();                                
                                ht["point"] = "";
                                ht["name"] = (usData.IsUI ? "GUI_" : "") + effName;
                                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(ht["name"].ToString(), "effects/weaponEffect"), initFashionEffect, ht);
                            }
                        }
                    }
                    else//伙翼-大猿王棍
                    {
                        for (int i = 0; i < dic.Keys.Count; i++)
                        {
                            string effName = dic.Keys.ToArray()[i];
                            if (weapon.transform.Find(effName) == null)
                            {
                                weaponEffectUnloadList.Add(UrlManager.ModelPath(effName, "effects/weaponEffect"));
                                var ht = new Hashtable();
                                ht["point"] = JsonUtil.getString(dic, effName);
                                ht["name"] = (usData.IsUI ? "GUI_" : "") + effName;
                                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(ht["name"].ToString(), "effects/weaponEffect"), initFashionEffect, ht);
                            }
                        }
                    }
                    return;
                }

                //正常武器特效
                List<object> efffectInfos = JsonUtil.getMiniObject(efffectInfo, level) as List<object>;
                if (efffectInfos == null) return;
                for (int i = 0; i < efffectInfos.Count; i++)
                {
                    // JsonUtil is indexed with the list position as a string: "0", "1", and so on.
                    List<object> info = JsonUtil.getMiniObject(efffectInfos, i.ToString()) as List<object>;
                    Hashtable ht = new Hashtable();
                    string effName = JsonUtil.getString(info,"0");
                    if (usData.IsUI) effName = "GUI_" + JsonUtil.getString(info, "0");
                    ht.Add("name", effName);
                    // Entries without a second element attach to the weapon root, because
                    // initWeaponEffect treats an empty point as the root.
                    if (info.Count > 1)
                    {
                        ht["point"] = JsonUtil.getString(info, "1");
                    }
                    else ht["point"] = "";
                    LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(effName, "effects/weaponEffect"), initWeaponEffect, ht);

                    weaponEffectUnloadList.Add(UrlManager.ModelPath(effName, "effects/weaponEffect"));
                }
            }
        }
    }
	
    /// <summary>
    /// Load callback for fashion weapon effects. An empty point means the weapon root. It bails if
    /// the weapon was removed meanwhile or the bone already carries an effect of that name.
    /// </summary>
    private void initFashionEffect(LoadParam param)
    {
        if (weapon == null) return;
        Hashtable ht = param.customParam as Hashtable;
        string effName = ht["name"].ToString();
        string point = ht["point"].ToString();

        Transform pointTrans;
        if (point != "")
            pointTrans = weapon.transform.Find(point);
        else
            pointTrans = weapon.transform;

        if (pointTrans == null || pointTrans.Find(effName) != null) return;

        GameObject eff = GameObject.Instantiate(param.assetbundle.Load(effName, typeof(GameObject))) as GameObject;
        eff.name = effName;
        eff.transform.parent = pointTrans;
        eff.transform.localScale = Vector3.one;
        eff.transform.localPosition = Vector3.zero;
        eff.transform.localRotation = new Quaternion(0, 0, 0, 0);
        EffectUitl.resetShader(eff.transform);
        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// Load callback for normal weapon effects. It follows the same rules as initFashionEffect,
    /// with a null or empty point meaning the weapon root.
    /// </summary>
    private void initWeaponEffect(LoadParam param)
    {
        if (weapon == null) return;
        Hashtable ht = param.customParam as Hashtable;
        string effName = ht["name"].ToString();
        string point = ht["point"].ToString();

        Transform pointTrans;
        if(string.IsNullOrEmpty(point)) 
            pointTrans = weapon.transform;
        else
            pointTrans = weapon.transform.FindChild(point);

        if (pointTrans == null || pointTrans.FindChild(effName) != null) return;

        GameObject eff = GameObject.Instantiate(param.assetbundle.Load(effName, typeof(GameObject))) as GameObject;
        eff.name = effName;
        eff.transform.parent = pointTrans;
        eff.transform.localScale = Vector3.one;
        eff.transform.localPosition = Vector3.zero;
        eff.transform.localRotation = new Quaternion(0, 0, 0, 0);
        EffectUitl.resetShader(eff.transform);
        LoadManager.getInstance().removeResource(param.url);
    }
    
    /// <summary>
    /// Returns an empty holder immediately, scaled 100x under parent. The named weapon prefab is
    /// taken later from the body bundle (data.srcCid) and added as the holder's child.
    /// </summary>
    public GameObject GetWeapon(string weaName, GameObject parent)
    {
        loadWeaponName = weaName;
        GameObject target = UICreate.createGameObject(parent, 0, 0, 0);
        target.transform.localScale = Vector3.one * 100;
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(data.srcCid, data.category), loadWeaponComplete, target);
        return target;
    }

    private void loadWeaponComplete(LoadParam param)
    {
        // Skips instantiation if the holder was destroyed before the bundle arrived.
        if ((param.customParam as GameObject) == null || (param.customParam as GameObject).transform == null) return;
        GameObject eff = GameObject.Instantiate(param.assetbundle.Load(loadWeaponName, typeof(GameObject))) as GameObject;
        eff.name = loadWeaponName;
        eff.transform.parent = (param.customParam as GameObject).transform;
        eff.transform.localScale = Vector3.one;
        eff.transform.localPosition = Vector3.zero;
        eff.transform.localRotation = new Quaternion(0, 0, 0, 0);
        EffectUitl.resetShader(eff.transform);
    }

    /// <summary>
    /// 加载仙印模型
    /// </summary>
	private void InitTalisman() {

        // Talisman id 0 or the feature being closed means nothing is loaded. The prefab is chosen
        // per id and grade: "<id>.srcId.<grade>".
        if (usData.talismanId == 0 || !MainWinUtil.isOpenTalisman) return;
        
        string talismanSrc = JsonUtil.getString(TalismanData.getConfig(),  usData.talismanId + ".srcId." + usData.talismanGrade);
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(talismanSrc, "roles"), LoadTalismanComplete, talismanSrc);
	}

	private void LoadTalismanComplete(LoadParam param){

	    // A node named talismanObj under root marks a talisman that is already attached, so it is
	    // not duplicated.
	    if (_avatar == null || _avatar.transform == null || _avatar.transform.FindChild("root/talismanObj") != null) return;
        talismanObj = GameObject.Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;

		// A holder named talismanObj is created under root. It carries the position and rotation,
		// while the talisman itself stays at zero inside it.
		talismanObjParent =	UICreate.createGameObject(_avatar.transform.FindChild("root").gameObject, 0f, 0f, 0f);
		talismanObjParent.name = "talismanObj";
		talismanObj.transform.parent = talismanObjParent.transform;
        talismanObj.transform.localPosition = Vector3.zero;
		talismanObj.transform.localScale = Vector3.one;
		talismanObj.transform.localEulerAngles = Vector3.zero;

        // sceneLocation is [x, y, z]. In the scene, y is ignored and mounted characters get +60 on
        // x. For example, [10, 20, 30] gives (10, 0, 30), or (70, 0, 30) when mounted, while UI
        // models use (10, 20, 30).
        List<object> oj = JsonUtil.getMiniObject(TalismanData.getConfig(), usData.talismanId + ".sceneLocation." + usData.talismanGrade) as List<object>;

        talismanObjParent.transform.localEulerAngles = new Vector3(0, 0, 90);
	    EffectUitl.resetShader(talismanObj.transform);
        if(isMount){
            talismanObjParent.transform.localPosition = new Vector3(JsonUtil.getInt(oj, "0") + 60, 0, JsonUtil.getInt(oj, "2"));
        } else {
            talismanObjParent.transform.localPosition = new Vector3(JsonUtil.getInt(oj, "0"), 0, JsonUtil.getInt(oj, "2"));
        }

	    // Element 1 of "<id>.effect.<grade>" is the effect prefab. Element 0, used in
	    // InitTalismanEffectComplete, is the talisman child it attaches to.
	    string talismanId = JsonUtil.getString(TalismanData.getConfig(), usData.talismanId + ".effect." + usData.talismanGrade + ".1");

        // UI models play action 1 and use the "GUI_..._S" variant of the effect. Scene models play
        // action 2.
        var controller = new AnimatorControl(talismanObj);//天然符控制器
        if (usData.IsUI)//GUI
        {
            talismanId = "GUI_" + talismanId + "_S";
            if (controller != null)
                controller.SetAction(1, 1, false);
            talismanObjParent.transform.localPosition = new Vector3(JsonUtil.getInt(oj, "0"), JsonUtil.getInt(oj, "1"), JsonUtil.getInt(oj, "2"));
        }else
        {
            if (controller != null)
                controller.SetAction(2, 1, false);
        }
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(talismanId, "effects/talismanEffect"), InitTalismanEffectComplete, talismanId);


        LoadManager.getInstance().removeResource(param.url);

        if (talismanObj != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldTalisman) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
            shieldTalisman(false);
	}

    /// <summary>
    /// Assumes the talisman has an Animator component. It does nothing while the talisman is still
    /// loading.
    /// </summary>
    protected void OnCompleteTalisman()
    {
        if (talismanObj != null)
        {
            talismanObj.gameObject.GetComponent<Animator>().SetInteger("action",1);
        }
    }

    /// <summary>
    /// Bails if the talisman is gone or its effect child already holds this effect.
    /// </summary>
    private void InitTalismanEffectComplete(LoadParam param)
    {

        if (talismanObj == null) return;
        string talismanEffectid = JsonUtil.getString(TalismanData.getConfig(), usData.talismanId + ".effect." + usData.talismanGrade + ".0");

        if (talismanObj.transform.FindChild(talismanEffectid + "/" + param.customParam.ToString()) != null) return;
	    talismanEffect = GameObject.Instantiate (param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        talismanEffect.transform.parent = talismanObj.transform.FindChild(talismanEffectid);
		talismanEffect.name = param.customParam.ToString();
		talismanEffect.transform.localScale = Vector3.one;
		talismanEffect.transform.localEulerAngles = Vector3.zero;
		talismanEffect.transform.localPosition = Vector3.zero;
		
	    EffectUitl.resetShader(talismanEffect.transform);
        LoadManager.getInstance().removeResource(param.url);

        if (talismanObj != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldTalisman) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
            shieldTalisman(false);
	}

    /// <summary>
    /// 异兽羽化
    /// </summary>
    private void InitMasterpiece()
    {
        // obj_value 0 means no masterpiece. The prefab comes from MasterpieceUtil's config under
        // "<obj_value>.srcId".
        if (!MainWinUtil.isOpenMasterpiece) return;

        if (usData.masterpiece != null&& usData.masterpiece.obj_value != 0)
        {
            var masterpieceSrc = JsonUtil.getString(MasterpieceUtil.getConfig(), usData.masterpiece.obj_value + ".srcId");
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(masterpieceSrc, "roles"), LoadMasterpieceComplete, masterpieceSrc);
        }

	}

    private void LoadMasterpieceComplete(LoadParam param)
    {
        // A new load replaces any masterpiece that is already attached.
        if (masterpiece != null)
        {
            GameObject.Destroy(masterpiece);
        }
        masterpiece = GameObject.Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        masterpiece.transform.parent = _avatar.transform.FindChild("root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine");
        masterpiece.name = param.customParam.ToString();
        masterpiece.transform.localScale = Vector3.one;
        masterpiece.transform.localEulerAngles = new Vector3(0f, 0f);
        Vector3 pos = new Vector3(0, 0, 0);
        // The offset on the spine bone comes from MasterpieceUtil per career.
        pos += MasterpieceUtil.getMasterpiecePoint(false, usData.career);
        masterpiece.transform.localPosition = pos;
        EffectUitl.resetShader(masterpiece.transform);

        string effName;
        // The effect name pads the id to two digits. For example, 3 gives "XQ_03" in the scene and
        // "GUI_XQ_03_S" for UI models.
        if (usData.IsUI)
            effName = "GUI_XQ_" + usData.masterpiece.obj_value.ToString("D2") + "_S";
        else
            effName = "XQ_" + usData.masterpiece.obj_value.ToString("D2");

        var url = UrlManager.ModelPath(effName, "effects/masterpiece");
        weaponEffectUnloadList.Add(url);
        LoadManager.getInstance().LoadSceneUnity3d(url, InitMasterpieceComplete, effName);
        if (masterpiece != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldMasterpiece) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
            shieldMasterpiece(false);

        // On PC, while PlayerInfoPanel is open, the masterpiece is also handed to TestModel.
        if (PlayerInfoPanel.instance != null)//跨平台兼容预览逻辑
        {
            if (SDKPlatform.CUR_PLATFORM == SDKPlatformType.PC)
            {
                TestModel modelTest = TestModel.get(masterpiece);
            }
        }
    }

    private void InitMasterpieceComplete(LoadParam param)
    {

        // The effect bone is derived from the id. For example, obj_value 3 gives
        // "Dummy003/beishi_30".
        var pointName = "Dummy003/beishi_" + usData.masterpiece.obj_value + "0";
        if (masterpiece == null || masterpiece.transform.FindChild(pointName + "/" + param.customParam.ToString()) != null) return;
        masterpieceEffect = GameObject.Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        masterpieceEffect.transform.parent = masterpiece.transform.FindChild(pointName);
        masterpieceEffect.name =param.customParam.ToString();
        masterpieceEffect.transform.localScale = Vector3.one;
        masterpieceEffect.transform.localEulerAngles = Vector3.zero;
        masterpieceEffect.transform.localPosition = Vector3.zero;

        EffectUitl.resetShader(masterpieceEffect.transform);

        if (masterpiece != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldMasterpiece) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
            shieldMasterpiece(false);
    }

   
    /// <summary>
    /// Destroys any existing ring first, so a level of 0 or below simply removes it. The prefab
    /// name is "guanghuan" plus the level, for example "guanghuan5". UI models get no ring.
    /// </summary>
    public override void InitIntensifyRing() {
        base.InitIntensifyRing();
        if (intensifyRing != null) {
            GameObject.Destroy(intensifyRing.gameObject);
            intensifyRing = null;
        }

        if (usData.allIntensifyLvl <= 0) return;

        var src = "guanghuan" + usData.allIntensifyLvl;
        if (usData.IsUI) return;
        if (_avatar.transform.FindChild("root/" + src) != null) return;
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(src, "effects"), InitRingEffectComplete, src);
    }
    

    /// <summary>
    /// Unmounted, the ring sits under avatar root at (-2, 0, 0) with 90 degrees on z. If a mount
    /// already exists, it moves under the mount's root_renwu instead. loadMountsComplete repeats
    /// this placement because either load can finish first.
    /// </summary>
    private void InitRingEffectComplete(LoadParam param) {
        if (_avatar == null || _avatar.transform.FindChild("root/" + param.customParam.ToString()) != null) return;

        intensifyRing= GameObject.Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
		intensifyRing.name = param.customParam.ToString();
        intensifyRing.transform.parent = _avatar.transform.FindChild("root");
        intensifyRing.transform.localPosition = new Vector3(-2f, 0f, 0f);
		intensifyRing.transform.localScale = Vector3.one;
		intensifyRing.transform.localEulerAngles = new Vector3(0f, 0f, 90f);

        if (usData != null && usData.mountsData != null && mount != null)
        {
            intensifyRing.transform.parent = mount.transform.Find("root_renwu");
            intensifyRing.transform.localScale = Vector3.one;
            intensifyRing.transform.localEulerAngles = new Vector3(0, 0, 180);
            intensifyRing.transform.localPosition = new Vector3(0, -2, 0);
            if(usData.mountsData.srcCid == "600000102")
            {
                intensifyRing.transform.localPosition = new Vector3(35, -36, 0);
            }
        }
		EffectUitl.resetShader(intensifyRing.transform);
		LoadManager.getInstance().removeResource(param.url);

        if (intensifyRing != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldIntensifyRing) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
            shieldIntensifyRing(false);
	}
#region
    /// <summary>
    /// Does nothing unless enable_Alpha is set. Color.white * 0.3 also scales alpha to 0.3. Only
    /// the weapon, the direct children of the mount and wing, and the masterpiece's beishi node are
    /// tinted; deeper children keep their colour.
    /// </summary>
    public override void setAlpha(bool isAlpha)
    {
        if (!usData.enable_Alpha)
        {
            return;
        }
        base.setAlpha(isAlpha);
        Color color = Color.white * (isAlpha ? 0.3f : 1);
        if (weapon != null && weapon.renderer != null && weapon.renderer.material != null)
            weapon.renderer.material.color = color;
        if (mount != null)
        {
            for (int i = 0; i < mount.transform.childCount; i++)
            {
                Transform child = mount.transform.GetChild(i);
                if (child != null && child.renderer != null && child.renderer.material != null)
                {
                    child.renderer.material.color = color;
                }
            }
        }
        if (wingObj != null)
        {
            for (int i = 0; i < wingObj.transform.childCount; i++)
            {
                Transform child = wingObj.transform.GetChild(i);
                if (child != null && child.renderer != null && child.renderer.material != null)
                {
                    child.renderer.material.color = color;
                }
            }
        }

        if (masterpiece != null)
        {
            var pointName = "Dummy003/beishi_" + usData.masterpiece.obj_value + "0";
            Transform child = masterpiece.transform.Find(pointName);
            if (child != null && child.renderer != null && child.renderer.material != null)
            {
                child.renderer.material.color = color;
            }
        }

    }
#endregion
    //由于状态切换导致身体烘焙动画有丢帧倾向，本方法用于解决此问题
    private void DelayModel()
    {
        // Runs on the "default" frame timer started by SetStone, and removes itself when the
        // animation control is gone.
        if (animationControl == null)
        {
            FrameTimerManager.getTimer("default").remove(DelayModel);
            return;
        }
        // When turning to stone, it waits until the current action is 0 before freezing the
        // animators and applying the gray shader. When turning back, it acts on the first tick.
        if (isStone)
        {
            if (animationControl.CurAction == 0)
            {
                FrameTimerManager.getTimer("default").remove(DelayModel);
                ControlAnimator(!isStone, this);
                SetColor();
            }
        }
        else
        {
            FrameTimerManager.getTimer("default").remove(DelayModel);
            ControlAnimator(!isStone, this);
            SetColor();
        }
    }

    /// <summary>
    /// The character is forced to idle first so it freezes in that pose. The earlier timer
    /// registration is removed before adding a new one, so only one DelayModel runs at a time.
    /// </summary>
    public void SetStone(bool _isStone)
    {
        isStone = _isStone;
        this.forceUpdate(0, 1, true);
        FrameTimerManager.getTimer("default").remove(DelayModel);
        FrameTimerManager.getTimer("default").add(1, 10, DelayModel, null);
    }
    private void SetColor()
    {
        if (this._avatar != null)
        {
            //石化时切换为灰色shader，解除时还原
            Shader newShader;
            // Original shaders are stored in the order of the avatar's direct children that have a
            // renderer. Restoring walks the same children with the same counter, so this set must
            // not change between stoning and unstoning.
            if (isStone)
            {
                newShader = Shader.Find("ty/Transparent Gray");
                shaderListAvatar = new List<Shader>();
                for (int i = 0; i < this._avatar.transform.childCount; i++)
                {
                    Transform child = this._avatar.transform.GetChild(i);
                    if (child != null && child.renderer != null && child.renderer.material != null)
                    {
                        shaderListAvatar.Add(child.renderer.material.shader);
                        child.renderer.material.shader = newShader;
                    }
                }
            }
            else
            {
                if (shaderListAvatar != null)
                {
                    int j = 0;
                    for (int i = 0; i < this._avatar.transform.childCount; i++)
                    {
                        Transform child = this._avatar.transform.GetChild(i);
                        if (child != null && child.renderer != null && child.renderer.material != null)
                        {
                            child.renderer.material.shader = shaderListAvatar[j++];
                        }
                    }
                    shaderListAvatar = null;
                }
            }
        }
    }

    private List<Shader> shaderListAvatar;


    /// <summary>
    /// thingPlayer is only used for the null checks; the animators switched are this player's, and
    /// every call here passes this.
    /// </summary>
    private void ControlAnimator(bool isEnable, ThingPlayer thingPlayer)
    {
        if (thingPlayer.animationControl == null)
        {
            return;
        }
        if (thingPlayer.animationControl.GetPlayerAnimator() != null)
            this.animationControl.GetPlayerAnimator().enabled = isEnable;
        if (thingPlayer.animationControl.GetMountAnimator() != null)
            this.animationControl.GetMountAnimator().enabled = isEnable;
        if (thingPlayer.animationControl.GetWingAnimator() != null)
            this.animationControl.GetWingAnimator().enabled = isEnable;
    }

    public void changeTitleColor() {
        // In scene 40003 with a camp, a camp sprite is added beside the name ("sun" for camp 1,
        // otherwise "moon"). The name turns green for the local player's camp and red for others.
        // The sprite sits 18 units left of the name, or 50 with a VIP mark.
        if (PlayerData.getInstance().data.sceneId == 40003 && usData.camp_id>0)
        {
            // The name node lives under the avatar unless the mount holds it.
            if (_avatar.transform.Find("root/root_zhixing/name") != null)
                this.factionImage = NGUITools.AddWidget<UISprite>(_avatar.transform.Find("root/root_zhixing/name").gameObject);
            else
                this.factionImage = NGUITools.AddWidget<UISprite>(mount.transform.Find("root_renwu/name").gameObject);
            factionImage.name = "factionImage";
            factionImage.depth = 1;
            factionImage.atlas = MyUISettings.atlas;
            factionImage.transform.parent = titleText.transform;
            factionImage.transform.rotation = Direction2D.BACK;
            factionImage.transform.localScale = Vector3.one;
            factionImage.SetDimensions(30, 30);
            if(usData.vipType==0)
                factionImage.transform.localPosition = new Vector3(-titleText.width / 2 - 18, 0, 0);
            else
                factionImage.transform.localPosition = new Vector3(-titleText.width / 2 - 50, 0, 0);

            if (usData.camp_id == PlayerData.getInstance().data.camp_id)
            {
                changeTitleColor(Color.green,true);
            }
            else
            {
                changeTitleColor(Color.red, true);
            }
            if (usData.camp_id == 1)
            {
                factionImage.spriteName = "sun";
            }
            else
            {
                factionImage.spriteName = "moon";
            }
        }
        else if (usData.camp_id != 0 && (FuBenUtil.isPeakPromot() || FuBenUtil.isPeakEliminate()))
        {
            if (usData.camp_id == PlayerData.getInstance().data.camp_id)
                changeTitleColor(Color.green, true);
            else
                changeTitleColor(Color.red, true);
        }
        else if (usData.sceneId == 30201)
        {
            changeTitleColor(HegemontUtil.getColorByFactionId(usData.factionVo.index), true);
        }
        else if (usData.sceneId == 30401)
        {
            if (factionLabel == null)
            {
                factionLabel = UICreate.createLabel(this.titleText.gameObject, "label", 0, 0, 100, 30, 20);
                factionLabel.name = "FactionLabel";
                factionLabel.pivot = UIWidget.Pivot.Center;
                factionLabel.transform.parent = titleText.transform;
                factionLabel.transform.rotation = Direction2D.BACK;
                factionLabel.transform.localScale = Vector3.one;
                factionLabel.transform.localPosition = new Vector3(0, 25, 0);
                factionLabel.text = string.Format(LanUtil.getValue(107481), usData.factionVo.name);
            }
            factionLabel.gameObject.SetActive(true);

            if (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldRoleTitle || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect))
            {
                shieldRoleTitle(false);
            }
        }
        else if (this.anData.colorId!=0)
        {
            changeTitleColor(ToolUtil.nameColor[this.anData.colorId - 98],true);
            if (this.factionImage != null)
            {
                this.factionImage.gameObject.SetActive(false);
            }
        }else    {
            resetTitleColor();
        }
    }
    /// <summary>
    /// Hides the camp sprite. The faction label stays visible only in faction-express mode. The
    /// title image is shown or shielded by the same self/other settings used elsewhere.
    /// </summary>
    public void resetTitleColor()
    {
        if (this.factionImage != null)
        {
            this.factionImage.gameObject.SetActive(false);
        }
        if (this.factionLabel != null)
        {
            this.factionLabel.gameObject.SetActive(FuBenUtil.isInFactionExpress());
        }
        if (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldRoleTitle || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect))
        {
            shieldRoleTitle(false);
        }
        else {
            shieldRoleTitle(true);
        }
        base.resetTitleColor();
    }

    /// <summary>
    /// Destroys the mount if one exists, otherwise the avatar. Model priority is: defaultCid, then
    /// the cloth fashion, then the cloth equipment, then "&lt;career&gt;0001" (career 2 gives
    /// "20001").
    /// </summary>
    protected override void initModelSrc()
    {
        base.initModelSrc();
        if (this.mount != null)
        {
            GameObject.Destroy(mount);
            mount = null;
        }
        else
        {
            GameObject.Destroy(this._avatar);
            _avatar = null;
        }
        if (usData.defaultCid!=null)
            model_src = usData.career + "0001";
        else if (usData.fashionList.ContainsKey(ToolUtil.PART_CLOTH))
            model_src = usData.fashionList[ToolUtil.PART_CLOTH].srcCid;
        else if (usData.equipList.ContainsKey(ToolUtil.PART_CLOTH))
            model_src = usData.equipList[ToolUtil.PART_CLOTH].srcCid;
        else
            model_src = usData.career + "0001";

    }
    ///设置称号相对于坐骑的位置
    private void SetLabelPosIsMouter() {
        // Repositions the talisman holder with the same +60 x rule for mounted characters as
        // LoadTalismanComplete.
        if (talismanObjParent != null) {
            List<object> oj = JsonUtil.getMiniObject(TalismanData.getConfig(), usData.talismanId + ".sceneLocation." + usData.talismanGrade) as List<object>;
            if (isMount)
            {
                talismanObjParent.transform.localPosition = new Vector3(JsonUtil.getInt(oj, "0") + 60, 0, JsonUtil.getInt(oj, "2"));
            }
            else
            {
                talismanObjParent.transform.localPosition = new Vector3(JsonUtil.getInt(oj, "0"), 0, JsonUtil.getInt(oj, "2"));
            }
        }
        
        if (_avatar.transform.Find("root/root_zhixing/name") == null) return;
        if (isMount)
        {
            // This unbraced if guards the whole else-if chain below, so nothing moves while myTr
            // is null. While mounted, the name node keeps its world x and z, and its world y is
            // set to a fixed value chosen by mount srcCid; unlisted mounts use -215.
            if (myTr != null)
            if (usData.mountsData != null &&  usData.mountsData.srcCid == "600000001")
            {
                this._avatar.transform.Find("root/root_zhixing/name").gameObject.transform.position = new Vector3(myTr.position.x, -215, myTr.position.z);
            }
            else if (usData.mountsData != null && usData.mountsData.srcCid == "600000002")
            {
                this._avatar.transform.Find("root/root_zhixing/name").gameObject.transform.position = new Vector3(myTr.position.x, -235, myTr.position.z);
            }
            else if (usData.mountsData != null && usData.mountsData.srcCid == "600000003")
            {
                this._avatar.transform.Find("root/root_zhixing/name").gameObject.transform.position = new Vector3(myTr.position.x, -215, myTr.position.z);
            }
            else if (usData.mountsData != null && usData.mountsData.srcCid == "600000004")
            {
                this._avatar.transform.Find("root/root_zhixing/name").gameObject.transform.position = new Vector3(myTr.position.x, -265, myTr.position.z);
            }
            else if (usData.mountsData != null && usData.mountsData.srcCid == "600000005")
            {
                this._avatar.transform.Find("root/root_zhixing/name").gameObject.transform.position = new Vector3(myTr.position.x, -270, myTr.position.z);
            }
            else if (usData.mountsData != null && usData.mountsData.srcCid == "600000006")
            {
                this._avatar.transform.Find("root/root_zhixing/name").gameObject.transform.position = new Vector3(myTr.position.x, -307, myTr.position.z);
            }
            else if (usData.mountsData != null && usData.mountsData.srcCid == "600000007")
            {
                this._avatar.transform.Find("root/root_zhixing/name").gameObject.transform.position = new Vector3(myTr.position.x, -327, myTr.position.z);
            }
            else if (usData.mountsData != null && usData.mountsData.srcCid == "600000008")
            {
                this._avatar.transform.Find("root/root_zhixing/name").gameObject.transform.position = new Vector3(myTr.position.x, -327, myTr.position.z);
            }
            else if (usData.mountsData != null && usData.mountsData.srcCid == "600000009")
            {
                this._avatar.transform.Find("root/root_zhixing/name").gameObject.transform.position = new Vector3(myTr.position.x, -367, myTr.position.z);
            }
            else if (usData.mountsData != null && usData.mountsData.srcCid == "600000010")
            {
                this._avatar.transform.Find("root/root_zhixing/name").gameObject.transform.position = new Vector3(myTr.position.x, -347, myTr.position.z);
            }
            else if (usData.mountsData != null && usData.mountsData.srcCid == "600000101")
            {
                this._avatar.transform.Find("root/root_zhixing/name").gameObject.transform.position = new Vector3(myTr.position.x, -280, myTr.position.z);
            }
            else if (usData.mountsData != null && usData.mountsData.srcCid == "600000102")
            {
                this._avatar.transform.Find("root/root_zhixing/name").gameObject.transform.position = new Vector3(myTr.position.x, -280, myTr.position.z);   
            }
            else
            {
                this._avatar.transform.Find("root/root_zhixing/name").gameObject.transform.position = new Vector3(myTr.position.x, -215, myTr.position.z);
            }
        }
        else
        {
            // Unmounted, the local position and rotation captured by initTitle are restored.
            if (myTr != null)
            {
                this._avatar.transform.Find("root/root_zhixing/name").gameObject.transform.localPosition = myPos;
                this._avatar.transform.Find("root/root_zhixing/name").gameObject.transform.localEulerAngles = myRot;
            }
        }
    }
    /// <summary>
    /// 修改称号的父层
    /// </summary>
    private void ChangeLabelParent() {
            // For the listed mounts, the name node lives under the mount's root_renwu. It is moved
            // back under the avatar before jumpDownMounts destroys the mount, so it is not
            // destroyed with it.
            if (usData.mountsData != null && (usData.mountsData.srcCid =="600000009"|| usData.mountsData.srcCid == "600000010" || usData.mountsData.srcCid == "600000015" || usData.mountsData.srcCid == "600000016"|| usData.mountsData.srcCid=="600000017"))
            {
                if (mount == null || mount.gameObject.transform.FindChild("root_renwu/name") == null) return;
                if(mount!=null)
                  mount.gameObject.transform.FindChild("root_renwu/name").gameObject.transform.parent = _avatar.transform.Find("root/root_zhixing");
            } 
    }
    private void initLabel() {
        // Waits for initialisation and only builds anything when a title is equipped. Each call
        // replaces the previous title image.
        if (!isInitComplete) return;
		if (usData.titleList.ContainsKey(ToolUtil.PART_TITLE)) {
            if (this.LabelImage != null)
            {
                GameObject.Destroy(LabelImage);
                this.LabelImage = null;
            }
            if (this.LabelImage == null)
            {
                if (_avatar.transform.Find("root/root_zhixing/name") != null)
                    this.LabelImage = NGUITools.AddWidget<UISprite>(_avatar.transform.Find("root/root_zhixing/name").gameObject);
                else
                    this.LabelImage = NGUITools.AddWidget<UISprite>(mount.transform.Find("root_renwu/name").gameObject);
                LabelImage.name = "LabelImage";
                LabelImage.depth = 1;
                LabelImage.atlas = MyUISettings.atlas3;
                // The sprite name is the title id, taken from atlas3.
                LabelImage.spriteName = usData.titleList[ToolUtil.PART_TITLE].id.ToString();
                LabelImage.transform.localPosition = new Vector3(0, 0, 66);
                LabelImage.transform.rotation = Direction2D.TITLE_RATATION;
                LabelImage.SetDimensions(169, 47);
                LabelImage.transform.localScale = new Vector3(1f, 1f, 1f);

                if (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldRoleTitle || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect))
                {
                    shieldRoleTitle(false);
                }
                else
                {
                    shieldRoleTitle(true);
                }
            }
        }
    }

    public void InitVipMark()
    {
        if (usData.vipType != 0)
        {
            // This unbraced if governs the if/else below, so an existing mark is reused and only a
            // missing one is created.
            if (vipMark == null)
                if (_avatar.transform.Find("root/root_zhixing/name") != null)
                {
                    vipMark = NGUITools.AddWidget<UISprite>(_avatar.transform.Find("root/root_zhixing/name").gameObject);
                }
                else
                {
                    vipMark = NGUITools.AddWidget<UISprite>(mount.transform.Find("root_renwu/name").gameObject);
                }

            if (usData.vipType == 0) return;
            // Example: vipType 203 gives 203 % 100 + 1 = 4, so the sprite is "vip-4".
            var vipNum = usData.vipType % 100 + 1;
            vipMark.name = "vipMark";
            vipMark.depth = 2;
            vipMark.atlas = MyUISettings.atlas2;
            vipMark.transform.parent = titleText.transform;
            vipMark.spriteName = "vip-" + vipNum;
            vipMark.transform.rotation = Direction2D.TITLE_RATATION;
            vipMark.MakePixelPerfect();
            vipMark.transform.localScale = new Vector3(1f, 1f, 1f);
            vipMark.transform.localPosition = new Vector3(-titleText.width / 2 - 18, 0, 0);
            // The VIP mark takes the -18 slot, so a visible camp sprite moves to -50. With no VIP,
            // the else branch moves it back to -18.
            if(factionImage!=null&&factionImage.gameObject.activeSelf) factionImage.transform.localPosition = new Vector3(-titleText.width / 2 - 50, 0, 0);
        }
        else {
            if (vipMark != null) GameObject.Destroy(vipMark.gameObject);
            if (factionImage) factionImage.transform.localPosition = new Vector3(-titleText.width / 2 - 18, 0, 0);
        }
    }

    /// <summary>
    /// 刷新战斗增益图标
    /// </summary>
    public void updateSkillIcon()
    {
        // Icon 0 removes the mark. The sprite name is "skill_buf_" plus the id modulo 21000, so
        // 21005 gives "skill_buf_5". It is fixed when the mark is first created, and later calls
        // only move it.
        if (usData.skillBuffIcon == 0)
        {
            if (skillMark != null) GameObject.Destroy(skillMark.gameObject);
            return;
        }

        if (titleText == null) return;
        if (skillMark == null)
        {
            skillMark = UICreate.createUISprite(this.titleText.gameObject, "skill_buf_" + (usData.skillBuffIcon%21000));
        }

        if (usData.vipType == 0)
            skillMark.transform.localPosition = new Vector3(-titleText.width / 2 - 18, 0, 0);
        else
            skillMark.transform.localPosition = new Vector3(-titleText.width / 2 - 50, 0, 0);
    }

    /// <summary>
    /// Returns null when data is not a UsData.
    /// </summary>
    public UsData usData
    {
        get { return data as UsData; }
    }

    /// <summary>
    /// Setting data with hp at or below 0 runs the death check immediately.
    /// </summary>
    public override ThingData data
    {
        get { return base.data; }
        set
        {
            base.data = value;
            if (anData.hp <= 0)
            {
                checkDead();
            }
        }
    }

    /// <summary>
    /// Writes the backing field directly, bypassing the data setter and its death check.
    /// </summary>
    public void SetDataByModelPlayer(ThingData thingData)
    {
        _data = thingData;
    }

    public Pet pet
    {
        get { return _pet; }
        set { _pet = value; }
    }

    /// <summary>
    /// 召唤宠物
    /// </summary>
    public virtual void CallOutPet(Pet newPet)
    {
        // A repeat call for the pet already called out only sets its owner.
        if (callOut_pet_id == newPet.data.roleId)
        {
            newPet.owner = this;
            return;
        }
        callOut_pet_id = newPet.data.roleId;
        // If the current pet has the same roleId, it is refreshed in place. Otherwise it is
        // unregistered as a follower and removed before the new pet is adopted.
        if (_pet != null)
        {
            if (_pet.anData.roleId == newPet.anData.roleId)
            {
                _pet.data = newPet.data;
                usData.petId = newPet.anData.roleId;
                _pet.standBy();
                return;
            }
            removeFollower(_pet);
            ThingUtil.removeThing(_pet.anData.roleId);
        }
        usData.petId = newPet.anData.roleId;
        _pet = newPet;
        _pet.owner = this;
        _pet.standBy();
    }

    /// <summary>
    /// 收回宠物
    /// </summary>
    public void callBackPet()
    {
        // Detaches the pet from whichever owner it has, clears petId and disposes it.
        if (_pet == null) return;
        if (_pet.owner != null)
        {
            _pet.owner.removeFollower(_pet);
        }
        _pet.owner = null;
        usData.petId = 0;
        _pet.dispose();
        _pet = null;
    }

	/// <summary>
	/// 初始化坐骑
	/// </summary>
	protected virtual void initMounts(){
        // Only USER-kind characters that are initialised, alive, not yet riding and have mount
        // data start a mount load here.
        if (usData != null && usData.mountsData != null && usData.kind == AnKind.USER && isInitComplete && !isMount && !isDead)
        {
            isPlayerInitComplete = false;
            this.rideOnMounts(usData.mountsData);
        }
        isPlayerInitComplete = true;
    }

    /// <summary>
    /// URLs of mount effect bundles, released by clearMountEffect.
    /// </summary>
    List<string> mountUnloadList = new List<string>();

    /// <summary>
    /// 上坐骑
    /// </summary>
    /// <param name="mountsData">坐骑数据</param>
    public void rideOnMounts(MountsData mountsData) {

        // Without an animation control, nothing is requested and isMount stays unchanged.
        if (animationControl == null)
        {
            return;
        }

        // isMount is set before the request because loadMountsComplete discards the result unless
        // it is still true.
        this.isMount = true;
        clearMountEffect();
        Hashtable ht = new Hashtable();
        ht.Add("src", mountsData.srcCid);
        mountsData.useDefault = false;
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(mountsData.srcCid, "mounts"), loadMountsComplete, ht, loadMountError);
    }

    /// <summary>
    /// 清除所有专属坐骑特效内存
    /// </summary>
    private void clearMountEffect()
    {
        // Null after dispose, so later calls return here.
        if (mountUnloadList == null) return;
        var len = mountUnloadList.Count;
        for (int i = 0; i < len; i++)
        {
            LoadManager.getInstance().removeResource(mountUnloadList[i]);
        }
        mountUnloadList.Clear();
    }

    /// <summary>
    /// 坐骑特效
    /// </summary>
    /// <param name="lvl"></param>
    public void loadMountsEffect(int lvl)
    {
        // Destroys the previous effect instances and releases their bundles before choosing new
        // ones.
        if (usData.mountsData == null || mount == null) return;
        int i;
        if (effect.Count != 0)
        {
            for (i = 0; i < effect.Count; i++)
                GameObject.Destroy(effect[i]);
        }

        clearMountEffect();

        // srcCid must be numeric. The evolution base is (srcCid - 600000001) * 9 + 4. For example,
        // "600000003" gives 22: levels 22 to 24 use "mountPoint", 25 and above use "mountPoint7",
        // and below 22 there are no effects and the listed animators are off.
        int evo = (Convert.ToInt32(usData.mountsData.srcCid) - 600000001) * 9 + 4;
        List<object> effectPoints;
        if (lvl >= evo && lvl < evo + 3)
        {
            effectPoints = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".mountPoint") as List<object>;
            HideMountPoint(false);
            HideAnimator(true);
        }
        else if (lvl >= evo + 3)
        {
            effectPoints = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".mountPoint7") as List<object>;
            HideMountPoint(true);
            HideAnimator(true);
        }
        else
        {
            effectPoints = null;
            HideMountPoint(false);
            HideAnimator(false);
        }

        // Illusion mounts always use the "mountPoint" list, whatever their level.
        if (MountEvolutionConfig.isIllusionMount(usData.mountsData.srcCid))
        {
            effectPoints = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".mountPoint") as List<object>;
        }

        if (effectPoints != null)
        {
            int count = effectPoints.Count;
            for (i = 0; i < count; i++)
            {
                List<object> pointInfo = effectPoints[i] as List<object>;
                // Each point entry is [bone, effect id]. An empty id skips the entry, and the
                // prefab name is "ZQ_" plus the id.
                string effId = pointInfo[1].ToString();
                if (effId != "")
                {
                    Dictionary<string, string> info = new Dictionary<string, string>();
                    info["effectName"] = string.Format("ZQ_{0}", effId);
                    info["effectPoint"] = pointInfo[0].ToString();
                    var url = UrlManager.ModelPath(string.Format("ZQ_{0}", effId), "mounts/effects");
                    mountUnloadList.Add(url);
                    LoadManager.getInstance().LoadSceneUnity3d(url, loadMountEffect, info);
                }
            }
        }
    }

    //隐藏挂点
    private void HideMountPoint(bool is_hide)
    {
        // Each "<srcCid>.point" entry is [position, node name]. is_hide is passed straight to
        // SetActive, so true activates the nodes.
        if(JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".point") != null){
            List<object> point = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".point") as List<object>;
            for (int i = 0; i < point.Count; i++)
            {
                List<object> test1 = point[i] as List<object>;
                HidePoint((string)test1[0], (string)test1[1], is_hide);
            }
        }
    }
    /// <summary>
    /// The node is looked up by name directly under the mount, and SetActive receives is_hide.
    /// </summary>
    private void HidePoint(string pos,string name,bool is_hide)
    {
        Transform point;
        if (pos == ""){
            point = mount.transform.FindChild(name);
        }
        else
        {
            point = mount.transform.FindChild(name);
        }
            
        if (point != null)
            point.gameObject.SetActive(is_hide);
    }

    /// <summary>
    /// Each "&lt;srcCid&gt;.animator" entry is [point, node name]. true enables the Animator on
    /// each listed node.
    /// </summary>
    private void HideAnimator(bool is_hide)
    {
        if (JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".animator") != null)
        {
            List<object> point = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".animator") as List<object>;
            for (int i = 0; i < point.Count; i++)
            {
                List<object> test1 = point[i] as List<object>;
                HideAnima((string)test1[0], (string)test1[1], is_hide);
            }
        }
    }
    /// <summary>
    /// Assumes each node it finds carries an Animator.
    /// </summary>
    private void HideAnima(string point, string name, bool is_hide)
    {
        Transform animator;
        if (point == "")
        {
            animator = mount.transform.FindChild(name);
        }
        else
        {
            animator = mount.transform.FindChild(name);
        }

        if (animator != null)
            animator.gameObject.GetComponent<Animator>().enabled = is_hide;
    }

    /// <summary>
    /// 装载坐骑资源失败回调
    /// </summary>
    /// <param name="request"></param>
    private void loadMountError(LoadRequest request)
    {
        // The same URL is requested again with useDefault set and without an error callback, so a
        // second failure is not retried.
        usData.mountsData.useDefault = true;
        Hashtable ht = new Hashtable();
        ht.Add("src", usData.mountsData.srcCid);
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(usData.mountsData.srcCid, "mounts"), loadMountsComplete, ht);
    }

    /// <summary>
    /// 坐骑加载完成回调
    /// </summary>
    /// <param name="param"></param>
    public virtual void loadMountsComplete(LoadParam param)
    {
        // The old mount is destroyed even when the result is then discarded, for example after a
        // dismount while loading.
        if (mount != null) GameObject.Destroy(mount);
        if (!isMount || usData.mountsData == null || root == null) {
            return;
        }
        Hashtable ht = (Hashtable)param.customParam;
        string _name = (string)ht["src"];
        mount = GameObject.Instantiate(param.assetbundle.Load(_name, typeof(GameObject))) as GameObject;
        mount.transform.parent = root.transform;
        mount.transform.localPosition = Vector3.zero;
        mount.transform.localEulerAngles = Vector3.zero;
        EffectUitl.resetShader(mount.transform);

        // The avatar rides on the mount's mount_point001 bone, rotated 90 degrees on z.
        _avatar.transform.parent = mount.transform.FindChild("root_renwu/mount_point001");
        _avatar.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
        _avatar.transform.localPosition = Vector3.zero;
        //坐骑特殊阴影处理
        if (usData.mountsData.srcCid == "600000009" || usData.mountsData.srcCid == "600000010" || usData.mountsData.srcCid == "600000015")
        {
            Transform temp = _avatar.transform.Find("root/shadow");
            // If the shadow was already moved onto a previous mount, the cached reference is used.
            if (temp == null) temp = _shadow;
            if (temp != null && _shadow == null) _shadow = temp;
            if (temp != null)
            {
                temp.parent = mount.transform.Find("root_renwu");
                temp.transform.localPosition = Vector3.zero;
                temp.transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
                temp.transform.localScale = Vector3.one;
            }
        }
        else
        {
            Transform temp = _avatar.transform.Find("root/shadow");
            if (temp == null) temp = _shadow;
            if (temp != null && _shadow == null) _shadow = temp;
            if (temp != null)
            {
                Transform rotPoint = temp.parent;
                temp.parent = mount.transform;
                temp.transform.localPosition = Vector3.zero;
                temp.parent = rotPoint;
            }
        }

        this.isPlayerInitComplete = true;

        loadMountsEffect(usData.mountsData.lvl);
        animationControl.SetMount(mount);

        // Mount 600000102 is driven with action 10 and mode 5. Other mounts keep actionState with
        // mode 2.
        if (usData.mountsData.srcCid == "600000102") forceUpdate(10, 5, true);
        else forceUpdate(actionState, 2, true);

        //刷新状态
        animationControl.GetMountAnimator().SetInteger("action", actionState);
        _speed.updateSpeed();
        initMountsCollider();
        // A map cell value of 6 or 3 makes the character semi-transparent.
        Vector2 vector = MapUtil.getCellPoint((int)currentPoint.x, (int)currentPoint.y);
        int pointValue = MapUtil.getPointValue((int)vector.x, (int)vector.y);

        if (_avatar != null)
            this.setAlpha(pointValue == 6 || pointValue == 3);

        if (isMount)
        {
            weaponOnBack();
            // The ring may have loaded before the mount, so it is placed here with the same
            // offsets as in InitRingEffectComplete.
            if (intensifyRing)
            {
                if (usData != null && usData.mountsData != null && mount != null)
                {
                    intensifyRing.transform.parent = mount.transform.Find("root_renwu");
                    intensifyRing.transform.localScale = Vector3.one;
                    intensifyRing.transform.localEulerAngles = new Vector3(0, 0, 180);
                    intensifyRing.transform.localPosition = new Vector3(0, -2, 0);
                    if (usData.mountsData.srcCid == "600000102")
                    {
                        intensifyRing.transform.localPosition = new Vector3(35, -36, 0);
                    }
                }
            }
        }
        // The name node is re-cached and repositioned for the mount just loaded.
        if (_avatar.transform.Find("root/root_zhixing/name") != null)
            myTr = _avatar.transform.Find("root/root_zhixing/name").gameObject.transform;

        SetLabelPosIsMouter();
	}

    /// <summary>
    /// 如果有武器，骑了坐骑上，显示武道尽头的武器
    /// </summary>
    public void SetWeaponIfOnMount()
    {
        // Only a weapon named "weapon_103112003" reacts, by setting its Animator's action to 2000.
        if (isMount && usData.mountsData != null && weapon != null)
        {
            if (weapon.name == "weapon_103112003")
            {
                Animator animator = weapon.GetComponent<Animator>();
                if (animator != null)
                    animator.SetInteger("action", 2000);
            }
        }
    }
    
	/// <summary>
	/// 申请资源成功回调
	/// </summary>
	public void loadMountEffect(LoadParam param){

        // Point "" means the mount root, "rootLayer" means root_renwu, and any other value is a
        // bone under root_renwu.
        if (mount == null) return;
        var effectInfo = param.customParam as Dictionary<string, string>;
        var level = effectInfo["effectPoint"];
        var effectName = effectInfo["effectName"];
        Transform target;
		if (level =="") {
			target = mount.transform;
		}
		else if (level == "rootLayer")
		{
			target = mount.transform.Find("root_renwu/");
		}
		else {
			target = mount.transform.Find("root_renwu/" + level);
		}
	    if (target == null) {
			Debug.Log ("找到不坐骑特效挂点：" + level);
		} else {
            if (_avatar != null)
            {
                GameObject eff = GameObject.Instantiate(param.assetbundle.Load(effectName, typeof(GameObject))) as GameObject;
                eff.name = effectName;
                eff.transform.parent = target;
                eff.transform.localScale = Vector3.one;
                eff.transform.localPosition = Vector3.zero;
                eff.transform.localRotation = new Quaternion(0, 0, 0, 0);
                effect.Add(eff);
                EffectUitl.resetShader(eff.transform);
            }

            // Effects arrive visible, so at zero priority the mount's renderers are hidden again
            // after each one.
            if (performancePriority == SettingControl.ZERO_PRIORITY)
            {
                SetRender(mount.transform, false);
            }
		}
	}

    //初始化碰撞体
	protected virtual void initMountsCollider(){

        if (mount == null) return;

        // A new collider is added on every mount load. Its size and centre come from ThingUtil per
        // srcCid.
        mountsCollider = mount.AddComponent<BoxCollider>();
        mountsCollider.center = ThingUtil.getBodilyCenter(usData.mountsData.srcCid);
        mountsCollider.size = ThingUtil.getBodilySize(usData.mountsData.srcCid);

        if (performancePriority == SettingControl.ZERO_PRIORITY)
        {
            SetRender(mount.transform, false);
            if(mountsCollider != null)
                mountsCollider.enabled = false;
        }

	}

	/// <summary>
	/// 跳下坐骑
	/// </summary>
	public void jumpDownMounts(){

        // Must run while the mount still exists, or the name node is destroyed with it.
        ChangeLabelParent();

		//坐骑特殊阴影处理
        if (usData != null && usData.mountsData != null && mount != null)
        {
            // The ring returns under avatar root. Its offset is set at the end of this method,
            // once a weapon exists.
            if (intensifyRing)
            {
                intensifyRing.transform.parent = _avatar.transform.FindChild("root");
                intensifyRing.transform.localPosition = Vector3.zero;
                intensifyRing.transform.localScale = Vector3.one;
                intensifyRing.transform.localEulerAngles = new Vector3(0, 0, 90);
            }

            // For these mounts the shadow was moved under root_renwu, so it is brought back under
            // avatar root.
            if (usData.mountsData.srcCid == "600000009" || usData.mountsData.srcCid == "600000010" || usData.mountsData.srcCid == "600000015")
            {
                Transform temp = mount.transform.Find("root_renwu/shadow");
                if (temp) {
                    temp.transform.parent = _avatar.transform.Find("root");
                    temp.transform.localPosition = Vector3.zero;
                    temp.transform.localEulerAngles = new Vector3(0, 90, 0);
                }
            }
            else
            {
                Transform temp = _avatar.transform.Find("root/shadow");
                temp.transform.localPosition = Vector3.zero;
            }
        }
		// Clearing mountsData makes a mount load that is still in flight return early in
		// loadMountsComplete.
		if (usData != null && usData.mountsData != null) {
			usData.mountsData = null;
		}
		this.isMount = false;
		// If the mount never finished loading, the avatar was never reparented, so nothing further
		// is needed.
		if (mount == null) return;
		_avatar.transform.parent = root.transform;
		_avatar.transform.localEulerAngles = Vector3.zero;
		_avatar.transform.localPosition = Vector3.zero;

        clearMountEffect();

        GameObject.Destroy(mount);
		mount = null;
        animationControl.SetMount(null);

		//刷新状态
        animationControl.SetAction(actionState, 1, false);

        _speed.updateSpeed();

		// The weapon returns to the hand bone; weaponOnBack below then moves it to the back bone.
		if (weapon != null) {
            _weapon_hand_p = _avatar.transform.Find(_weapon_hand_path[usData.career - 1]);
            weapon.transform.parent = _weapon_hand_p;
            weapon.transform.localScale = Vector3.one;
			weapon.transform.localPosition = Vector3.zero;
			weapon.transform.localEulerAngles = Vector3.zero;
		}

        SetLabelPosIsMouter();

        weaponOnBack();

        // A slot that holds null, or a missing weapon, returns before the final rotation reset and
        // the ring offset.
        EquipVO vo = null;
        if (usData.fashionList.ContainsKey(ToolUtil.PART_WEAPON))
        {
            vo = usData.fashionList[ToolUtil.PART_WEAPON];
            if (vo == null)
            {
                return;
            }
        }
        else if (usData.equipList.ContainsKey(ToolUtil.PART_WEAPON))
        {
            vo = usData.equipList[ToolUtil.PART_WEAPON];
            if (vo == null)
            {
                return;
            }
        }

        if (weapon == null) return;
        weapon.transform.localEulerAngles = Vector3.zero;

        if (intensifyRing)
        {
            intensifyRing.transform.localPosition = new Vector3(-2f, 0f, 0f);
        }
    }

	/// <summary>
	/// Moves the weapon to the career's hand bone with all local transforms zeroed.
	/// </summary>
	protected override void weaponOnhand(){
        if (weapon != null)
        {
            _weapon_hand_p = _avatar.transform.Find(_weapon_hand_path[usData.career - 1]);
            weapon.transform.parent = _weapon_hand_p;
            weapon.transform.localScale = Vector3.one;
            weapon.transform.localPosition = Vector3.zero;
            weapon.transform.localEulerAngles = Vector3.zero;
		}
    }

	/// <summary>
	/// Moves the weapon to the career's ride-on bone; it is used both when mounted and when out of
	/// fight.
	/// </summary>
	protected override void weaponOnBack(){
        if (_avatar != null && weapon != null)
        {
            _weapon_hand_p = _avatar.transform.Find(_weapon_hand_path_when_rideon[usData.career - 1]);
            weapon.transform.parent = _weapon_hand_p;
            weapon.transform.localScale = Vector3.one;
            weapon.transform.localPosition = Vector3.zero;
            weapon.transform.localEulerAngles = Vector3.zero;
        }
    }
    /// <summary>
    /// Moves the weapon to an explicit bone path under the avatar.
    /// </summary>
    private void weaponOnUrl(string url)
    {
        if (weapon != null)
        {
            _weapon_hand_p = _avatar.transform.Find(url);
            weapon.transform.parent = _weapon_hand_p;
            weapon.transform.localScale = Vector3.one;
            weapon.transform.localPosition = Vector3.zero;
            weapon.transform.localEulerAngles = Vector3.zero;
        }
    }
    public bool isMount {
		set{ _isMount = value;}
		get{ return _isMount;}
	}
	public void updateBody(){
        // Without a body bundle, the rebuild is deferred: onComplete calls this method again once
        // loadSource has finished.
        if (loadParam == null || loadParam.assetbundle == null)
        {
            waitExe = "updateBody";
            this.loadSource();
        }
        else
        {
            // initModelSrc destroys the old avatar or mount before the new model is chosen.
            initModelSrc();
            var flag = AnUtil.getUserCId(usData.career, 1)+SuffixOfRes(model_src);
            // If the cached bundle is not this model's bundle, the right one is requested and the
            // rebuild waits for it.
            if (System.IO.Path.GetFileNameWithoutExtension(loadParam.url) != flag)
            {
                waitExe = "updateBody";
                this.loadSource(flag);
            }
            else
            {
                _avatar = GameObject.Instantiate(loadParam.assetbundle.Load(model_src, typeof(GameObject))) as GameObject;
                // A cloth fashion material replaces the main texture of the avatar's first child.
                if ((data as UsData).fashionList.ContainsKey(ToolUtil.PART_CLOTH) && (data as UsData).fashionList[ToolUtil.PART_CLOTH].material != null) _avatar.transform.GetChild(0).renderer.material.mainTexture = loadParam.assetbundle.Load((data as UsData).fashionList[ToolUtil.PART_CLOTH].material, typeof(Texture)) as Texture;
                animationControl.SetPlayer(_avatar);
                _avatar.transform.parent = root.transform;
                _avatar.name = "avatar";
                _avatar.transform.localScale = data.scale;
                _avatar.transform.localPosition = Vector3.zero;
                _avatar.transform.localEulerAngles = Vector3.zero;
                initWeapon(loadParam);
                InitWing(loadParam);
                InitTalisman();
                InitMasterpiece();
                initBodyEffect();
                InitIntensifyRing();
                InitHunterBuff();
                // A rider is put back on the mount; otherwise the current action is replayed on
                // the new avatar.
                if (isMount && usData.mountsData != null)
                {
                    rideOnMounts(usData.mountsData);
                }
                else
                    forceUpdate(actionState, 1, true);
                initShadow();
                Vector2 vector = MapUtil.getCellPoint((int)_currentPoint.x, (int)_currentPoint.y);
                int pointValue = MapUtil.getPointValue((int)vector.x, (int)vector.y);
                if (_avatar != null)
                    this.setAlpha(pointValue == 6 || pointValue == 3);

                if (loadCallback != null)
                    loadCallback.Invoke();
            }
        }
    }
	public void loadSource(string srcCid=null){
        // A new id replaces data.srcCid, after LoadManager's RemoveResource is called for its URL.
        // The current data.srcCid is then always requested.
        if (srcCid != data.srcCid && srcCid != null)
        {
            LoadManager.Instance.RemoveResource(UrlManager.ModelPath(srcCid, data.category), onComplete);
            data.srcCid = srcCid;
        }
        LoadManager.getInstance().LoadSceneUnity3d (UrlManager.ModelPath (data.srcCid, data.category),onComplete, null, loadError);
	}
	/// <summary>
	/// Stores the loaded body bundle and re-enters whichever rebuild is pending.
	/// </summary>
	public void onComplete(LoadParam param){
        loadParam = param;
        if (waitExe == "updateBody") updateBody();
        if (waitExe == "changeBody") changeBody();
	}

	/// <summary>
	/// Does nothing once the character is no longer registered. A missing root is recreated with an
	/// AnimationListener. The flow matches updateBody, but it also releases old effect bundles and
	/// rebuilds the title, label, collider, shadow and VIP mark.
	/// </summary>
	public virtual void changeBody(){
        if (ThingUtil.getThingById(data.roleId) == null) return;
        if (root == null)
        {
            root = UICreate.createGameObject(DataUtils.getThingGo, 0, 0, 0);
            root.name = data.roleId.ToString() ;
            if (this != null)
            {
                root.AddComponent<AnimationListener>().player = this;
            }
        }
        
        if (loadParam == null || loadParam.assetbundle == null)
        {
            waitExe = "changeBody";
            this.loadSource();
        }
        else
        {
            clearWeaponEffect();
            initModelSrc();
            var flag = AnUtil.getUserCId(usData.career, 1) + SuffixOfRes(model_src);
            if (System.IO.Path.GetFileNameWithoutExtension(loadParam.url) != flag)
            {
                waitExe = "changeBody";
                this.loadSource(flag);
            }
            else
            {
                _avatar = GameObject.Instantiate(loadParam.assetbundle.Load(model_src, typeof(GameObject))) as GameObject;
                if ((data as UsData).fashionList.ContainsKey(ToolUtil.PART_CLOTH) && (data as UsData).fashionList[ToolUtil.PART_CLOTH].material != null) _avatar.transform.GetChild(0).renderer.material.mainTexture = loadParam.assetbundle.Load((data as UsData).fashionList[ToolUtil.PART_CLOTH].material, typeof(Texture)) as Texture;
                _avatar.transform.parent = root.transform;
                _avatar.name = data.roleId.ToString();
                _avatar.transform.localScale = data.scale;
                _avatar.transform.localPosition = Vector3.zero;
                _avatar.transform.localEulerAngles = Vector3.zero;
                // The animation control is created on the first build and retargeted on later
                // ones.
                if (_animationControl == null)
                    _animationControl = new AnimatorControl(_avatar);
                else
                    _animationControl.SetPlayer(_avatar);
                AddAnimationListener();
                initTitle();
                updateDisplayName(createDisplayName());
                initWeapon(loadParam);
                initBodyEffect();
                initLabel();
                initBoxCollider();
                
                initShadow();
                InitVipMark();
                InitWing(loadParam);
                InitTalisman();
                InitMasterpiece();
                InitIntensifyRing();
                InitHunterBuff();
                // At zero priority, a USER-kind character hides its wing, weapon, the avatar's
                // first child and its shadow immediately.
                if (performancePriority == SettingControl.ZERO_PRIORITY)
                {
                    if (this.data.kind == AnKind.USER && wingObj != null)
                        wingObj.SetActive(false);
                    if (this.data.kind == AnKind.USER && weapon != null)
                        weapon.SetActive(false);
                    if (this.data.kind == AnKind.USER && wing05_Effect != null)
                        wing05_Effect.SetActive(false);
                    if (this.data.kind == AnKind.USER && _avatar.transform.GetChild(0) != null)
                        _avatar.transform.GetChild(0).gameObject.SetActive(false);
                    if (this.data.kind == AnKind.USER && shadow != null)
                        shadow.gameObject.SetActive(false);
                }

                Vector2 vector = MapUtil.getCellPoint((int)_currentPoint.x, (int)_currentPoint.y);
                int pointValue = MapUtil.getPointValue((int)vector.x, (int)vector.y);
                if (_avatar != null)
                    setAlpha(pointValue == 6 || pointValue == 3);
                if (isMount && usData.mountsData != null)
                {
                    rideOnMounts(usData.mountsData);
                }
                else
                    forceUpdate(actionState, 1, true);
            }
        }
	}

    public void InitHunterBuff()
    {
        // Buff 1101 or 1201 shows the "1101" effect from effects/fight. Otherwise any existing
        // instance is destroyed.
        if (data.hunterBuffList.Contains(1101) || data.hunterBuffList.Contains(1201))//重伤和残魂buff
        {
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("1101", "effects/fight"),
               loadHunterBuffComplete);
        }
        else
        {
            if (hunterBuff != null) GameObject.Destroy(hunterBuff);
        }
    }

    private void loadHunterBuffComplete(LoadParam param)
    {
        // Replaces the previous instance. It is placed on the title 71 units up, and assumes a
        // "star" child, which is moved to y 10.
        if (hunterBuff != null) GameObject.Destroy(hunterBuff);
        hunterBuff = GameObject.Instantiate(param.assetbundle.Load("1101", typeof(GameObject))) as GameObject;
        if (hunterBuff.GetComponent<Animator>() != null)
            hunterBuff.GetComponent<Animator>().enabled = true;
        hunterBuff.transform.parent = GetTitle().transform;
        hunterBuff.transform.localPosition = new Vector3(0f,71f,0f);
        hunterBuff.transform.localEulerAngles = Vector3.zero;
        hunterBuff.transform.localScale = Vector3.one;

        hunterBuff.transform.Find("star").transform.localPosition = new Vector3(0f, 10f, 0f);
    }
    /// <summary>
    /// 对不同变化称号修改称号图片表现
    /// </summary>
    public void changeLabel()
    {
        // Rebuilds the title image from the current title list.
        initLabel();
    }
    /// <summary>
    /// 删除称号
    /// </summary>
    public void deleteLabel()
    {
        // Destroys the title image if one exists.
        if (LabelImage != null)
            GameObject.Destroy(LabelImage);
    }
	public override void initTitle(){
		base.initTitle ();

        // A faction name label 25 units above the name; updateDisplayName fills it.
        factionName = UICreate.createLabel(titleText.gameObject, "", 0, 0, 100, 30, 20);
        factionName.pivot = UIWidget.Pivot.Center;
        factionName.name = "factionName";
        factionName.transform.localPosition = new Vector3(0, 25, 0);

        // Snapshot restored by SetLabelPosIsMouter when the character is not mounted.
        this.myPos = this.titleText.transform.parent.transform.localPosition;
        this.myRot = this.titleText.transform.parent.transform.localEulerAngles;
	}

    /// <summary>
    /// 设置玩家头部名称
    /// </summary>
    /// <param name="value"></param>
    public override void updateDisplayName(string value)
    {
        // The base call updates the name first, so titleText.width is current when the offsets
        // below are computed. The faction name uses NGUI colour markup.
        base.updateDisplayName(value);
        //根据显示名称的长度计算vip标志的Offset
        if (vipMark != null) vipMark.transform.localPosition = new Vector3(-titleText.width / 2 - 18, 0, 0);
        //根据显示名称的长度计算名族标志的Offset
        if (factionImage != null && factionImage.gameObject.activeSelf) factionImage.transform.localPosition = new Vector3(-titleText.width / 2 - 50, 0, 0);
        //主称号下添加行会
        if (usData != null && usData.factionVo != null && usData.factionVo.index != 0 && factionName != null) factionName.text = "[00FF00]<" + usData.factionVo.name + ">[-]";
	}

	public override void moveAction () {
        // Acts only when not already walking (action 1) and blocked while _isXuanZhuan is set. In
        // fight, career 2 moves the weapon to the walk-attack bone and mode 4 is used. Mount
        // 600000102 walks with action 11.
        if (actionState != 1)
        {
            if (_isXuanZhuan)
            {
                return;
            }
            if (usData.fight_state > 0)
            {
                if (usData.career == 2)
                {
                    weaponOnUrl(_weapon_u2_path_when_attack_walk);
                }
                forceUpdate(1, 4, false);
            }
            else if (usData.mountsData != null && usData.mountsData.srcCid == "600000102")
                forceUpdate(11, 1, false);
            else
                forceUpdate(1, 1, false);
        }
    }

    public override int direction
    {
        get{ return base.direction; }
        set{
            // After the base turns the model, the title, title image, talisman holder and camp
            // widgets are turned back to their fixed rotations so they keep facing the camera.
            base.direction = value;
            if (LabelImage != null)
            {
                LabelImage.transform.rotation = Direction2D.TITLE_RATATION;
            }
            if (talismanObjParent != null) {
                talismanObjParent.transform.rotation = Direction2D.BACK;
            }
            if (factionImage != null) {
                factionImage.transform.rotation = Direction2D.BACK;
            }
            if (factionLabel != null) {
                factionLabel.transform.rotation = Direction2D.BACK;
            }
            if (titleText != null) titleText.transform.rotation=Direction2D.TITLE_RATATION;

        }
     }

    public override void fightUpdate(Proto.ProtoFightInfo info)
    {
        base.fightUpdate(info);
        int value = info.value;
        switch (info.type)
        {
            // Type 5 stores the value as the skill's attack distance in
            // PlayerData.skill_attack_dis, keyed by skill_id.
            case 5:
                PlayerData.getInstance().skill_attack_dis[info.skill_id] = value;
                break;
        }
    }

    private void setWeaponVisible(bool visible)
    {
        if (weapon == null) return;
        weapon.SetActive(visible);
    }

    public override void setTitlePoint(int px, int py)
    {
        base.setTitlePoint(px, py);
    }

    public override bool selected
    {
        get
        {
            return base.selected;
        }
        set
        {
            // In scene 30001, selection is ignored when this player and the local player both wear
            // title 1000060, or both wear 1000059.
            if (30001 ==usData.sceneId)
            {
                if (this.usData.titleList.ContainsKey(ToolUtil.PART_TITLE) && PlayerData.getInstance().data.titleList.ContainsKey(ToolUtil.PART_TITLE))
                {
                    TitleVo vo = this.usData.titleList[ToolUtil.PART_TITLE];
                    if (vo.id == 1000060 && PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE].id == 1000060)
                    {
                        return;
                    }
                    else
                    {
                        if (vo.id == 1000059 && PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE].id == 1000059)
                        {
                            return;
                        }
                    }
                }
            }
            base.selected = value;
        }
    }

    protected override void dead()
    {
        // isDead is set only after the effect and selection cleanup, but this guard makes repeat
        // calls harmless.
        if (isDead) return;

        //延迟烘焙与死亡处理重合，会导致死亡的动作不能及时更新，造成死亡卡住不倒下的问题，解决此问题要禁用延迟烘焙
        ControlAnimator(true, this);

        TeachControl.Instance.RemoveEffect(anData.roleId);
        if (data.roleId == FightConfig.selectedId)
        {
            FightConfig.selectedId = 0;
            AppFacade.getInstance().SendNotification("hideNpcHead");
        }
        if (attackEffect != null)
        {
            attackEffect.disposeObject();
            attackEffect = null;
        }
        this.isDead = true;
        this.stopWalking();
        SkillPrepare.getInstance().stop();

        // Every follower is told about the death before the list is cleared.
        for (int i = 0; i < _followers.Count; i++)
        {
            IFollower follower = (IFollower)_followers[i];
            follower.onTargetDead(this);
        }
        _followers.Clear();

        if (boxCollider)
        {
            boxCollider.enabled = false;
        }
        // Action 4 is forced at the end, after the animators have been re-enabled at the start.
        forceUpdate(4, 1, false);
        EffectManager.getInstance().hideDeadBuff(data.roleId);
    }

    public void modelRemoveAllTimeFrame()
    {
        // Removes frameScript from the "default" frame timer.
        FrameTimerManager.getInstance("default").remove(frameScript);
    }

    protected override void onEnterView()
    {
        base.onEnterView();
        // A collecting character resumes action 7.
        if (usData.isCollecting && _animationControl != null)
            _animationControl.SetAction(7, 1, false);
        if (usData.petId > 0)
        {
            // This local shadows the _pet field. A stored pet that no longer exists clears petId
            // instead of being called out.
            var _pet = ThingUtil.getThingById(usData.petId) as Pet;
            if (_pet != null)
            {
                CallOutPet(_pet);
            }
            else
            {
                usData.petId = 0;
            }
        }
    }

    public override void setPerformanceVisible(int visible)
    {
        // Returns early when the priority is unchanged and non-zero and the body collider is
        // already on.
        if (this.performancePriority == visible && performancePriority != SettingControl.ZERO_PRIORITY &&boxCollider != null && boxCollider.enabled) return;
        base.setPerformanceVisible(visible);
        if (visible != SettingControl.ZERO_PRIORITY)
        {
            // A weapon whose name contains "weapon_103112006" is not reactivated here.
            if (weapon != null && weapon.name.IndexOf("weapon_103112006") < 0)
            {
                this.weapon.SetActive(true);
            }
            if (mount != null){
                SetRender(mount.transform, true);
                if(mountsCollider!=null)
                    mountsCollider.enabled = true;
            }
            if (boxCollider != null)
            {
                boxCollider.enabled = true;
            }
            // These branches apply the global shield settings, without the self/other split that
            // the load callbacks use.
            if (!SettingData.getInstance().VoData.isShieldWing)
            {
                shieldWing(true);
            }
            else
            {
                shieldWing(false);
            }
            if (!SettingData.getInstance().VoData.isShieldRoleTitle)
            {
                shieldRoleTitle(true);
            }
            else
            {
                shieldRoleTitle(false);
            }
            if (!SettingData.getInstance().VoData.isShieldTalisman)
            {
                shieldTalisman(true);
            }
            else
            {
                shieldTalisman(false);
            }
            if (!SettingData.getInstance().VoData.isShieldIntensifyRing)
            {
                shieldIntensifyRing(true);
            }
            else
            {
                shieldIntensifyRing(false);
            }
            if (!SettingData.getInstance().VoData.isShieldMasterpiece)
            {
                shieldMasterpiece(true);
            }
            else
            {
                shieldMasterpiece(false);
            }


            // The current action is replayed so that the newly shown parts animate. Mounted
            // characters use mode 2.
            if (isMount) this.forceUpdate(actionState, 2, true);
            else this.forceUpdate(actionState, 1, true);
        }
        else
        {
            // At zero priority, every attachment, the mount's renderers and all colliders are
            // switched off.
            shieldWing(false);
            shieldTalisman(false);
            shieldIntensifyRing(false);
            shieldMasterpiece(false);
            if (weapon != null)
            {
                this.weapon.SetActive(false);
            }
            if (mount != null)
            {
                SetRender(mount.transform, false);
                if (mountsCollider != null)
                    mountsCollider.enabled = false;
            }
            if (boxCollider != null)
            {
                boxCollider.enabled = false;
            }
        }
    }

	public override void shieldWing(bool isVisible)
    {
        // UI models are never shielded. SetActive is called only when the state actually changes.
        if (usData.IsUI) return;
        if (wingObj != null && wingObj.gameObject.activeSelf != isVisible)
        {
            this.wingObj.SetActive(isVisible);

        }
        if (wing05_Effect != null && wing05_Effect.gameObject.activeSelf != isVisible)
        {
            this.wing05_Effect.SetActive(isVisible);
        }

    }

    public override void shieldRoleTitle(bool isVisible)
    {
        if (usData.IsUI) return;
        // In faction-express mode, the title image is left as it is.
        if (this.LabelImage != null && this.LabelImage.gameObject.activeSelf != isVisible && !FuBenUtil.isInFactionExpress())
        {
            this.LabelImage.gameObject.SetActive(isVisible);
        }
    }

    public override void shieldTalisman(bool isVisible)
    {
        // The talisman and its effect are toggled together.
        if (usData.IsUI) return;
        if (this.talismanObj != null && this.talismanObj.gameObject.activeSelf != isVisible)
        {
            this.talismanObj.SetActive(isVisible);
        }
        if (this.talismanEffect != null && this.talismanEffect.gameObject.activeSelf != isVisible)
        {
            this.talismanEffect.SetActive(isVisible);
        }
    }

    public override void shieldIntensifyRing(bool isVisible)
    {
        // Toggles the ring only when its state differs.
        if (usData.IsUI) return;
        if (this.intensifyRing != null && this.intensifyRing.gameObject.activeSelf != isVisible)
        {
            this.intensifyRing.gameObject.SetActive(isVisible);
        }
    }
    public override void shieldMasterpiece(bool isVisible)
    {
        // The masterpiece and its effect are toggled together.
        if (usData.IsUI) return;
        if (masterpiece != null && this.masterpiece.gameObject.activeSelf != isVisible)
        {
            this.masterpiece.SetActive(isVisible);
        }
        if (masterpieceEffect != null && this.masterpieceEffect.gameObject.activeSelf != isVisible)
        {
            this.masterpieceEffect.SetActive(isVisible);
        }
    }

    /// <summary>
    /// Overridden with an empty body, so the base behaviour does not run for this class.
    /// </summary>
    public override void shieldMonsterName(bool isVisible)
    {

    }


    public override void dispose()
    {
        // Clears the global last-attacker id if it points at this character.
        if (this.data.roleId == FightConfig.lastAttackerId)
            FightConfig.lastAttackerId = 0;
        base.dispose();
        
        // Releases the mount and effect bundles. The lists are then set to null so that later
        // clear calls return early.
        clearMountEffect();
        mountUnloadList = null;
        clearWeaponEffect();
        weaponEffectUnloadList = null;
    }

	public override void attack (AttackVO vo){
        // A character casting while mounted is dismounted first. Skill 411110002 does not stop
        // walking.
        anData.attacking = vo;
        //上坐骑的角色 若释放技能，则强制跳下
        if (_animationControl.IsRideOnMount())
            jumpDownMounts();

        if (vo.skillId != 411110002) {
            stopWalking();
		}

		//当释放对应技能时，切换武器位置
        switch (vo.skillId)
        {
            // Skills 412210002 and 412210003 use their own weapon bones; every other skill puts
            // the weapon in hand.
            case 412210002:
                weaponOnUrl(_weapon_shimian_skill_path);
                break;
            case 412210003:
                weaponOnUrl(_weapon_langtaosha_skill_path);
                break;
            default:
                weaponOnhand();
                break;
        }

		// base.attack runs only when CanAttack allows it. FightControl.can_send_attack is reset
		// either way.
		if (CanAttack ()) {
			base.attack (vo);
		}
        FightControl.can_send_attack = true;
        // For skill 411110002, OnAttack also runs when the attacker is a visible UserPlayer and
        // the frame rate is at least GlobalVar.LESS_FPS.
        if (vo.skillId == 411110002 && vo.attackPlayer.performancePriority != SettingControl.ZERO_PRIORITY && vo.attackPlayer is UserPlayer && GlobalVar.fps >= GlobalVar.LESS_FPS)
        {
            OnAttack();
        }
    }

    public override void stopMove(){
        _isMove = false;
        stopWalking();
        // With no animation control, or while _isXuanZhuan is set, only walking stops.
        if (animationControl == null || _isXuanZhuan)
        {

            return;
        }
        // Swimming keeps only the "waterFace_wait" effect; on land both water effects are removed.
        if (isSwim)
        {
            if (self.transform.Find("waterFace_move") != null) GameObject.Destroy(self.transform.Find("waterFace_move").gameObject);
            if (self.transform.Find("waterFace_wait") == null) UICreate.createEffect(self, UrlManager.ModelPath("waterFace_wait", "effects"), 0f, 230f).name = "waterFace_wait";
        }
        else
        {
            if (self.transform.Find("waterFace_wait") != null) GameObject.Destroy(self.transform.Find("waterFace_wait").gameObject);
            if (self.transform.Find("waterFace_move") != null) GameObject.Destroy(self.transform.Find("waterFace_move").gameObject);
        }

        // This unbraced if guards the whole chain below, so idle is only forced when not dead or
        // attacking. Swimming uses mode 3, mounts mode 2 (mount 600000102 uses action 10), and
        // fight mode 4. Career 2 moves the weapon to the "Bone049" entry. Action 7, which
        // onEnterView uses for collecting, is left alone.
        if (!isDead && !IsAttacking() && (data.kind == AnKind.USER || !Joystick.isLocation))
            if (isSwim) forceUpdate(0, 3, false);
            else if (isMount) {
                if(usData.mountsData.srcCid == "600000102") forceUpdate(10, 1, false);
                else forceUpdate(0, 2, false);
            }
            else if (usData.fight_state > 0)
            {
                if (usData.career == 2)
                {
                    weaponOnUrl(_weapon_hand_path[1]);
                }
                forceUpdate(0, 4, false);
            }
            else if (animationControl.CurAction != 7) forceUpdate(0, 1, false);
    }

    protected override void PlayAttackEffect(AttackVO vo)
    {
        if (this._isMove)
        {
            stopMove();
        }
        var action = vo.action_effect;
        // Base skills append the step and the career. For example, effect "atk", step 2 and career
        // 3 give "atk2_3".
        if (SkillUtil.isBase(vo.skillId))
        {
            var step = vo.attack_step;
            action = action + step + "_" + usData.career;
        }
        else if (vo.skillId == 411110002)
        {
            // Set before the shield check, so it takes effect even when the effect itself is
            // hidden.
            this._isXuanZhuan = true;
        }

        if ((vo.attackId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)
             || (vo.attackId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldEffect))
        {
            return;//屏蔽特效
        }

        // Projectile skills create an arrow effect that flies to the target; others play an action
        // effect on the attacker.
        if (vo.isFire)
        {
            ArrowEffect _attackEffect = EffectManager.getInstance().createArrowEffect(action, vo.move_speed, vo);
            _attackEffect.play(vo.attackPlayer, vo.effect_scale, vo.targetPlayer);
        }
        else
            EffectManager.getInstance().playActionEffect(vo.attackPlayer, action, vo.add_time);
    }

    public override void PlayRushing(Vector2 pos, int action = -1, string rushCallBackName = "OnCompleteRushing",float delay = 0.05f)
    {

        if (root == null) return;
        // With an explicit action, the "rush<career>" effect plays and the delay becomes 0.25. A
        // RolePlayer uses the "RushToWait" callback and also schedules OnCompleteRushing on the
        // frame timer.
        if (action != -1)
        {
            EffectManager.getInstance().playActionEffect(this, ("rush" + usData.career));
            this.animationControl.SetAction(action, 1, false);
            delay = 0.25f;
            if (this is RolePlayer)
            {
                rushCallBackName = "RushToWait";
                FrameTimerManager.getInstance("default").add(1, 1, OnCompleteRushing);
            }
        }

        base.PlayRushing(pos, action, rushCallBackName, delay);
    }
    public override void OnCompleteRushing()
    {
        // Only action 6 is reset to 0.
        if (actionState == 6)
            actionState = 0;
    }
    public override void changeFightState()
    {
        
        // From idle (0) or walking (1), the animation is chosen for fight, mount or normal state.
        if (actionState == 0)
        {
            if (anData.fight_state > 0)
            {
                if (usData.career == 2)
                {
                    weaponOnUrl(_weapon_hand_path[1]);
                }
                forceUpdate(0, 4, false);
            }
            else if (isMount)
            {
                forceUpdate(0, 2, false);
            }
            else
            {
                forceUpdate(0, 1, false);
            }
        }
        else if (actionState == 1)
        {
            if (usData.fight_state > 0)
            {
                if (usData.career == 2)
                {
                    weaponOnUrl(_weapon_u2_path_when_attack_walk);
                }
                forceUpdate(1, 4, false);
            }
            else
                forceUpdate(1, 1, false);
        }
        // This placement runs last and overrides the career-2 bones chosen above: in fight the
        // weapon ends in hand, otherwise on the back.
        if (usData.fight_state > 0)
        {
            weaponOnhand();
        }
        else
        {
            weaponOnBack();
        }
    }


}
}
