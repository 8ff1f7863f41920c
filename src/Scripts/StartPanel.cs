/*
 * Drives the opening screen: it scales and loads a full-screen background, sets up either the
 * start button or the qqLogin/wxLogin buttons, downloads the login atlas and then logs in through
 * the SDK. Start polls init until MyUISettings.atlas3 exists, and init then starts the loadAtlas
 * coroutine. Clicks do nothing until that coroutine sets atlas. Once the atlas loads, a pending
 * switchingUserInfo is handled first; otherwise the non-YYB path logs in automatically. On the
 * Miui path the background moves under LoginPanel, and OnEnable moves it back.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
public class StartPanel : MonoBehaviour {
	private UIAtlas atlas;
    public UILabel lblVersion;
    public UISprite btnStart;
    private SimpleBg loginTitle = null;
    private SimpleBg bg;

	private UIEffect loadEffect = null;

    private CustomInlayButton qqBtn;
    private CustomInlayButton wxBtn;
    /// <summary>
    /// Time of the last accepted login click, from Time.realtimeSinceStartup; it starts at 0, so a
    /// click is accepted only once 5 seconds have passed since startup.
    /// </summary>
    private float time;
	// Use this for initialization
	void Start () {
		this.transform.parent.gameObject.AddComponent<LoadResource>();
		if(MyUISettings.atlas3==null)
		{
			// Polls every 0.01 s; init returns early until atlas3 is set, then calls CancelInvoke,
			// which stops the polling.
			InvokeRepeating("init",0.01f,0.01f);
		}
		else{
		
			init();
		}
		// Fits a 960x640 layout to the screen: screens with an aspect of 1.5 or more scale by
		// height, narrower ones by width.
		if((double)Screen.width/(double)Screen.height>=1.5)
			GlobalVar.scaleRatio = Screen.height/640f;
		else
			GlobalVar.scaleRatio = Screen.width/960f;
		
		// Example: 1920x1080 gives scaleRatio 1.6875 and allScaleRatio 1, so the background is
		// 1140x640; 1024x768 gives scaleRatio 1.0667 and allScaleRatio 1.125, so it is 1013x720.
		float allScaleRatio = Screen.height/GlobalVar.scaleRatio/640;
		bg = UICreate.createSimpleBg(gameObject, "",0, 0, (int)(1140f/allScaleRatio),  (int)(Screen.height / GlobalVar.scaleRatio),0);
		bg.Url = UrlManager.GetImagesPath("loading/login_bg.jpg");
		bg.depth = -1;
		bg.loadOverFun = onImaLoad;
		 
	}
	private void onImaLoad(string url)
	{
        UICreate.createEffect(this.gameObject, UrlManager.ModelPath("GUI_loadingPlane01","effects/loading"), 0, 0,-30);
	}

	private void loadBody(LoadParam param)
	{
	}
	private void init()
	{
		if(MyUISettings.atlas3==null)
			return ;
		
		CancelInvoke();

        // lblVersion and btnStart come from the GameStartPanelDll on the same object, so that
        // component must be present.
        GameStartPanelDll ctrl = this.GetComponent<GameStartPanelDll>();
        lblVersion = ctrl.lblVersion;
        btnStart = ctrl.btnStart;
        btnStart.transform.localPosition=new UnityEngine.Vector3(0 ,-135);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.runInBackground = true;
		if(SDKInterface.IsYYBLogin){
            btnStart.gameObject.SetActive(false);
            // Both buttons share OnYYBClick, which passes the clicked object's name to
            // SDKInterface.Login to tell them apart.
            qqBtn = UICreate.createCustomInlayButton(this.gameObject, "qqLogin", "qqLogin", "qqLogin", "", -135, -90, OnYYBClick, "iconantlas2", true);
            qqBtn.setDepth(30);
            qqBtn.setSize(215,60);

            wxBtn = UICreate.createCustomInlayButton(this.gameObject, "wxLogin", "wxLogin", "wxLogin", "", 185, -90, OnYYBClick, "iconantlas2", true);
            wxBtn.setDepth(30);
            wxBtn.setSize(215, 60);
		}
		else
		{
        UIImageButton imgBtn = btnStart.gameObject.AddComponent<UIImageButton>();
        imgBtn.normalSprite = "start_btn";
        imgBtn.hoverSprite = "start_btn_click";
        UIEventListener listener = UIEventListener.Get(btnStart.gameObject);
        listener.onClick = OnLoginClick;
		}
        lblVersion.text = Lang.getValue("107415") + Version.SHOW_VERSION;
        transform.Find("lblTip").GetComponent<UILabel>().bitmapFont = (UIFont)MyUISettings.font;
		transform.Find("lblVersion").GetComponent<UILabel>().bitmapFont = (UIFont)MyUISettings.font;
        // Clicks stay ignored until this coroutine assigns atlas.
        StartCoroutine(loadAtlas());
		Style.init();
        
	}
	private void OnYYBClick(GameObject go)
	{
		// atlas is set only after loadAtlas finishes, so clicks before that do nothing.
		if(atlas!= null)
		{
			AudioUtil.playBeginClickBtnSound("btn_1");
			ServerConfig.userID = "";
			SDKInterface.Login(go.name);
			string uri = "http://"+ServerConfig.center_server+"/game/center/api.php?r=regstat&mac="+SDKInfo.MACAddress+"&type=1&channel="+ServerConfig.channel+"&package="+ServerConfig.market;
			if (!string.IsNullOrEmpty( ServerConfig.IMEI))
				uri+="&imei="+ServerConfig.IMEI;
			// The request is started and its result is never read.
			WWW www = new WWW(uri);
			www.threadPriority = ThreadPriority.Normal;
		}
	}
    public void OnLoginClick(GameObject go)
    {
        if (atlas != null)
        {
            // On Miui, clicks open the login panel instead of calling SDKInterface.Login.
            if (SDKPlatform.CUR_PLATFORM !=  SDKPlatformType.Miui)
            {
                // Accepts at most one login every 5 seconds: a click at 12.0 s sets time to 12.0,
                // a click at 15.0 is dropped, and a click at 17.5 goes through.
                if (Time.realtimeSinceStartup - time > 5f)
                {
                    time = Time.realtimeSinceStartup;
                    ServerConfig.userID = "";
                    SDKInterface.Login();
                    string uri = "http://"+ServerConfig.center_server+"/game/center/api.php?r=regstat&mac="+SDKInfo.MACAddress+"&type=1&channel="+ServerConfig.channel+"&package="+ServerConfig.market;
                    if (!string.IsNullOrEmpty( ServerConfig.IMEI))
                        uri+="&imei="+ServerConfig.IMEI;
                    WWW www = new WWW(uri);
                    www.threadPriority = ThreadPriority.Normal;
                }
            }
            else
                    ToLoginPanel();
        }
        // loadAtlas calls this with null for the automatic login, so only real clicks play the
        // sound.
        if (go != null)
            AudioUtil.playBeginClickBtnSound("btn_1");
    }
	IEnumerator loadAtlas()
	{
		WWW	atlasBundle = new WWW(UrlManager.ModuleAtlasPath("loginAntlas","","uiatlas").Replace("?",""));
		yield return atlasBundle;
		// Retries once a second until a bundle loads, disposing each failed WWW first; the
		// coroutine never continues if the bundle never loads.
		while (atlasBundle.assetBundle == null)
		{
			atlasBundle.Dispose();
			yield return new WaitForSeconds(1f);
			atlasBundle = new WWW(UrlManager.ModuleAtlasPath("loginAntlas","","uiatlas").Replace("?",""));
			yield return atlasBundle;
		}
		GameObject atlasBundleGo = atlasBundle.assetBundle.Load("loginAntlas", typeof(GameObject)) as GameObject;
		this.atlas = atlasBundleGo.GetComponent<UIAtlas>();
		// Unload(false) frees the bundle but keeps the loaded atlas object usable.
		atlasBundle.assetBundle.Unload(false);
		SetSprite();
        // A pending account switch takes priority and is cleared so that it is handled only once.
        if (ServerConfig.switchingUserInfo != null)
        {
            SDKMessageHandle.HandleMessage(ServerConfig.switchingUserInfo);
            ServerConfig.switchingUserInfo = null;
        }
        else
        {
            if (!SDKInterface.IsYYBLogin)
            {
                OnLoginClick(null);
            }
        }
	}

	void OnEnable()
	{
		if(bg!=null)
		{
			// Takes the background back from LoginPanel, where ToLoginPanel moved it; bg is still
			// null on the first enable because OnEnable runs before Start.
			bg.transform.parent = this.transform;
			bg.transform.localPosition = UnityEngine.Vector3.zero;
			bg.transform.localScale = UnityEngine.Vector3.one;
		}
	}

	void OnDestroy()
	{
		if(loginTitle!=null)
		{
			loginTitle.Unload();
			loginTitle=null;
		}
	}
    
	private void SetSprite()
	{		
        btnStart.atlas = atlas;
        btnStart.spriteName = "start_btn";
		// Also stores the atlas in the static Loginregister.atlas.
		Loginregister.atlas= atlas;
	}
	private void ToLoginPanel()
   {
      this.gameObject.SetActive(false);
      Loginregister.CreateLoginPanel();
	  // Throws if no object named LoginPanel exists after CreateLoginPanel.
	  Transform login = GameObject.Find("LoginPanel").transform;
	  // Moves the background under the login panel so it stays visible while this panel is
	  // inactive.
	  bg.transform.parent = login;
	  bg.transform.localPosition = UnityEngine.Vector3.zero;
	  bg.transform.localScale = UnityEngine.Vector3.one;
   }
}
