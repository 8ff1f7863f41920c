/*
 * Opens the treasure map puzzle window from the server's map message and reports completion to the
 * server.
 */
using System.Collections;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 藏宝图：服务器给的藏宝图打开拼图窗口，拼完告诉服务器
/// </summary>
public class TreasureMapProxy : Proxy
{
	/// <summary>
	/// Static field, not a const, unlike NAME in the other proxies.
	/// </summary>
	public static string NAME = "TreasureMapProxy";
	IConnection con;

	public TreasureMapProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("80401701", rTreasureMap);
	}

	private void rTreasureMap(object evt)
	{
		// No error code is checked before reading the body.
		Proto80401701 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80401701)) as Proto80401701;
		// Copies the message fields into the keys id, counts, state, px and py for
		// TreasureMapWindow.callShow.
		Hashtable data = new Hashtable();
		data["id"] = msg.id;
		data["counts"] = msg.counts;
		data["state"] = msg.state;
		data["px"] = msg.px;
		data["py"] = msg.py;
		TreasureMapWindow.callShow(data);
	}

	public void sFinishTreasureMap()
	{
		// Sends a body-less command with no map id.
		con.sendMsg<BaseCmd>(new BaseCmd(10401702));
	}
}
