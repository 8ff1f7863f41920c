/*
 * Singleton full-screen loading overlay parented under an NGUI anchor. It shows a background
 * image, rotating tip text, an optional effect and a LoadProgressBar over a collider that blocks
 * input. show() picks the background by type, starts tip rotation, moves the main UI away and
 * raises depths above open popups. It also arms a 1 s minimum display and, for types other than 0
 * and 2, a 13 s automatic hide. hide() waits out that minimum, then fades the text panel through
 * downAlpla. changeScene moves the overlay between scene roots while the old scene's objects are
 * destroyed.
 */
using UnityEngine;
using AssemblyCSharp;

public class LoadingScreen : MonoBehaviour
{
    /// <summary>
    /// These are the type codes for show() and for changeScene's oldType. show gives 0 and 2 the
    /// first background and no automatic hide, and gives 1 a random background.
    /// </summary>
    public const int BEGIN_LOAD = 0;
    public const int ENTER_LOAD = 1;
    public const int CODE_UPDATE = 2;
    public const int LOGIN = 3;
    /// <summary>
    /// MAXDELAY_TIME is the number of seconds after which show() forces hide(). MINDELAY_TIME is
    /// the shortest time the overlay stays before a hide can take effect.
    /// </summary>
    private const float MAXDELAY_TIME = 13f;
    private const float MINDELAY_TIME = 1f;
    
    private string[] msgArr = Lang.msgArr;

	public static Color bgColor = new Color(0f, 0f, 0f, 1f);
	
	public static bool isChangeScene = false;
	private static LoadingScreen instance;
	private UILabel tipsLabel;
	private BoxCollider panelCollider;
	/// <summary>
	/// show() reads this flag and skips re-showing while it is set, except for type 0. It is
	/// cleared when hide() starts fading.
	/// </summary>
	public static bool isShow = false;

    private UIPanel txtContain;
    private UIPanel effectContain;
    private UISprite transparentBg;
    private LoadProgressBar loadBar;
    private GameObject go;
    private int _type;
    private SimpleBg bgs;
    private SimpleBg bgs2;
	public static LoadParam runParam = null;
	public static LoadParam winParam = null;
    private UITexture bgLoading;

    private GameObject runEffect;
    private UIEffect loadEffect;
    private int imageIndex = 0;

	private static GameObject login_bgPanel;
	private static GameObject login_cam;
	private static GameObject login_model;
	private static GameObject login_Root;

    /// <summary>
    /// Maps the visible background index to an effect prefab name. Only indices 2 to 4 have one;
    /// any other index yields "" and no effect is shown.
    /// </summary>
    private string EffectUrl
    {
        get
        {
            switch (imageIndex)
            {
                case 1:
                    return "";
                case 2:
                    return "GUI_loadingplane02";
                case 3:
                    return "GUI_loadingplane03";
                case 4:
                    return "GUI_loadingplane04";
                case 5:
                    return "";
                default:
                    return "";
            }
        }
    }

