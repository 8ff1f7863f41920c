/*
 * Builds the request messages for scene actions and sends each on the default connection. rCollect
 * handles the collect reply by showing the progress bar for the returned thing and seconds.
 */
using System.Collections;
using Proto;

namespace AssemblyCSharp
{
	/// <summary>
	/// 场景里角色操作发给服务器的消息
	/// </summary>
	public class PlayerConnect
	{
		public const int COLLECT_INTERRUPT = 10200106;	//采集被打断

		/// <summary>
		/// 复活：reliveType 1 回复活点 2 原地（itemId 为复活道具，0 为不用道具） 4 仙冢里复活
		/// </summary>
		public static void sPlayerRevive(Hashtable hash)
		{
			Proto10200107 msg = new Proto10200107();
			// Both keys must be present as boxed ints, or the cast throws.
			msg.relive_type = (int)hash["reliveType"];
			msg.item_id = (int)hash["itemId"];
			ConnectionManager.getConnection("default").sendMsg<Proto10200107>(msg);
		}

		/// <summary>
		/// 拾取掉落物 id
		/// </summary>
		public static void pickUp(long id)
		{
			Proto10200108 msg = new Proto10200108();
			msg.id = id;
			ConnectionManager.getConnection("default").sendMsg<Proto10200108>(msg);
		}

		public static void sCollectInterrupt()
		{
			// The interrupt has no body; only the command code is sent.
			ConnectionManager.getConnection("default").sendMsg<BaseCmd>(new BaseCmd(COLLECT_INTERRUPT));
		}

		/// <summary>
		/// 开始采集采集物 id
		/// </summary>
		public static void sCollect(long id)
		{
			Proto10200105 msg = new Proto10200105();
			msg.id = id;
			ConnectionManager.getConnection("default").sendMsg<Proto10200105>(msg);
		}

		/// <summary>
		/// 开始采集的回复：采集条走完回复的秒数
		/// </summary>
		public static void rCollect(object bc)
		{
			// Any nonzero error code leaves the bar unshown.
			if ((bc as ByteCode).getErrorCode() != 0)
				return;
			Proto50200105 proto = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto50200105)) as Proto50200105;
			SkillPrepare.getInstance().show(ThingUtil.getThingById(proto.id), proto.time);
		}
	}
}
