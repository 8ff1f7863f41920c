/*
 * Builds the peak-battle window with three pages (own team, other teams, promotion schedule) that
 * share one spot and are switched by tabs, plus buttons that open the ranking and my-bids modules.
 * OnStart builds the UI, registers a PeakVSMediator built around this window, and asks for the
 * own-team info one Invoke later. The public set methods hand server data to the page panels. Tab
 * clicks switch pages and send fetch notifications: the division request goes out only on the
 * first visit to the other-teams tab, while the schedule is requested on every visit.
 * setSchemeList rebuilds the schedule rows and keeps the list, so row buttons can find their match
 * by index.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// 巅峰之战主窗口：我的战队、其他战队、晋级赛程三页，身价排行和我的下注
/// </summary>
public class PeakVSWindow : Window
{
    /// <summary>
    /// Created in OnStart and registered with the facade; destroy removes it again by
    /// PeakVSMediator.NAME.
    /// </summary>
    private PeakVSMediator mediator;
    private MyTeamPanel myTeamPanel;
    private OtherTeamPanel otherTeamPanel;
    private GameObject schemePanel;
    /// <summary>
    /// Same order as the tab buttons (0 own team, 1 other teams, 2 schedule), so the number taken
    /// from a tab's name picks its page in showPage.
    /// </summary>
    private GameObject[] pages;
    /// <summary>
    /// List from the last setSchemeList call; each row button is named by its index into this list.
    /// </summary>
    private List<ProtoPeakScheme> schemeList;
    /// <summary>
    /// Set on the first visit to tab 1, so the division request is sent at most once per window.
    /// </summary>
    private bool otherTeamLoaded = false;

    protected override void OnStart()
    {
        initUI();
        // Created after initUI, so the panels that the set methods forward to already exist.
        mediator = new PeakVSMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        Invoke("requestMyTeam", 0);     //面板在下一帧才建好内容，之后再取战队信息
    }

    private void requestMyTeam()
    {
        AppFacade.getInstance().SendNotification("sPeakMyTeamInfo");
    }

    private void initUI()
    {
        setSize(1100, 620);
        er.depth = -1;
        setBGStyle("cellbg1");

        // All three pages sit at the same position and overlap; showPage keeps only one of them
        // active.
        myTeamPanel = UICreate.create<MyTeamPanel>(content, 550, -310);
        myTeamPanel.name = "myTeam";
        otherTeamPanel = UICreate.create<OtherTeamPanel>(content, 550, -310);
        otherTeamPanel.name = "otherTeam";
        schemePanel = UICreate.createGameObject(content, 550, -310);
        schemePanel.name = "scheme";
        pages = new GameObject[] { myTeamPanel.gameObject, otherTeamPanel.gameObject, schemePanel };

        string[] titles = { "我的战队", "其他战队", "晋级赛程" };
        for (int i = 0; i < titles.Length; i++)
        {
            // Tabs are 140 apart starting at x 80: tab 0 at 80, tab 1 at 220, tab 2 at 360.
            Button tab = UICreate.createButton(content, titles[i], 80 + i * 140, 30, 125, 44, 22);
            // onTab parses this name back into the page index, so the "tab" prefix and the number
            // must stay as they are.
            tab.name = "tab" + i;
            tab.onClick = onTab;
        }
        UICreate.createButton(content, "身价排行", 880, 30, 125, 44, 22).onClick = onRank;
        UICreate.createButton(content, "我的下注", 1020, 30, 125, 44, 22).onClick = onMyBid;

        // The window opens on the own-team page with the other two pages hidden.
        showPage(0);
    }

    private void onTab(GameObject g)
    {
        // Removes the prefix and parses the rest, e.g. "tab2" becomes "2" and then 2.
        int index = int.Parse(g.name.Replace("tab", ""));
        showPage(index);
        if (index == 1 && !otherTeamLoaded)
        {
            otherTeamLoaded = true;
            // The flag is set before sending, so later visits to tab 1 send nothing.
            AppFacade.getInstance().SendNotification("sPeakDivisionInfo", 0);
        }
        // Unlike the division request, this one goes out on every visit to tab 2.
        if (index == 2)
            AppFacade.getInstance().SendNotification("sPeakVsSchemeList");
    }

    private void showPage(int index)
    {
        // Activates only the page at index and deactivates the rest; an index outside 0 to 2 hides
        // all three.
        for (int i = 0; i < pages.Length; i++)
            pages[i].SetActive(i == index);
    }

    public void setTeamInfo(Proto50101501 data)
    {
        myTeamPanel.setTeamInfo(data);
    }

    public void setOtherTeam(Proto50101509 data)
    {
        otherTeamPanel.setData(data);
    }

    public void setModelInfo(Proto50100156 data)
    {
        myTeamPanel.setModelInfo(data);
    }

    /// <summary>
    /// 晋级赛对阵：一行一场，未开始的可竞猜，其余可查看对战结果
    /// </summary>
    public void setSchemeList(Proto50101516 data)
    {
        // Walks the children from the last one back and destroys each, so repeated calls don't
        // pile new rows on top of old ones.
        for (int i = schemePanel.transform.childCount - 1; i >= 0; i--)
            Destroy(schemePanel.transform.GetChild(i).gameObject);

        // Indexed by fight_result: 0 not started, 1 in progress, 2 match over, 3 waiting for the
        // result.
        string[] states = { "未开始", "进行中", "比赛结束", "等待比赛结果" };
        for (int i = 0; i < data.scheme_list.Count; i++)
        {
            ProtoPeakScheme scheme = data.scheme_list[i];
            // Rows stack 36 units down from y 240: row 0 at 240, row 3 at 132.
            GameObject row = UICreate.createGameObject(schemePanel, 0, 240 - i * 36);
            row.name = "scheme" + i;
            // A promot_turns of 2 shows the final; any other value is shown as that count, e.g. 4
            // gives "4强赛".
            UICreate.createNormalLabel(row, scheme.promot_turns == 2 ? "冠军赛" : scheme.promot_turns + "强赛", -500, 15, 120, 30, 20);
            // The winning side's name is green. While win_team_id matches neither team, both names
            // stay white.
            UICreate.createNormalLabel(row, scheme.left_team.team_name, -360, 15, 200, 30, 20).color = scheme.win_team_id == scheme.left_team.team_id ? Color.green : Color.white;
            UICreate.createNormalLabel(row, "VS", -140, 15, 60, 30, 20);
            UICreate.createNormalLabel(row, scheme.right_team.team_name, -60, 15, 200, 30, 20).color = scheme.win_team_id == scheme.right_team.team_id ? Color.green : Color.white;
            UICreate.createNormalLabel(row, states[scheme.fight_result], 160, 15, 150, 30, 20);
            // Only fight_result 0 gets a bid button; every other state gets a view button, and
            // onScheme makes the same split.
            Button btn = UICreate.createButton(row, scheme.fight_result == 0 ? "竞猜" : "查看", 420, 0, 84, 34, 22);
            // The row index is stored as the button name and parsed in onScheme to find the match.
            btn.name = i.ToString();
            btn.onClick = onScheme;
        }
        // Kept for onScheme, which reads it when a button is clicked.
        schemeList = data.scheme_list;
    }


    private void onScheme(GameObject g)
    {
        // Parses the button's name back to the row index from setSchemeList.
        ProtoPeakScheme scheme = schemeList[int.Parse(g.name)];
        if (scheme.fight_result == 0)
        {
            // Opens the bid module, then requests info for both teams and the bid list for this
            // round.
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsBid"));
            AppFacade.getInstance().SendNotification("sPeakTeamInfo", scheme.left_team.team_id);
            AppFacade.getInstance().SendNotification("sPeakTeamInfo", scheme.right_team.team_id);
            AppFacade.getInstance().SendNotification("sPeakBidList", scheme.promot_turns);
        }
        else
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsState"));
            // The combat-result body is a list of round, left team id and right team id, in that
            // order.
            AppFacade.getInstance().SendNotification("sPeakCombatResult", new List<object> { scheme.promot_turns, scheme.left_team.team_id, scheme.right_team.team_id });
        }
    }

    private void onRank(GameObject g)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsRank"));
    }

    private void onMyBid(GameObject g)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsMyBid"));
    }

    public override void destroy()
    {
        base.destroy();
        // Unregisters the mediator that OnStart registered, looked up by its name.
        AppFacade.getInstance().RemoveMediator(PeakVSMediator.NAME);
    }
}