	/// <summary>
	/// Start runs after getInstance's AddComponent returns, not inside it. A show() made in between
	/// has already set _type, uiPanelDepth, barStr, barValue and isBarVisible, and those values
	/// drive what is built here.
	/// </summary>
	private void Start ()
	{
        txtContain = NGUITools.AddChild<UIPanel>(gameObject);
        txtContain.name = "mcContain";
        txtContain.transform.localPosition = new Vector3(0, 0, 0);
        txtContain.transform.localScale = Vector3.one;
        txtContain.depth = uiPanelDepth;
        txtContain.renderQueue = UIPanel.RenderQueue.StartAt;
        txtContain.startingRenderQueue = 3490;
        txtContain.transform.localPosition = new Vector3(0f, 0f, 0);
        
        // The tip label starts at the bottom edge and is moved above the progress bar near the end
        // of Start.
        tipsLabel = UICreate.createLabel(txtContain.gameObject, "", 0, - Screen.height/2, 100, 30,20);
        tipsLabel.pivot = UIWidget.Pivot.Center;
        tipsLabel.alignment = NGUIText.Alignment.Center;
        tipsLabel.effectStyle = UILabel.Effect.None;
        tipsLabel.color = Color.green;
        tipsLabel.depth = 2;
        tipsLabel.fontSize = 25;

        if (tipsLabel.bitmapFont == null)
        {
            tipsLabel.fontSize = 25;
            tipsLabel.bitmapFont = MyUISettings.assetFont;
        }

        bgs2 = UICreate.createSimpleBg(txtContain.gameObject, "", 0, 0, Screen.width, Screen.height, 0);
        bgs2.loadOverFun = loadBgComplete;
        bgs2.depth = 0;
        bgs2.transform.localPosition = Vector3.zero;
        bgs2.name = "bgs2";

        // bgs2 holds a random image used only for type 1. It starts hidden, and randomBgPic
        // decides whether it or bgs is shown.
        index2 = NGUITools.RandomRange(2, 5);
        if (_type == 1)
        {
            bgs2.Url = UrlManager.GetImagesPath("loading/loading" + index2 + ".jpg");
            imageIndex = index2;
        }
        bgs2.gameObject.SetActive(false);


        bgs = UICreate.createSimpleBg(txtContain.gameObject, "", 0, 0, Screen.width, Screen.height, 0);
        bgs.loadOverFun = loadBgComplete;
        bgs.depth = 0;
        bgs.transform.localPosition = Vector3.zero;
        bgs.name = "bgs";
        // bgs shows the first image for types 0 and 2 and a random index from 2 for any other
        // type, so type 1 ends up with two random candidates.
        if (_type == 0)
        {
            index1 = 1;
            bgs.Url = UrlManager.GetImagesPath("loading/loading" + index1 + ".jpg");
        }
        else if (_type == 2)
        {
            index1 = 1;
            bgs.Url = UrlManager.GetImagesPath("loading/loading" + index1 + ".jpg");
        }
        else
        {//进场
            index1 = NGUITools.RandomRange(2, 5);
            bgs.Url = UrlManager.GetImagesPath("loading/loading" + index1 + ".jpg");
        }

        if (_type != 1)
        {
            bgs.gameObject.SetActive(true);
            imageIndex = index1;
        }
        
        randomBgPic();

        // Scale is the reference-to-screen ratio on the limiting axis. At 1920x1080 the aspect is
        // 1.78, so Scale = 1136/1920 ≈ 0.59, and the effect is scaled by about 1.69 to cancel it.
        if (Screen.width / (float)Screen.height <= 1.5)
            Scale = 640 / (float)Screen.height;
        else
            Scale = 1136 / (float)Screen.width;

        if (EffectUrl != "")
        {
            loadEffect = UICreate.createEffect(txtContain.gameObject, UrlManager.ModelPath(EffectUrl, "effects/loading"), 0, 0, -50, null);
            loadEffect.SetScale(1 / Scale, 1 / Scale, 1);
        }

        effectContain = NGUITools.AddChild<UIPanel>(gameObject);
        effectContain.name = "effectContain";
        effectContain.transform.localPosition = new Vector3(0, 0, 0);
        effectContain.transform.localScale = Vector3.one;
        effectContain.depth = uiPanelDepth + 1;
        
        if (MyUISettings.atlas != null)
        {
            transparentBg = UICreate.createUISprite(txtContain.gameObject, "black_bg", 480, -320);
            transparentBg.name = "transparentBg";
            transparentBg.atlas = MyUISettings.atlas;
            transparentBg.type = UISprite.Type.Sliced;
            transparentBg.spriteName = "black_bg";
            transparentBg.pivot = UIWidget.Pivot.TopLeft;
            transparentBg.color = bgColor;
            transparentBg.depth = 0;
            // The sprite is 10 px larger than the screen and its top-left corner sits 5 px past
            // the screen's top-left, so it overhangs every edge by 5 px.
            transparentBg.SetDimensions(Screen.width + 10, Screen.height + 10);
            transparentBg.transform.localPosition = new Vector3(-(5 + Screen.width / 2), 5 + Screen.height / 2, 0);
        }	

        float scale = MainWinUtil.calWinScale(1136, 640, true, Screen.width, Screen.height);
        // The bar sits 55 scaled units above the bottom edge, and the x offset of half its scaled
        // 823 px width centers the left-pivot bar.
        float pro_y = - Screen.height / 2 + 55 * scale;
        loadBar = UICreate.create<LoadProgressBar>(txtContain.gameObject, -823 * scale / 2, pro_y, -80);
        loadBar.name = "loadBar";
        loadBar.setDepth(uiPanelDepth + 3);
        loadBar.setText(barStr);
        loadBar.setValue(barValue);
        loadBar.gameObject.SetActive(isBarVisible);

        // The full-screen collider catches clicks so nothing under the overlay reacts while
        // loading.
        panelCollider = NGUITools.AddWidgetCollider(gameObject);
        panelCollider.center = new Vector3(0f, 0f, 0);
        panelCollider.size = new Vector3(Screen.width, Screen.height, 0);

        bgWidth = (int)(1136 * scale);
        bgHeight = (int)(640 * scale);
        bgs.setSize(bgWidth, Screen.height);
        bgs2.setSize(bgWidth, Screen.height);
        tipsLabel.transform.localPosition = new Vector3(0, pro_y + 30 * scale, -80);

        // The clamp affects only the tip label's size, because the positions above already used
        // the unclamped value.
        if (scale < 1)
        {
            scale = 1;
        }
        tipsLabel.transform.localScale = Vector3.one * scale;
        onFrame();
    }

