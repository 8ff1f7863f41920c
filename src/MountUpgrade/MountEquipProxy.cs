/*
 * Sends mount equipment requests over the default connection and turns the server's replies into
 * application notifications. The constructor subscribes one handler per reply message id. Each
 * handler returns early on a nonzero error code; otherwise it decodes the body and either updates
 * MountEquipUtil or broadcasts a notification for the mediator and other modules. The s-prefixed
 * methods build the matching request protos from a notification body.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

public class MountEquipProxy : Proxy
{
    public new static string NAME = "MountEquipProxy";
    private IConnection con;

    public MountEquipProxy()
        : base(NAME)
    {
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("51400411", new MsgUtil.funcDelegate(rEquipCompound));
        MsgUtil.addEventListener("51400412", new MsgUtil.funcDelegate(rPutOnEquip));
        MsgUtil.addEventListener("51400413", new MsgUtil.funcDelegate(rGetOffEquip));
        MsgUtil.addEventListener("51400414", new MsgUtil.funcDelegate(rMountEquipPanelInfo));
        MsgUtil.addEventListener("51400101", new MsgUtil.funcDelegate(rMountEquip));
    }

    // 身上穿着的坐骑装备(服务器随背包一起发来)
    private void rMountEquip(object bc)
    {
        // The decoded list is merged into MountEquipUtil.mountEquipDic by slot index; it
        // overwrites the listed slots and leaves the others as they are.
        if (((ByteCode)bc).getErrorCode() != 0) return;
        MountEquipUtil.setMountEquip(MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51400101)) as Proto51400101);
    }

    private void rEquipCompound(object bc)
    {
        if (((ByteCode)bc).getErrorCode() != 0) return;
        Proto51400411 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(),
            typeof(Proto51400411)) as Proto51400411;

        AppFacade.getInstance().SendNotification("rEquipCompound", proto.result_id);
    }

    private void rPutOnEquip(object bc)
    {
        if (((ByteCode)bc).getErrorCode() != 0) return;

        // After a successful equip, asks for fresh panel data, then sends two menuOpen
        // notifications for the MountEquip and MECompound modules.
        AppFacade.getInstance().SendNotification("sMountEquipPanelInfo");

        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MountEquip", 1, 1));
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MECompound", 1, 2));
    }

    private void rGetOffEquip(object bc)
    {
        if (((ByteCode)bc).getErrorCode() != 0) return;

        AppFacade.getInstance().SendNotification("sMountEquipPanelInfo");
    }

    private void rMountEquipPanelInfo(object bc)
    {
        if (((ByteCode)bc).getErrorCode() != 0) return;
        Proto51400414 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(),
            typeof(Proto51400414)) as Proto51400414;

        AppFacade.getInstance().SendNotification("rMountEquipPanelInfo", proto);
    }

    /// <summary>
    /// 获取坐骑装备界面数据
    /// </summary>
    internal void sMountEquipPanelInfo()
    {
        BaseCmd data = new BaseCmd(11400414);
        con.sendMsg(data);
    }

    internal void sPutOnEquip(object body)
    {
        Proto11400412 data = new Proto11400412();
        // Unboxing needs the body to be a boxed int; any other type or null throws.
        data.item_index = (int)body;
        con.sendMsg(data);
    }

    internal void sGetOffEquip(object body)
    {
        Proto11400413 data = new Proto11400413();
        data.part = (int)body;
        con.sendMsg(data);
    }

    internal void sEquipCompound(object body)
    {
        Proto11400411 data = new Proto11400411();
        // The as-cast leaves pck_index null if the body is not a List<int>.
        data.pck_index = body as List<int>;
        con.sendMsg(data);
    }
}
