using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 游戏场景的入口:取背包物品,建立游戏世界、主界面右上的图标(TopRightPanel)和左上的任务栏(TaskAndTeamPanel);没有名字的新角色先取名(CreateRolePanel);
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
        if (facade.RetrieveProxy(CreateRoleProxy.NAME) == null)
        {
            facade.RegisterProxy(new CreateRoleProxy());
            facade.RegisterCommand("sGetPlayerRandomName", typeof(CreateRoleCommand));
            facade.RegisterCommand("sChangeRoleName", typeof(CreateRoleCommand));
        }
        facade.SendNotification("sGetPackInfo", 2);
        GlobalVar.gameWorld = new GameObject("GameWorld").AddComponent<GameWorld>();
        new TopRightPanel(MainPanel.topRight);
        new TaskAndTeamPanel(MainPanel.topLeft);
        if (string.IsNullOrEmpty(PlayerData.getInstance().data.nickname))
            CreateRolePanel.getInstance().show();
        UpdateResourceBackground.continueToUpdate(false);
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