    void LoadEffectComplete(LoadParam param)
    {
        runEffect = Instantiate(param.assetbundle.Load("GUI_loading_rabbitRun", typeof(GameObject))) as GameObject;
        runEffect.SetActive(false);
        loadBar.AddProgressEffect(runEffect.transform);
    }
    
    /// <summary>
    /// Only type 1 randomizes. Random.Range(0, 10) yields 0 to 9, so 6 to 9 (four in ten) show bgs
    /// and 0 to 5 (six in ten) show bgs2. imageIndex follows the visible image so EffectUrl matches
    /// it. The method does nothing before Start has created both backgrounds.
    /// </summary>
    private void randomBgPic()
    {
        if (bgs2 == null || bgs == null) return;

        if (_type != 1)
        {
            return;
        }
       
        int p = UnityEngine.Random.Range(0, 10);

        if (p > 5)
        {
            bgs2.gameObject.SetActive(false);
            bgs.gameObject.SetActive(true);
            imageIndex = index1;
        }
        else
        {
            bgs2.gameObject.SetActive(true);
            bgs.gameObject.SetActive(false);
            imageIndex = index2;
        }        
    }

    #region Display message
    private int msgIndex = 0;
    int uiPanelDepth = 0;

    void onFrame()
    {
        // Wraps to the first tip after the last one has been shown.
        if (msgIndex == msgArr.Length)
        {
            msgIndex = 0;
        }
        
        if (tipsLabel != null)
        {
            tipsLabel.text = msgArr[msgIndex].ToString();
        }
        
        msgIndex++;
    }
    #endregion

    void loadBgComplete(string path)
    {
        // Once the first loading image has loaded, its entry is removed from LoadManager; other
        // paths are left alone.
        if (path.IndexOf("loading1.jpg") >= 0)
        {
            LoadManager.getInstance().removeResource(path);
        }
    }
	
	/// <summary>
	/// Lazily creates the overlay under the scene object named "Anchor" (which must exist on the
	/// first call), copying its layer and placing the overlay at z -500.
	/// </summary>
	public static LoadingScreen getInstance()
	{
		if (instance == null)
		{
            GameObject go = new GameObject();
            instance = go.AddComponent<LoadingScreen>();
			go.name="LoadingScreen";
			go.transform.localScale = new Vector3(1,1,1);
            instance.go = go;
            instance.go.transform.localScale = Vector3.one;

            GameObject Anchor = GameObject.Find("Anchor");
            instance.go.layer = Anchor.layer;
            instance.go.transform.parent = Anchor.transform;
            go.transform.localPosition = new Vector3(0, 0, -500);
		}
		return instance;
	}

