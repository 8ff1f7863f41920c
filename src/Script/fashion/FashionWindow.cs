/*
 * Opens the player's fashion page: sets the size, adds a player-type button list tagged "fashion",
 * and adds a FashionPanel whose FashionMediator is registered for the window's lifetime. destroy
 * removes the mediator, disposes the panel only if its tabbed part was created, then runs the base
 * teardown.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 时装窗口(人物的"时装"页):左边人物页按钮,右边时装面板(衣服、武器、称号三页,人物模型,属性)
/// </summary>
public class FashionWindow : Window
{
	private FashionPanel panel;
	private FashionMediator mediator;

	protected override void OnStart()
	{
		setSize(1038, 598);
		name = "fashion";
		GameObject go = new GameObject("ButtonList");
		// The new objects take the content object's layer, like the rest of the window.
		go.layer = content.layer;
		go.transform.parent = content.transform;
		go.AddComponent<ButtonList>().setType((int)ButtonList.ListType.PLAYER, "fashion");

		go = new GameObject("FashionPanel");
		go.layer = content.layer;
		go.transform.parent = content.transform;
		go.transform.localPosition = Vector3.zero;
		panel = go.AddComponent<FashionPanel>();
		mediator = new FashionMediator(panel);
		AppFacade.getInstance().RegisterMediator(mediator);
	}

	public override void destroy()
	{
		if (mediator != null)
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		// dispose is called only when tabbed exists, and before base.destroy.
		if (panel != null && panel.tabbed != null)
			panel.dispose();
		base.destroy();
	}
}
