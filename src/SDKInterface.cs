using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using MiniJSON;

public class SDKInterface : MonoBehaviour
{
    private int count = 0;

    public string message = "";

    public static bool IsCreateRole = false;
    public static bool IsYYBLogin = false;
    public static bool IsNeedShowCenter = false;
    public static bool IsNeedLoginOut = false;
    public static bool IsNeedSwitchUser = false;
    public static bool IsDontNeedEffect = true;//表情特效

    public static string sdkConfigVersion;//IOS充值配置版本号
    public static string CreateRoleTime; 
    public static string openId = "";

    private const int EXCHANGE_RATE = 10;
    private static SDKInterface instance;
    private static string yybUrl;
    private static string serverLogPath;
    private static List<int> appStorePayRate = new List<int>{ 100001 };

    private static string sdkConfig = null;
    private int money;

    public static bool IsAppStoreRate
    {
        get
        {
            if (appStorePayRate.Contains(ServerConfig.market))
                return true;
            return false;
        }
    }

    public static string SdkConfig
    {
        get { return sdkConfig; }
        set { sdkConfig = value; }
    }

    public static SDKInterface Instance
    {
        get
        {
            return instance;
        }
    }

    public static void Create()
    {
        if (instance == null)
        {
            var go = new GameObject("SDKInterface");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<SDKInterface>();
            Init();
			TextAsset sdkConfigFile = Resources.Load<TextAsset>("loading/sdkConfig");
			if(sdkConfigFile != null && !string.IsNullOrEmpty(sdkConfigFile.text))
				SdkConfig = sdkConfigFile.text;
			if(string.IsNullOrEmpty(SdkConfig))
            {
				Print("未读取到sdkConfig配置文件");
                IsDontNeedEffect = false;
            }
			else{
				string[] sdkConfig = sdkConfigFile.text.Split(new char[]{ ' ' });
                if (sdkConfig.Length > 4)
                {
					sdkConfigVersion = sdkConfig[4];
                }

                if (sdkConfig.Length > 5)
                {
                    IsDontNeedEffect = bool.Parse(sdkConfig[5]);
                }
                Print("IsDontNeedEffect=" + IsDontNeedEffect);
            }
		}
    }

