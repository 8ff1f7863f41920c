/*
 * Sends delivery requests on the default connection and handles the matching server messages. The
 * constructor subscribes each handler to its message id, so a proxy instance must exist before any
 * reply arrives. A start reply stores the new car's ai_id in DeliveryData.myCar and switches hook
 * control; completion and failure clear myCar and stop hook control. A car choice reply becomes an
 * "r_OpenCarChooseWin" notification for the mediator, and progress updates go to
 * FactionExpressTipPanel.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

public class DeliveryProxy : Proxy 
{
	
	public static string NAME = "DeliveryProxy";
	
	private IConnection con;
	
	public DeliveryProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50401521", rEnterSelfDelivery); 
		MsgUtil.addEventListener("50401523", rOpenCarChoose);
		MsgUtil.addEventListener("50401522", rStartDelivery);
		MsgUtil.addEventListener("80400373", UpdateInfo);
		MsgUtil.addEventListener("80400374", PlayCompleteEffect);
		MsgUtil.addEventListener("80400377", deliveryFail);
		MsgUtil.addEventListener("80400378", deliveryCount);

	}
	
	public void sEnterSelfDelivery()
	{
		BaseCmd sc = new BaseCmd(10401521);
		con.sendMsg(sc);
	}
	
	private void rEnterSelfDelivery(object bc)
	{
		ByteCode bytes = bc as ByteCode;
		// Only a zero error code counts as success; any other code is ignored with no feedback.
		if(bytes.getErrorCode() == 0)
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity", -1, 2));
			
		}
	}

	public void sStartDelivery(int type)
	{
		Proto10401522 cmd = new Proto10401522();
		cmd.type = type;
		con.sendMsg(cmd);

	}

	private void rStartDelivery(object bc)
	{
		ByteCode bytes = bc as ByteCode;
		if(bytes.getErrorCode() == 0)
		{
			Proto50401522 proto = MsgUtil.unSerialize(bytes.getBody(),typeof(Proto50401522)) as Proto50401522;
			HookControl.Instance.HookChange();
			DeliveryData.myCar = proto.ai_id;
		}
	}

	public void sOpenCarChoose()
	{
		BaseCmd sc = new BaseCmd(10401523);
		con.sendMsg(sc);
	}

	private void rOpenCarChoose(object evt)
	{
		ByteCode bytes = evt as ByteCode;
		if(bytes.getErrorCode() == 0)
		{
			Proto50401523 proto = MsgUtil.unSerialize(bytes.getBody(), typeof(Proto50401523)) as Proto50401523;

			// left_times becomes the notification body, which DeliveryMediator reads as an int.
			AppFacade.getInstance().SendNotification("r_OpenCarChooseWin", proto.left_times);
		}
	}

	private void UpdateInfo(object bc)
	{
		ByteCode bytes = bc as ByteCode;
		if(bytes.getErrorCode() == 0)
		{
			
			Proto80400373 proto = MsgUtil.unSerialize(bytes.getBody(), typeof(Proto80400373)) as Proto80400373;
			
			FactionExpressTipPanel.GetInstance().SetData(proto.left_time, proto.cur_progress);
		}
	}

	private void PlayCompleteEffect(object bc)
	{
		ByteCode bytes = bc as ByteCode;
		if(bytes.getErrorCode() == 0)
		{
			AppFacade.getInstance().SendNotification("EndingDelivery");
			HookControl.Instance.Stop();
			DeliveryData.myCar = 0;
		}
	}

	private void deliveryFail(object bc)
	{
		// Runs for every failure message without checking an error code.
		DeliveryData.myCar = 0;
		HookControl.Instance.Stop();
		OperateAlert.getInstance().show(LanUtil.getValue("107312"));
	}

	private void deliveryCount(object bc)
	{
		Proto80400378 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400378)) as Proto80400378;

		int leftTimes = proto.left_times;
		// A prompt is shown only while runs remain; at zero the message has no visible effect.
		if(leftTimes > 0)
		{
			string content = LanUtil.getValue("107313");
			TipDialog.Show(content, onConfirm, onCancel, LanUtil.getValue("107314"), LanUtil.getValue("107315"));
		}
	}

	private void onConfirm()
	{
		// On confirm, sends the player's scene and the pixel position of thing 803040101, but only
		// if that thing is present.
		ThingPlayer player = ThingUtil.getThingById(803040101);
		if(player != null)
		{
			Proto10400118 proto = new Proto10400118();
			proto.scene_id = GlobalVar.player.usData.sceneId;
			proto.pixel_x = player.data.px;
			proto.pixel_y = player.data.py;
			con.sendMsg(proto);
		}
	}

	private void onCancel()
	{

	}
}
