/*
 * Window shown when the task line has run out. It offers four buttons that each send the player to
 * another activity. OnStart lays out two baseboards, a head image, an "all done" image, a label
 * and the buttons, and OnBtnClick tells the buttons apart by the GameObject names given at
 * creation. When the target is not available, a button shows a localized alert and leaves the
 * window open. destroy releases the atlas images and buttons and unloads the task module atlas.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 所有任务结束了
/// </summary>
public class TaskDoneTip : Window
{
	
	private UISprite topBg;
	private UISprite headBg;
	private UIAtlasSimpleBg headImage;
	private UIAtlasSimpleBg allDoneBg;
	private UILabel tryLabel;
	private CustomInlayButton cityBtn, funBtn, hookBtn, bossBtn;
	
	protected override void OnStart() 
	{
		// Positions below are content coordinates, with y growing negative downward. Depth puts
		// the head image (2) above headBg (1), which sits above topBg (0).
		setSize(570,370);
		this.gameObject.name = "AllTaskDone";
		topBg = UICreate.createUISprite(this.content,"defaultBaseboard2", 287, -75);
		topBg.depth = 0;
		topBg.SetDimensions(525, 213);
		topBg.name = "topBg";
		headBg = UICreate.createUISprite(this.content,"defaultBaseboard2", 137, -75);
		headBg.depth = 1;
		headBg.SetDimensions(210, 200);
		headBg.name = "headBg";
		// Loaded from the task module's atlas; destroy releases it with Clean.
		headImage = UICreate.createUIAtlasSimpleBg(this.content,UrlManager.ModuleAtlasPath("task", "headImage","uiatlas"), 137, -75, 200, 190);
		headImage.depth = 2;
		allDoneBg = UICreate.createUIAtlasSimpleBg(this.content,UrlManager.ModuleAtlasPath("task", "allDone","uiatlas"), 390, -70, 304, 182);
		allDoneBg.name = "allDoneBg";
		allDoneBg.depth = 1;
		tryLabel = UICreate.createBlackLabel(this.content,LanUtil.getValue(100133), 210, -198, 100, 30, 20);
		tryLabel.fontSize = 20;
		tryLabel.name = "teyLabel";
		// The second argument becomes the GameObject name that OnBtnClick switches on, so the name
		// and the case label must match.
		this.cityBtn = UICreate.createCustomInlayButton(this.content, "cityBtn", "city", "city", "",485,-255, OnBtnClick, "task", true);
		this.cityBtn.setDepth(2);
		this.cityBtn.setSize(100,82);
		this.funBtn = UICreate.createCustomInlayButton(this.content, "funBtn", "fun", "fun", "",225,-255, OnBtnClick, "task", true);
		this.funBtn.setDepth(2);
		this.funBtn.setSize(100,82);
		this.hookBtn = UICreate.createCustomInlayButton(this.content, "hookBtn", "hook", "hook", "",355,-255, OnBtnClick, "task", true);
		this.hookBtn.setDepth(2);
		this.hookBtn.setSize(100,82);
		this.bossBtn = UICreate.createCustomInlayButton(this.content, "bossBtn", "boss", "boss", "",95,-255, OnBtnClick, "task", true);
		this.bossBtn.setDepth(2);
		this.bossBtn.setSize(100,82);
	}
	
	private void OnBtnClick(GameObject go)
	{
		// In each case the window is destroyed before navigation, so it does not stay open over
		// the new module or scene.
		switch(go.name)
		{
		case "cityBtn":
			// Sends the player to the main city only when not already there; otherwise an alert is
			// shown.
			if (!FuBenUtil.isMainCity())
			{
				destroy();
				PackUtil.EnterMainCity();
			}
			else
				OperateAlert.getInstance().show (LanUtil.getValue(100134));
			break;
		case "funBtn":
			// The window name given here is both the availability check and the module that
			// "menuOpen" opens.
			if (MainWinUtil.IsOpenedFunction("DailyTaskWindow", false))
			{
				destroy();
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("DailyTaskWindow"));
			}
			else
				OperateAlert.getInstance().show (LanUtil.getValue(102133));
			break;
		case "hookBtn":
			if (MainWinUtil.IsOpenedFunction("greenFieldWindow", false))
			{
				destroy();
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("greenFieldWindow"));
			}
			else
				OperateAlert.getInstance().show (LanUtil.getValue(102134));
			break;
		case "bossBtn":
			if (MainWinUtil.IsOpenedFunction("shuShan", false))
			{
				destroy();
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("shuShan"));
			}
			else
				OperateAlert.getInstance().show (LanUtil.getValue(102135));
			break;
		}
		
	}
	
	public override void destroy ()
	{
		// The base is torn down first; the fields below are then released and cleared so that a
		// second destroy call skips them.
		base.destroy ();
		if (topBg != null)
			topBg = null;
		if (headBg != null)
			headBg = null;
		if (tryLabel != null)
		{
			tryLabel.text = "";
			tryLabel = null;
		}

		if (headImage != null)
		{
			headImage.Clean();
			headImage = null;
		}
		if (allDoneBg != null)
		{
			allDoneBg.Clean();
			allDoneBg = null;
		}
		if (cityBtn != null)
		{
			cityBtn.dispose();
			cityBtn = null;
		}
		
		if (funBtn != null)
		{
			funBtn.dispose();
			funBtn = null;
		}
		
		if (hookBtn != null)
		{
			hookBtn.dispose();
			hookBtn = null;
		}
		
		if (bossBtn != null)
		{
			bossBtn.dispose();
			bossBtn = null;
		}
		
		// Unloads the task module atlas that headImage and allDoneBg were loaded from.
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("task", "uiatlas"));
	}
}
