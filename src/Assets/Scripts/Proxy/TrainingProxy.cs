/*
 * Sends training requests over the "default" connection and turns the server's replies into
 * PureMVC notifications. Each s-method builds a request message and sends it. The constructor
 * registers one reply handler per reply id. Each handler drops a reply whose error code is
 * nonzero, deserializes the body into the matching reply type and broadcasts it under the
 * handler's own name for TrainingMediator.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;
using AssemblyCSharp;

public class TrainingProxy : Proxy
{
	public new static string NAME = "TrainingProxy";
	private IConnection con;

	public TrainingProxy():base(TrainingProxy.NAME)
	{
		// The connection is fetched once here and reused by every send method below.
		con = ConnectionManager.getConnection("default");

		MsgUtil.addEventListener("51402201", rYungong);
		MsgUtil.addEventListener("51402203", rShougong);
		MsgUtil.addEventListener("51402204", rXianqiExchange);
		MsgUtil.addEventListener("51402205", rTrainingInfo);
	}

	#region 

	public void sYungong(int type){
		Proto11402201 pbmsg = new Proto11402201();
		pbmsg.practice_type = type;
		con.sendMsg<Proto11402201>(pbmsg);
	}

	public void sDirect(int type){
		Proto11402202 pbmsg = new Proto11402202();
		pbmsg.direct_type = type;
		con.sendMsg<Proto11402202>(pbmsg);
	}

	public void sShougong(){
		// A request with no fields is sent as a bare command that carries only the message id.
		BaseCmd aMsg = new BaseCmd(11402203);
		con.sendMsg<BaseCmd>(aMsg);
	}

	public void sXianqiExchange(int num){
		Proto11402204 pbmsg = new Proto11402204();
		pbmsg.god_num = num;
		Debug.Log("ExNum:"+num);
		con.sendMsg<Proto11402204>(pbmsg);
	}

	public void sTrainingInfo(){
		BaseCmd aMsg = new BaseCmd(11402205);
		con.sendMsg<BaseCmd>(aMsg);
	}

	#endregion

	#region 

	private void rYungong(object evt){
		ByteCode aMsg = evt as ByteCode;
		// A failed reply produces no notification, so listeners never see it.
		if (aMsg.getErrorCode() != 0)
			return;
		Proto51402201 pbmsg = MsgUtil.unSerialize(aMsg.getBody(), typeof(Proto51402201)) as Proto51402201;
		SendNotification("rYungong", pbmsg);
	}

	void rShougong (object evt)
	{
		ByteCode aMsg = evt as ByteCode;
		if (aMsg.getErrorCode() != 0)
			return;
		Proto51402203 pbmsg = MsgUtil.unSerialize(aMsg.getBody(), typeof(Proto51402203)) as Proto51402203;
		SendNotification("rShougong", pbmsg);
	}

	void rXianqiExchange (object evt)
	{
		ByteCode aMsg = evt as ByteCode;
		if (aMsg.getErrorCode() != 0)
			return;
		Proto51402204 pbmsg = MsgUtil.unSerialize(aMsg.getBody(), typeof(Proto51402204)) as Proto51402204;
		SendNotification("rXianqiExchange", pbmsg);
	}

	void rTrainingInfo (object evt)
	{
		ByteCode aMsg = evt as ByteCode;
		if (aMsg.getErrorCode() != 0)
			return;
		Proto51402205 pbmsg = MsgUtil.unSerialize(aMsg.getBody(), typeof(Proto51402205)) as Proto51402205;
		SendNotification("rTrainingInfo", pbmsg);
	}

	#endregion
}
