/*
 * Shows a team header: an icon on a grid plus the team name, average force and server, filled from
 * either of two reply types with the same fields. initUI runs on each setData but builds its
 * widgets only once.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PeakTeamTitle : MonoBehaviour
{
    private UILabel lblName;
    private UILabel lblServerName;
    private UILabel lblBattle;
    private UISprite grid;
    private UISprite teamIcon;
   
    /// <summary>
    /// 初始化单元格
    /// </summary>
    private void initUI()
    {
        if (grid != null) return;
        grid = UICreate.createUISprite(this.gameObject, "single_grid", 0, 0);
        
        grid.SetDimensions(76, 76);

        lblName = UICreate.createNormalLabel(this.gameObject, "", 46, 30, 200, 30, 20);
        lblBattle = UICreate.createNormalLabel(this.gameObject, "", 46, 8, 200, 30, 20);
        lblServerName = UICreate.createNormalLabel(this.gameObject, "", 46, -12, 200, 30, 20);
    }

    public void setData(Proto50101510 data)
    {
        initUI();
        // The icon is created only on the first call, so later calls update the labels but keep
        // the first icon; the stored icon value plus one picks the sprite.
        if (teamIcon == null)
        {
            teamIcon = UICreate.createUIAtlasSimpleBg(grid.gameObject, UrlManager.ModuleAtlasPath("peakVS", "team_" + (data.team_icon + 1), "uiatlas"), 0, 0, 1, 1);
            teamIcon.depth = 2;
        }
        lblName.text = "战队名称:" + data.team_name;
        lblBattle.text = "平均战力:" + data.team_force;
        lblServerName.text = "服务器:" + data.server_name;
    }

    public void setData(ProtoTravelTeam data)
    {
        initUI();
        if (teamIcon == null)
        {
            teamIcon = UICreate.createUIAtlasSimpleBg(grid.gameObject, UrlManager.ModuleAtlasPath("peakVS", "team_" + (data.team_icon + 1), "uiatlas"), 0, 0, 1, 1);
            teamIcon.depth = 2;
        }
        lblName.text = "战队名称:" + data.team_name;
        lblBattle.text = "平均战力:" + data.team_force;
        lblServerName.text = "服务器:" + data.server_name;
    }
}
