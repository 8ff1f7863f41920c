/*
 * Sends a quenching request built from a hashtable's "color", "level" and "list" entries, and
 * turns reply 51400618 into an "rQuenchingItem" notification. That notification's hashtable always
 * has "id" and, when extra attributes came back, a "superInfo" list of EquipWashGroupVO. A reply
 * with an error code sends nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;
using AssemblyCSharp;
public class QuenchingProxy:Proxy {
	public static string NAME="QuenchingProxy";
	
	IConnection con;
	public QuenchingProxy():base(NAME) {
		con=AssemblyCSharp.ConnectionManager.getConnection("default");	
		AssemblyCSharp.MsgUtil.addEventListener("51400618",rQuenchingItem);
	}
	
	public void sQuenchingItem(object obj) {
        Proto11400618 proto = new Proto11400618();
		var ht = obj as Hashtable;
        proto.color = Convert.ToInt32(ht["color"]);
        proto.level = Convert.ToInt32(ht["level"]);
        // "list" must already be a List<ProtoPackageItem>; any other value is sent as null.
        proto.item_list =  ht["list"] as List<ProtoPackageItem>;
        con.sendMsg<Proto11400618>(proto);
    }
	private void rQuenchingItem(object bc) {
        ByteCode msg = bc as ByteCode;
        if (msg.getErrorCode() == 0) {
            Proto51400618 proto = AssemblyCSharp.MsgUtil.unSerialize(msg.getBody(), typeof(Proto51400618)) as Proto51400618;
            Hashtable ht = new Hashtable();
			ht["id"]=proto.item_id;
			
			if(proto.extras_attr!=null){
				List<EquipWashGroupVO> list = new List<EquipWashGroupVO>();
				for(int i=0;i<proto.extras_attr.equip_polish_info.Count;i++){
	                EquipWashGroupVO vo = new EquipWashGroupVO();
					vo.attribute_type=proto.extras_attr.equip_polish_info[i].attr_type;
					vo.color=proto.extras_attr.equip_polish_info[i].color;
					vo.currPro=proto.extras_attr.equip_polish_info[i].cur_value;
					vo.index=proto.extras_attr.equip_polish_info[i].lock_index;
					// The minimum and maximum of each attribute are read from config section 13
					// under ex_proper_data, keyed by its type; with no entry they keep their
					// defaults.
					List<object> data=JsonUtil.getMiniObject(IntensifyConfig.getConfig(),"13.ex_proper_data."+vo.attribute_type) as List<object>;
					if(data!=null){
						vo.minPro=Convert.ToInt32(data[0]);
						vo.maxPro=Convert.ToInt32(data[1]);
					}
					list.Add(vo);
				}
				ht["superInfo"]=list;
			}
			AppFacade.getInstance().SendNotification("rQuenchingItem",ht); 
        }
    }
}
