/*
 * PureMVC proxy that sends the upgrade request on the "default" connection. When the reply's error
 * code is 0, it forwards aim_item_id as an "r_ToOrange" notification; other error codes send
 * nothing.
 */
using System;
using System.Collections;
using AssemblyCSharp;
using Proto;

public class ToOrangeProxy : PureMVC.Patterns.Proxy
{
    public static String NAME = "ToOrangeProxy";
    private IConnection con;
    public ToOrangeProxy()
        : base(NAME)
    {
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("51400622", new MsgUtil.funcDelegate(rToOrange));
    }

    internal void sToOrange(object body)
    {
        Proto11400622 p = new Proto11400622();
        System.Collections.Hashtable data = body as System.Collections.Hashtable;
        // Keys and value types match the Hashtable built by ToOrangeWindow.SendOneMsg, where the
        // id arrives as a string.
        p.item_id = int.Parse(data["id"] as string);
        p.pkg_type = (int)data["packType"];
        p.pkg_index = (int)data["index"];
        p.is_force_buy = (int)data["autoBuy"];
        con.sendMsg<Proto11400622>(p);
    }

    private void rToOrange(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == 0)
        {
            Proto51400622 rev = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51400622)) as Proto51400622;
            AppFacade.getInstance().SendNotification("r_ToOrange", rev.aim_item_id);
        }
    }

}