    /// <summary>
    /// Cached bar state, applied to the bar as soon as Start creates it.
    /// </summary>
    string barStr = "";
    public int barValue = 0;
    bool isBarVisible = false;
    /// <summary>
    /// canHide becomes true once MINDELAY_TIME has passed since show(). isForBidden records that
    /// hide() was requested before that point, so canHideFunc carries it out later.
    /// </summary>
    bool canHide = false;
    bool isForBidden = false;
    bool hasBg = false;
    int bgWidth = 1136;
    int bgHeight = 640;
    int index1 = 1;
    int index2 = 1;
    float Scale = 1f;

    /// <summary>
    /// Marks the bar visible and caps the value at 100. If the bar is not built yet, the values
    /// stay cached for Start.
    /// </summary>
    public void setPrgress(string str,int value)
    {
        isBarVisible = true;
        barStr = str;
        if (value > 100) value = 100;
        barValue = value;

        if (loadBar)
        {
            loadBar.gameObject.SetActive(true);
            loadBar.setText(str);
            loadBar.setValue(value);
        }
    }

    /// <summary>
    /// 显示loading
    /// </summary>
    public void show(int type = 1, int pro = 100)
    {
		//如果已经显示开始界面就不再显示了
		if (isShow && type != 0) return;

        // Tip rotation runs on FrameTimerManager and is removed again in hide().
        FrameTimerManager.getInstance().add(150, -1, onFrame);
        onFrame();
        if (type == 1)
        {
            randomBgPic();
        }
        else if (type == 0 || type == 2)
        {
            if (bgs2 != null) bgs2.gameObject.SetActive(false);
            if (bgs != null) bgs.gameObject.SetActive(true);
            imageIndex = index1;
        }
        else
        {
            if (bgs2 != null) bgs2.gameObject.SetActive(false);
            if (bgs != null) bgs.gameObject.SetActive(false);
            imageIndex = index1;
        }

        // An existing effect object is reused by swapping its url; otherwise one is created now.
        // If the index has no effect, any existing effect is hidden.
        if (EffectUrl != "")
        {
            if (loadEffect != null)
            {
                loadEffect.gameObject.SetActive(true);
                loadEffect.url = UrlManager.ModelPath(EffectUrl, "effects/loading");
            }
            else
            {
                loadEffect = UICreate.createEffect(txtContain.gameObject, UrlManager.ModelPath(EffectUrl, "effects/loading"), 0, 0, -50, null);
                loadEffect.SetScale(1 / Scale, 1 / Scale, 1);
            }
        }
        else
        {
            if (loadEffect != null)
            {
                loadEffect.gameObject.SetActive(false);
            }
        }

        SetIsHideMainUI(true);
		
		gameObject.SetActive(true);
        if (runEffect != null) runEffect.SetActive(true);

		isShow = true;
        currentAlpla = 1;
        _type = type;

        // The root scale is the inverse of the screen-to-reference ratio. 1920x1080 is wider than
        // 1.5, so currentUpScale = 1080/640 = 1.6875 and the root gets about 0.59.
        float currentUpScale = 0.0f;
        
        if ((float)Screen.width / (float)Screen.height >= 1.5)
        {
            currentUpScale = Screen.height / 640.0f;
        }
        else
        {
            currentUpScale = Screen.width / 960.0f;
        }


        // Type 0 shows at depth 0 with a fixed loading message. Other types go 150 above the
        // newest popup depth so they cover open windows.
        if (type == 0)
        {
            uiPanelDepth = 0;
            setPrgress(LanUtil.getValue(107534), pro);//资源加载中，请稍等
        }
        else
        {
            uiPanelDepth = PopupUtil.getNewDepth() + 150;
            setPrgress("", pro);
        }

        instance.go.transform.localScale = new Vector3(1.0f/currentUpScale, 1 / currentUpScale, 1 / currentUpScale);
        // On the first show txtContain is still null because Start has not run yet, so Start
        // applies uiPanelDepth itself.
        if (txtContain != null)
        {
            txtContain.alpha = currentAlpla;
            txtContain.depth = uiPanelDepth;
            effectContain.depth = uiPanelDepth + 1;
            if (loadBar != null)
            {
                loadBar.setDepth(uiPanelDepth + 3);
            }
        }

		// Cancelling the pending invokes restarts both timers from this show, so an earlier show's
		// automatic hide or fade cannot cut this one short.
		canHide = false;
        isForBidden = false;
		CancelInvoke("canHideFunc");
		CancelInvoke("hide");
		CancelInvoke("downAlpla");
		if (type != 0 && type != 2)
		{
			Invoke("hide", MAXDELAY_TIME);
		}
		Invoke("canHideFunc", MINDELAY_TIME);

        specialCheck();
	}

