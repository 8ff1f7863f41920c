/*
 * Sends mount requests over the default connection and turns replies into notifications. Replies
 * with a non-zero error code are ignored, but the pushes 80400604, 80101401 and 80101402 are
 * handled without an error check. Mount info and evolution replies store mount_grade in
 * MountEquipUtil.mountLvl before notifying. Wedding pushes drive CoupleRide directly instead of
 * sending a notification.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 坐骑:坐骑信息、骑乘/下马、幻形、进阶,界面消耗要补的元宝,坐骑幻化(列表、使用、解除,幻化变化由服务器推送 80400604),
/// 婚礼的双人骑乘(开始 80101401、结束 80101402 由服务器推送)
/// </summary>
public class MountProxy : Proxy
{
	public static string NAME = "MountProxy";
	IConnection con;

	public MountProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51400401", rMountInfo);
		MsgUtil.addEventListener("51400402", rMountEvolution);
		MsgUtil.addEventListener("51400403", rSitonMount);
		MsgUtil.addEventListener("51400404", rGetoffMount);
		MsgUtil.addEventListener("51400405", rChooseMount);
		MsgUtil.addEventListener("51400406", rGetMountIllusionInfo);
		MsgUtil.addEventListener("51400407", rSelectMountIllusion);
		MsgUtil.addEventListener("51400152", rPanelMoney);
		MsgUtil.addEventListener("80400604", aMountIllusionChange);
		MsgUtil.addEventListener("80101401", aWeddingStart);
		MsgUtil.addEventListener("80101402", aWeddingOver);
	}

	public void sMountInfo()
	{
		con.sendMsg(new BaseCmd(11400401));
	}

	private void rMountInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto51400401 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400401)) as Proto51400401;
		// Only grade, shape and prop are copied into the VO.
		MountInfoVO vo = new MountInfoVO();
		vo.mount_grade = msg.mount_grade;
		vo.mount_shape = msg.mount_shape;
		vo.mount_prop = msg.mount_prop;
		MountEquipUtil.mountLvl = msg.mount_grade;
		SendNotification("rGetMountInfo", vo);
	}

	// autoBuy 1:材料不足时用元宝补足
	public void sMountEvolution(int autoBuy)
	{
		Proto11400402 msg = new Proto11400402();
		msg.auto_buy = autoBuy;
		con.sendMsg<Proto11400402>(msg);
	}

	private void rMountEvolution(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto51400402 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400402)) as Proto51400402;
		// The level is stored before the notification, so handlers see the new grade.
		MountEquipUtil.mountLvl = msg.mount_grade;
		SendNotification("rMountEvolution", msg);
	}

	public void sSitonMount()
	{
		con.sendMsg(new BaseCmd(11400403));
	}

	private void rSitonMount(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
			SendNotification("rSitonMount");
	}

	public void sGetoffMount()
	{
		con.sendMsg(new BaseCmd(11400404));
	}

	private void rGetoffMount(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
			SendNotification("rGetOffMount");
	}

	// 幻形:用这种外形
	public void sChooseMount(int shape)
	{
		Proto11400405 msg = new Proto11400405();
		msg.mount_shape = shape;
		con.sendMsg<Proto11400405>(msg);
	}

	private void rChooseMount(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
			SendNotification("rChooseMount");
	}

	/// <summary>
	/// The caller builds the request, and the reply goes out as R_PANEL_MONEY.
	/// </summary>
	public void sPanelMoney(Proto11400152 msg)
	{
		con.sendMsg<Proto11400152>(msg);
	}

	private void rPanelMoney(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto51400152 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400152)) as Proto51400152;
		SendNotification("R_PANEL_MONEY", msg);
	}

	public void sGetMountIllusionInfo()
	{
		con.sendMsg(new BaseCmd(11400406));
	}

	private void rGetMountIllusionInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto51400406 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400406)) as Proto51400406;
		// Listeners must subscribe to this exact notification name.
		SendNotification("rGetMounIllusion", msg);
	}

	public void sSelectMountIllusion(int id)
	{
		Proto11400407 msg = new Proto11400407();
		msg.id = id;
		con.sendMsg<Proto11400407>(msg);
	}

	private void rSelectMountIllusion(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto51400407 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400407)) as Proto51400407;
		// Only the chosen id is forwarded.
		SendNotification("rSelectMountIllusion", msg.id);
	}

	/// <summary>
	/// This proxy registers no handler for a reply to this request. Illusion changes arrive through
	/// the 80400604 push.
	/// </summary>
	public void sRelieveMountIllusion()
	{
		con.sendMsg(new BaseCmd(11400408));
	}

	private void aMountIllusionChange(object evt)
	{
		Proto80400604 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400604)) as Proto80400604;
		SendNotification("refreshMountIllusiondata", msg);
	}

	// 婚礼开始:播婚礼动画,新郎带着新娘骑上花轿(2)或步行(1)
	private void aWeddingStart(object evt)
	{
		Proto80101401 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80101401)) as Proto80101401;
		// A new CoupleRide for the husband plays the effect. Then getInstance for the same husband
		// starts the cruise with msg.type.
		new CoupleRide(msg.husband_id).playEffect(msg);
		CoupleRide.getInstance(msg.husband_id).cruise(msg.type);
	}

	// 婚礼结束:收起婚礼动画,场景里的新郎下了花轿
	private void aWeddingOver(object evt)
	{
		Proto80101402 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80101402)) as Proto80101402;
		// The shared instance is disposed first. The husband's ride is stopped only if he is still
		// found in the scene.
		if (CoupleRide.instance != null)
			CoupleRide.instance.dispose();
		if (ThingUtil.getThingById(msg.husband_id) != null)
			CoupleRide.getInstance(msg.husband_id).stop();
	}
}
