/*
 * Shows one rank entry's 3D model: either a player figure with an optional intensify ring, or a
 * mount or pet loaded from an asset bundle. Each setter first calls disposeAll, so a new model
 * replaces whatever was shown. Mount and pet loads are asynchronous: setMountOrPetModel stores the
 * model id in currentModelCid, and loadMountComplete reads it to place the model from
 * MountEvolutionConfig and queue effect bundles. The effect callbacks attach each effect under a
 * named point on the model. MountGrade should be set before a mount loads, because it decides
 * which effects and points appear.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class RankModelPanel : MonoBehaviour
{
    private UsData modelData;
    private GameObject mountOrPetGo;
    private GameObject effectGo;
    private GameObject effectGo2;
    private GameObject BodyModel;
    private GameObject content;
    /// <summary>
    /// Set in Awake to the most recently awakened panel; the pet effect callback does nothing while
    /// it is null.
    /// </summary>
    public static RankModelPanel instance;
    private int mountGrade;
    private UIEffect intensifyRing;
    private RotationPlayer playerModel = null;
    /// <summary>
    /// Id of the last requested mount or pet; the load callbacks use it as both the asset name and
    /// the config key.
    /// </summary>
    private string currentModelCid = "";
    private string bodyCid = "";

    void Awake()
    {
        instance = this;
    }

    public void setPeopleModel(UsData showData)
    {
        disposeAll();
        content = UICreate.createGameObject(gameObject, 0, 0, 0);
        content.name = "guys";
        content.transform.localPosition = new Vector3(196, -270, 0);
        modelData = showData;
        modelData.IsUI = true;
        playerModel = new RotationPlayer(gameObject, "", modelData);
        // Career 3 sits 10 units lower than the others (-452 instead of -442).
        playerModel.setLocation(256, modelData.career == 3 ? -452 : -442, -250);

        if (intensifyRing != null)
        {
            GameObject.Destroy(intensifyRing.gameObject);
            intensifyRing = null;
        }
        // The ring name adds the level, so level 5 gives "GUI_guanghuan5"; a ring is made only for
        // a level above 0 when no such child exists under root.
        string ringName = "GUI_guanghuan" + modelData.allIntensifyLvl;
        if (modelData.allIntensifyLvl > 0 && this.transform.FindChild("root/" + ringName) == null)
        {
            intensifyRing = UICreate.createEffect(gameObject, UrlManager.ModelPath(ringName, "effects"), 447, -289, -200);
        }
    }

    public int MountGrade
    {
        get { return mountGrade; }
        set { mountGrade = value; }
    }

    public void setMountOrPetModel(string type, string cid)
    {
        // Empty input still clears the current model through disposeAll before returning, so
        // passing empty values hides the model.
        bool p = string.IsNullOrEmpty(type) || string.IsNullOrEmpty(cid);

        disposeAll();
        if (p)
        {
            return;
        }
        //幻化坐骑
        string mountCid = cid;
        // Ids starting with 7 take their model id from the pet config's modelID, and that id is
        // then loaded from the type folder.
        if (cid.StartsWith("7"))  //宠物可以幻化成坐骑   21期加入
            mountCid = JsonUtil.getString(MountEvolutionConfig.getPetConfig(), cid + ".modelID");

        currentModelCid = mountCid;
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(mountCid, type), loadMountComplete);
    }

    private void loadMountComplete(LoadParam param)
    {
        // The asset inside the bundle is looked up by the stored model id.
        UnityEngine.Object obj = param.assetbundle.Load(currentModelCid, typeof(GameObject));
        if (mountOrPetGo != null)
            GameObject.Destroy(mountOrPetGo);
        mountOrPetGo = Object.Instantiate(obj) as GameObject;
        // A failed instantiate only shows an alert, and the bundle is left loaded.
        if (mountOrPetGo == null)
        {
            OperateAlert.getInstance().show (LanUtil.getValue("100386"));
        }
        else
        {
            mountOrPetGo.transform.parent = gameObject.transform;
            // Ids starting with 6 are placed from the mount config, with x shifted by -70 and y by
            // -100, and then get mount effects.
            if (currentModelCid.StartsWith("6"))
            {
                Dictionary<string, object> config = MountEvolutionConfig.getConfig();
                mountOrPetGo.transform.eulerAngles = new Vector3(JsonUtil.getInt(config, currentModelCid + ".angleX"), JsonUtil.getInt(config, currentModelCid + ".angleY"), JsonUtil.getInt(config, currentModelCid + ".angleZ"));
                mountOrPetGo.transform.localPosition = new Vector3(JsonUtil.getInt(config, currentModelCid + ".posX") - 70, JsonUtil.getInt(config, currentModelCid + ".posY") - 100, JsonUtil.getInt(config, currentModelCid + ".posZ"));
                mountOrPetGo.transform.localScale = new Vector3(JsonUtil.getFloat(config, currentModelCid + ".scaleX"), JsonUtil.getFloat(config, currentModelCid + ".scaleY"), JsonUtil.getFloat(config, currentModelCid + ".scaleZ"));
                LoadMountEffects(currentModelCid);
            }
            // Ids starting with 7 are placed from the pet config, shifted by +120, -232 and -100
            // on x, y and z, and then get pet effects.
            if (currentModelCid.StartsWith("7"))
            {
                Dictionary<string, object> petConfig = MountEvolutionConfig.getPetConfig();
                mountOrPetGo.transform.eulerAngles = new Vector3(JsonUtil.getInt(petConfig, currentModelCid + ".angleX"), JsonUtil.getInt(petConfig, currentModelCid + ".angleY"), JsonUtil.getInt(petConfig, currentModelCid + ".angleZ"));
                mountOrPetGo.transform.localPosition = new Vector3(JsonUtil.getInt(petConfig, currentModelCid + ".posX") + 120, JsonUtil.getInt(petConfig, currentModelCid + ".posY") - 232, JsonUtil.getInt(petConfig, currentModelCid + ".posZ") - 100);
                mountOrPetGo.transform.localScale = new Vector3(JsonUtil.getFloat(petConfig, currentModelCid + ".scaleX"), JsonUtil.getFloat(petConfig, currentModelCid + ".scaleY"), JsonUtil.getFloat(petConfig, currentModelCid + ".scaleZ"));
                LoadPetEffects(currentModelCid);
            }
            EffectUitl.resetShader(mountOrPetGo.transform, false);
            // The bundle is released once the model has been instantiated.
            LoadManager.getInstance().removeResource(param.url);
        }
    }

    /// <summary>
    /// get Mount Effects
    /// </summary>
    /// <param name="petModelName"></param>
    private void LoadMountEffects(string petModelName)
    {
        int beginPetId = 600000010;
        int currPetId = 0;
        int.TryParse(petModelName, out currPetId);
        // Id 600000003 gives 2 * 9 + 4 = 22; ids from 600000010 up are capped at 9 * 9 + 4 = 85. A
        // name that does not parse leaves currPetId at 0.
        int grade = (currPetId - 600000001) * 9 + 4;
        if (currPetId >= beginPetId)
        {
            grade = (beginPetId - 600000001) * 9 + 4;
            currPetId = beginPetId;
        }

        List<object> list;
        //进化之后
        if (mountGrade >= grade && mountGrade < grade + 3)
        {
            list = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), petModelName + ".mountPoint") as List<object>;
            HideMountPoint(false);
            HideAnimator(true);
        }
        else if (mountGrade >= grade + 3)
        {
            list = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), petModelName + ".mountPoint7") as List<object>;
            HideMountPoint(true);
            HideAnimator(true);
        }
        else
        {
            list = null;
            HideMountPoint(false);
            HideAnimator(false);
        }
        if (list != null)
        {
            int size = list.Count;
            List<object> temp;
            string efName;
            string efUrl;
            for (int i = 0; i < size; i++)
            {
                // Each entry is a [point, effectName] pair; entries with an empty name are
                // skipped.
                temp = list[i] as List<object>;
                efName = temp[1].ToString();
                if (efName != "")
                {
                    System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();

                    dic["effectName"] = string.Format("GUI_ZQ_{0}", efName);
                    dic["effectPoint"] = temp[0].ToString();

                    efUrl = UrlManager.ModelPath(string.Format("GUI_ZQ_{0}", efName), "mounts/effects");
                    // The point and full effect name reach loadMountEffectCompelete as the load's
                    // custom parameter.
                    LoadManager.getInstance().LoadSceneUnity3d(efUrl, loadMountEffectCompelete, dic);
                }

            }
        }
    }

    /// <summary>
    /// 隐藏（少数）坐骑特效
    /// </summary>
    /// <param name="point">挂点</param>
    /// <param name="name">特效名</param>
    /// <param name="is_hide"></param>
    private void HideAnima(string point, string name, bool is_hide)
    {
        // Looks up the child at name under the model and sets its Animator's enabled flag to
        // is_hide, so true enables it; a missing child is ignored.
        Transform tempT;
        if (point == "")
        {
            tempT = mountOrPetGo.transform.FindChild(name);
        }
        else
        {
            tempT = mountOrPetGo.transform.FindChild(name);
        }
        if (tempT != null) tempT.gameObject.GetComponent<Animator>().enabled = is_hide;
    }

    /// <summary>
    /// 隐藏（少数）宠物特效
    /// </summary>
    /// <param name="pos">挂点</param>
    /// <param name="name">特效名</param>
    /// <param name="is_hide"></param>
    private void HidePoint(string pos, string name, bool is_hide)
    {
        // Looks up the child at name under the model and passes is_hide to SetActive, so true
        // shows it; a missing child is ignored.
        Transform tempT;
        if (pos == "")
        {
            tempT = mountOrPetGo.transform.FindChild( name);
        }
        else
        {
            tempT = mountOrPetGo.transform.FindChild( name);
        }
        if (tempT != null) tempT.gameObject.SetActive(is_hide);
    }

    //创建坐骑时，判断隐藏
    private void HideMountPoint(bool is_hide)
    {
        // The config's "<id>.point" entry lists [point, name] pairs; with no entry there is
        // nothing to toggle.
        if (JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentModelCid + ".point") != null)
        {
            List<object> list = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentModelCid + ".point") as List<object>;
            for (int i = 0; i < list.Count; i++)
            {
                List<object> temp_list = list[i] as List<object>;
                HidePoint((string)temp_list[0], (string)temp_list[1], is_hide);
            }
        }
    }

    //创建坐骑时，判断隐藏
    private void HideAnimator(bool is_hide)
    {
        // The config's "<id>.animator" entry lists [point, name] pairs, each passed to HideAnima.
        if (JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentModelCid + ".animator") != null)
        {
            List<object> list = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentModelCid + ".animator") as List<object>;
            for (int i = 0; i < list.Count; i++)
            {
                List<object> temp_list = list[i] as List<object>;
                HideAnima((string)temp_list[0], (string)temp_list[1], is_hide);
            }
        }
    }


    public void loadMountEffectCompelete(LoadParam param)
    {
        // This dictionary is the custom parameter built in LoadMountEffects.
        System.Collections.Generic.Dictionary<string, string> temp_dictionary = param.customParam as System.Collections.Generic.Dictionary<string, string>;
        string efPoint = temp_dictionary["effectPoint"];
        string efName = temp_dictionary["effectName"];

        // The model may have been disposed while the effect loaded; with no model, the effect is
        // dropped.
        if (mountOrPetGo == null) return;
        Transform effectGo;
        // An empty point attaches the effect to the model root, "rootLayer" attaches it to
        // root_renwu, and any other point to root_renwu/<point>.
        if (efPoint == "")
        {
            effectGo = mountOrPetGo.transform;
        }
        else if (efPoint == "rootLayer")
        {
            effectGo = mountOrPetGo.transform.Find("root_renwu/");
        }
        else
        {
            effectGo = mountOrPetGo.transform.Find("root_renwu/" + efPoint);
        }

        if (effectGo == null)
        {
            Debug.Log("找到不坐骑特效挂点：" + efPoint);
        }
        else
        {
            // An effect missing from its bundle is skipped without instantiating.
            if (null == param.assetbundle.Load(efName, typeof(GameObject)))
            {
                return;
            }
            GameObject eftGo = (GameObject)GameObject.Instantiate(param.assetbundle.Load(efName, typeof(GameObject)));
            eftGo.name = efName;
            // The effect is parented to the point with its local position and scale reset.
            eftGo.transform.parent = effectGo;
            eftGo.transform.localScale = Vector3.one;
            eftGo.transform.localPosition = Vector3.zero;
            eftGo.transform.localRotation = new Quaternion(0, 0, 0, 0);
            EffectUitl.resetShader(eftGo.transform, false);
        }
    }

    private void LoadPetEffects(string petModelName)
    {
        Dictionary<string, object> config = MountEvolutionConfig.getPetConfig();
        if (config == null)
            return;
        // The "<id>.petPoint" entry lists [point, name] pairs; each effect is loaded as "GUI_CW_"
        // plus the name, with an EffectVO carrying both.
        List<object> list = JsonUtil.getMiniObject(config, petModelName + ".petPoint") as List<object>;
        if (list == null)
            return;
        for (int i = 0; i < list.Count; i++)
        {
            List<object> temp;
            EffectVO vo = new EffectVO();
            temp = list[i] as List<object>;
            vo.point = temp[0].ToString();
            vo.effect = "GUI_CW_" + temp[1].ToString();
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(vo.effect, "mounts/effects"), LoadPetEffectsCompelete, vo);
        }
    }

    private void LoadPetEffectsCompelete(LoadParam param)
    {
        string point;
        string effect;
        EffectVO vo = param.customParam as EffectVO;
        point = vo.point;
        effect = vo.effect;

        // Stops if no panel has awakened or the model was disposed while loading.
        if (instance == null || mountOrPetGo == null) return;

        // Pet points are looked up under root/root_renwu, and a missing point drops the effect.
        Transform goBodyTransform = mountOrPetGo.transform.FindChild("root/root_renwu/" + vo.point);
        if (goBodyTransform == null)
        {
        }
        else
        {
            GameObject goEffect = (GameObject)GameObject.Instantiate(param.assetbundle.Load(vo.effect, typeof(GameObject)));
            goEffect.transform.parent = goBodyTransform;
            goEffect.transform.localPosition = Vector3.zero;
            goEffect.transform.localEulerAngles = Vector3.zero;
            goEffect.transform.localScale = Vector3.one;
            EffectUitl.resetShader(goEffect.transform, false);
            
        }
    }

    //放大时调整模型位置
    public void SetModelPos_Z(int z)
    {
        if (mountOrPetGo != null)
        {
            // Only z changes; x and y keep their values, and the Animator's "action" is reset to
            // 0.
            mountOrPetGo.transform.localPosition = new Vector3(mountOrPetGo.transform.localPosition.x, mountOrPetGo.transform.localPosition.y, z);
            if (mountOrPetGo.GetComponent<Animator>() != null)
                mountOrPetGo.GetComponent<Animator>().SetInteger("action", 0);
        }
    }

    //改变模型显示状态
    public void SetModelVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }

    /// <summary>
    /// Destroys the mount or pet with its attached effects, the player container and the ring, and
    /// calls destroy on the player model.
    /// </summary>
    public void disposeAll()
    {
        if (mountOrPetGo != null)
        {
            GameObject.Destroy(mountOrPetGo);
            mountOrPetGo = null;
        }

        if (content != null)
        {
            GameObject.Destroy(content);
            content = null;
        }
        if (playerModel != null)
        {
            playerModel.destroy();
        }
        if (intensifyRing != null)
        {
            GameObject.Destroy(intensifyRing.gameObject);
            intensifyRing = null;
        }
    }
}
