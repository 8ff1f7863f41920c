/*
 * Hosts FECarRootView. OnStart builds the view, registers FECarMediator, then sends "s_FECarInfo"
 * so the reply can update the tip label. destroy cleans the view, removes the mediator and unloads
 * the factionExpress atlas.
 */
using UnityEngine;
using AssemblyCSharp;

public class FECarWindow : Window
{
	public FECarRootView carView;

	protected override void OnStart ()
	{
		base.OnStart ();
		InitUI ();

		AppFacade.getInstance().RegisterMediator(new FECarMediator(this));
		AppFacade.getInstance().SendNotification("s_FECarInfo");
	}

	private void InitUI(){
		setSize (1038, 598);
		gameObject.name = "factionExpressCarWindow";
		carView = UICreate.create<FECarRootView>(content,498,-290);
		carView.name = "FECarRootView";
		carView.CreateSubviews ();
	}

	public override void destroy ()
	{
		carView.DestroySubviews ();
		AppFacade.getInstance().RemoveMediator("FECarMediator");
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("factionExpress" ,"uiatlas"));
		base.destroy();
	}
}
