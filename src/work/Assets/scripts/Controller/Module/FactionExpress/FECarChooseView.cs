/*
 * Lazily builds one confirm/cancel popup on the main UI, kept above other panels by a UIPanel at
 * depth 200. Show adds the two buttons once. Either click sends a "menuOpen" notification for
 * "npcTalk", and OK also opens "factionExpressCarWindow". Both clicks then tear the popup down and
 * clear the static instance, so the next GetInstance call builds a fresh popup.
 */
using AssemblyCSharp;
using UnityEngine;

public class FECarChooseView : MonoBehaviour
{
	private static FECarChooseView instance;
	private Button OKButton;
	private Button cancleButton;

	public static FECarChooseView GetInstance()
	{
		if (instance == null) {
			// Built only when no instance exists, so repeated calls return the same popup until
			// DistroySubviews clears it.
			instance = UICreate.create<FECarChooseView> (DataUtils.getMainUIGo, 0, 0, 0);
			instance.gameObject.name = "FECarChooseView";
			instance.gameObject.AddComponent <UIPanel> ().depth = 200;
		}
		return instance;
	}

	private void OnOKButtonClick(GameObject obj){
		AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("npcTalk", 2));
		// Sent after the "npcTalk" notification, so the car window is opened last.
		AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("factionExpressCarWindow", 0));
		DistroySubviews ();
	}

	private void OnCancleButtonClick(GameObject obj){
		AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("npcTalk", 2));
		DistroySubviews ();
	}

	// PUBLIC METHODS
	public void Show() {
		if (OKButton == null) {
			OKButton = UICreate.createButton (this.gameObject, LanUtil.getValue (102411), -90, -290, 180, 50, 22);
			OKButton.onClick = OnOKButtonClick;
		}
		if (cancleButton == null) {
			cancleButton = UICreate.createButton (this.gameObject, LanUtil.getValue (102412), 133, -290, 180, 50, 22);
			cancleButton.onClick = OnCancleButtonClick;
		}
	}

	public void DistroySubviews() {
		OKButton = null;
		cancleButton = null;
		// The static reference is cleared before Destroy so GetInstance rebuilds the popup instead
		// of returning a destroyed object.
		instance = null;
		Destroy (this.gameObject);
	}
}
