/*
 * Shows the team-versus-team screen once a pairing is found. It draws both team banners and up to
 * three member cells per side from the shared PeakVSData.pairData, then counts down and closes
 * itself. initUI builds every widget, schedules countDown once per second and also calls it
 * immediately so the label is filled at once. countDown decrements left_tick on the shared pair
 * data. destroy releases the module atlas and sets that shared data to null, so pairData must be
 * set before the window starts and does not outlive it.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// 巅峰之战战队对战开始对话框
/// </summary>
public class PeakVsCombatWindow : Window {
    private UILabel lblLeftTimes;
    private Proto80101508 pairData;

    protected override void OnStart() {
        initUI();
    }

    private void initUI() {
        z = -500;
        setSize(890, 537);
        er.depth = -1;
        setBGStyle("cellbg1");

        UISprite dbc = UICreate.createUISprite(content, "defaultBoard1", 445, -233);
        dbc.SetDimensions(858, 435);

        UISprite dbc2 = UICreate.createUISprite(content, "defaultBaseboard2", 203, -260);
        dbc2.SetDimensions(333, 366);
        dbc2 = UICreate.createUISprite(content, "defaultBaseboard2", 687, -260);
        dbc2.SetDimensions(333, 366);

        UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "title_bg", "uiatlas"), 428, 14);
        UIAtlasSimpleBg usb = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "battleInfo", "uiatlas"), 443, 16);
        usb.depth = 2;//文字图片
        usb = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "opponent", "uiatlas"), 444, -240);
        usb.depth = 1;//VS

        UISprite cutoffRule = UICreate.createUISprite(content.gameObject, "cutoffRule", 196, -174);
        cutoffRule.SetDimensions(316, 2);
        cutoffRule.depth = 3;
        cutoffRule = UICreate.createUISprite(content.gameObject, "cutoffRule", 696, -174);
        cutoffRule.SetDimensions(316, 2);
        cutoffRule.depth = 3;

        UICreate.createNormalLabel(content, "已方战队", 128, -54, 150, 30, 24).color = Color.green;
        UICreate.createNormalLabel(content, "对方战队", 645, -54, 150, 30, 24).color = Color.red;
        lblLeftTimes = UICreate.createNormalLabel(content, "", 33, -21, 500, 30, 24);

        //挂件
        UISprite flowerDecorate0 = UICreate.createUISprite(dbc.gameObject, "flowerDecorate0");
        flowerDecorate0.SetDimensions(84, 46);
        flowerDecorate0.transform.localScale = new Vector2(-1, 1);
        flowerDecorate0.transform.localEulerAngles = new Vector3(0, 0, -140);
        flowerDecorate0.depth = dbc.depth;
        // Corner placement is derived from the board's half-size with integer division: (858/2 -
        // 84/2 + 6, 435/-2 + 46/2 - 6) = (429 - 42 + 6, -217 + 23 - 6) = (393, -200). This puts
        // the mirrored and rotated ornament at the bottom-right corner, pushed 6 units outward.
        flowerDecorate0.transform.localPosition = new Vector2((dbc.width / 2 - flowerDecorate0.width / 2 + 6),
            (dbc.height / -2 + flowerDecorate0.height / 2 - 6));
        UISprite flowerDecorate1 = UICreate.createUISprite(dbc.gameObject, "flowerDecorate1");
        flowerDecorate1.SetDimensions(32, 25);
        flowerDecorate1.transform.localScale = new Vector2(-1, -1);
        flowerDecorate1.depth = dbc.depth;
        // Flipped on both axes and placed at the top-left corner: (-429 + 16, 217 - 12) = (-413,
        // 205).
        flowerDecorate1.transform.localPosition = new Vector2((dbc.width / -2 + flowerDecorate1.width / 2),
            (dbc.height / 2 - flowerDecorate1.height / 2));
        UISprite flowerDragon = UICreate.createUISprite(dbc.gameObject, "flowerDragon");
        flowerDragon.SetDimensions(213, 251);
        flowerDragon.transform.localScale = new Vector2(-1, 1);
        // One depth above the board so the dragon draws over it in the bottom-left corner.
        flowerDragon.depth = dbc.depth + 1;
        flowerDragon.transform.localPosition = new Vector2((dbc.width / -2 + flowerDragon.width / 2),
            (dbc.height / -2 + flowerDragon.height / 2));

        GameObject rangeContent = UICreate.createGameObject(content, 0, -58);
        // The member rows live in their own child panel whose depth is 3 above getParentDepth(),
        // which keeps the cells above the window's own widgets.
        rangeContent.AddComponent<UIPanel>().depth = getParentDepth() + 3;
        // The left column is the player's own team and the right column is the attacking team;
        // both use the same row heights.
        UICreate.create<PeakTeamTitle>(rangeContent, 95, -71).setData(PeakVSData.pairData.self_team);
        UICreate.create<PeakTeamTitle>(rangeContent, 582, -71).setData(PeakVSData.pairData.attack_team);

        PeakMemberCell pmc = UICreate.create<PeakMemberCell>(rangeContent, 95, -162);
        pmc.isLeader = true;
        // The own team's first entry is read without a count check, so self_teamer_list must hold
        // at least one member. The first cell on each side is flagged as leader.
        pmc.setData(PeakVSData.pairData.self_teamer_list[0]);
        if (PeakVSData.pairData.self_teamer_list.Count > 1)
            UICreate.create<PeakMemberCell>(rangeContent, 95, -246).setData(PeakVSData.pairData.self_teamer_list[1]);
        if (PeakVSData.pairData.self_teamer_list.Count > 2)
            UICreate.create<PeakMemberCell>(rangeContent, 95, -330).setData(PeakVSData.pairData.self_teamer_list[2]);
        // Rows sit 84 units apart (-162, -246, -330), so at most three members per side are shown.
        // An empty opponent list leaves the right column without cells.
        if (PeakVSData.pairData.attack_teamer_list.Count > 0) {
            pmc = UICreate.create<PeakMemberCell>(rangeContent, 582, -162);
            pmc.isLeader = true;
            pmc.setData(PeakVSData.pairData.attack_teamer_list[0]);
        }
        if (PeakVSData.pairData.attack_teamer_list.Count > 1)
            UICreate.create<PeakMemberCell>(rangeContent, 582, -246).setData(PeakVSData.pairData.attack_teamer_list[1]);
        if (PeakVSData.pairData.attack_teamer_list.Count > 2)
            UICreate.create<PeakMemberCell>(rangeContent, 582, -330).setData(PeakVSData.pairData.attack_teamer_list[2]);

        // The first scheduled call comes after 1 second; the direct call below fills the label
        // right away.
        InvokeRepeating("countDown", 1, 1);
        countDown();
    }

    private void countDown() {
        // The value is shown before it is decremented. With left_tick 3, the label reads 3, 2, 1,
        // 0 at 0, 1, 2 and 3 seconds, and the window is destroyed on the last call when the value
        // drops to -1.
        lblLeftTimes.text = string.Format("对战战队匹配成功，进入战斗倒计时：[ff0000]{0}s[-]", PeakVSData.pairData.left_tick);
        PeakVSData.pairData.left_tick--;
        if (PeakVSData.pairData.left_tick < 0)
            destroy();
    }

    public override void destroy() {
        // Unloads the peakVS atlas resource that the title, text and VS images were taken from.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("peakVS", "uiatlas"));
        base.destroy();
        // Cleared after the base teardown, so any reader of PeakVSData.pairData after this window
        // closes sees null.
        PeakVSData.pairData = null;
    }
}
