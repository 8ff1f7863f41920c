/*
 * Sends the two look-up requests for another player and turns their replies into notifications for
 * OtherPlayerInfoMediator. Both request methods read OtherPlayerData, so set those fields before
 * calling them.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

public class OtherPlayerInforProxy : Proxy
{
    public static string NAME = "otherPlayerInforProxy";

    private IConnection con;

    public OtherPlayerInforProxy() : base(OtherPlayerInforProxy.NAME)
    {
        // Listeners are added once, in the constructor, for the two reply message ids.
        this.con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("50100031", new MsgUtil.funcDelegate(this.rOtherPetInfo));
        MsgUtil.addEventListener("50100156", new MsgUtil.funcDelegate(this.rOtherInfo));
    }

    /// <summary>
    /// Always asks with beast_id 0, with the role and query type taken from OtherPlayerData.
    /// </summary>
    public void sOtherPetInfo(object data)
    {
        Proto10100031 proto = new Proto10100031();
        proto.role_id = OtherPlayerData.currentWantLookRoleID;
        proto.beast_id = 0L;
        proto.query_type = OtherPlayerData.lookType;
        this.con.sendMsg<Proto10100031>(proto);
    }

    private void rOtherPetInfo(object bc)
    {
        // A non-zero error code drops the reply without a notification, so the window keeps its
        // earlier contents.
        if ((bc as ByteCode).getErrorCode() == 0)
        {
            Proto50100031 proto = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto50100031)) as Proto50100031;
            AppFacade.getInstance().SendNotification("rOtherPetMountInfo", proto);
        }
    }

    public void sOtherInfo()
    {
        Proto10100156 proto = new Proto10100156();
        proto.role_id = OtherPlayerData.currentWantLookRoleID;
        proto.op_type = OtherPlayerData.op_Type;
        this.con.sendMsg<Proto10100156>(proto);
    }

    private void rOtherInfo(object bc)
    {
        if ((bc as ByteCode).getErrorCode() == 0)
        {
            // The notification name must match the mediator's interest list, or the reply never
            // reaches the window.
            Proto50100156 proto = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto50100156)) as Proto50100156;
            AppFacade.getInstance().SendNotification("rGetOtherInfo", proto);
        }
    }
}
