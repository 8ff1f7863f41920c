using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using System.Collections.Generic;
using Proto;
public class MasterpieceModel : MonoBehaviour
{
    public GameObject masterpiece;
    List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    CustomInlayButton btnLeft;
    CustomInlayButton btnRight;
    Button btnWear;
    UIAtlasSimpleBg name;
    UIAtlasSimpleBg nameBg;
    UILabel lblStatus;
    GameObject masterpieceEffect;

    //展示中的模型ID
	public int showId = 1;
    //穿上的模型ID
    public int wearId = 0;

    void Start()
    {
        btnLeft = UICreate.createCustomInlayButton(gameObject, "leftArrow", "arrow", "arrow", "", 219, -249, OnArrowClick, "MyUISettings");
        btnLeft.setDepth(2);
        btnLeft.setSize(42, 52);
        btnLeft.setScale(new Vector3(-1, 1, 1));

        btnRight = UICreate.createCustomInlayButton(gameObject, "rightArrow", "arrow", "arrow", "", 612, -249, OnArrowClick, "MyUISettings");
        btnRight.setDepth(2);
        btnRight.setSize(42, 52);

        btnWear = UICreate.createButton(gameObject,showId==wearId ? LanUtil.getValue("108405") : LanUtil.getValue("108404"), 410, -462, 125, 54);
        btnWear.setSize(104, 50);
        btnWear.setDepth(2);
        btnWear.onClick = wear;

        nameBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("masterpiece", "nameBg", "uiatlas"), 80, -216, 1, 1);
        nameBg.depth = 1;
        cleanList.Add(nameBg);

        name = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("masterpiece", "yyzx", "uiatlas"), 80, -187, 1, 1);
        name.depth = 2;
        cleanList.Add(name);

        lblStatus = UICreate.createLabel(gameObject, "", 362, -81, 100, 30);
        lblStatus.depth = 1;
        lblStatus.fontSize = 24;

        BoxCollider bc = name.gameObject.AddComponent<BoxCollider>();
        bc.size = new Vector3(250, 250);
        bc.center = new Vector3(312, -66);
        UIEventListener.Get(bc.gameObject).onClick = showPreview;
    }
    void showPreview(GameObject go)
    {
        ProtoPairObj pairObj = new ProtoPairObj();
        pairObj.obj_id = 1;
        pairObj.obj_value = showId;


        MasterpiecePreview.getInstance().showWindow(pairObj);
        masterpiece.gameObject.SetActive(false);
    }

    public void loadModel(int _showId = 0)
    {
        //设置装饰的ID
        if(PlayerData.getInstance().data.masterpiece != null)
            wearId = MasterpieceWindow.data.select_icon;
        //设置展示的ID
        if (_showId != 0)
            wearId = showId = _showId;
        else
        {
            if (wearId != 0)
                showId = wearId;
            else
                showId = MasterpieceWindow.currAct.lvl / 10+(MasterpieceWindow.currAct.lvl == MasterpiecePanel.MAX_LVL? 0:1);
        }
            

        string path = JsonUtil.getString(MasterpieceUtil.getConfig(), showId + ".srcId");

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(path, "roles"), LoadMasterpieceComplete, path);
    }
    void wear(GameObject go)
    {
		Hashtable obj = new Hashtable();
		obj["id"] = 1;
		obj["isWear"] = (showId != wearId);
        obj["shape"] = showId;
        AppFacade.getInstance().SendNotification("sWearMasterpiece", obj);
    }
    void OnArrowClick(GameObject go)
    {
        if (go != null)
        {
            switch (go.name)
            {
                case "rightArrow":
                    if (showId < 7) showId++;
                    break;
                case "leftArrow":
                    if (showId > 1) showId--;
                    break;
            }
            string path = JsonUtil.getString(MasterpieceUtil.getConfig(), showId + ".srcId");
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(path, "roles"), LoadMasterpieceComplete, path);
            setText();
        }
    }

    void OnDestroy()
    {
        foreach (UIAtlasSimpleBg img in cleanList)
        {
            img.Clean();
        }
        cleanList.Clear();
    }

    private void setArrowEnable()
    {
        btnRight.setEnable(showId < 7);
        btnLeft.setEnable(showId > 1);
    }
    private void LoadMasterpieceComplete(LoadParam param)
    {
        if (masterpiece != null)
        {
            Destroy(masterpiece);
        }
        masterpiece = (Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject);
        masterpiece.transform.parent = transform;
        masterpiece.name = param.customParam.ToString();
        masterpiece.transform.localScale = 3 * Vector3.one;
        masterpiece.transform.localEulerAngles = new Vector3(0, 90, -90);
        List<object> position = JsonUtil.getMiniObject(MasterpieceUtil.getConfig(), showId + ".position") as List<object>;
        masterpiece.transform.localPosition = new Vector3((int)(long)position[0], (int)(long)position[1], -200);

        EffectUitl.resetShader(masterpiece.transform);
#if !UNITY_IPHONE

        if (masterpiece.GetComponent<TestModel>() == null)
        {
            if (SDKPlatform.CUR_PLATFORM == SDKPlatformType.nosdk)
            {
                TestModel.get(masterpiece);
            }
        }
#endif		
        //加载特效
        string path = "GUI_XQ_" + showId.ToString("D2");
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(path, "effects/masterpiece"), InitMasterpieceComplete, path);

        name.spriteName = JsonUtil.getString(MasterpieceUtil.getConfig(), showId + ".name");
        name.MakePixelPerfect();

        setArrowEnable();
    }
    private void InitMasterpieceComplete(LoadParam param)
    {
        string MasterpieceBone = "Dummy003/beishi_" + showId + "0";
        if (masterpiece.transform.FindChild(MasterpieceBone + "/" + param.customParam.ToString()) != null) return;
        masterpieceEffect = (Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject);
        masterpieceEffect.transform.parent = masterpiece.transform.FindChild(MasterpieceBone);
        masterpieceEffect.name = param.customParam.ToString();
        masterpieceEffect.transform.localScale = Vector3.one;
        masterpieceEffect.transform.localEulerAngles = Vector3.zero;
        masterpieceEffect.transform.localPosition = Vector3.zero;
        EffectUitl.resetShader(masterpieceEffect.transform);
    }

    internal void setText()
    {
        bool enable = showId <= MasterpieceWindow.currAct.lvl / 10 + 1;
        lblStatus.text = string.Format(enable ? LanUtil.getValue(110960) : LanUtil.getValue(110961), LanUtil.getValue(108430 + showId)); 
        btnWear.enable = enable;
        btnWear.setText(showId == wearId ? LanUtil.getValue("108405") : LanUtil.getValue("108404"));
    }

    internal void showModel()
    {
        if(masterpiece!=null) masterpiece.gameObject.SetActive(true);
    }
}
