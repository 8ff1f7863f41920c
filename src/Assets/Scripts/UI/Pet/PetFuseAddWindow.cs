/*
 * Shows a small window for adding fusion material to one pet. It lays out three material slots and
 * a progress bar, then sends "sFuseAdd" with the pet id held in the static petId field. SetData
 * later fills each slot from the pet config's "fuseTool.N" entries and sets the bar from a
 * Proto51400522. Each slot's button either sends a one-unit "sFuseBuy" request at once or, when
 * the bag holds none of that item, first asks for confirmation. Closing the window clears the
 * static state and turns the PetFuse effect back on.
 */
using System;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// One material slot in the window: an item image with owned/needed count, an exp label and a
/// choose button. Init must run before SetData, and SetData before any click, because the click
/// handler reads myVO and toolVO.
/// </summary>
public class PetFuseAddItem : MonoBehaviour
{

	private ToolImage thingImage;
	private ToolVO toolVO;
	private UILabel lblExp;
	private FuseItemVO myVO;
	private CustomInlayButton btnChoose;

	public void Init()
	{
			thingImage = UICreate.create<ToolImage>(gameObject, 0, 0);
				thingImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
				thingImage.showBind = true;
				thingImage.showItemCount = false;
				thingImage.cellType =12;
				thingImage.setPackImageDepth(5);

			btnChoose = UICreate.createCustomInlayButton(gameObject,"btn_small_default","btn_small_default","click_Mask","",0,-91,OnClickBtn);
				btnChoose.fontSize = 24;
				btnChoose.setText(LanUtil.getValue(110804));
				btnChoose.setSize(76, 35);
				btnChoose.setTextlabelPosition(Vector3.zero);
				btnChoose.setTextlabelColor(Color.white);
				btnChoose.setDepth(3);
				btnChoose.isCanContinueClick = true;
				btnChoose.setSpace(0,0);

			lblExp = UICreate.createLabel(gameObject, "label", 0, 0);
				lblExp.pivot = UIWidget.Pivot.Center;
				lblExp.transform.localPosition = new Vector3(0,-57);
				lblExp.depth = 3;
				lblExp.effectStyle = UILabel.Effect.None;

		}

	/// <summary>
	/// If the bag still holds the item, the request goes out straight away. If it holds none, the
	/// request goes out directly only when tipsDic2 has a true entry under this slot's posID. A
	/// missing or false entry shows a popup with the price and item name, and SendToServer becomes
	/// its confirm callback.
	/// </summary>
	private void OnClickBtn(GameObject go){
		bool canClick = false;
		if(PackListUtil.getInstance().getDragInfoVO(myVO.id).counts == 0){
			bool isCheck = true;
			NoMoreTipsWindow.boxShow = true;
			if(NoMoreTipsWindow.tipsDic2.TryGetValue(myVO.posID.ToString(),out isCheck)){
				if(isCheck){
					SendToServer();
					canClick = true;
				}else{
					NoMoreTipsWindow.showPopup(myVO.posID.ToString(),string.Format(LanUtil.getValue(110805),myVO.price,toolVO.name),SendToServer,null,LanUtil.getValue(100205),"");
				}
			}else{
				NoMoreTipsWindow.showPopup(myVO.posID.ToString(),string.Format(LanUtil.getValue(110805),myVO.price,toolVO.name),SendToServer,null,LanUtil.getValue(100205),"");
			}
		}else{
			SendToServer();
			canClick = true;
		}
		// When the send is left to the popup, the button's repeated-click mode is stopped so a
		// held press does not keep opening popups.
		if(!canClick)
			btnChoose.StopContinueClick();
	}

	/// <summary>
	/// Always asks for exactly one unit, keyed by the pet id and by the slot position (0 to 2) as
	/// the type.
	/// </summary>
	private void SendToServer(){
		Proto.Proto11400522 proto = new Proto.Proto11400522();
		proto.amount = 1;
		proto.beast = myVO.petId;
		proto.type = myVO.posID;
		AppFacade.getInstance().SendNotification("sFuseBuy",proto);
	}

	/// <summary>
	/// ttvo is the bag entry and supplies the owned count; the image shows it against vo.count. For
	/// example, owning 2 with 5 needed.
	/// </summary>
	public void SetData(FuseItemVO vo){
		myVO = vo;
		ToolVO ttvo = PackListUtil.getInstance().getVoInBag(vo.id);
		toolVO = new ToolVO();
		toolVO = MoreUtil.PackVo(vo.id);

		thingImage.Value = toolVO;
		thingImage.SetNeedCount(ttvo.counts, vo.count);
		lblExp.text = string.Format(LanUtil.getValue(110806),vo.exp);
	}
}

/// <summary>
/// Per-slot data built by PetFuseAddWindow.SetData from the "fuseTool.N" config; posID is also the
/// key for the no-more-tips lookup.
/// </summary>
public class FuseItemVO
{
	public int posID;
	public string id;
	public int bind;
	public long petId;
	public int count;
	public string exp;
	public int price;

