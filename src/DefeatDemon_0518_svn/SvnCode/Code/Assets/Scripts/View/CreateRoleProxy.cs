/*
 * Handles naming during role creation on the default connection. The random-name request carries
 * the player's gender, and its reply writes the name into CreateRolePanel. The rename request
 * carries the chosen name; its reply either sets SDKInterface.IsCreateRole and closes that panel,
 * or shows an alert.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 创建角色取名:随机名字(10100002),确定名字(10100003,错误码非0为名字不可用)
/// </summary>
public class CreateRoleProxy : Proxy
{
    public static string NAME = "createRoleProxy";

    private IConnection con;

    public CreateRoleProxy() : base(CreateRoleProxy.NAME)
    {
        this.con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("50100002", new MsgUtil.funcDelegate(this.rGetPlayerRandomName));
        MsgUtil.addEventListener("50100003", new MsgUtil.funcDelegate(this.rChangeRoleName));
    }

    public void sGetPlayerRandomName()
    {
        Proto10100002 proto = new Proto10100002();
        // The server picks the random name for this gender, so the gender must be set in
        // PlayerData before the request.
        proto.gender = PlayerData.getInstance().data.gender;
        this.con.sendMsg<Proto10100002>(proto);
    }

    private void rGetPlayerRandomName(object bc)
    {
        // A failed random-name reply is ignored, and the panel keeps its current name.
        if ((bc as ByteCode).getErrorCode() == 0)
        {
            Proto50100002 proto = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto50100002)) as Proto50100002;
            CreateRolePanel.getInstance().SetRoleName(proto.name);
        }
    }

    public void sChangeRoleName(string name)
    {
        Proto10100003 proto = new Proto10100003();
        proto.name = name;
        this.con.sendMsg<Proto10100003>(proto);
    }

    //名字被接受:关闭取名面板(面板记下新名字);否则提示名字不可用
    private void rChangeRoleName(object bc)
    {
        if ((bc as ByteCode).getErrorCode() == 0)
        {
            SDKInterface.IsCreateRole = true;
            CreateRolePanel.getInstance().destroy();
        }
        else
        {
            OperateAlert.getInstance().show(LanUtil.getValue(100686));
        }
    }
}
