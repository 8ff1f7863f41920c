/*
 * Connects masterpiece network messages to the PureMVC facade. The constructor takes the default
 * connection and registers handlers for three reply codes, and the s-methods send the info,
 * upgrade and wear requests. Each r-method drops replies with a non-zero error code, deserializes
 * the body and forwards it as a notification.
 */
using AssemblyCSharp;
using System.Collections;
using Proto;

public class MasterpieceProxy : PureMVC.Patterns.Proxy
{
		public static string NAME = "MasterpieceProxy";
		private IConnection con;

		public MasterpieceProxy () : base(NAME)
		{
				con = ConnectionManager.getConnection ("default");
				MsgUtil.addEventListener("51401707",rMasterpieceInfo);
				MsgUtil.addEventListener("51401708",rUpgradeMasterpiece);
				MsgUtil.addEventListener("51401709",rWearMasterpiece);
		}

		internal void sMasterpieceInfo(){
				BaseCmd cmd = new BaseCmd (11401707);
				con.sendMsg(cmd);
		}

		internal void sUpgradeMasterpiece(object body){
				Hashtable param = body as Hashtable;
				Proto11401708 proto = new Proto11401708();
				// The body must be a Hashtable holding a bool autoBuy and an int id, or the casts
				// throw. The bool is sent as 1 or 0.
				proto.auto_buy = (bool)param["autoBuy"] ? 1 : 0;
				proto.pre_act_id = (int)param["id"];
				con.sendMsg(proto);
		}

		internal void sWearMasterpiece(object body){
				Hashtable param = body as Hashtable;
				Proto11401709 proto = new Proto11401709();
				// Needs bool isWear and int id and shape entries; shape is sent as select_icon.
				proto.type = (bool)param["isWear"] ? 1 : 0;
				proto.pre_act_id = (int)param["id"];
				proto.select_icon = (int)param["shape"];
				con.sendMsg(proto);
		}

		private void rMasterpieceInfo(object bc){
				ByteCode byeCode = bc as ByteCode;
				// A failed reply produces no notification, so the view is left unchanged.
				if(byeCode.getErrorCode() != 0)
						return;
				Proto51401707 proto = MsgUtil.unSerialize(byeCode.getBody(),typeof(Proto51401707)) as Proto51401707;
				AppFacade.getInstance().SendNotification("rMasterPieceInfo",proto);
		}

		private void rUpgradeMasterpiece(object bc){
				ByteCode byeCode = bc as ByteCode;
				if(byeCode.getErrorCode() != 0)
						return;
				Proto51401708 proto = MsgUtil.unSerialize(byeCode.getBody(),typeof(Proto51401708)) as Proto51401708;
				// Only the fairy_info part of the reply is forwarded; MasterpieceWindow.rUpgrade
				// takes it as a single act.
				AppFacade.getInstance().SendNotification("rUpgradeMasterpiece",proto.fairy_info);
		}

		private void rWearMasterpiece(object bc){
				ByteCode byeCode = bc as ByteCode;
				if(byeCode.getErrorCode() != 0)
						return;
				Proto51401709 proto = MsgUtil.unSerialize(byeCode.getBody(),typeof(Proto51401709)) as Proto51401709;
				AppFacade.getInstance().SendNotification("rWearMasterpiece",proto.select_icon);
		}
}
