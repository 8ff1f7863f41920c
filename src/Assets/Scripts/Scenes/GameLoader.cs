/*
 * The Unity entry script for the game scene. Awake publishes the instance. Start registers the
 * role-naming proxy and commands once per facade, hooks the heartbeat and collect replies,
 * requests pack, skill and activity data, and builds the world and main UI panels. The heartbeat
 * is split between onHeart, which sends the request, and rHeart, which stores server_tick and
 * tells PingTips. preDestroy closes the main connection and tears down the world, and OnDestroy
 * clears Instance only if it still points here.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 游戏场景的入口:取背包物品,建立游戏世界(自己的角色进入场景,加载模型)、主界面右上的图标(TopRightPanel)、左上的任务栏(TaskAndTeamPanel)和右下的技能图标(SkillIconPanel,技能列表);没有名字的新角色先取名(CreateRolePanel);
/// 暂停的资源后台下载继续。离开游戏场景(注销、切换账号)前调用preDestroy
/// </summary>
public class GameLoader : MonoBehaviour
{
    public static GameLoader Instance;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        AppFacade facade = AppFacade.getInstance();
        // The proxy check keeps a second entry into the scene from registering the proxy and
        // commands twice.
        if (facade.RetrieveProxy(CreateRoleProxy.NAME) == null)
        {
            facade.RegisterProxy(new CreateRoleProxy());
            facade.RegisterCommand("sGetPlayerRandomName", typeof(CreateRoleCommand));
            facade.RegisterCommand("sChangeRoleName", typeof(CreateRoleCommand));
        }
        MsgUtil.addEventListener("50100005", rHeart);
        MsgUtil.addEventListener("50200105", PlayerConnect.rCollect);
        facade.SendNotification("sGetPackInfo", 2);
        GlobalVar.gameWorld = new GameObject("GameWorld").AddComponent<GameWorld>();
        GlobalVar.player.initBody();
        new TopRightPanel(MainPanel.topRight);
        new TaskAndTeamPanel(MainPanel.topLeft);
        new SkillIconPanel(MainPanel.bottomRight).setLocation(-110, 110);
        facade.SendNotification("sSkillList");
        facade.SendNotification("sGetActivityListInfo");	// 活动列表:右上的活动图标
        // Reading the property only forces the singleton to be created.
        _ = FunctionNotice.Instance;	// 功能预告:任务栏旁显示下一个要开放的功能
        // A null or empty nickname opens the naming panel over the UI that is already built.
        if (string.IsNullOrEmpty(PlayerData.getInstance().data.nickname))
            CreateRolePanel.getInstance().show();
        UpdateResourceBackground.continueToUpdate(false);
    }

    /// <summary>
    /// 心跳:回复带服务器时间,PingTips 由往返算延迟
    /// </summary>
    public void onHeart()
    {
        ConnectionManager.getConnection(ConnectionManager.MAIN).sendMsg(new BaseCmd(10100005));
    }

    private static void rHeart(object bc)
    {
        Proto.Proto50100005 proto = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto.Proto50100005)) as Proto.Proto50100005;
        GlobalVar.server_tick = proto.server_tick;
        if (PingTips.instance != null)
            PingTips.instance.onHert();
    }

    /// <summary>
    /// 离开游戏场景前:断开游戏服,销毁游戏世界
    /// </summary>
    public void preDestroy()
    {
        ConnectionManager.getManager().getMainConnection().close();
        if (GlobalVar.gameWorld != null)
            GlobalVar.gameWorld.destroy();
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }
}
