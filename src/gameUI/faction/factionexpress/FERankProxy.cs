using UnityEngine;
using AssemblyCSharp;

public class FERankProxy:PureMVC.Patterns.Proxy
	
{
	public FERankProxy():base(FERankProxy.NAME)
	{
		this.connection = ConnectionManager.getConnection ("default");
		
		MsgUtil.addEventListener("80400365",OnOpenFactionExpressRankWindow);
	}
	
	public static string NAME = "FERankProxy"; 
	private IConnection connection;
	
	private void OnOpenFactionExpressRankWindow(object obj)
	{
		if (((ByteCode)obj).getErrorCode () == 0) 
		{
			Proto.Proto80400365 send = MsgUtil.unSerialize (((ByteCode)obj).getBody (), typeof(Proto.Proto80400365)) as Proto.Proto80400365;

			FactionExpressUtil.lastRankList.Clear ();
			for (int i = 0, len = send.rank_set.Count; i < len; i ++) 
			{
				FubenRankVo fubenRankVo = new FubenRankVo ();
				fubenRankVo.index = send.rank_set [i].item_rank;
				fubenRankVo.name = send.rank_set [i].item_name;
				fubenRankVo.px = send.rank_set [i].pixel_x;
				fubenRankVo.py = send.rank_set [i].pixel_y;
				FactionExpressUtil.lastRankList.Add (fubenRankVo);
			}
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionExpressRankWindow", 0, 0, null));
		}
	}
}
