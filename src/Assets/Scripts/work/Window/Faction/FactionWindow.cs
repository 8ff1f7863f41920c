/*
 * Faction window. OnStart sizes the window, registers a FactionMediator bound to it and records
 * the parent depth, then starts a coroutine that builds the UI. The coroutine creates two
 * decorated boards with title labels on the left and a FactionMainPanel child, then requests the
 * player's faction info and ends any active newbie guide step. The r-prefixed methods forward
 * straight to mainPanel, so they need initUI to have created it first. destroy cleans the main
 * panel, returns both boards to the pool, unloads the faction atlas and removes the mediator by
 * name.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
public class FactionWindow : Window
{
    private AppFacade appFacade;
    private FactionMainPanel mainPanel;
    private UISprite leftUpBg;
    private UISprite leftDownBg;
    private UISprite factionInfo;
    private UILabel lblfactionInfo;
    private UISprite factionIntro;
    private UILabel lblfactionIntro;
    private UISprite flowBoard;
	/// <summary>
	/// Static, so it holds the parent depth of the most recently started faction window, set in
	/// OnStart.
	/// </summary>
	public static int mydepth;
    protected override void OnStart()
    {
        this.setSize(1038, 598);
        appFacade = AppFacade.getInstance();
        // destroy removes this mediator by the string name "FactionMediator", so the two must stay
        // paired.
        AppFacade.getInstance().RegisterMediator(new FactionMediator(this));

		mydepth = getParentDepth();
		
        StartCoroutine(initUI());

    }
    private IEnumerator initUI()
    {
        // Yielding a plain value makes the coroutine wait one frame before it builds any widgets.
        yield return 1;
        leftUpBg = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard2", 150, -202, null, null);
        leftUpBg.SetDimensions(247, 214);

        // flowBoard is reused for the second decoration further down, so the field ends up holding
        // only the last one created. The first stays as a child of leftUpBg.
        flowBoard = UICreate.createUISprite(leftUpBg.gameObject, "flowerDecorate0", 0, 0, null, null);
        flowBoard.SetDimensions(84, 46);
        // The corner flower is mirrored vertically and then rotated by -140 degrees.
        flowBoard.transform.localScale = new Vector2(1, -1);
        flowBoard.transform.localEulerAngles = new Vector3(0, 0, -140);
        flowBoard.depth = leftUpBg.depth;
        // Places the flower at the board's top-left corner using integer division. With a 247x214
        // board and an 84x46 flower, x = -123 + 42 - 6 = -87 and y = 107 - 23 + 6 = 90.
        flowBoard.transform.localPosition = new Vector2(leftUpBg.width / -2 + flowBoard.width / 2 - 6, leftUpBg.height / 2 - flowBoard.height / 2 + 6);
        factionInfo = UICreate.createUISprite(imageContain.gameObject, "titleBg6", 150, -121, null, null);
        factionInfo.SetDimensions(250, 35);
        // The label is created at one spot and then moved to (149, -71) with a centred pivot, so
        // the arguments passed here do not decide its final place.
        lblfactionInfo = UICreate.createColorLabel(content, LanUtil.getValue("100716"), 140, -70, 100, 30, 20);
        lblfactionInfo.pivot=UIWidget.Pivot.Center;
        lblfactionInfo.transform.localPosition = new Vector3(149, -71);
        lblfactionInfo.fontSize = 24;
        lblfactionInfo.gameObject.name = "factioninfo";

        // The same gradient and outline styling is applied to the intro label below, so the two
        // titles match.
        lblfactionInfo.gradientTop = new Color32(254, 250, 148, 255);
        lblfactionInfo.gradientBottom = new Color32(254, 174, 91, 255);
        lblfactionInfo.effectStyle = UILabel.Effect.Outline;
        lblfactionInfo.effectColor = new Color32(52, 18, 0, 255);

        leftDownBg = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard2", 150, -480, null, null);
        leftDownBg.SetDimensions(247, 214);
        flowBoard = UICreate.createUISprite(leftDownBg.gameObject, "flowerDecorate0", 0, 0, null,null);
        flowBoard.SetDimensions(84, 46);
        flowBoard.transform.localScale = new Vector2(1, -1);
        flowBoard.transform.localEulerAngles = new Vector3(0, 0, -140);
        flowBoard.depth = leftDownBg.depth;
        flowBoard.transform.localPosition = new Vector2(leftDownBg.width / -2 + flowBoard.width / 2 - 6, leftDownBg.height / 2 - flowBoard.height / 2 + 6);
        factionIntro = UICreate.createUISprite(imageContain.gameObject, "titleBg6", 150, -405, null, null);
        // Only the intro title background has its depth set explicitly; the info title keeps
        // whatever depth createUISprite gives it.
        factionIntro.depth = 1;
        factionIntro.SetDimensions(250, 35);
        lblfactionIntro = UICreate.createColorLabel(content, LanUtil.getValue("100717"), 140, -323, 100, 30, 20);
        lblfactionIntro.pivot = UIWidget.Pivot.Center;
        lblfactionIntro.transform.localPosition = new Vector3(145, -355);
        lblfactionIntro.fontSize = 24;
        lblfactionIntro.gameObject.name = "factionintro";

        lblfactionIntro.gradientTop = new Color32(254, 250, 148, 255);
        lblfactionIntro.gradientBottom = new Color32(254, 174, 91, 255);
        lblfactionIntro.effectStyle = UILabel.Effect.Outline;
        lblfactionIntro.effectColor = new Color32(52, 18, 0, 255);

		
		// The main panel sits on a fresh GameObject parented under content, and it is positioned
		// after parenting so that setLocation is relative to content.
		GameObject hh=new GameObject();
		mainPanel = hh.AddComponent<FactionMainPanel>();
		hh.transform.parent=content.transform;
        mainPanel.setLocation(6, -9, 0);
		mainPanel.transform.localScale=new Vector3(1, 1, 1);
        mainPanel.gameObject.SetActive(true);
        mainPanel.name = "mainPanel";
        // Faction lists read this shared static to get the depth of the window that hosts them.
        FactionUtil.dragListDepth = getParentDepth();
        yield return null;  // 等主面板和它的页建好再要仙盟信息
        yield return null;
        AppFacade.getInstance().SendNotification("sMyFactionInfo");
		
		// The callback is assigned before GuideCloseWindow is called. It delays the task panel by
		// 2 and then ends the guide.
		if (NewBieUtil.IsGuiding()) {
            NewBieUtil.callBack=()=>{
                TaskPanel.instance.startDelay (2);
                NewBieUtil.GuideOver();
            };
            NewBieUtil.GuideCloseWindow();
		}
    }
    public void rMemberList(Hashtable ht)
    {
        mainPanel.rMemberList(ht);
    }
    public void rUpdateFactionInfo()
    {
        // The method takes no argument and reads factionVo from PlayerData, so the new data must
        // already be stored there when this is called.
        mainPanel.setData(PlayerData.getInstance().data.factionVo);
    }
    public void rShowFactionMenu(MemberItemVO vo)
    {
        mainPanel.showMenu(vo);
    }
    public void hideFactionMenu()
    {
        mainPanel.hideMenu();
    }
    public void rFactionLog(Hashtable ht)
    {
        mainPanel.rLog(ht);
    }
    public void rFactionAudit(Hashtable result)
    {
        mainPanel.rFactionAudit(result);
    }
    public void rFactionOperationAudit(int type)
    {
        mainPanel.rFactionOperationAudit(type);
    }
    public void rGetFactionFightingState(int state)
    {
        mainPanel.rGetFactionFightingState(state);
    }
    public void rSalary(int hasSalary)
    {
        mainPanel.rSalary(hasSalary);
    }

    public override void destroy()
    {
        // The main panel is cleaned and released before the pooled sprites are returned and the
        // atlas is unloaded. base.destroy runs last.
        mainPanel.clean();
        mainPanel = null;
        UIPool.retrunUISprite(leftUpBg);
        UIPool.retrunUISprite(leftDownBg);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("faction", "uiatlas"));
        AppFacade.getInstance().RemoveMediator("FactionMediator");
        base.destroy();
    }
}
