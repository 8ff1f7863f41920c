/*
 * Runs a two-slot pet fusion tab. init builds the UI once, clears both slots and pre-selects a
 * pet. Outside selection calls to setData then fill slot 1 and then slot 2, and the fuse button is
 * enabled only when both slots hold a pet. Pressing the button may first ask for confirmation,
 * then sends an "sFusePet" notification with both pet IDs and flashes effects. Effect prefabs load
 * asynchronously, so their callbacks store instances in fields that every user checks for null.
 * dispose releases timers, guide state, loaded resources and effect instances.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using AssemblyCSharp;



public class PetFuse : MonoBehaviour, ITabbed
{

    /// <summary>
    /// Panel drawn at CutePetWindow.depth + 1 that parents the two slots, their placeholders, the
    /// progress bar, the label and the fuse button.
    /// </summary>
    private GameObject content;

    /// <summary>
    /// Second panel drawn three depth steps above content and pushed 0.1 back on z; createUI adds
    /// nothing to it.
    /// </summary>
    private GameObject imgConteng;

    /// <summary>
    /// Slot 1. Its pet is sent as "main_beast", and its progress values drive the bar.
    /// </summary>
    public PetFuseItem fuseItem1;

    /// <summary>
    /// Slot 2. Its pet is sent as "sub_beast".
    /// </summary>
    public PetFuseItem fuseItem2;

    private CustomInlayButton fuseBtn;

    /// <summary>
    /// Two instances of the same prefab, rebuilt on each play; the old ones are destroyed first so
    /// repeated plays do not stack.
    /// </summary>
    private GameObject fuseEffectAni;

    private GameObject fuse1EffectAni;

    private GameObject baoEffectAni;

    /// <summary>
    /// True from loadFuseEffectComplete until theSecondStep runs. While it is true, setData does
    /// not show the "both slots full" alert.
    /// </summary>
    private bool playingEffect = false ;

    private UILabel destLabel;

    public ProgressBar growUpProgress;

 

    /// <summary>
    /// Child of the fuse button. It stays hidden except for the 0.8 s after ConfirmFuse.
    /// </summary>
    private GameObject rongHeEffectGo ;

    /// <summary>
    /// Holds ten child groups named by the pattern in the mover loops. For i = 0 the name is "move"
    /// + 0 + "1_" + 1 + "0" = "move01_10", and for i = 9 it is "move91_100". lightUpRongHeMovers
    /// shows at most one group at a time.
    /// </summary>
    private GameObject rongHeEffectMotionGo ;

    /// <summary>
    /// Marker that slides along the progress bar. Its x position is the filled fraction of the
    /// track width.
    /// </summary>
    private GameObject progressLoadingUpGo ;

    private GameObject chengzhangEffectGo;

    /// <summary>
    /// The loaded prefab itself, not an instance. Ten clones of it are placed under each motion
    /// group.
    /// </summary>
    private UnityEngine.Object rongHeMoverEffectGo ;

 

    /// <summary>
    /// Placeholder behind slot 1, hidden while the slot holds a pet (setCall) and shown again when
    /// it is emptied (removeCall).
    /// </summary>
    private UIAtlasSimpleBg mainpet;

    private UIAtlasSimpleBg fupet;    



    /// <summary>
    /// Assigned in the constructor and cleared in dispose, so it refers to the most recently
    /// constructed component.
    /// </summary>
    public static PetFuse instance;

     

    /// <summary>
    /// Renames the object and resets its scale once Unity starts the component.
    /// </summary>
    void Start()

    {

 

        name = "PetFuse";

        transform.localScale = Vector3.one;

    }

 

    /// <summary>
    /// Guards createUI so that repeated init calls build the UI only once.
    /// </summary>
    private bool isCreate = false;



    /// <summary>
    /// Set by whichever of the two mover load callbacks finishes second, so the clones are built
    /// exactly once.
    /// </summary>
    private bool isCreateRongHeMovers = false;

    /// <summary>
    /// Set when slot 1 is filled with a nonzero total. SetEffectActive(true) shows the marker only
    /// after that.
    /// </summary>
    private bool isShowEffect = false;

    /// <summary>
    /// Unity runs this when the component is added, so the static instance is set before Start.
    /// </summary>
    public PetFuse ()

    {

        instance = this;

    }



    /// <summary>

    /// 设置升阶进度数据

    /// </summary>

    /// <param name="value"></param>

    /// <param name="total"></param>

    public void SetProgressData(int value, int total)

    {

        // Returns before any work if createUI has not run yet.
        if (growUpProgress == null) return;

        growUpProgress.setMax(total);

        growUpProgress.setValue(value);

        growUpProgress.setText(value + "/" + total);

        // The total != 0 check avoids dividing by zero. Example: value 30, total 100 and a bar
        // background 627 wide give x = 0.3 × 600 = 180. Subtracting 27 keeps the marker inside the
        // track.
        if (progressLoadingUpGo != null && total != 0)

        {

            progressLoadingUpGo.transform.localPosition = new Vector3(((float)value / (float)total) * (growUpProgress.bg.width - 27),0,0);

        }

    }



    private void createUI()

    {

        content = UICreate.createGameObject(gameObject, 0, 0, 0);

        content.AddComponent<UIPanel>();

        // Depth is relative to CutePetWindow so the tab draws above the window that hosts it.
        content.GetComponent<UIPanel>().depth = CutePetWindow.depth + 1;

        content.transform.localPosition = new Vector3(0, 10.6f, 0);

        content.name = "PetFuseUI";



        imgConteng = UICreate.createGameObject(gameObject, 0, 0, 0);

        imgConteng.AddComponent<UIPanel>();

        imgConteng.GetComponent<UIPanel>().depth = CutePetWindow.depth + 4;

        imgConteng.transform.localPosition = new Vector3(0, 0, 0.1f);

        imgConteng.name = "PetFuseBg";



        GameObject goPet1 = UICreate.createGameObject(content, 0, 0, 0);

        fuseItem1 = goPet1.AddComponent<PetFuseItem>();

        fuseItem1.transform.localScale = Vector3.one;

        fuseItem1.transform.localPosition = new Vector3(50, -40, -1);

        // The id is passed back to setCall and removeCall, which use it to choose which
        // placeholder to toggle.
        fuseItem1.id = 1;

        fuseItem1.setCall = setCall;

        fuseItem1.removeCall = removeCall;



        GameObject goPet2 = UICreate.createGameObject(content, 0, 0, 0);

        fuseItem2 = goPet2.AddComponent<PetFuseItem>();

        fuseItem2.transform.localScale = Vector3.one;

        fuseItem2.transform.localPosition = new Vector3( 456 , -40, -1);

        fuseItem2.id = 2;

        fuseItem2.setCall = setCall;

        fuseItem2.removeCall = removeCall;



        mainpet = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("pet", "mainpet", "uiatlas"), 0, 0, 1, 1, 0);

        mainpet.setLocation(134, -204, 0);

        mainpet.setDepth(3);



        fupet = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("pet", "fupet", "uiatlas"), 0, 0, 1, 1, 0);

        fupet.setLocation(544, -204, 0);

        fupet.setDepth(3);



        growUpProgress = UICreate.createProgressBar(content);

        growUpProgress.setLocation(48, -370);

        growUpProgress.styleName = "ProgressBarGreen";

        growUpProgress.setSize(600, 26);

        // The bar starts empty with no text until a pet enters slot 1.
        growUpProgress.setMax( 0);

        growUpProgress.setValue(0);

        growUpProgress.setText("");

        growUpProgress.name = "growUpProgress";



        destLabel = UICreate.createLabel(content, LanUtil.getValue("105422"), 0, 0, 100, 30, 20);

        destLabel.effectStyle = UILabel.Effect.None;

        destLabel.name = "destLabel";

        destLabel.depth = 1;

        destLabel.fontSize = 20;

        destLabel.transform.localPosition = new Vector3(30,-412, 0);

        destLabel.effectStyle = UILabel.Effect.None;

        

        // The button is created disabled. Only setData enables it, once both slots are filled.
        fuseBtn = UICreate.createCustomInlayButton(content, "ronghe", "ronghe", "ronghe_gray", "ronghe_gray", 338, -160, fusehandler, "pet", true);

        fuseBtn.setEnable(false);

        fuseBtn.setDepth(1);



        // Five independent loads; the callbacks may arrive in any order or after UI use. That is
        // why the mover build waits for two of them and other methods null-check the effect
        // fields.
        LoadManager.getInstance().LoadSceneUnity3d (UrlManager.ModelPath("GUI_rongHe", "effects/petMount"), loadRongHeEffectComplete);

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_rongHeMotion", "effects/petMount"), loadRongHeMotionEffectComplete);

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_VIP_loadingUp", "effects/vip"), progressLoadingUpComplete);

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_CW_chengZhang", "effects/petMount"), loadChengZhangComplete);

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_rongHeMover", "effects/petMount"), loadrongHeMoverEffectComplete);



        // Set last so init skips createUI on every later call.
        isCreate = true;

    }



    /// <summary>
    /// Callback shared by both slots; it hides the placeholder matching the slot id. Ids other than
    /// 1 and 2 change nothing.
    /// </summary>
    private void setCall( int id)

    {

        if(id == 1)

        {

            mainpet.gameObject.SetActive( false );

        }

        if(id == 2)

        {

            fupet.gameObject.SetActive(false);

        }



    }



    /// <summary>
    /// Mirror of setCall; it shows the placeholder again for the slot that was emptied.
    /// </summary>
    private void removeCall( int id)

    {

        if (id == 1)

        {

            mainpet.gameObject.SetActive(true);

        }

        if (id == 2)

        {

            fupet.gameObject.SetActive(true);

        }

    }



    /// <summary>
    /// Click handler of the fuse button. Example: main beastAbility 500 against sub 800 opens a
    /// confirmation whose confirm callback is ConfirmFuse. When main is equal or higher, it fuses
    /// at once. Both slots must hold a pet, which setData ensures before it enables the button.
    /// </summary>
    private void fusehandler(GameObject go)

    {

        if (fuseItem1.currentVO.beastAbility < fuseItem2.currentVO.beastAbility)

        {

            MyAlert.getInstance().showWindow(LanUtil.getValue("110562"), ConfirmFuse, null);

        }

        else ConfirmFuse();

    }



    /// <summary>
    /// Shows the button and bar effects and schedules delayStopEffects by method name, so renaming
    /// that method breaks the call silently. It then disables the button before sending the request
    /// so a second click cannot resend it.
    /// </summary>
    private void ConfirmFuse()

    {

        if (rongHeEffectGo != null)

        {

            rongHeEffectGo.SetActive(true);

        }



        if (chengzhangEffectGo != null)

        {

            chengzhangEffectGo.SetActive(true);

        }        



        Invoke("delayStopEffects", 0.8f);

        fuseBtn.setEnable(false);

        Hashtable ht = new Hashtable();

        ht.Add("combine_flag", 1);

        ht.Add("main_beast", fuseItem1.currentVO.petID);

        ht.Add("sub_beast", fuseItem2.currentVO.petID);

        AppFacade.getInstance().SendNotification("sFusePet", ht);

        // Cleared so a later selection cannot fill slot 2 until the flag is set again.
        PetFuse.isPetImageItemClicked = false;    

    }



    /// <summary>
    /// Puts vo into slot 1, empties slot 2 and redraws the bar from vo's values.
    /// </summary>
    public void setFuseData(PetDetailInfoVO vo)

    {

        fuseItem1.setData(vo);

        fuseItem2.resetData();



        growUpProgress.setMax(vo.total_value);

        growUpProgress.setValue(vo.conbine_value);

        growUpProgress.setText(vo.conbine_value + "/" + +vo.total_value);

        // Picks which of the ten mover groups to light. Example: conbine_value 45 and total_value
        // 100 give (int)(0.45 × 10) = 4, which lights "move41_50". lightUpRongHeMovers clamps the
        // index to 0..9.
        int effectIndex = (int)((float)vo.conbine_value / vo.total_value * 10);

        // Any exception from lighting the movers is discarded, so the slot and bar updates above
        // are kept.
        try

        {

            lightUpRongHeMovers(effectIndex);

        }

        catch (System.Exception)

        {

        }



        MountAndPetDataCenter.currentSelectPet = 0;

    }



    /// <summary>

    /// UI外部调用

    /// </summary>

    public void playEffect()

    {

        // Disables the button; the animation continues in loadFuseEffectComplete once the asset
        // arrives.
        fuseBtn.setEnable(false);

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_chongwu_xishou", "effects/petMount"), loadFuseEffectComplete);

    }



    /// <summary>
    /// Second stage of the animation. It empties both slots, starts the burst effect and clears
    /// playingEffect so setData can warn again.
    /// </summary>
    private void theSecondStep()

    {

        fuseItem1.resetData();

        fuseItem2.resetData();



        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_chongwu_baofa", "effects/petMount"), loadBaoEffectComplete);

        playingEffect = false;

    }



    private void loadFuseEffectComplete(LoadParam param)

    {

        if (fuseEffectAni != null)

        {

            UnityEngine.Object.Destroy(fuseEffectAni);

        }

        if (fuse1EffectAni != null)

        {

            UnityEngine.Object.Destroy(fuse1EffectAni);

        }



        // Both copies come from one prefab and are placed at x 95 and x 275, over the two slots.
        fuseEffectAni = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_chongwu_xishou", typeof(GameObject)),

                    transform.localPosition, Quaternion.identity) as GameObject;

        fuse1EffectAni = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_chongwu_xishou", typeof(GameObject)),

                    transform.localPosition, Quaternion.identity) as GameObject;



        fuseEffectAni.transform.parent = transform;

        fuseEffectAni.transform.localScale = new Vector3(1, 1, 1);

        fuseEffectAni.transform.localPosition = new Vector3(95, - 78, -20);

        fuseEffectAni.transform.eulerAngles = new Vector3(90, 0, 0);

        EffectUitl.resetShader(fuseEffectAni.transform);



        fuse1EffectAni.transform.parent = transform;

        fuse1EffectAni.transform.localScale = new Vector3(1, 1, 1);

        fuse1EffectAni.transform.localPosition = new Vector3(275, -78, -20);

        fuse1EffectAni.transform.eulerAngles = new Vector3(90, 0, 0);

        EffectUitl.resetShader(fuse1EffectAni.transform);



        playingEffect = true;



        // Hands theSecondStep to FrameTimerManager. dispose removes it so it cannot fire after the
        // tab is gone.
        FrameTimerManager.getInstance().add(30, 1, theSecondStep);



        // The bundle is released once its prefab has been instantiated. The next play loads it
        // again.
        LoadManager.getInstance().removeResource(param.url);

    }



    private void loadBaoEffectComplete(LoadParam param)

    {

        if (baoEffectAni != null)

        {

            UnityEngine.Object.Destroy(baoEffectAni);

        }

        baoEffectAni = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_chongwu_baofa", typeof(GameObject)),

            transform.localPosition, Quaternion.identity) as GameObject;

        baoEffectAni.transform.parent = transform;

        baoEffectAni.transform.localScale = new Vector3(1, 1, 1);

        // Placed at x 458, further right than the two absorption copies.
        baoEffectAni.transform.localPosition = new Vector3(458, -78, -20);

        baoEffectAni.transform.eulerAngles = new Vector3(90, 0, 0);

        EffectUitl.resetShader(baoEffectAni.transform);



        AudioManager.play("pet_merge");



        LoadManager.getInstance().removeResource(param.url);

    }



    /// <summary>
    /// Parents the motion effect to the fuse button. The mover clones are built here only if the
    /// mover prefab has already loaded; otherwise loadrongHeMoverEffectComplete builds them later.
    /// </summary>
    private void loadRongHeMotionEffectComplete(LoadParam param)

    {

        rongHeEffectMotionGo = UnityEngine.Object.Instantiate(

                    param.assetbundle.Load("GUI_rongHeMotion", typeof(GameObject))) as GameObject;

        rongHeEffectMotionGo.transform.parent = fuseBtn.transform;

        rongHeEffectMotionGo.transform.localScale = Vector3.one;

        rongHeEffectMotionGo.transform.localPosition = Vector3.zero;

        rongHeEffectMotionGo.transform.eulerAngles = Vector3.zero;



        GameObject moverObj = null;

        if (!isCreateRongHeMovers && rongHeMoverEffectGo != null)

        {

            isCreateRongHeMovers = true;



            // Each group found is hidden and receives ten clones, one under each child "m0" to
            // "m9". Groups that are not found are skipped.
            for(int i = 0; i < 10; i++)

            {

                string groupName = "move"+ i + "1_" + (i+1) + "0";

                Transform group = rongHeEffectMotionGo.transform.Find(groupName);

                if(group != null)

                {

                    group.gameObject.SetActive(false);

                    for(int j = 0; j < 10; j++)

                    {

                        Transform pointGroup = group.Find("m" + j);

                        moverObj = UnityEngine.Object.Instantiate(rongHeMoverEffectGo) as GameObject;

                        moverObj.transform.parent = pointGroup;

                        moverObj.transform.localScale = Vector3.one;

                        moverObj.transform.localPosition = Vector3.zero;

                        moverObj.transform.eulerAngles = new Vector3(90, 0, 0);

                    }

                }

            }



        }



    }



    /// <summary>
    /// Called by name 1.5 s after lightUpRongHeMovers to hide the motion effect again.
    /// </summary>
    private void delayStopRongHeMover()

    {

        if (rongHeEffectMotionGo != null)

            rongHeEffectMotionGo.SetActive(false);

    }



    /// <summary>
    /// Does nothing until the motion effect has loaded.
    /// </summary>
    private void lightUpRongHeMovers(int index)

    {

        if (rongHeEffectMotionGo == null) return;

        // Clamps the index, so for example 12 becomes 9 and -1 becomes 0. Only that group is then
        // shown.
        if (index < 0) index = 0;

        if (index > 9) index = 9;

        for(int i = 0; i < 10; i++)

        {

            string groupName = "move" + i + "1_" + (i + 1) + "0";

            // No null check here; a missing group throws, and the call in setFuseData catches it.
            Transform group = rongHeEffectMotionGo.transform.Find(groupName);

            if(i == index)

                group.gameObject.SetActive(true);

            else

                group.gameObject.SetActive(false);

        }

        rongHeEffectMotionGo.SetActive(true);



        Invoke("delayStopRongHeMover", 1.5f);

    }



    /// <summary>
    /// Stores the prefab and, if the motion effect already exists, runs the same one-time clone
    /// build as loadRongHeMotionEffectComplete.
    /// </summary>
    private void loadrongHeMoverEffectComplete( LoadParam param )

    {

        rongHeMoverEffectGo = param.assetbundle.Load("GUI_rongHeMover", typeof (GameObject));



        GameObject moverObj = null;

        if (!isCreateRongHeMovers && rongHeEffectMotionGo != null)

        {

            isCreateRongHeMovers = true;

            for (int i = 0; i < 10; i++)

            {

                string groupName = "move" + i + "1_" + (i + 1) + "0";

                Transform group = rongHeEffectMotionGo.transform.Find(groupName);

                if (group != null)

                {

                    group.gameObject.SetActive(false);

                    for (int j = 0; j < 10; j++)

                    {

                        Transform pointGroup = group.Find("m" + j);

                        moverObj = UnityEngine.Object.Instantiate(rongHeMoverEffectGo) as GameObject;

                        moverObj.transform.parent = pointGroup;

                        moverObj.transform.localScale = Vector3.one;

                        moverObj.transform.localPosition = Vector3.zero;

                        moverObj.transform.eulerAngles = new Vector3(90, 0, 0);

                    }

                }

            }

        }

    }



    private void loadRongHeEffectComplete(LoadParam param)

    {

        rongHeEffectGo = UnityEngine.Object.Instantiate(

            param.assetbundle.Load("GUI_rongHe", typeof(GameObject))) as GameObject;

        rongHeEffectGo.transform.parent = fuseBtn.transform;

        rongHeEffectGo.transform.localScale = Vector3.one;

        rongHeEffectGo.transform.localPosition = Vector3.zero;

        rongHeEffectGo.transform.eulerAngles = new Vector3(90, 0, 0);

        // Kept hidden until ConfirmFuse shows it.
        rongHeEffectGo.SetActive(false);

    }



    /// <summary>

    /// Progress Loading Up 

    /// </summary>

    /// <param name="param"></param>

    private void progressLoadingUpComplete(LoadParam param)

    {

        progressLoadingUpGo = UnityEngine.Object.Instantiate(

            param.assetbundle.Load("GUI_VIP_loadingUp", typeof(GameObject))) as GameObject;

        // Parented to the bar so the x position set by SetProgressData and setData is measured
        // along the bar.
        progressLoadingUpGo.transform.parent = growUpProgress.transform;

        progressLoadingUpGo.transform.localScale = Vector3.one;

        progressLoadingUpGo.gameObject.SetActive(false);

    }



    private void loadChengZhangComplete(LoadParam param)

    {

        chengzhangEffectGo = UnityEngine.Object.Instantiate(

            param.assetbundle.Load("GUI_CW_chengZhang", typeof(GameObject))) as GameObject;

        chengzhangEffectGo.transform.parent = growUpProgress.transform;

        chengzhangEffectGo.transform.localScale = Vector3.one;

        chengzhangEffectGo.transform.eulerAngles = new Vector3(45, 180, 180);

        // Fixed at x 295 on the bar and hidden until ConfirmFuse.
        chengzhangEffectGo.transform.localPosition = new Vector3(295, 0, 0);

        chengzhangEffectGo.SetActive(false);

    }



    /// <summary>
    /// Called by name 0.8 s after ConfirmFuse to hide the two effects it showed.
    /// </summary>
    private void delayStopEffects()

    {

        if (chengzhangEffectGo != null) chengzhangEffectGo.SetActive(false);

        if (rongHeEffectGo != null) rongHeEffectGo.SetActive(false);

    }



    /// <summary>
    /// Always disables the button. The bar is cleared only when slot 1 is empty, because its values
    /// come from slot 1's pet.
    /// </summary>
    public void resetFuseData()

    { 

        fuseBtn.setEnable(false);

        if (!fuseItem1.isHaveValue)

        {

            growUpProgress.setMax(0);

            growUpProgress.setValue(0);

            growUpProgress.setText("");

 

        }

    }



    /// <summary>
    /// Hides the marker when false; when true, the marker is shown only if a pet has filled slot 1
    /// with a nonzero total.
    /// </summary>
    public void SetEffectActive(bool isShow)

    {

        if (progressLoadingUpGo != null)

        {

            if (isShow)

            {

                progressLoadingUpGo.gameObject.SetActive(isShowEffect);

            }

            else

            {

                progressLoadingUpGo.gameObject.SetActive(false);

            }

        }

    }



    /// <summary>

    /// 响应外部双击

    /// </summary>

    /// <param name="vo"></param>

    public void setData(PetDetailInfoVO vo)

    {

        // Returns before createUI has made the slots.
        if (fuseItem1 == null || fuseItem2 == null)

        {

            return;

        }

 

        // Both slots are full. The warning is skipped while the fusion animation plays.
        if (fuseItem1.isHaveValue && fuseItem2.isHaveValue)

        {

            if (!playingEffect)

                OperateAlert.getInstance().show(LanUtil.getValue("105489")); 

        }

        else

        {

            // Choosing slot 1's pet again removes it and empties the bar.
            if (fuseItem1.isHaveValue && vo.petID == fuseItem1.currentVO.petID)

            {

                fuseItem1.resetData();

                fuseBtn.setEnable(false);

 

                growUpProgress.setMax(0);

                growUpProgress.setValue(0);

                growUpProgress.setText("");

 

                return; 

            }

            // Choosing slot 2's pet again only shows a warning.
            if (fuseItem2.isHaveValue && vo.petID == fuseItem2.currentVO.petID)

            {

                OperateAlert.getInstance().show(LanUtil.getValue("105491")); 

                return;

            }



            // Slot 1 always fills first, and it alone sets the bar and marker.
            if( !fuseItem1.isHaveValue )

            {

                fuseItem1.setData(vo);

                growUpProgress.setMax(vo.total_value);

                growUpProgress.setValue(vo.conbine_value);

                growUpProgress.setText(vo.conbine_value + "/" + vo.total_value);

                if (progressLoadingUpGo != null && vo.total_value != 0)

                {

                    isShowEffect = true;

                    progressLoadingUpGo.gameObject.SetActive(true);

                    // Same formula as SetProgressData. Example: conbine_value 30 of 100 puts the
                    // marker at 0.3 × (bg width − 27).
                    progressLoadingUpGo.transform.localPosition = new Vector3(((float)vo.conbine_value / (float)vo.total_value) * (growUpProgress.bg.width - 27), 0, 0);

                }

            }

            else

            {

                // Slot 2 is filled only when isPetImageItemClicked is set. Pets with actionState 1
                // or is_guard 1 are refused with a warning and the slot stays empty.
                if(isPetImageItemClicked)

                {

                    if (vo.actionState == 1)

                    {

                        OperateAlert.getInstance().show(LanUtil.getValue(110802));

                        return;

                    }

                    if (vo.is_guard == 1)

                    {

                        OperateAlert.getInstance().show(LanUtil.getValue(110803));

                        return; 

                    }

                    fuseItem2.setData(vo);  

                }

            }

 

            // The button state is rechecked after every change, so it is enabled exactly when both
            // slots hold a pet.
            if (fuseItem1.isHaveValue && fuseItem2.isHaveValue)

            {

                fuseBtn.setEnable(true); 



                CheckNewbie();



            }

            else

            {

                fuseBtn.setEnable(false);

            }

        }



    }



    /// <summary>
    /// During an active guide, points the guide at the fuse button. Its callback starts the task
    /// panel delay and ends the guide.
    /// </summary>
    private void CheckNewbie()

    {

        if (NewBieUtil.IsGuiding())

        {

            NewBieUtil.callBack = () => { TaskPanel.instance.startDelay(2); NewBieUtil.GuideOver(); };

            NewBieUtil.ShowGuiding(fuseBtn, NewBieUtil.GuideCloseWindow, 1);

        }

    }



    public void init()

    {

        // Leftover effect instances are destroyed but the fields are not nulled. Destroyed Unity
        // objects compare equal to null, so later checks still skip them.
        if (fuseEffectAni != null)

        {

            UnityEngine.Object.Destroy(fuseEffectAni);

        }

        if (fuse1EffectAni != null)

        {

            UnityEngine.Object.Destroy(fuse1EffectAni);

        }

        if (baoEffectAni != null)

        {

            UnityEngine.Object.Destroy(baoEffectAni);

        }

        // Clears slot and bar state left from a previous opening; skipped on the first call before
        // the UI exists.
        if( fuseItem1 != null )

        {

            fuseItem1.resetData();

            fuseItem2.resetData();

            if (growUpProgress != null)

            {

                growUpProgress.setMax(0);

                growUpProgress.setValue(0);

                growUpProgress.setText("");

            }

        }



        if (!isCreate)

        {

            createUI(); 

        }

        resetFuseData();



        // Pre-selects the first pet with action_state 1 in dictionary enumeration order. With no
        // such pet, petId stays 0 and nothing is selected.
        long petId = 0;

        if (MountAndPetDataCenter._petDetailInfoDic == null)

            return;

        foreach( Proto.ProtoBaseBeastInfo vo in MountAndPetDataCenter._petDetailInfoDic.Values)

        {

            if( vo.action_state == 1 )

            {

                petId = vo.beast_id;

                break;

            }

        }

        if( petId != 0 )

        {

            MountAndPetDataCenter.currentSelectPet = petId;

            AppFacade.getInstance().SendNotification("sGetPetInfo");

            ShowSelect(petId);

        }

 

    }



    /// <summary>

    /// 显示选择状态高亮

    /// </summary>

    /// <param name="id"></param>

    private void ShowSelect( long id )

    {

        // Every cell is cast to PetImageItem. Only the cell whose beast_id matches gets its shade
        // shown; all others are hidden.
        List<ListCell> cellArray = PetsPanel.instance.petListPanel.dragList.getTileList.cellList;

        for(int i = 0;i < cellArray.Count;i++)

        {

            PetImageItem cell = cellArray[i] as PetImageItem;

            if (cell.itemVO.beast_id == id)

                cell.shadeSprite.gameObject.SetActive(true);

            else

                cell.shadeSprite.gameObject.SetActive(false);

            

        }

 

    }



    public void EnableEffect(bool isShow)

    {

    }



    /// <summary>
    /// Clears the static instance and the pending second step first, so timer callbacks cannot run
    /// against a torn-down tab.
    /// </summary>
    public void dispose()

    {

        instance = null;

        FrameTimerManager.getInstance().remove(theSecondStep);

 

        if( NewBieUtil.IsGuiding("PetFuse"))

        {

            NewBieUtil.GuideOver();

        }

 

        

        if (fuseItem1 != null)

        {

            fuseItem1.dispose();

            fuseItem2.dispose();

        }



        // Effects are hidden, their bundles released, then each instance is destroyed and its
        // field nulled so init and the load callbacks start fresh.
        if (baoEffectAni)

        {

            baoEffectAni.SetActive(false);

        }

        if (fuse1EffectAni)

        {

            fuse1EffectAni.SetActive(false);

            fuseEffectAni.SetActive(false);

        }





        LoadManager.getInstance().removeResource (UrlManager.ModelPath ("GUI_chongwu_xishou", "effects/petMount"));

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chongwu_baofa", "effects/petMount"));

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_rongHe", "effects/petMount"));

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_rongHeMotion", "effects/petMount"));

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_VIP_loadingUp", "effects/vip"));

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_CW_chengZhang", "effects/petMount"));

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_rongHeMover", "effects/petMount"));



        if (fuseEffectAni != null)

        {

            UnityEngine.Object.Destroy(fuseEffectAni);

            fuseEffectAni = null;

        }

        if (fuse1EffectAni != null)

        {

            UnityEngine.Object.Destroy(fuse1EffectAni);

            fuse1EffectAni = null;

        }

        if (baoEffectAni != null)

        {

            UnityEngine.Object.Destroy(baoEffectAni);

            baoEffectAni = null;

        }

        if (rongHeEffectMotionGo != null)

        {

            UnityEngine.Object.Destroy(rongHeEffectMotionGo);

            rongHeEffectMotionGo = null;

        }

        if (chengzhangEffectGo != null)

        {

            UnityEngine.Object.Destroy(chengzhangEffectGo);

            chengzhangEffectGo = null;

        }

        if (progressLoadingUpGo != null)

        {

            UnityEngine.Object.Destroy(progressLoadingUpGo);

            progressLoadingUpGo = null;

        }

        if (rongHeEffectGo != null)

        {

            UnityEngine.Object.Destroy(rongHeEffectGo);

            rongHeEffectGo = null;

        }



        // Disposed last, after the button's child effects have been destroyed.
        if (fuseBtn != null)

        {

            fuseBtn.dispose();

            fuseBtn = null;

        }

    }



    /// <summary>
    /// Returns true regardless of isCreate.
    /// </summary>
    public bool isCreated()

    {

        return true;

    }



    public string getTitle()

    {

        return LanUtil.getValue("105423");

    }



    public string getEnglishTitle()

    {

        return "PetFuse";

    }



    /// <summary>
    /// Static and public, so its value is shared across instances and can be set from outside.
    /// setData reads it before filling slot 2, and ConfirmFuse clears it.
    /// </summary>
    public static bool isPetImageItemClicked = false;

}
