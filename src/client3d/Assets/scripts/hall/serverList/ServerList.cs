/*
 * Drives the server-selection login screen. Start creates a scaled background, and its load
 * callback InitUI builds the widgets. The server container's completion handler initUI then
 * creates the tile list and starts loadServerList. The downloaded JSON, unzipped when needed, goes
 * to SetServerListData. That method groups servers by zone, draws zone buttons and server cells,
 * and fills the static selectCell. onStart checks the selected server, stores its address in
 * RoleUtil and ServerConfig, and connects through the parent's ServerProxy. A start click that
 * arrives before any data is remembered in isStart and replayed once the list is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Net;
using AssemblyCSharp;

public class ServerList : MonoBehaviour {

    /// <summary>
    /// Maps a zone id to its server entries. Key 0 gathers every server whose entry has a
    /// role_name, with no duplicates.
    /// </summary>
    private Dictionary<int, ArrayList> zoneDic = new Dictionary<int, ArrayList>();
    /// <summary>
    /// Zone button sprites in display order. onSelect walks this list to move the highlight.
    /// </summary>
    private List<UISprite> zoneBg = new List<UISprite>();
    private const string KEY_ZONE = "zone";
    private const string KEY_SERVER = "server";
    public GameObject loginPanel, rolePanel, tipLbl;
	public UISprite btnStart,btnBack;
	private UIAtlas atlas;
    private TileList lstServer;
    private GameObject buttonGameobject,buttonEffect,serverPanel;
    private UILabel lblServerName;
    /// <summary>
    /// Shared selection whose data feeds onStart and the server-name label. It is created in
    /// InitUI.
    /// </summary>
    public static ServerLIstCell selectCell;
    private ScrollContainer serverContainer, zoneContainer;
	private SimpleBg bg;
	private GameObject serverListObject,loginContainerObject;
	/// <summary>
	/// Screen edges in scaled UI units, set in Start. Example: at 1136x640 the scale ratio is 1, so
	/// left=-568, top=320 and right=568.
	/// </summary>
	private float left, top, right;
	private string jsonServerList;
	//服务器参数
	private string type = "0";
	public string agent = "test";
	public string account = "acc";
	public string key = "YOUR_KEY";

    /// <summary>
    /// Ensures setAtlas runs only on the first load of the list.
    /// </summary>
    private bool isInit = false;
    /// <summary>
    /// Set when start is clicked before any server data exists. SetServerListData then calls
    /// onStart itself.
    /// </summary>
    private bool isStart = false;
    /// <summary>
    /// Starts at -10 so that the very first click passes the 3-second throttle in onStart.
    /// </summary>
    private float lastTime = -10;

	/// <summary>
	/// Consumed by OnEnable, which reloads the list once and clears the flag.
	/// </summary>
	public static bool isNeedLoadServerList = false;
    // Use this for initialization
    void Start () {
        // Copies panel references and the agent, account and key values from GameServerDll on the
        // same object, replacing the inspector values.
        GameServerDll dll = GetComponent<GameServerDll>();
        loginPanel = dll.loginPanel;
		rolePanel = dll.rolePanel;
		tipLbl = dll.tipLbl;
		btnStart = dll.btnStart;
		btnBack = dll.btnBack;
		agent = dll.agent;
		account = dll.account;
		key = dll.key;
        // Keeps running in the background and disables screen sleep.
        Application.runInBackground = true;
        Screen.sleepTimeout = -1;
        // Wide screens, with aspect 1.5 or more, scale to a 640 height, and narrower ones to a 960
        // width. Example: 1024x768 has aspect 1.33, so the ratio is 1024/960 ≈ 1.067.
        AssemblyCSharp.GlobalVar.scaleRatio = (Screen.width / (float)Screen.height) >= 1.5 ? Screen.height / 640f : Screen.width / (float)960;
        // r is the scaled height divided by 640. It is 1 on wide screens, so the background is
        // 1140 wide there. At 1024x768, r=1.125 and the width becomes about 1013.
        float r = Screen.height / GlobalVar.scaleRatio / 640f;
        bg = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("loading/login_bg.jpg"), 0, 0, (int)(1140 / r), (int)(Screen.height / GlobalVar.scaleRatio), 0);
		// Building the rest of the UI waits until the background image has loaded.
		bg.loadOverFun = InitUI;
        bg.depth = -1;
        left = -Screen.width / GlobalVar.scaleRatio / 2f;
        top = Screen.height / GlobalVar.scaleRatio / 2f;
        right = Screen.width / GlobalVar.scaleRatio / 2;
        UICreate.createEffect(gameObject, UrlManager.ModelPath("GUI_loadingPlane01", "effects/loading"), 0, 0, -30, null);
	}

	void InitUI(object obj){
        gameObject.layer = 8;
		atlas = Loginregister.atlas;
		selectCell = new ServerLIstCell();
        UIEventListener.Get(btnStart.gameObject).onClick = onStart;
		UIEventListener.Get(btnBack.gameObject).onClick = onBack;

        // The first child is the server list panel. It is parked at (2000,2000) off screen until
        // showList moves it in.
        serverListObject = transform.GetChild(0).gameObject;
        serverListObject.transform.localPosition = new Vector3(2000, 2000, 0);
		loginContainerObject = UICreate.createGameObject(gameObject, 0, 0, 0);
		loginContainerObject.AddComponent<UIPanel>();
		serverListObject.AddComponent<UIPanel>();
		bg.gameObject.AddComponent<UIPanel>();
		// The UIPanel components must be added before these calls, because setRederQueue reads
		// them.
		setRederQueue(serverListObject);
		setRederQueue(bg.gameObject);
		setRederQueue(loginContainerObject);
        zoneContainer = UICreate.createScrollContainer(serverListObject);
        zoneContainer.setSize(286, 433);
        zoneContainer.setLocation(-407f, 215f, 0);
        zoneContainer.dragable = true;

        serverContainer = UICreate.createScrollContainer(serverListObject);
        serverContainer.setSize(560, 380);
        serverContainer.setLocation(122f, 186f, 0);
        serverContainer.dragable = true;
        serverContainer.setDepth(0);
        // This is the lowercase initUI, a separate method that builds the tile list and then
        // starts the download.
        serverContainer.onComplete = initUI;
        UICreate.createEffect(btnStart.gameObject, UrlManager.ModelPath("GUI_start", "effects"), 0, 0, 0, null);
        GameObject serverInfo = UICreate.createGameObject(loginContainerObject, 0, -55, 0);
		UISprite serverInfoBg = UICreate.createUISprite(serverInfo, "serverName_bg", 0, -54, showList,Loginregister.atlas);
		serverInfoBg.SetDimensions (476, 62);
		serverInfoBg.GetComponent<BoxCollider>().size = new Vector3(376f,50f,0);


		UISprite backBtn = UICreate.createUISprite(loginContainerObject, "backSelect", right-75f, top-24 , null,Loginregister.atlas);
		backBtn.SetDimensions(135, 30);
		UILabel backLabel = UICreate.createLabel(backBtn.gameObject, "返回登录", -40, 0,100,30,20);
		backLabel.effectStyle = UILabel.Effect.None;
		BoxCollider backBox = backLabel.gameObject.AddComponent<BoxCollider>();
		backBox.size = new Vector2(132f,60f);
		backBox.center = new Vector2(40,0);
		backBox.gameObject.AddComponent<UIEventListener>().onClick = onBack;

        UISprite announceplay = UICreate.createUISprite(loginContainerObject, "announcement", left+60f, top-109f, onAnnounce, Loginregister.atlas);

        UISprite start = UICreate.createUISprite(serverInfo, "startBoard", 0, -155, null, Loginregister.atlas);
		UILabel startLabel = UICreate.createLabel(start.gameObject, "登录游戏", -52, -5,100,30,20);
		startLabel.effectStyle = UILabel.Effect.None;
		startLabel.fontSize = 26;
		BoxCollider startBox = startLabel.gameObject.AddComponent<BoxCollider>();
		startBox.size = new Vector2(225f,60f);
        startBox.center = new Vector2(20, 0);
		startBox.gameObject.AddComponent<UIEventListener>().onClick = onStart;
        UILabel zone = UICreate.createNormalLabel(serverInfo, Lang.getValue("107483"), 90, -40, 100, 30,20);
        zone.transform.localScale = Vector3.one * 1.2f;
        lblServerName = UICreate.createNormalLabel(serverInfo, "", -166, -40, 200, 30, 20);
        lblServerName.transform.localScale = Vector3.one * 1.2f;
        UICreate.createEffect(serverInfo, UrlManager.ModelPath("GUI_constituency", "effects"), 0, -48,0,null);
        UICreate.createEffect(serverInfo, UrlManager.ModelPath("GUI_logIn", "effects"), 0, -154, 0, null);
        if (!SDKInterface.IsDontNeedEffect)
        {
        }
        // Marks the server list as initialised. When the device is off wifi and the background
        // update has not finished, a download prompt is shown.
        AutoUpdateUtil.isInitServerList = true;
        if (!SDKInfo.isWifi() && !AutoUpdateUtil.isUpdatingBgOver)
        {
            TipDialog.Show(Lang.getValue("10004"), onConfirmDoload, onCancelDownload, 
                Lang.getValue("10005"), Lang.getValue("10006"), 2, 1);
        }
    }

	/// <summary>
	/// Pins fixed render queues: the background starts at 50, the login container at 100 and the
	/// server list at 200, so each draws above the one before.
	/// </summary>
	void setRederQueue(GameObject g){
		g.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
		if(g==bg.gameObject) g.GetComponent<UIPanel>().startingRenderQueue = 50;
		if(g == loginContainerObject) loginContainerObject.GetComponent<UIPanel>().startingRenderQueue = 100;
		if(g == serverListObject) g.GetComponent<UIPanel>().startingRenderQueue = 200;
	}



    /// <summary>
    /// Records the download choice and starts the background resource update.
    /// </summary>
    void onConfirmDoload()
    {
        AutoUpdateUtil.isClickLoad = true;
        UpdateResourceBackground.onConfirm();
    }
    void onCancelDownload()
    {
        AutoUpdateUtil.isClickLoad = false;
    }

	//重新加载Tips UI 使用的atlas
	void setAtlas(Transform t){
		for (var i = 0; i < t.childCount; i++) {
			Transform temp = t.GetChild (i);
			UISprite tSprite = temp.GetComponent<UISprite> ();
			if (tSprite!=null)
				tSprite.atlas = atlas;
			if(temp.childCount>0)
				setAtlas (temp);
		}
	}

    /// <summary>
    /// Brings the server list on screen and hides the login container. onBack reverses both steps.
    /// </summary>
    private void showList(GameObject g)
    {
		serverListObject.transform.localPosition = new Vector3(-15, 0, 0);
		loginContainerObject.SetActive(false);
    }

    /// <summary>
    /// The flag is cleared before loading. If lstServer does not exist yet, loadServerList returns
    /// and the request is dropped.
    /// </summary>
    void OnEnable()
    {
        if (isNeedLoadServerList)
        {
            isNeedLoadServerList = false;
            loadServerList();
        }
    }

    public void loadServerList()
    {
        // Nothing loads until initUI has created lstServer.
        if (lstServer == null) return;
        tipLbl.SetActive(false);
        if (!isInit)
        {
            setAtlas(this.transform);
            isInit = true;
        }
        // The timeout is lowered to 100 frames for this request and set back to 300 in
        // SetServerListData.
        LoadRequest.TIME_OUT_FRAMES = 100;
		if(Application.platform != RuntimePlatform.WindowsWebPlayer){
			UpdateResourceBackground.pauseToUpdate();
		}
        // The current tick count is appended so that every request URL differs. A success goes to
        // loadServerComplete and a failure to loadServerError.
        LoadManager.getInstance().LoadMpt(ServerConfig.serverURL + "&encoding=zip&tick=" + System.DateTime.Now.Ticks, loadServerComplete, null, loadServerError, null, LoadRequest.LoadChannel.ASSETBUNDLE_1);
    }

    //md5值
    public static string convertToMd5(string sourceStr)
    {
        var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        var targetStr = System.Text.Encoding.Default.GetBytes(sourceStr);
        var result = md5.ComputeHash(targetStr);
        //可以是字母，可以是数字的形式
        var str = System.BitConverter.ToString(result).Replace("-", "");
        return str.ToLower();//这里得到一个小写的
    }

    /// <summary>
    /// Resizes the panel background and the zone tab sprite. It then creates a two-column list with
    /// 280x78 cells, whose sizes the server grids copy later, and starts the download.
    /// </summary>
    void initUI(GameObject go)
    {
        serverListObject.transform.GetChild(0).GetComponent<UISprite>().SetDimensions(315, 501);

        Transform tab_2 = serverListObject.transform.GetChild(4);
        tab_2.localPosition = new Vector2(-277.5f, 235.5f);
        tab_2.GetComponent<UISprite>().SetDimensions(320, 44);

        lstServer = UICreate.createTileList(serverContainer.content.gameObject, 0, 0);
        lstServer.setCell<ServerLIstCell>();
        lstServer.maxPerLine = 2;
        lstServer.delay = 1;
        lstServer.cellWidth = 280f;
        lstServer.cellHeight = 78f;
        serverContainer.content.GetComponent<BoxCollider>().enabled = false;

        loadServerList();
    }

    void loadServerError(LoadRequest error)
    {
        // Cancelling first leaves at most one retry pending. Each failure schedules the next
        // attempt one second later.
        CancelInvoke("loadServerList");
        Invoke("loadServerList", 1f);
    }

    void loadServerComplete(LoadParam param)
    {

        // When no text came back, the bytes are treated as gzip and unzipped into text.
        if (param.text == null)
            param.text = ConfigManager.getInstance().unGZip(param.byteArr);
        SetServerListData(param.text);
    }


    public void SetServerListData(string jsonData)
    {
        jsonServerList = jsonData;
        // Returns without building anything until lstServer exists.
        if (lstServer == null) return;
        LoadRequest.TIME_OUT_FRAMES = 300;
        // Expects a "zone" object that maps id strings to names and a "server" array of entries.
        Dictionary<string, object> data = MiniJSON.Json.Deserialize(jsonData) as Dictionary<string, object>;
        ArrayList zoneIds = new ArrayList();
        Dictionary<string, object> zones = data[KEY_ZONE] as Dictionary<string, object>;
        zoneDic[0] = new ArrayList();
        long maxOpenTime = 0;
        int maxOpenTimeZoneId = -1;
        string shengID = "";
        // The whole server array is rescanned for every zone, so the role_name, open_time and flag
        // checks repeat per zone. IndexOf keeps zone 0 free of duplicates.
        foreach (string zoneKey in zones.Keys)
        {
            int id = int.Parse(zoneKey);
            zoneIds.Add(id);
            zoneDic[id] = new ArrayList();
            List<object> servers = data[KEY_SERVER] as List<object>;
            for (int j = 0; j < servers.Count; j++)
            {
                if (JsonUtil.getString(servers, LanUtil.StringProfile(new string[] { j.ToString(), ".zone" })) == id.ToString())
                    zoneDic[id].Add(servers[j]);
                if (JsonUtil.getMiniObject(servers, LanUtil.StringProfile(new string[] { j.ToString(), ".role_name" })) != null)
                {
                    if (zoneDic[0].IndexOf(servers[j]) == -1)
                        zoneDic[0].Add(servers[j]);
                }
                // Among servers with status 1, the latest open_time wins. Only a strictly later
                // time replaces it, so the first server seen wins a tie, and its zone becomes the
                // fallback highlight.
                if (JsonUtil.getInt(servers[j], "status") == 1)
                {
                    string openTime = JsonUtil.getString(servers[j], "open_time");
                    if (openTime != null && DateTime.ParseExact(openTime, "yyyy-MM-dd HH:mm:ss", null).Ticks > maxOpenTime)
                    {
                        maxOpenTime = DateTime.ParseExact(openTime, "yyyy-MM-dd HH:mm:ss", null).Ticks;
                        maxOpenTimeZoneId = JsonUtil.getInt(servers[j], KEY_ZONE);
                    }
                }
                // shengID takes the zone of the server whose flag matches the saved selectServer
                // preference.
                if (JsonUtil.getString(servers[j], "flag") == PlayerPrefs.GetString("selectServer"))
                {
                    shengID = JsonUtil.getString(servers[j], "zone");
                }
            }
        }
        // The ids are ordered descending with 0 in front. Example: zones 1, 3, 2 give [0, 3, 2,
        // 1].
        zoneIds.Sort();
        zoneIds.Reverse();
        zoneIds.Insert(0, 0);
        // Adds a label for zone 0 so the button loop can look up its name like any other zone.
        zones["0"] = Lang.getValue("107488");
        if (buttonGameobject != null) GameObject.Destroy(buttonGameobject);
        // The count includes the "0" key added just above. More than 8 buttons go into the scroll
        // container; otherwise they sit at a fixed position.
        if (zones.Keys.Count > 8)
            buttonGameobject = UICreate.createGameObject(zoneContainer.content.gameObject, 0, 0, 0);
        else
            buttonGameobject = UICreate.createGameObject(serverListObject, -278, 181, 0);
        UIGrid btnGrid = buttonGameobject.AddComponent<UIGrid>();
        btnGrid.maxPerLine = 1;
        btnGrid.cellWidth = 280;
        btnGrid.cellHeight = 52;
        //此处打开原来区ID的设置
        bool isGo = (shengID != "");
        if (PlayerPrefs.GetString("selectZone") == "0")
            shengID = "0";

        if (shengID == "0" && zoneDic[0].Count == 0)
        {
            isGo = false;
            shengID = "";
        }

        // curr defaults to index 1, the first real zone after zone 0.
        int curr = 1;
        zoneBg.Clear();
        for (int i = 0; i < zoneIds.Count; i++)
        {
            UISprite sprite = UICreate.createUISprite(buttonGameobject, "zone_default", 0, 0, onSelect,atlas);
            // The button's name is its zone id, which onSelect parses back.
            sprite.gameObject.name = zoneIds[i].ToString();
            UILabel label = UICreate.createNormalLabel(sprite.gameObject, zones[zoneIds[i].ToString()].ToString(), 0, 0, 260, 30, 20);
            label.effectStyle = UILabel.Effect.Outline;
            label.pivot = UIWidget.Pivot.Center;
            label.transform.localPosition = Vector3.zero;
            zoneBg.Add(sprite);

            if (isGo)
            {
                if (shengID == zoneIds[i].ToString())
                {
                    sprite.spriteName = "zone_select";
					sprite.MakePixelPerfect();
                    curr = i;
                }
            }
            else
            {

                // Without a saved server, the zone of the newest open server is highlighted. When
                // no server has status 1 (id -1), index 1 is highlighted instead.
                if ((int)zoneIds[i] == maxOpenTimeZoneId)
                {
                    sprite.spriteName = "zone_select";
					sprite.MakePixelPerfect();
                    curr = i;
                }
                else if (i == 1)
                {
                    if (maxOpenTimeZoneId == -1)
                    {
                        sprite.spriteName = "zone_select";
						sprite.MakePixelPerfect();
                        curr = i;
                    }
                }
            }
        }
        int zoneId = int.Parse(zoneIds[curr].ToString());
        // Read by setClip to scroll the zone list to the chosen button.
        selectZoneIndex = curr;
        if (serverPanel != null) GameObject.Destroy(serverPanel);
        // More than 10 servers go into the scrollable container; otherwise they use a fixed
        // position. onSelect uses the same rule.
        if (zoneDic[zoneId].Count > 10)
            serverPanel = UICreate.createGameObject(serverContainer.content.gameObject, 0, 0, 0);
        else
            serverPanel = UICreate.createGameObject(serverListObject, 117, 206, 0);
        UIGrid serverGrid = serverPanel.AddComponent<UIGrid>();
        serverGrid.maxPerLine = 2;
        serverGrid.cellWidth = lstServer.cellWidth;
        serverGrid.cellHeight = lstServer.cellHeight;

        for (int i = 0; i < zoneDic[zoneId].Count; i++)
        {
            ServerLIstCell c = UICreate.create<ServerLIstCell>(serverPanel, 0, 0, 0);
            c.setValue(zoneDic[zoneId][i]);
            // Even-indexed cells show the alternate background.
            if (i % 2 == 0) { c.showBg0 = true;}
        }
        buttonGameobject.GetComponent<UIGrid>().repositionNow = true;
        // Clipping is applied now and again at 0.1 s and 0.5 s, so values changed during those
        // frames are set again.
        setClip();
        Invoke("setClip", 0.1f);
        Invoke("setClip", 0.5f);
        //默认选中
        int firstOpen = 0;
        for (; firstOpen < zoneDic[zoneId].Count; firstOpen++)
        {
            if (JsonUtil.getInt(zoneDic[zoneId][firstOpen], "status") == 1)
            {
                selectCell.setValue(zoneDic[zoneId][firstOpen]);
                break;
            }
        }
        //再以open_time判断，开服时间一样，以onlien到
        int min = 99999;
        object defaultData = null;
        for (int i = 0; i < zoneDic[zoneId].Count; i++)
        {
            if (JsonUtil.getInt(zoneDic[zoneId][i], "status") == 1)
            {
                if (JsonUtil.getString(zoneDic[zoneId][i], "open_time") == JsonUtil.getString(zoneDic[zoneId][firstOpen], "open_time"))
                {
                    if (JsonUtil.getInt(zoneDic[zoneId][i], "online") < min)
                    {
                        min = JsonUtil.getInt(zoneDic[zoneId][i], "online");
                        selectCell.setValue(zoneDic[zoneId][i]);
                    }
                }
            }
            // Stops at the first default server, which then overrides the online-based pick.
            if (JsonUtil.getInt(zoneDic[zoneId][i], "default") == 1)
            {
                defaultData = zoneDic[zoneId][i];
                break;
            }
        }
        // firstOpen equals the count only when no server is open. For a non-empty zone, the first
        // server is then used.
        if (firstOpen == zoneDic[zoneId].Count && firstOpen != 0) selectCell.setValue(zoneDic[zoneId][0]);
        if (defaultData != null) selectCell.setValue(defaultData);
        string flagKey = "flag";
        string flag = PlayerPrefs.GetString("selectServer");
        for (int i = 0; i < zoneDic[zoneId].Count; i++)
        {
            if (flag == JsonUtil.getString(zoneDic[zoneId][i], flagKey))
            {
                selectCell.setValue(zoneDic[zoneId][i]);
                break;
            }
        }
        // Shows the name plus the state, coloured red by the [ff0000]...[-] color tags.
        lblServerName.text = string.Format("{0}   [ff0000]{1}[-]", JsonUtil.getString(selectCell.data, "name"), selectCell.getState());
        ServerConfig.userID = JsonUtil.getString(data, "user.openId");
        // Replays a start click made before the data arrived.
        if(isStart){
			onStart(null);
		}
        jsonServerList = null;
    }


    /// <summary>
    /// Zone buttons are 52 high, and indexes 0 to 7 need no scrolling. Example: selectZoneIndex 10
    /// shifts by 3*52=156, so the drag panel's y becomes 129 and the clip y becomes -326.
    /// </summary>
    void setClip()
    {
        zoneContainer.dragPanel.transform.localPosition = new Vector3(130, -27 + Math.Max(selectZoneIndex - 7, 0) * 52, 0);
        zoneContainer.content.clipOffset = new Vector2(-130f, -27);
        zoneContainer.content.clipRange = new Vector4(130f, -170 - Math.Max(selectZoneIndex - 7, 0) * 52, zoneContainer.w, zoneContainer.h);
        serverContainer.content.clipOffset = new Vector2(5f, -77f);
        serverContainer.content.clipRange = new Vector4(62f, -80, serverContainer.w, serverContainer.h);
        serverContainer.dragPanel.transform.localPosition = new Vector3(-5, 21, 0);
    }

    int selectZoneIndex = 0;

    private void onStart(GameObject g)
    {
		AudioUtil.playBeginClickBtnSound ("btn_1");
        // Without data, the click is remembered so SetServerListData can replay it.
        if (selectCell.data == null) { isStart = true; return;}
       
        // Throttle: the attempt is ignored if the last accepted one was under 3 seconds ago.
        if (Time.realtimeSinceStartup - lastTime < 3) return;

        if (JsonUtil.getInt(selectCell.data, "status") == -1)
        {
            TipDialog.Show(Lang.getValue("10007"), null, null, Lang.getValue("10008"), "Cancel", 0, 0);
            return;
        }
        // max_online 0 disables the full-server check.
        int maxOnline = JsonUtil.getInt(selectCell.data, "max_online");
        if (JsonUtil.getInt(selectCell.data, "online") >= maxOnline && maxOnline != 0)
        {
            TipDialog.Show(Lang.getValue("10009"), null, null, Lang.getValue("10008"), "Cancel", 0, 0);
            return;
        }
        if (JsonUtil.getInt(selectCell.data, "status") == 0)
        {
            // For status 0, the server's own "text" field is shown.
            TipDialog.Show(JsonUtil.getString(selectCell.data, "text"), null, null, Lang.getValue("10008"), "Cancel", 0, 0);
            return;
        }
       
        // lastTime is updated only once every check has passed, so rejected clicks don't start the
        // throttle.
        lastTime = Time.realtimeSinceStartup;
        isStart = false;
        object data = selectCell.data;

        // A domain is resolved by DNS and its first address is used. On a SocketException or an
        // empty result, the code falls back to server_addr.
        string domain = JsonUtil.getString(data, "domain");
        if (domain != null && domain != "")
        {
            IPAddress[] addr = null;
            try
            {
                addr = Dns.GetHostAddresses(domain);
            }
            catch (System.Net.Sockets.SocketException)
            {
                addr = null;
                
            }
            if (addr == null || addr.Length == 0)
            {
                AssemblyCSharp.RoleUtil.gatewayIP = JsonUtil.getString(data, "server_addr");
            }
            else
            {
                AssemblyCSharp.RoleUtil.gatewayIP = addr[0].ToString();
            }
        }
        else
        {
            AssemblyCSharp.RoleUtil.gatewayIP = JsonUtil.getString(data, "server_addr");
        }
        AssemblyCSharp.RoleUtil.gatewayPort = JsonUtil.getInt(data, "server_port");
        // The names are crossed: ServerConfig.flag takes "sign", and ServerConfig.sign takes
        // "flag". The saved selectServer preference is therefore the "flag" field, which matches
        // the comparisons in SetServerListData.
        ServerConfig.flag = JsonUtil.getString(data, "sign");
        ServerConfig.time = JsonUtil.getString(data, "tick");
        ServerConfig.sign = JsonUtil.getString(data, "flag");
        ServerConfig.serverId = JsonUtil.getInt(data, "sort");
        ServerConfig.serverName = JsonUtil.getString(data, "name");
        PlayerPrefs.SetString("selectServer", ServerConfig.sign.ToString());
        // Connects through ServerProxy on the parent and shows a busy indicator.
        transform.parent.gameObject.GetComponent<ServerProxy>().connect(AssemblyCSharp.RoleUtil.gatewayIP, AssemblyCSharp.RoleUtil.gatewayPort);
        ActivityIndicatorPrefab.Show(gameObject);
    }

    private void onBack(GameObject g)
    {
        // With the login container visible, the screen returns to the login panel. Otherwise the
        // list is hidden and the label is refreshed, because onSelect may have changed selectCell
        // without updating it.
        if (loginContainerObject.activeSelf)
        {
            gameObject.SetActive(false);
            loginPanel.SetActive(true);
			tipLbl.SetActive(true);
        }
        else
        {
			serverListObject.transform.localPosition = new Vector3(2000, 2000, 0);
			loginContainerObject.SetActive(true);
            lblServerName.text = string.Format("{0}   [ff0000]{1}[-]", JsonUtil.getString(selectCell.data, "name"), selectCell.getState());
        }
		AudioUtil.playBeginClickBtnSound ("btn_1");
    }

    private void onAnnounce(GameObject g)
    {
        UICreate.create<AnnouncementPanel>(transform.parent.gameObject, 0, 0, 0);
    }

    /// <summary>
    /// Moves the highlight to the clicked button and parses the zone id from its name. Only a
    /// non-empty zone changes selectCell and saves the selectZone preference. The server
    /// container's scroll position is reset and its cells rebuilt.
    /// </summary>
    private void onSelect(GameObject g)
    {
        int i = 0;
        for (; i < zoneBg.Count; i++)
        {
            if (zoneBg[i].gameObject == g) zoneBg[i].spriteName = "zone_select";
            else zoneBg[i].spriteName = "zone_default";
			zoneBg[i].MakePixelPerfect();
        }
        int id = int.Parse(g.name);
        if (zoneDic[id].Count > 0)
        {
            selectCell.setValue(zoneDic[id][0]);
            PlayerPrefs.SetString("selectZone", g.name);
        }

        serverContainer.content.clipOffset = new Vector2(5f, -77f);
        serverContainer.content.clipRange = new Vector4(62f, -80, serverContainer.w, serverContainer.h);
        serverContainer.dragPanel.transform.localPosition = new Vector3(-5, 21, 0);
        serverContainer.content.GetComponent<BoxCollider>().enabled = false;
		// Scrolling is enabled only when the zone has more than 10 servers, the same limit that
		// decides where serverPanel is parented.
		serverContainer.enabled = zoneDic[id].Count > 10;

		AudioUtil.playBeginClickBtnSound ("btn_1");
        if (serverPanel != null) GameObject.Destroy(serverPanel);
        if (zoneDic[id].Count > 10)
            serverPanel = UICreate.createGameObject(serverContainer.content.gameObject, 0, 0, 0);
        else
            serverPanel = UICreate.createGameObject(serverListObject, 117, 206, 0);
		serverPanel.name = "serverPanel";
        UIGrid serverGrid = serverPanel.AddComponent<UIGrid>();
        serverGrid.maxPerLine = 2;
        serverGrid.cellWidth = lstServer.cellWidth;
        serverGrid.cellHeight = lstServer.cellHeight;
        for (i = 0; i < zoneDic[id].Count; i++)
        {
            ServerLIstCell c = UICreate.create<ServerLIstCell>(serverPanel, 0, 0, 0);
            c.setValue(zoneDic[id][i]);
            if (i % 2 == 0) { c.showBg0 = true;}
        }
        // The content collider, disabled just above, is turned back on half a second later.
        Invoke("setBox", 0.5f);
    }
	private void setBox(){
		serverContainer.content.GetComponent<BoxCollider>().enabled = true;
	}
    /// <summary>
    /// web登录
    /// </summary>
    /// <param name="gatewayIP"></param>
    /// <param name="gatewayPort"></param>
    public void web_login(string gatewayIP, int gatewayPort)
    {
        // Connects straight to the given gateway, bypassing onStart's checks and its ServerConfig
        // updates.
        transform.parent.gameObject.GetComponent<ServerProxy>().connect(gatewayIP, gatewayPort);
    }

	void Update(){
		// Calls the frame timer manager once per frame while this component is enabled.
		FrameTimerManager.frameHandle();
			
	}
}
