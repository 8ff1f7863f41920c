/*
 * Sends limited-time shop requests on the "default" connection and handles the replies through
 * listeners registered in the constructor. A list reply is unserialized into Proto50101301 and
 * republished as "rPanicInfo". A successful buy reply requests the list again, and replies with a
 * nonzero error code are dropped.
 */
using Proto;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// 限时抢购:物品列表与剩余时间、购买(买到后重新取列表)
	/// </summary>
	public class PanicBuyingProxy : Proxy
	{
		public const string NAME = "PanicBuyingProxy";
		IConnection con;

		public PanicBuyingProxy() : base(NAME)
		{
			con = ConnectionManager.getConnection("default");
			MsgUtil.addEventListener("50101301", rPanicInfo);
			MsgUtil.addEventListener("50101302", rPanicBuy);
		}

		public void sPanicInfo()
		{
			con.sendMsg(new BaseCmd(10101301));
		}

		private void rPanicInfo(object evt)
		{
			if (((ByteCode)evt).getErrorCode() != 0)
				return;
			SendNotification("rPanicInfo", MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50101301)));
		}

		public void sPanicBuy(ToolVO vo)
		{
			Proto10101302 msg = new Proto10101302();
			// int.Parse throws if the item id is not numeric.
			msg.item_id = int.Parse(vo.id);
			msg.amount = vo.counts;
			con.sendMsg<Proto10101302>(msg);
		}

		private void rPanicBuy(object evt)
		{
			if (((ByteCode)evt).getErrorCode() != 0)
				return;
			sPanicInfo();
		}
	}
}
