/*
 * Carries inlay requests to the server and replies back: sInlayEquip packs a hashtable of gem,
 * equipment and hole fields into request 11400617 on the default connection. The listener
 * registered in the constructor turns reply 51400617 into an "rInlayEquip" notification carrying
 * the equipment id, or 0 when the reply has an error code.
 */
using System;
using System.Collections;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;
using AssemblyCSharp;

public class InlayProxy:Proxy {
	public static string NAME="InlayProxy";
	
	IConnection con;
	public InlayProxy():base(NAME) {
		con=AssemblyCSharp.ConnectionManager.getConnection("default");	
		AssemblyCSharp.MsgUtil.addEventListener("51400617",rInlayEquip);
	}
	
	//请求宝石镶嵌提示框内容
	public void sInlayEquip(object body) {
        Proto11400617 proto = new Proto11400617();
		// Keys missing from the hashtable, such as "src_bind" on an add, reach Convert.ToInt32 as
		// null and are sent as 0.
		Hashtable ht = body as Hashtable;
        proto.operate = Convert.ToInt32(ht["operate"]);
        proto.jewel_src_id = Convert.ToInt32(ht["jewel_src_id"]);
        proto.src_bind_status = Convert.ToInt32(ht["src_bind"]);
        proto.jewel_des_id = Convert.ToInt32(ht["jewel_des_id"]);
        proto.des_bind_status = Convert.ToInt32(ht["des_bind"]);
        proto.equip_id = Convert.ToInt32(ht["id"]);
        proto.equip_type = Convert.ToInt32(ht["type"]);
        proto.equip_index = Convert.ToInt32(ht["index"]);
		proto.is_special_hole = Convert.ToInt32(ht["isSpecial"]);
        con.sendMsg<Proto11400617>(proto);
    }
	//返回提示框内容
	private void rInlayEquip(object evt) {
        ByteCode bc = evt as ByteCode;
        if (bc.getErrorCode() == 0) {
			Proto51400617 proto = MsgUtil.unSerialize(bc.getBody(), typeof(Proto51400617)) as Proto51400617;
            // A nonzero result sends no notification at all, so the window is not redrawn.
            if (proto.result == 0) {
                AppFacade.getInstance().SendNotification("rInlayEquip", proto.equip_id);
            }
        }else AppFacade.getInstance().SendNotification("rInlayEquip", 0);
    }
}
