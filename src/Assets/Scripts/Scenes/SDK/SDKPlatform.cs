/*
 * Holds the SDK platform, packaging flag and channel ID in SceneData fields and configures them
 * from a bundled text file. Init must run before the other members: it reads "loading/sdkConfig",
 * a space-separated text such as "false uc abc 12" (package-all flag, platform name, optional
 * channel, optional market number). analytical then uses CUR_PLATFORM to build the session-check
 * URL in ServerConfig.serverURL from the SDK login info. GetPackageName derives a package label
 * from the same platform, market and channel state.
 */
using System;
using System.IO;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Config names are matched to these values ignoring case. The int stored in SceneData is the
/// member's position, so inserting or reordering members changes which platform a stored number
/// means.
/// </summary>
public enum SDKPlatformType
{
	nosdk,
	yijie,
	lenovo,
	candy,
	duoku,
	kaopu,
	feng7,
	pp,
	xm,
	m9188,
	baidu,
	mm,
	muzhi,
	oppo,
	uc,
	youai,
	vivo,
	az,
  ifengniao,
  manyou,
  tencent,
  qihoo360,
  Miui,
  syg,
  huawei,
  mi,
  qihoo,
  YSDK,
  easou,
  easouyyb,
  haodong,
  hyhyu,
  xxwluo,
  w6kw,
  jh6kw,
  huowu,
  dkmeng,
  hshyu,
  zhangyu,
  haima,
  huiyu,
  mengyu,
  aowan,
  miaole,
  fengei,
  qiyue,
  jiujiuyou,
  leisu,
  xinxing,
  xunfa,
  yeshen,
  ssxxfeng,
  pengyouwan,
  dongfang,
  leku,
  Vivo,
  WeiUU,
  PC,
  EDITOR_WIN,
  NONE,
};

public class SDKPlatform
{
   
    public static SDKPlatformType CUR_PLATFORM 
    {
        get
        {
            return (SDKPlatformType)SceneData.CUR_PLATFORM;
        }    
        set
        {
            SceneData.CUR_PLATFORM = (int)value;
        }
    }
    
    public static bool IsPackageAll 
    {
        get
        {
            return SceneData.isPackageAll;
        }
        set
        {
            SceneData.isPackageAll = value;
        }
    }
    static bool isInit = false;
    /// <summary>
    /// A second call returns at once. ServerConfig.initLocalTest runs before the flag is set, and
    /// SDKInterface is created right after it.
    /// </summary>
    public static void Init()
    {
        if (isInit) return;
        ServerConfig.initLocalTest();
        isInit = true;
        SDKInterface.Create();

        TextAsset sdk = Resources.Load<TextAsset>("loading/sdkConfig");
        if (sdk == null || sdk.text == null)
        {
            SDKInterface.Print("未读取到sdkConfig配置文件");
        }
        else 
        {
            SDKInterface.Print("config: " + sdk.text);
            // With "false uc abc 12": IsPackageAll is false, CUR_PLATFORM is uc, channel is "abc"
            // and market is 12. The text needs at least two tokens, and the first must be "true"
            // or "false", or parsing throws.
            string[] config = sdk.text.Split(' ');
            
            IsPackageAll = bool.Parse(config[0]);
            // For "nosdk" in any case, CUR_PLATFORM keeps its current value and the channel and
            // market tokens are not read.
            if (!config[1].ToLower().Equals("nosdk")) 
            {
                CUR_PLATFORM = (SDKPlatformType)Enum.Parse(typeof(SDKPlatformType), config[1], true);
                if (config.Length > 2)
                {
                    ServerConfig.channel = config[2];
                    if (config.Length > 3)
                        ServerConfig.market = int.Parse(config[3]);
                }
            }
            
            // For yijie and youai, the channel ID is requested from the SDK. For every other
            // platform, it is the market number as text.
            if (CUR_PLATFORM != SDKPlatformType.yijie && CUR_PLATFORM != SDKPlatformType.youai)
                ChannelID = ServerConfig.market + "";
            else SDKInterface.GetChannelID();
        }        
    }

    /// <summary>
    /// Returns false only for uc with an empty session, and in that case it shows an alert and
    /// leaves serverURL unchanged. The query suffix starts as a null string; appending to it
    /// behaves like appending to an empty string.
    /// </summary>
    public static bool analytical(string info)  
    {
        string playform = null;
        string packageChannel = null;

        if (!string.IsNullOrEmpty(ServerConfig.IMEI))
            packageChannel += "&imei=" + ServerConfig.IMEI;

        // With IMEI "123" and market 5, the suffix is "&imei=123&package=5&v=" followed by the
        // version.
        packageChannel += "&package=" + ServerConfig.market + "&v=" + AssemblyCSharp.Version.SHOW_VERSION;
        switch (CUR_PLATFORM)
        {
            case SDKPlatformType.nosdk:
			playform = "r=xmb&sid=" + ServerConfig.userID;
                break;
        case SDKPlatformType.yijie:
            packageChannel = "&v=" + AssemblyCSharp.Version.SHOW_VERSION;
            // The SDK info is appended directly after "r=1sdk", so it must supply its own '&'
            // separators.
            playform = "r=1sdk" + info;
            break;
        case SDKPlatformType.uc:

            SDKInterface.Print("sid: " + info + "," + ServerConfig.sId);
                if (string.IsNullOrEmpty(info))
                {
                    OperateAlert.getInstance().show("登录异常,请重新登录");
                    return false;
                }

            ServerConfig.sId = info;
            playform = "r=ucand&sid=" + ServerConfig.sId;
			break;
        default:
            // For unlisted platforms, the SDK info is used as the whole query prefix.
            playform = info;
			break;
		}

		ServerConfig.serverURL = "http://" + ServerConfig.center_server + "/jalsalor/api/check_session.php?" + playform + packageChannel;
		SDKInterface.Print("Login--" + ServerConfig.serverURL);
        Debug.Log("Login--" + ServerConfig.serverURL);

        return true;
    }

    /// <summary>
    /// For uc with market 12 this gives "uc_12", and with market 0 just "uc". For yijie and youai
    /// it is ChannelID, which may not be set yet if the SDK has not answered.
    /// </summary>
    public static string GetPackageName()
    {

        string name;
        if (CUR_PLATFORM != SDKPlatformType.yijie && CUR_PLATFORM != SDKPlatformType.youai)
        {
            name = CUR_PLATFORM == SDKPlatformType.nosdk ? "nosdk" : CUR_PLATFORM.ToString();
            if (ServerConfig.market != 0)
                name += "_" + ServerConfig.market;
        }
        else {
            name = ChannelID;
        }            

        return name;
    }
   
    public static string ChannelID
    {
        get
        {
            return SceneData._channelID;
        }
       
        set
        {
            SceneData._channelID = value;
        }
    }

}
