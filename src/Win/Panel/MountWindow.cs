/*
 * Pet-mount window. The constructor records the window in the static instance. OnStart sizes the
 * window, adds the tab button list, registers MountMediator, and then adds the MountPanel. destroy
 * undoes these steps and clears instance last.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 坐骑窗口:宠物坐骑的标签列表与坐骑面板(MountPanel);打开着时记下自己(宠物界面这时不加载自己的模型)
/// </summary>
public class MountWindow : Window
{
	public static MountWindow instance;
	public MountPanel panel;

	public MountWindow()
	{
		instance = this;
	}

	protected override void OnStart()
	{
		setSize(1038, 598);
		GameObject mButtonList = new GameObject("ButtonListForPetMount");
		mButtonList.layer = content.layer;
		mButtonList.transform.parent = content.transform;
		mButtonList.transform.localPosition = new Vector3(-140, 30, 0);
		mButtonList.AddComponent<ButtonList>().setType(16, "mount");

		// Registered before the panel exists; MountMediator drops notifications while panel is
		// null.
		AppFacade.getInstance().RegisterMediator(new MountMediator(this));
		GameObject panelGo = UICreate.createGameObject(content, 0, 0, 0);
		panel = panelGo.AddComponent<MountPanel>();
	}

	public override void destroy()
	{
		AppFacade.getInstance().RemoveMediator(MountMediator.NAME);
		if (panel != null)
			panel.dispose();
		base.destroy();
		// Cleared after base.destroy, so instance stays set through teardown.
		instance = null;
	}
}
