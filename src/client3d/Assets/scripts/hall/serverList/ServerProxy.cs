/*
 * Drives login from the platform callback to the game scene. paltformLoginBack shows the server
 * list, connect opens the main connection and sends the login, rLogin stores the returned role in
 * PlayerData and asks to enter, and rEnterGame loads the game scene. A failed connect or any
 * nonzero error code goes to fail, which hides the busy indicator and shows an alert.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// 登录场景"Panel"上的登录流程:SDK登录成功后打开选服;选服后连接游戏服登录(10100001),
/// 记下角色信息后进入游戏(10100004),成功则加载游戏场景
/// </summary>
public class ServerProxy : MonoBehaviour
{
    public const string GAME_SCENE = "test";

    /// <summary>
    /// SDK登录成功:隐藏登录面板,打开选服面板加载服务器列表
    /// </summary>
    public void paltformLoginBack()
    {
        // Searches inactive children too, and takes the first ServerList found.
        ServerList serverList = GetComponentsInChildren<ServerList>(true)[0];
        serverList.GetComponent<GameServerDll>().loginPanel.SetActive(false);
        if (serverList.gameObject.activeSelf)
        {
            serverList.loadServerList();
        }
        else
        {
            // An inactive panel is not asked to load directly; the flag is set before the panel is
            // activated.
            ServerList.isNeedLoadServerList = true;
            serverList.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 连接选中的游戏服并登录
    /// </summary>
    public void connect(string ip, int port)
    {
        // Listeners are added before sending so the replies are caught; repeated connect calls do
        // not stack duplicates, because addEventListener skips a callback it already has.
        MsgUtil.addEventListener("50100001", rLogin);
        MsgUtil.addEventListener("50100004", rEnterGame);
        IConnection con = ConnectionManager.getConnection(ConnectionManager.MAIN);
        if (!con.connect(ip, port))
        {
            fail();
            return;
        }
        Proto10100001 proto = new Proto10100001();
        proto.user_id = ServerConfig.userID;
        proto.server_id = ServerConfig.serverId;
        proto.sign = ServerConfig.sign;
        proto.flag = ServerConfig.flag;
        proto.time = ServerConfig.time;
        con.sendMsg(proto);
    }

    //登录返回:记下角色信息,请求进入游戏
    private static void rLogin(object bc)
    {
        ByteCode code = bc as ByteCode;
        if (code.getErrorCode() != 0)
        {
            fail();
            return;
        }
        Proto50100001 proto = MsgUtil.unSerialize(code.getBody(), typeof(Proto50100001)) as Proto50100001;
        RoleData data = PlayerData.getInstance().data;
        data.roleId = proto.role_id;
        data.nickname = proto.nickname ?? "";
        data.gender = proto.gender;
        data.career = proto.career;
        data.category = "roles";
        data.lvl = proto.lvl;
        data.sceneId = proto.scene_id;
        data.exp = proto.exp;
        data.hp = proto.hp;
        data.maxHp = proto.max_hp;
        data.vipType = proto.vip_type;
        data.fighting = proto.fighting;
        // Entry is requested only after the role data is stored, so the game scene finds it filled
        // in.
        ConnectionManager.getConnection(ConnectionManager.MAIN).sendMsg(new BaseCmd(10100004));
    }

    //进入游戏返回:加载游戏场景(GameLoader在那里建立主界面)
    private static void rEnterGame(object bc)
    {
        if ((bc as ByteCode).getErrorCode() != 0)
        {
            fail();
            return;
        }
        ActivityIndicatorPrefab.Hide();
        Application.LoadLevel(GAME_SCENE);
    }

    private static void fail()
    {
        ActivityIndicatorPrefab.Hide();
        OperateAlert.getInstance().show(Lang.getValue("10015"));
    }
}
