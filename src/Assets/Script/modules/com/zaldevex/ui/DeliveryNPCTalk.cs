/*
 * Shows a pair of OK and Cancel buttons on the main UI, under their own panel at a new popup
 * depth. GetInstance creates the object once, and Show adds each button only if it is missing.
 * Either button re-sends the npcTalk menu notification, then DistroySubviews destroys the object
 * and clears the static instance, so the next GetInstance builds a fresh one. OK also closes all
 * windows first and then opens the self delivery window.
 */
using UnityEngine;
using AssemblyCSharp;

public class DeliveryNPCTalk : MonoBehaviour 
{
	private static DeliveryNPCTalk instance;


	private Button OKBtn;
	private Button cancleBtn;
	
	public static DeliveryNPCTalk GetInstance()
	{
		if(instance == null )
		{
			instance = UICreate.create<DeliveryNPCTalk>(DataUtils.getMainUIGo, 0, 0, 0);
			instance.gameObject.name = "DeliveryNPCTalk";
			instance.gameObject.AddComponent<UIPanel>().depth = PopupUtil.getNewDepth();
		}
		return instance;
	}
	
	private void OnOKBtnClick(GameObject obj)
	{
		PopupUtil.closeAllWin();
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", 2, 0));
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SelfDeliveryWindow", 0, 0));

		DistroySubviews();
	}
	
	private void OnCancleBtnClick(GameObject obj)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", 2, 0));
		
		DistroySubviews();
	}
	
	public void Show()
	{
		if(OKBtn == null)
		{
			OKBtn = UICreate.createButton(this.gameObject, LanUtil.getValue(102411), -90, -290, 180, 50, 22);
			OKBtn.setDepth(10);
			OKBtn.onClick = OnOKBtnClick;
		}
		if(cancleBtn == null)
		{
			cancleBtn = UICreate.createButton(this.gameObject, LanUtil.getValue(102412), 133, -290, 180, 50, 22);
			cancleBtn.setDepth(10);
			cancleBtn.onClick = OnCancleBtnClick;
		}
	}
	
	public void DistroySubviews()
	{
		OKBtn = null;
		cancleBtn = null;
		instance = null;
		Destroy(this.gameObject);
	}
	
}