    public void Pay(int goldNum, int waresid = 0)
    {
        money = goldNum / EXCHANGE_RATE;
        RoleData roleData = RolePlayer.getInstance().roleData;
        string ext = ServerConfig.sign + "|" + ServerConfig.market;
        string notifyURL = "http://" + ServerConfig.center_server + "/hhsy/api/pay_callback.php?r=";
        string productName = LanUtil.getValue("100211");
        string factionName = roleData.factionVo.name;
        if (factionName == null || factionName.Length == 0)
            factionName = LanUtil.getValue("105310");
        string serverName = ServerConfig.serverName;
        if (serverName.Split(' ').Length > 1)
        {
            serverName = ServerConfig.serverName.Split(' ')[0] + "-" + ServerConfig.serverName.Split(' ')[1];
        }

        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.yijie:
                notifyURL += "1sdk";
                Pay(string.Format("{0} {1} {2} {3} {4}", money, productName, ServerConfig.sign, notifyURL, ServerConfig.market));
                break;
            case SDKPlatformType.uc:
                Pay(money + " " + roleData.roleId + " " + roleData.nickname + " " + roleData.lvl + " " + ext);
                break;
            case SDKPlatformType.baidu:
                Pay(productName + " " + money + " " + ext);
                break;
            case SDKPlatformType.syg:
                Pay(money + " " + ext);
                break;
            case SDKPlatformType.huawei:
                Pay(money + " " + productName +" 可购买游戏中道具 "+roleData.roleId+"|" +ext);
                break;
            case SDKPlatformType.mi:
                Pay(money + " " + roleData.moneyData.gold + " " + roleData.vipType + " " + roleData.lvl + " " + factionName + " " + roleData.nickname + " " + roleData.roleId + " " + ServerConfig.serverId + " " + ext);
                break;
            case SDKPlatformType.qihoo:
                Pay(money + " " + EXCHANGE_RATE + " " + productName + " 207000010 " + roleData.nickname + " " + roleData.roleId + " " + ext);
                break;
            case SDKPlatformType.YSDK:
                Pay(goldNum + " " + ext+"|"+System.DateTime.Now.Ticks);
                writeServerSignToLog();
                break;
            case SDKPlatformType.easou:
                Pay(money + " " + roleData.roleId + " " + ext + "|" + ServerConfig.userID + "|" + System.DateTime.Now.Ticks);
                break;
            case SDKPlatformType.easouyyb:
                string sdkStatus = null;
                sdkStatus = goldNum+" "+ServerConfig.sign + "_" + ServerConfig.market + "_" + ServerConfig.userID + "_" + System.DateTime.Now.Ticks+" "+money;
                GetPayType("http://" + ServerConfig.center_server + "/DataAnalysis/parameter/sdkStatus", sdkStatus);
                break;
            case SDKPlatformType.haodong:
                Pay(money + " " + serverName + " " + roleData.nickname + " " + ext + "|" + ServerConfig.IMEI + " " + ServerConfig.userID);
                break;
            case SDKPlatformType.hyhyu:
                Pay(money + " " + ext + "|" + ServerConfig.IMEI + " 207000010");
                break;
            case SDKPlatformType.xxwluo:
                Pay("207000010 " + money + " " + ext);
                break;
            case SDKPlatformType.w6kw:
                Pay("207000010 " + money + " " + ext);
                break;
            case SDKPlatformType.jh6kw:
                string getOrderUrl = "http://" + ServerConfig.center_server + "/hhsy/api/pay_callback.php?r=6kw&getOrderId=1&extension={0}&money={1}&nums=1&total={2}&uid={3}&productID=207000010&productName=元宝&roleID={4}&roleName={5}&serverID={6}&serverName={7}";
                getOrderUrl = string.Format(getOrderUrl, ext, money, money, ServerConfig.userID.Split('_')[1], roleData.roleId, roleData.nickname, ServerConfig.serverId, serverName);
                GetOrderId("207000010 " + money + " " + ext, getOrderUrl);
                break;
            case SDKPlatformType.huowu:
                Pay(ext + " " + waresid + " " + money * 100 + " " + productName + " " + roleData.roleId + " " + roleData.vipType + " " + roleData.serverId);
                break;
            case SDKPlatformType.dkmeng:
                Pay(ext + " " + waresid + " " + money + " " + productName + " " + roleData.roleId + " " + roleData.vipType + " " + roleData.serverId + " " + serverName);
                break;
            case SDKPlatformType.hshyu:
                 notifyURL += string.Format("hshyu&getOrderId=1&userID={0}&money={1}&productID={2}&productName={3}&productDesc=游戏元宝&roleID={4}&roleName={5}&serverID={6}&serverName={7}&extension={8}",ServerConfig.userID.Split('_')[1], money, waresid, productName, roleData.roleId,roleData.nickname,ServerConfig.serverId,serverName,ext);
                 GetOrderId(ext + " " + waresid + " " + money + " " + productName + " " + roleData.roleId + " " + roleData.vipType + " " + roleData.serverId + " " + serverName, notifyURL);
                break;
            case SDKPlatformType.zhangyu:
                Pay(ext + " " + waresid + " " + money * 100 + " " + productName + " " + roleData.roleId + " " + roleData.vipType + " " + roleData.serverId + " " + serverName);
                break;
            case SDKPlatformType.haima:
                UnityEngine.Debug.Log("进入case");
                Pay(money + " " + goldNum + " 207000010 " + ext + " " + ServerConfig.userID.Split('_')[1]);
                break;
            case SDKPlatformType.huiyu:
                Pay(money + " " + productName + " " + ext);
                break;
            case SDKPlatformType.mengyu:
                Pay(money + " " + productName + " " + ext + " 207000010 " + goldNum);
                break;
            case SDKPlatformType.aowan:
                UnityEngine.Debug.Log("pingtai=" + SDKPlatformType.aowan);
                string productid = "rmb1207000010_" + System.Convert.ToString(waresid);
                Pay(money + " " + goldNum + " " + productName + " " + ext + " " + productid);
                break;
            case SDKPlatformType.miaole:
                Pay(money + " " + goldNum + " " + productName + " " + ext);
                break;
            case SDKPlatformType.fengei:
                Pay(money + " " + goldNum + " " + productName + " " + ext);
                break;
            case SDKPlatformType.qiyue:
                Pay(money + " " + goldNum + " " + productName + " " + ext);
                break;
            case SDKPlatformType.jiujiuyou:
                Pay(money + " " + productName + " " + ext + " 207000010 " + goldNum);
                break;
            case SDKPlatformType.leisu:
            case SDKPlatformType.xinxing:
                Pay(money + " " + productName + " " + ext + " 207000010 " + goldNum);
                break;
            case SDKPlatformType.xunfa:
                Pay(money + " " + goldNum + " " + productName + " " + ext);
                break;
            case SDKPlatformType.yeshen:
                Pay(money + " " + goldNum + " " + productName + " " + ext);
                break;
            case SDKPlatformType.ssxxfeng:
                Pay(money + " " + productName + " " + ext + " 207000010 " + goldNum);
                break;
            case SDKPlatformType.pengyouwan:
                Pay(money + " " + waresid + " " + productName + " " + ext + "|" + System.DateTime.Now.Ticks);
                break;
            case SDKPlatformType.dongfang:
                notifyURL += "dongfang";
                Pay(string.Format("{0} {1} {2} {3}", money, productName, ServerConfig.sign, notifyURL));
                break;
            case SDKPlatformType.leku:
                Pay(money + " " + productName + " " + ext + "|" + System.DateTime.Now.Ticks + " 207000010 " + goldNum);
                break;
        }
    }

    private void GetPayType(string url, string info)
    {
        LoadManager.getInstance().LoadJson(url, GetPayTypeComplete, info, GetPaytypeError, null, 2);
    }
    private void GetPayTypeComplete(LoadParam param)
    {
        Dictionary<string, object> json = Json.Deserialize(param.text) as Dictionary<string, object>;
        string sdkStatus = JsonUtil.getString(json, "status");
        Pay(sdkStatus + " " + param.customParam);
    }
    private void GetPaytypeError(LoadRequest request)
    {

    }

    static void Init()
    {
        CallSDKInterface("Init");
    }
	
	public static void Login(string platform=null)
	{
		CallSDKInterface("Login", platform);
	}
	
	public static void LoginOut()
	{
		CallSDKInterface("LoginOut");
	}
	
	public static void ShowCenter()
	{
		CallSDKInterface("ShowCenter");
	}

    public static void SwitchUser()
    {
        CallSDKInterface("SwitchUser");
    }
	
	public static void Exit()
	{
        if(ExitTipsPopup.instance==null && LoginGiftDataCenter.HasNextDayGifts() && Application.loadedLevelName=="test"){
			ExitTipsPopup.getInstance().show();
		}else{
			CallSDKInterface("Exit");
		}
	}

    public static void ShieldPush(bool isShield)
    {
        CallSDKInterface("ShieldPush", isShield.ToString());
    }

    static void Pay(string param)
    {
        CallSDKInterface("Pay", param);
    }

    public static void PopupDialog(string title, string content)
    {
        CallSDKInterface("PopupDialog", title + " " + content);
    }

    public static void copyToClipboard(string text)
    {
        CallSDKInterface("setClipboard", text);
    }

    static void CallSDKInterface(string methodName, object param = null)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {

                if(param == null)
                    activity.Call(methodName);
                else
                    activity.Call(methodName, param);
            }
        }
    }

    private void GetOrderId( string str,string url)
    {            
        RoleData roleData = RolePlayer.getInstance().roleData;
        url += string.Format("&roleID={0}&roleName={1}&serverID={2}&serverName={3}", roleData.roleId, DataUtils.UrlEncode(roleData.nickname), ServerConfig.serverId, DataUtils.UrlEncode(ServerConfig.serverName));
        LoadManager.getInstance().LoadJson(url, loadServerComplete,str, loadServerError,null, 2);
    }

    private void loadServerComplete(LoadParam param)
    {
        string orderData = "";
        string orderID = "";
        Dictionary<string, object> json = Json.Deserialize(param.text) as Dictionary<string, object>;
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.Vivo:
                Print(param.text);
                string orderNumber = JsonUtil.getString(json, "orderNumber");
                string accessKey = JsonUtil.getString(json, "accessKey");
                string customParam = param.customParam as string;
                orderData = orderNumber + " " + accessKey + " " + customParam;
                break;
            case SDKPlatformType.WeiUU:
                string state  = JsonUtil.getString(json, "state");//返回信息是否正确
                Print("state=" +state);
                if (state =="1")
                {
                    orderID = JsonUtil.getString(json, "data.orderID");
                    orderData = param.customParam.ToString() + " " + orderID;
                }
                else
                {
                    return;
                }
                break;
            case SDKPlatformType.jh6kw:
                orderID = JsonUtil.getString(json, "orderID");
                string customParam2 = param.customParam as string;
                orderData = customParam2 + " " + orderID;
                break;
            case SDKPlatformType.hshyu:
                orderID = JsonUtil.getString(json, "orderID");
                string extension = JsonUtil.getString(json, "extension");
                orderData = (param.customParam as string) + " " + orderID + " " + extension;
                break;
            case SDKPlatformType.haima:
                orderID = JsonUtil.getString(json, "orderId");
                orderData = (param.customParam as string) + " " + orderID;
                Debug.Log("订单号=" + orderData);
                break;
            case SDKPlatformType.zhangyu:
                break;
        }
        Print(orderData);
        CallSDKInterface("Pay", orderData);
    }
    private void loadServerError(LoadRequest error)
    {
        Print("请求订单错误--"+error.requestURl);
    }

    #if UNITY_ANDROID && !UNITY_EDITOR
    void FixedUpdate()
    {
        if (count > 0)
        {
            if (++count > 10)
                count = 0;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) || (Input.GetKeyDown(KeyCode.Home) && count == 0))
        {
            count++;
            Exit();
        }
    }
    #endif // UNITY_ANDROID

    public void OnMessage(string msg)
    {
        if (string.IsNullOrEmpty(msg))
            return;
        SDKMessageHandle.HandleMessage(msg);
        Print(msg);
    }

    public static void Print(string msg)
    {
    }

    public static void ServerLogin()
    {
        int serverId = ServerConfig.serverId;
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.syg:
                break;
        }
    }

    public static void CreateRole(string roleInfo)
    {
        CallSDKInterface("CreateRole", roleInfo);
        IsCreateRole = false;
    }

    public static void UpdatePlayerInfo()
    {
        RoleData roleData = PlayerData.getInstance().data;
       
        string info = null;
        string roleName = roleData.nickname;
        string factionName = roleData.factionVo.name;
        if (roleName.Equals(LanUtil.getValue("19"))) roleName = LanUtil.getValue("105310");
        if (factionName == null || factionName.Length == 0)
            factionName = LanUtil.getValue("105310");
        string serverName = ServerConfig.serverName;
        if (serverName.Split(' ').Length > 1){
            serverName = ServerConfig.serverName.Split(' ')[0] + "-" + ServerConfig.serverName.Split(' ')[1];
        }
        int level = roleData.sceneId == 60100 ? 1 : roleData.lvl;
        int vipType = roleData.vipType > 0 ? roleData.vipType % 100 + 1 : 0;
        info = string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8} {9}",
            roleData.roleId, roleName, level, ServerConfig.serverId, serverName, roleData.moneyData.gold, vipType, factionName, CreateRoleTime, ServerConfig.center_server);

        Print("创角时间=" + CreateRoleTime);
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.leisu:
                info = info + " " + roleData.gender + " " + roleData.career;
                break;
        }
        if (info == null)
            return;
        Print("更新玩家信息-" + info);
            if (IsCreateRole)
                CreateRole(info);
            CallSDKInterface("UpdatePlayerInfo", info);
        }

    public static void UpdateLevel(int level)
    {
        CallSDKInterface("UpdateLevel", level);
    }

    public void SendMsgToPhp(string msg)
    {
        yybUrl = msg+"&serverFlag="+serverSign+"&market="+ServerConfig.market;
        LoadManager.getInstance().LoadJson(yybUrl, SendComplete, null, null, null, 2);
    }

    void SendComplete(LoadParam param)
    {
        Print(param.text);
        RemoveServerLog();
    }

    public static void GetChannelID()
    {
        CallSDKInterface("GetChannelID");
    }

    public void OnMove(string direction)
    {
        if (MoveUtil.canMove())
        {
            string[] pos = direction.Split(' ');
            Joystick.position.x = float.Parse(pos[0]);
            Joystick.position.y = float.Parse(pos[1]);
        }
    }

    public void OnPress(string attackType)
    {
        Print("新游按键事件:" + attackType);
        int type = int.Parse(attackType);
        if (type < 5)
        {
            if (type == 0 && NpcTalkPopup.instance != null)
            {
                NpcTalkPopup.instance.Click(null);
                return;
            }
        }
        else
        {
            switch (type)
            {
                case 5:
                    if (MainPanel.isShowIconState)
                    {
                        if (ExpPanel.isShow)
                        {
                            AppFacade.getInstance().SendNotification("hideExpPanel");
                            AppFacade.getInstance().SendNotification("hideOrShowBottom", true);
                        }
                        else
                        {
                            AppFacade.getInstance().SendNotification("showExpPanel", EXCHANGE_RATE);
                            AppFacade.getInstance().SendNotification("hideOrShowBottom", false);
                        }
                    }
                    break;
                case 6://体验怪物变身
                    AppFacade.getInstance().SendNotification("change_monster");
                    break;
                case 7:
                    break;
                case 8:
                    if (TaskCell.Instance != null)
                        TaskCell.Instance.onClick(null);
                    break;
            }
        }
    }

    public static void writeServerSignToLog()
    {
        serverLogPath = Application.persistentDataPath + "/server.data";
        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(serverLogPath, false, System.Text.Encoding.UTF8))
        {
            sw.WriteLine(ServerConfig.sign);
        }
    }

    string serverSign {
        get{
            serverLogPath = Application.persistentDataPath + "/server.data";
            if (System.IO.File.Exists(serverLogPath))
            {
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(serverLogPath))
                    {
                        string sign = sr.ReadLine();
                        if (string.IsNullOrEmpty(sign))
                        {
                            return ServerConfig.sign;
                        }
                        return sign;
                    }
                }
                catch (System.Exception)
                {
                    return ServerConfig.sign;
                }
            }
            return ServerConfig.sign;
        }
    }

    public static void RemoveServerLog()
    {
        serverLogPath = Application.persistentDataPath + "/server.data";
        if (System.IO.File.Exists(serverLogPath))
        {
            System.IO.File.Delete(serverLogPath);
        }
    }

    internal static void TurnToAppStore()
    {
    }

    public void CheckYYBLogin(string check)
    {
        IsYYBLogin = true;
    }

    public void CheckLoginOut(string check)
    {
        IsNeedLoginOut = true;
    }

    public void CheckShowCenter(string check)
    {
        IsNeedShowCenter = true;
		if (check != "true")
			SettingVO.UserCenterTxtStr = check;
		else
			SettingVO.UserCenterTxtStr = LanUtil.getValue(107149);
    }

    public void CheckSwitchUser(string check)
    {
        IsNeedSwitchUser = true;
    }
}
