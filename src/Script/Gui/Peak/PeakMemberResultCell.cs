/*
 * Shows one side of a finished match, read from PeakVSData.combatResultData when the component
 * starts. isWin must be set before Start runs, because it chooses whether the winner's or the
 * loser's fields fill the icon and four labels. The data is read only once, so later changes to
 * the shared result are not shown.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PeakMemberResultCell : MonoBehaviour
{
    private UILabel lblName;
    private UILabel lblBattle;
    private UILabel lblLeft;
    private UILabel lblHp;
    private UISprite teamIcon;
    public bool isWin;

    void Start()
    {
        initUI();
    }

    /// <summary>
    /// 初始化单元格
    /// </summary>
    private void initUI()
    {
        UISprite grid = UICreate.createUISprite(this.gameObject, "single_grid", 0, 0);
        grid.SetDimensions(76, 76);
        // combatResultData must already be filled; if it is still null when Start runs, these
        // reads throw.
        if (isWin)
        {
            // The stored team icon value is offset by one to pick the sprite, so a value of 0
            // loads team_1.
            teamIcon = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("peakVS", "team_" + (PeakVSData.combatResultData.win_team_icon + 1), "uiatlas"), 0, 0, 1, 1);
            teamIcon.depth = 2;
            lblName = UICreate.createNormalLabel(this.gameObject, "战队:" + PeakVSData.combatResultData.win_team_name, 55, 44, 200, 30, 20);
            lblBattle = UICreate.createNormalLabel(this.gameObject, "平均战力:" + PeakVSData.combatResultData.win_team_force, 55, 20, 200, 30, 20);
            lblLeft = UICreate.createNormalLabel(this.gameObject, "存活人数:" + PeakVSData.combatResultData.win_alive_teamer, 55, -2, 200, 30, 20);
            // The remaining blood value is printed as given, followed by a percent sign.
            lblHp = UICreate.createNormalLabel(this.gameObject, string.Format("剩余血量比:{0}%", PeakVSData.combatResultData.win_left_blood), 55, -25, 200, 30, 20);
        }
        else
        {
            teamIcon = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("peakVS", "team_" + (PeakVSData.combatResultData.loss_team_icon + 1), "uiatlas"), 0, 0, 1, 1);
            teamIcon.depth = 2;
            lblName = UICreate.createNormalLabel(this.gameObject, "战队:" + PeakVSData.combatResultData.loss_team_name, 55, 44, 200, 30, 20);
            lblBattle = UICreate.createNormalLabel(this.gameObject, "平均战力:" + PeakVSData.combatResultData.loss_team_force, 55, 20, 200, 30, 20);
            lblLeft = UICreate.createNormalLabel(this.gameObject, "存活人数:" + PeakVSData.combatResultData.loss_alive_teamer, 55, -2, 200, 30, 20);
            lblHp = UICreate.createNormalLabel(this.gameObject, string.Format("剩余血量比:{0}%", PeakVSData.combatResultData.loss_left_blood), 55, -25, 200, 30, 20);
        }
        
    }
}
