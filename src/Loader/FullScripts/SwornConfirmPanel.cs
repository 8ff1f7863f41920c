/*
 * Shows the yes/no prompt for swearing brotherhood with the partner while a drama clip plays.
 * Start resets the popup counters, starts the clip and delays initUI by 0.2 seconds. onClick turns
 * the answer into an sSworn notification, then destroys the prompt and reopens the npcTalk menu.
 */
using Proto;
using UnityEngine;
using AssemblyCSharp;

public class SwornConfirmPanel : MonoBehaviour
{
	public static SwornConfirmPanel instance;
	
	private UILabel label1,label2;
	
	private void Start()
	{
		PopupUtil.z = 15;
		PopupUtil.openNum = 0;
		instance = this;
		DramaPopup.play("0");
		DramaPopup.instance.onPlayEnd = onOver;

		Invoke("initUI",0.2f);
	}
	private void onOver(GameObject g)
	{

	}
	private void initUI()
	{
		gameObject.AddComponent<UIPanel>().depth = 200;
		// Places the prompt near the bottom of the screen; with a screen height of 720, y = (-720
		// + 140) / 2 + 35 = -255.
		transform.localPosition = new Vector3(0,(-GlobalVar.fullScreenHeight+140)/2 + 35);
		
		UILabel lblTitle = UICreate.createLabel(gameObject,string.Format(LanUtil.getValue(110701),SwornUtil.getPartnerName()), -175, 0, 100, 30, 20);
		lblTitle.fontSize = 20;
		
		
		label1 = UICreate.createLabel(gameObject,LanUtil.getValue(110396), -115, -45, 100, 30, 20);
		label1.transform.localScale = new Vector3(1.1f,1.1f,1);
		label1.name = "Yes";
		label1.depth = 2;
		label2 = UICreate.createLabel(gameObject,LanUtil.getValue(110397), 52, -45, 100, 30, 20);
		label2.transform.localScale = new Vector3(1.1f,1.1f,1);
		label2.name = "No";
		label2.depth = 2;
		
		// The labels get colliders so that UIEventListener can report clicks on them; both labels
		// share onClick, which tells them apart by name.
		BoxCollider box = label1.gameObject.AddComponent<BoxCollider>();
		box.center = new Vector3(10, 0, 0);
		box.size = new Vector3(50,50,0);
		UIEventListener.Get(label1.gameObject).onClick = onClick;
		
		box = label2.gameObject.AddComponent<BoxCollider>();
		box.center = new Vector3(10, 0, 0);
		box.size = new Vector3(50,50,0);
		UIEventListener.Get(label2.gameObject).onClick = onClick;
	}
	
	private void onClick(GameObject g)
	{
		if(g.name == "Yes")
		{
			// Below level 30, Yes only shows a warning and no sSworn is sent, but the prompt still
			// closes below.
			if(PlayerData.getInstance().data.lvl < 30)
			{
				OperateAlert.getInstance().show(LanUtil.getValue(110737));
			}
			else
			{
				// A team leader must first confirm an extra alert before sSworn is sent.
				if(PlayerData.getInstance().data.teamVo.isLeager)
				{
					MyAlert.cancelEnable = true;
					MyAlert.getInstance().showWindow(LanUtil.getValue(110741),delegate(){
						AppFacade.getInstance().SendNotification("sSworn",true);
					});
				}
				else
					AppFacade.getInstance().SendNotification("sSworn",true);

			}
			
		}
		else
			AppFacade.getInstance().SendNotification("sSworn",false);

		instance = null;
		Destroy(gameObject);
		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("npcTalk"));
		
		
	}
	private void OnDestroy()
	{
		instance = null;
	}
}
