/*
 * Shows a yes/no prompt near the bottom of the screen after a scripted drama. Start clears open
 * popups, sets npcId on the newbie config entry "0.0", plays drama "0" and builds the labels 0.2 s
 * later. Either choice opens the NPC talk menu and destroys the panel; "Yes" also opens the
 * loop-task window when the player is level 32 or higher. The static instance is set in Start and
 * cleared in OnDestroy.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using Proto;

public class LoopTaskConfirmPanel : MonoBehaviour
{
	public static LoopTaskConfirmPanel instance;
	private UILabel label1;
	private UILabel label2;
	void Start(){
		PopupUtil.closeAllWin ();
		PopupUtil.z = 15;
		PopupUtil.openNum = 0;
		instance = this;
		Dictionary<string, object> dic = JsonUtil.getMiniObject (ConfigManager.getInstance ().getMiniJson ("newbie"), "0.0") as Dictionary<string, object>;
		// The entry is changed in the dictionary returned from config before DramaPopup.play runs.
		dic ["npcId"] = 801040026L;
		DramaPopup.play ("0");
		DramaPopup.instance.onPlayEnd = onOver;
		Invoke ("initUI", 0.2f);
	}

	private void onOver(GameObject g)
	{

	}

	void initUI()
	{
		gameObject.AddComponent<UIPanel>().depth = 500;
		gameObject.GetComponent <UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
		gameObject.GetComponent <UIPanel>().startingRenderQueue = 4500;
		// Y depends on screen height; a height of 640 gives (-640 + 140) / 2 + 35 = -215.
		transform.localPosition = new Vector3 (0, (-GlobalVar.fullScreenHeight + 140) / 2 + 35, 0);
		UICreate.createLabel(gameObject, LanUtil.getValue(110376), -175, 0, 100, 30, 20).fontSize = 20;
		label1 = UICreate.createLabel(gameObject, LanUtil.getValue(110377), -115, -60, 100, 30, 20);
		label1.transform.localScale = new Vector3(1.1f,1.1f,1);
		// onClick tells the two labels apart by these names.
		label1.name = "Yes";
		label2 = UICreate.createLabel(gameObject, LanUtil.getValue(110378), 52, -60, 100, 30, 20);
		label2.transform.localScale = new Vector3(1.1f,1.1f,1);
		label2.name = "No";
		BoxCollider collider = label1.gameObject.AddComponent<BoxCollider> ();
		collider.center = new Vector3 (35, 0, 0);
		collider.size = new Vector3 (85, 50, 0);
		UIEventListener.Get (label1.gameObject).onClick = onClick;

		collider = label2.gameObject.AddComponent<BoxCollider> ();
		collider.center = new Vector3 (45, 0, 0);
		collider.size = new Vector3 (100, 50, 0);
		UIEventListener.Get (label2.gameObject).onClick = onClick;
	}

	void onClick(GameObject g)
	{
		// This runs for both labels, before the level check and before the panel is destroyed.
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk",-1,2));
		if(g.name=="Yes")
		{
			//等级不足32级时，不打开面板
			if(PlayerData.getInstance().data.lvl >= 32)
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("loopTaskWindow",0));
		}
		Destroy (gameObject);
	}

	void OnDestroy(){
		instance = null;
	}
}
