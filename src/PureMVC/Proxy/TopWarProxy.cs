/*
 * Drives the peak-war feature over the "default" connection. Public s-methods send request codes,
 * and private handlers registered with MsgUtil in the constructor receive replies and server
 * pushes. Each handler skips replies whose error code is non-zero, unserializes the body into its
 * proto type and forwards the result to the static TopWarPanel instance, to an alert, or as an
 * "rGetTopWarRank" facade notification. The rank request also sets TopWarRankWindow.isAddNewData,
 * which the window reads when the reply arrives to choose between replacing rows and appending
 * them.
 */
using Proto;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Patterns;
public class TopWarProxy : Proxy
{
		public static string NAME = "TopWarProxy";
		private IConnection con;
		public TopWarProxy ():base(NAME)		
		{	
			con = ConnectionManager.getConnection("default");
			MsgUtil.addEventListener("50401301",new MsgUtil.funcDelegate(rEnterTopWar));
			MsgUtil.addEventListener("50401302",new MsgUtil.funcDelegate(rGetTopWarInfo));
			MsgUtil.addEventListener("50401303", new MsgUtil.funcDelegate(rGetTopWarRank));
			MsgUtil.addEventListener("80401302", new MsgUtil.funcDelegate(ReadGoNextFloor));
			MsgUtil.addEventListener("80401303", new MsgUtil.funcDelegate(BackLastFloor));
		}
		
		//进入巅峰战场
		public void sEnterTopWar()
		{		
			BaseCmd bc = new BaseCmd(10401301);			
			con.sendMsg<BaseCmd>(bc);
		}
		
		private void rEnterTopWar (object bc)
		{
			// The panel opens only once the server replies with success, not when the request is
			// sent.
			if((bc as ByteCode).getErrorCode()==0)
				TopWarPanel.show();
		}
		
		//获取巅峰战场基本信息
		public void sGetTopWarInfo()
		{
			BaseCmd bc = new BaseCmd(10401302);	
			con.sendMsg<BaseCmd>(bc);
		}
		
		private void rGetTopWarInfo (object bc)
		{
			if((bc as ByteCode).getErrorCode()==0){
				Proto50401302 proto=MsgUtil.unSerialize((bc as ByteCode).getBody(),typeof(Proto50401302)) as Proto50401302;
				// Only the live panel instance is updated, so the data is dropped when the panel
				// is not open.
				if(TopWarPanel.instance!=null)
					TopWarPanel.instance.SetData(proto);
			}
		}
		
		//获取巅峰战场排名前100的玩家信息或者新加入前100的玩家信息
		public void sGetTopWarRank(int is_fresh){
			Proto10401303 proto=new Proto10401303();
			proto.is_fresh=is_fresh;
			// XOR flips 0 and 1. A fresh request (is_fresh 1) sets isAddNewData to 0, so the
			// window replaces its list. A follow-up page (is_fresh 0) sets it to 1, so the rows
			// are appended.
			TopWarRankWindow.isAddNewData=is_fresh ^ 1;
			con.sendMsg<Proto10401303>(proto);
		}
		private void rGetTopWarRank(object obj)
		{			
			if((obj as ByteCode).getErrorCode()==0){
				Proto50401303 proto=MsgUtil.unSerialize((obj as ByteCode).getBody(),typeof(Proto50401303)) as Proto50401303;	
				// Copies each rank entry into a new ProtoPeakWarRank and packs the copies with
				// my_rank into a Hashtable. The keys "myRank" and "list" are the ones
				// TopWarRankWindow.setDatas reads.
				Hashtable data=new Hashtable();
				data["myRank"]=proto.my_rank;			
				List<object> list=new List<object>();
				for(int i=0,max=proto.peak_war_list.Count;i<max;i++){ 
					ProtoPeakWarRank peakRank=new ProtoPeakWarRank();
					peakRank.rank=proto.peak_war_list[i].rank;
					peakRank.role_id=proto.peak_war_list[i].role_id;
					peakRank.role_name=proto.peak_war_list[i].role_name;
					peakRank.kill_amount=proto.peak_war_list[i].kill_amount;
					peakRank.floor=proto.peak_war_list[i].floor;
					peakRank.exploit=proto.peak_war_list[i].exploit;
					list.Add(peakRank);
				}
				data["list"]=list;
				AppFacade.getInstance().SendNotification("rGetTopWarRank",data);
			}
		}
	    
		//退出巅峰战场
		public void sExitTopWar()
		{		
			BaseCmd bc = new BaseCmd(10401304);			
			con.sendMsg<BaseCmd>(bc);
			// The panel closes right after the request is sent, without waiting for the server's
			// reply.
			TopWarPanel.close();
		}

	    //进入下一层剩余时间
	    private void ReadGoNextFloor(object bc)
	    {
	        if ((bc as ByteCode).getErrorCode() == 0)
	        {
	            Proto80401302 proto = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto80401302)) as Proto80401302;
	            if (TopWarPanel.instance != null)
	                TopWarPanel.instance.GoNextFloorTip(proto.left_sec);
	        }
	    }

		/// <summary>
		/// 断线回到最高层
		/// </summary>
		/// <param name="bc"></param>
		private void BackLastFloor(object bc)
		{
			if((bc as ByteCode).getErrorCode()==0){
				Proto80401303 proto=MsgUtil.unSerialize((bc as ByteCode).getBody(),typeof(Proto80401303)) as Proto80401303;
				OperateAlert.getInstance().show(string.Format(LanUtil.getValue(107262),proto.floor));
			}
		}
		
}
