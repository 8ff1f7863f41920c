/*
 * Sends faction car requests over the "default" connection and handles the replies registered with
 * MsgUtil in the constructor. Replies with a nonzero error code do nothing, except the dispose
 * message, which checks no error code. Successful replies store the car id in FECarData or send
 * notifications for the views. When FECarCommand has set FactionExpressUtil.ClickRankRoad, the
 * position reply moves the player toward their faction's car instead.
 */
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;

public class FECarProxy :Proxy
{

	public static new string NAME = "FECarProxy";

	private IConnection connection;

	public FECarProxy() : base(NAME)
	{
		connection=ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50400321",RFactionExpressEnter);
		MsgUtil.addEventListener("50100645",RChooseCar);
		MsgUtil.addEventListener("50100646",RCarLeftTimeInfo);
		MsgUtil.addEventListener("50400323",rFactionExpressCarInfo);
		MsgUtil.addEventListener("80400379",feCarDispose);
	}

	/**挑选车辆请求*/
	public void SChooseCar(int type)
	{
		Proto10100645 p=new Proto10100645();
		p.type = type;
		connection.sendMsg<Proto10100645>(p);
	}

	/**挑选车辆返回*/
	private void RChooseCar(object data)
	{
		if (((ByteCode)data).getErrorCode() == 0)
		{
			var p=MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto.Proto50100645)) as Proto50100645; 
			// The id is stored before the menuOpen notification, so anything opened by it can
			// already read FECarData.FECar.
			FECarData.FECar = p.car_id;
			AppFacade.getInstance().SendNotification ("menuOpen",new ModuleParam("factionExpressCarWindow",2));

		}
	}

	/**车剩余次数请求*/
	public void SCarLeftTimeInfo()
	{
		BaseCmd baseCmd = new BaseCmd (10100646);
		connection.sendMsg<BaseCmd> (baseCmd);
	}
		
	/**车剩余次数返回*/
	private void RCarLeftTimeInfo(object data)
	{
		if (((ByteCode)data).getErrorCode() == 0)
		{
			var p=MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto.Proto50100646)) as Proto50100646; 
			// left_times becomes the body of "r_FECarInfo", which FECarMediator casts to int for
			// the tip label.
			AppFacade.getInstance().SendNotification ("r_FECarInfo",p.left_times);
		}
	}

	/**护送阵营商车请求*/
	public void SFactionExpressEnter()
	{
		BaseCmd baseCmd = new BaseCmd (10400321);
		connection.sendMsg<BaseCmd> (baseCmd);
	}
		
	/**护送阵营商车返回*/
	private void RFactionExpressEnter(object data)
	{
		if (((ByteCode)data).getErrorCode () == 0) {
			AppFacade.getInstance().SendNotification ("menuOpen",new ModuleParam("activity",-1,2));
		}
	}

	/**阵营商车坐标请求*/
	public void sFactionExpressCarInfo()
	{
		BaseCmd baseCmd = new BaseCmd (10400323);
		connection.sendMsg<BaseCmd> (baseCmd);
	}
		
	/**阵营商车坐标返回*/
	private void rFactionExpressCarInfo(object obj)
	{
		if (((ByteCode)obj).getErrorCode () == 0) {
			var p = MsgUtil.unSerialize (((ByteCode)obj).getBody (), typeof(Proto.Proto50400323)) as Proto50400323;
			// There are two modes. After "s_FECarPosition", the reply moves the player only if the
			// car's name matches the saved faction name and the player is alive. Otherwise the car
			// is published as a UsData.
			if (FactionExpressUtil.ClickRankRoad) {
				if (p.item_set != null && FactionExpressUtil.factionName == p.item_set.name) {
					if (RolePlayer.getInstance ().isDead) {
						// While the player is dead the flag stays set, so a later reply for the
						// same faction can still move them.
						return;
					}
					GlobalVar.gameWorld.moveTo (new UnityEngine.Vector2 (p.item_set.x, p.item_set.y));
					// Flag and name reset only after a move, so a reply with a different name or
					// no item keeps the request pending.
					FactionExpressUtil.ClickRankRoad = false;
					FactionExpressUtil.factionName = "";
				}
			} else {
				// A reply with no item or an id of 0 publishes nothing.
				if (p.item_set != null && p.item_set.id != 0) {
					var vo = new UsData ();
					vo.kind = p.item_set.type;//类型
					vo.roleId = p.item_set.id;
					vo.nickname = p.item_set.name;
					vo.px = p.item_set.x;
					vo.py = p.item_set.y;
					FECarData.FECar = vo.roleId;
					AppFacade.getInstance ().SendNotification ("r_FECarPositionInfo", vo);
				}
			}
		}
	}

	private void feCarDispose(object obj)
	{
		// Zero means no current car.
		FECarData.FECar = 0;
		HookControl.Instance.Stop ();
	}

}
