/*
 * Sends customer service requests over the default connection and turns each server reply into a
 * notification for FeedBackMediator. Replies with a non-zero error code are dropped, so no
 * notification is sent for them. The submit and assess replies carry no data of their own. For
 * those, the values sent with the request are kept in fields and echoed back when the reply
 * arrives. A second request sent before the first reply overwrites the kept values.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 客服:留言(草稿与提交)、客服的回复列表、阅读与评价回复
/// </summary>
public class FeedBackProxy : Proxy
{
	public static string NAME = "FeedBackProxy";
	IConnection con;
	private int isSubmit;		//正在提交(1)还是存草稿(0)
	private Hashtable assess;	//正在评价的回复:id、score

	public FeedBackProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50101901", rOpenFeedBack);
		MsgUtil.addEventListener("50101902", rSubmitFb);
		MsgUtil.addEventListener("50101903", rOpenReply);
		MsgUtil.addEventListener("50101904", rReadReply);
		MsgUtil.addEventListener("50101905", rAssess);
	}

	public void sOpenFeedBack()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10101901));
	}

	public void sSubmitFb(Hashtable h)
	{
		Proto10101902 msg = new Proto10101902();
		msg.type = (int)h["type"];
		msg.title = (string)h["title"];
		msg.content = (string)h["content"];
		// The chained assignment remembers whether this was a submit or a draft save, so rSubmitFb
		// can report which one succeeded.
		msg.is_submit = isSubmit = (int)h["isSubmit"];
		con.sendMsg<Proto10101902>(msg);
	}

	public void sOpenReply()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10101903));
	}

	public void sReadReply(long id)
	{
		Proto10101904 msg = new Proto10101904();
		msg.record_id = id;
		con.sendMsg<Proto10101904>(msg);
	}

	public void sAssess(Hashtable h)
	{
		// The whole request table is kept so that rAssess can pass the same id and score on to the
		// reply panel.
		assess = h;
		Proto10101905 msg = new Proto10101905();
		msg.record_id = (long)h["id"];
		msg.score = (int)h["score"];
		con.sendMsg<Proto10101905>(msg);
	}

	private void rOpenFeedBack(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto50101901 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50101901)) as Proto50101901;
		Hashtable data = new Hashtable();
		data["type"] = msg.type;
		data["title"] = msg.title;
		data["content"] = msg.content;
		data["contact"] = msg.contact;
		SendNotification("rOpenFeedBack", data);
	}

	private void rSubmitFb(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		SendNotification("rSubmitFb", isSubmit);
	}

	private void rOpenReply(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto50101903 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50101903)) as Proto50101903;
		// The record list is copied into a new List<object> before it is sent.
		SendNotification("rOpenReply", new List<object>(msg.record_list));
	}

	private void rReadReply(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto50101904 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50101904)) as Proto50101904;
		Hashtable data = new Hashtable();
		data["list"] = new List<object>(msg.record_list);
		SendNotification("rReadReply", data);
	}

	private void rAssess(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		SendNotification("rAssess", assess);
	}
}