    /// <summary>
    /// For two specific scene ids, stops the player's automatic pathing when loading begins.
    /// </summary>
    void specialCheck()
    {
        if (PlayerData.getInstance().data != null && (PlayerData.getInstance().data.sceneId == 30102 || PlayerData.getInstance().data.sceneId == 50001))
        {//竞技场 精英本地地图不走A*
            if (GlobalVar.player != null)
            {
                GlobalVar.player.cancelAutoPath();
            }
        }
    }



    /// <summary>
    /// Moves the overlay under the anchor of the scene that remains, resetting its scale and
    /// position, then destroys the objects of the scene being left. Reparenting comes first
    /// because, as a child of the old anchor, the overlay would otherwise be destroyed with it.
    /// </summary>
    public void changeScene(int oldType, int newType)
    {
        GameObject go;
        if (oldType == 2)
        {
            go = GameObject.Find("AutoUpdate/Camera/Anchor");
            if (go != null && instance != null)
            {
                instance.go.layer = go.layer;
                instance.go.transform.parent = go.transform;
                instance.go.transform.localScale = Vector3.one;
                instance.go.transform.localPosition = new Vector3(0, 0, -500);
            }
            // Leaving code update (2) shows the overlay as BEGIN_LOAD under the auto update
            // camera.
            LoadingScreen.getInstance().show(LoadingScreen.BEGIN_LOAD);

            GameObject go2 = GameObject.Find("codeUpdate");
            GameObject go3 = GameObject.Find("CodeUpdate");
            if (go2 != null)
            {
                GameObject.Destroy(go2);
            }
            if (go3 != null)
            {
                GameObject.Destroy(go3);
            }
        }

        if (oldType == 0)
        {
            go = GameObject.Find("UI Root (2D)/Camera/Anchor");
            if (go != null && instance != null)
            {
                instance.go.layer = go.layer;
                instance.go.transform.parent = go.transform;
                instance.go.transform.localScale = Vector3.one;
                instance.go.transform.localPosition = new Vector3(0, 0, -500);
            }
            // Leaving begin load (0) hides the overlay under the main UI root and removes the auto
            // update objects.
            getInstance().hide();

            GameObject go2 = GameObject.Find("autoUpdate");
            GameObject go3 = GameObject.Find("AutoUpdate");
            if (go2 != null)
            {
                GameObject.Destroy(go2);
            }
            if (go3 != null)
            {
                GameObject.Destroy(go3);
            }
        }

        if (oldType == 3)
        {
            go = GameObject.Find("UI Root (2D)/Camera/Anchor");
            if (go != null && instance != null)
            {
                instance.go.layer = go.layer;
                instance.go.transform.parent = go.transform;
                instance.go.transform.localScale = Vector3.one;
                instance.go.transform.localPosition = new Vector3(0, 0, -500);
            }

            // Leaving login (3) shows the entry loading at progress 0 and destroys any login
            // objects held in the static fields.
            getInstance().show(LoadingScreen.ENTER_LOAD, 0);

            if (login_bgPanel != null)
            {
                GameObject.Destroy(login_bgPanel);
            }
            if (login_cam != null)
            {
                GameObject.Destroy(login_cam);
            }
            if (login_model != null)
            {
                GameObject.Destroy(login_model);
            }
            if (login_Root != null)
            {
                GameObject.Destroy(login_Root);
            }
        }
    }