	public FuseItemVO(){
		
	}
}

public class PetFuseAddWindow : Window
{
	public static PetFuseAddWindow instance;
	/// <summary>
	/// Must be set before the window opens, because OnStart sends it with "sFuseAdd"; destroy
	/// resets it to 0.
	/// </summary>
	public static long petId;
	private ProgressBar petAddProgress;
	private UISprite spriteMoneyBg;
	private UISprite spriteMoneyIcon;
	private groupSprite spriteBg2;
	private UILabel lblTips;
	private UILabel lblMoney;

	private GameObject myContent;
	private GameObject moneyGroup;/*金钱组*/

	private List<PetFuseAddItem> itemList = new List<PetFuseAddItem>();

	private int width = 558;
	private int height = 309;

	public PetFuseAddWindow ()
	{
		instance = this;

	}

	protected override void OnStart ()
	{
		base.OnStart ();
		setSize(width,height);
		setBGStyle("cellbg1");

		// Centres the content: with 558 by 309 the origin becomes (279, -154), because the integer
		// division truncates.
		myContent = UICreate.createGameObject(content,width/2,-1*height/2);
		myContent.name = "myContent";

		for (int i = 0; i < 3; i++)
		{
			// Slots sit at x = -150, 0 and 150 for i = 0, 1, 2, so itemList index equals the posID
			// given in SetData.
			GameObject g = UICreate.createGameObject(myContent,(i-1)*150,115);
			PetFuseAddItem item =g.AddComponent<PetFuseAddItem>();
			item.Init();
			itemList.Add(item);
		}

		spriteBg2 = UICreate.creategroupSprite(myContent, "defaultBoard3", 0, 82, 1, 1, 1, 2, 32, 25);
		spriteBg2.SetDimensions(512,188);
		spriteBg2.depth = 2;
		spriteBg2.name = "bg2";



		lblTips = UICreate.createLabel(gameObject, LanUtil.getValue(110807), 0, 0);
			lblTips.transform.localPosition = new Vector3(65,-262);
			lblTips.effectStyle = UILabel.Effect.None;
			lblTips.color = Color.black;
			lblTips.name = "tips";


		petAddProgress = UICreate.createProgressBar(myContent);
		petAddProgress.setLocation(-245,-32);
		petAddProgress.styleName = "ProgressBarGreen";

		petAddProgress.setSize(490, 26);
		// The bar stays empty until SetData supplies the real totals.
		petAddProgress.setMax(0);
		petAddProgress.setValue(0);
		petAddProgress.setText("");
		petAddProgress.name = "petAddProgress";

		moneyGroup = UICreate.createGameObject(gameObject,445,-261);
		moneyGroup.name = "moneyGroup";
		spriteMoneyIcon = UICreate.createUISprite(moneyGroup,"money_3",-48);
		lblMoney =  UICreate.createLabel(moneyGroup, "", 0, 0);
			lblMoney.name = "bindGoldText";
			lblMoney.pivot =UIWidget.Pivot.Left;
			lblMoney.transform.localPosition = new Vector3(-24,-2,0);
			lblMoney.effectStyle = UILabel.Effect.None;
			lblMoney.color = Color.black;

		// The PetFuse effect is hidden while this window is open; destroy shows it again.
		if (PetFuse.instance != null)
			PetFuse.instance.SetEffectActive(false);

		AppFacade.getInstance().SendNotification("sFuseAdd",petId);
	}

	public void SetData(Proto51400522 vo){

		// Convert.ToInt32 throws if the config count or price is not a whole number.
		for (int i = 0; i < 3; i++)
		{
			object config = JsonUtil.getMiniObject(MountEvolutionConfig.getPetConfig(),"fuseTool."+i);
			FuseItemVO vo1 = new FuseItemVO();
			vo1.id = JsonUtil.getString(config,"id");
			vo1.bind = 0;
			vo1.posID =  i;
			vo1.petId = petId;
			vo1.exp = JsonUtil.getString(config,"exp");
			vo1.count = System.Convert.ToInt32(JsonUtil.getString(config,"count"));
			vo1.price = System.Convert.ToInt32(JsonUtil.getString(config,"price"));

			PetFuseAddItem item = itemList[i];
			item.SetData(vo1);
		}

		lblMoney.text =PlayerData.getInstance().data.moneyData.gold.ToString();
		petAddProgress.setMax(vo.total_value);
		petAddProgress.setValue(vo.conbine_value);
		petAddProgress.setText (vo.conbine_value+"/"+vo.total_value);
	}





	/// <summary>
	/// Clears the singleton and the pet id so the next open cannot reuse stale values.
	/// </summary>
	public override void destroy ()
	{
		base.destroy ();
		instance = null;
		petId = 0;
		if (PetFuse.instance != null)
			PetFuse.instance.SetEffectActive(true);
	}
}
