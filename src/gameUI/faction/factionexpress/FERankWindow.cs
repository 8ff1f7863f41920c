/*
 * Window that hosts FERankRooView inside its content at x 410. Its GameObject name matches the
 * module name that FERankProxy sends with "menuOpen". destroy disposes the view's list before the
 * base teardown.
 */
using UnityEngine;

public class FERankWindow : Window 
{
	public FERankRooView rootView;
	protected override void OnStart()
	{
		base.OnStart ();
		InitUI ();
	}

	private void InitUI () 
	{
		setSize (1038, 598);
		gameObject.name = "factionExpressRankWindow";
		rootView = UICreate.create<FERankRooView>(content, 0 + 410, 0, 0);
		rootView.name = "FERankRooView";
		rootView.CreateSubviews ();
	}

	public override void destroy()
	{
		rootView.DestroySubviews ();
		base.destroy();
	}
}