    /// <summary>
    /// Runs MINDELAY_TIME after show() and carries out any hide already requested. For example,
    /// with show at 0 s and hide at 0.3 s, the early call only sets isForBidden and the fade starts
    /// at 1 s.
    /// </summary>
    void canHideFunc()
    {
        CancelInvoke("canHideFunc");
        canHide = true;
        if (isForBidden) hide();
    }

    /// <summary>
    /// The main UI, the tip timer and the run effect are restored at once, even when the fade must
    /// wait for canHide.
    /// </summary>
    public void hide()
    {
        FrameTimerManager.getInstance().remove(onFrame);
        
        SetIsHideMainUI(false);

        if (runEffect != null) runEffect.SetActive(false);

        isForBidden = true;
        isBarVisible = false;
        // Before the minimum time, or when the overlay is not shown, the call stops here;
        // canHideFunc repeats it later.
        if (!canHide || !isShow) return;

        if (PlayerData.getInstance().data != null && (PlayerData.getInstance().data.sceneId == 50001 || PlayerData.getInstance().data.sceneId == 30102))
        {
            AreaUtil.moveCam();
        }

		isShow = false;
		CancelInvoke("hide");
		CancelInvoke("downAlpla");
		InvokeRepeating("downAlpla", 0.1f, 0.1f);
    }

	private float currentAlpla = 1f;
    private void downAlpla()
    {
		// Alpha drops by 0.2 every 0.1 s, so fading takes about half a second. At zero the overlay
		// is deactivated, the repeat stops and the newbie check runs.
		currentAlpla -= 0.2f;
		if (currentAlpla <= 0)
		{
			gameObject.SetActive(false);
			currentAlpla = 0;
			CancelInvoke("downAlpla");
            checkNewBie();
		}
		txtContain.alpha = currentAlpla;
    }

    private void checkNewBie()
    {
        NewBieUtil.CheckNewbieAfterFuben();
    }

    GameObject mainUI;
    Vector3 pos;
    /// <summary>
    /// The main UI and its original position are cached by the first call that finds it. Hiding
    /// parks it at x = 1500, and showing restores the cached position.
    /// </summary>
    void SetIsHideMainUI(bool isHide)
    {
        if (mainUI == null)
        {
            mainUI = DataUtils.getMainUIGo;
            if (mainUI != null) pos = mainUI.transform.localPosition;
        }
        if (mainUI != null)
        {
            if (isHide)
            {
                mainUI.transform.localPosition = new Vector3(1500, 0, 0);
            }
            else
            {
                mainUI.transform.localPosition = pos;
            }
        }
    }

    /// <summary>
    /// Hides the overlay, destroys its pieces and clears instance so the next getInstance builds a
    /// fresh one.
    /// </summary>
    public void dispose()
    {
        hide();
        isShow = false;
        CancelInvoke("hide");
        CancelInvoke("downAlpla");
        if (transparentBg != null)
        {
            Destroy(transparentBg);
            transparentBg = null;
        }
        if (loadBar != null)
        {
            Destroy(loadBar);
            loadBar = null;
        }
        if (bgs != null)
        {
            bgs.Unload();
            Destroy(bgs);
            bgs = null;
        }        
        if (bgLoading != null)
        {
            Destroy(bgLoading);
            bgLoading = null;
        }
        if (runEffect != null)
        {
            Destroy(runEffect);
            runEffect = null;
        }
        instance = null;
        Destroy(this.gameObject);
    }
}
