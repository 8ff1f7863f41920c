/*
 * Sends resource reward requests and turns the server's state reply into the rResourceRewardState
 * notification with the state value.
 */
using Proto;
using PureMVC.Patterns;
namespace AssemblyCSharp
{
/// <summary>
/// 资源下载奖励:能否领取(领取后服务器也回这个状态)
/// </summary>
public class ResourceRewardProxy : Proxy
{
	public new const string NAME = "ResourceRewardProxy";
	IConnection con;

	public ResourceRewardProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		// One listener serves both requests, since each is answered with the same state message.
		MsgUtil.addEventListener("51400123", rResourceRewardState);
	}

	public void sResourceRewardState()
	{
		con.sendMsg(new BaseCmd(11400123));
	}

	public void sResourceRewardGet()
	{
		con.sendMsg(new BaseCmd(11400124));
	}

	private void rResourceRewardState(object evt)
	{
		// Replies carrying a non-zero error code are dropped without a notification.
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto51400123 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400123)) as Proto51400123;
		SendNotification("rResourceRewardState", msg.state);
	}
}
}
