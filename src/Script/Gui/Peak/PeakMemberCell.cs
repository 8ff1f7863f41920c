/*
 * Displays one team member: a background, an optional leader badge, and name, level and force
 * labels. The widgets are built lazily on the first setData, so isLeader must be set before that
 * call for the badge to appear; the career head icon is created once and later calls do not change
 * it.
 */
using UnityEngine;
using Proto;

public class PeakMemberCell : MonoBehaviour
{
    private UILabel lblName;
    private UILabel lblLvl;
    private UILabel lblBattle;
    private UISprite headIcon;
    public bool isLeader = false;

    void Start()
    {
    }

    /// <summary>
    /// 初始化单元格
    /// </summary>
    private void initUI()
    {
        UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("peakVS", "bg3", "uiatlas"), 160, 0, 1, 1).SetDimensions(247, 74);

        if (isLeader)
        {
            UISprite tmp = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("peakVS", "team", "uiatlas"), -37, 24, 1, 1);
            tmp.depth = 2;
        }

        lblName = UICreate.createNormalLabel(this.gameObject, "", 46, 29, 200, 30, 20);
        lblLvl = UICreate.createNormalLabel(this.gameObject, "", 46, 7, 200, 30, 20);
        lblBattle = UICreate.createNormalLabel(this.gameObject, "", 46, -12, 200, 30, 20);
    }

    public void setData(ProtoTeamer data)
    {
        if (lblName == null)
            initUI();
        if(headIcon == null)
            headIcon = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("peakVS", "career_f_" + data.role_career, "uiatlas"), 0, 0, 1, 1);
        lblName.text = "名称:" + data.role_name;
        lblLvl.text = "等级:" + transLvl(data.role_level);
        lblBattle.text = "战斗力:" + data.role_force;
    }

    private string transLvl(int lvl)
    {
        // Levels above 1000 are split into two values for the format text, e.g. 2035 gives 2 and
        // 35; lower levels print the number followed by a suffix text.
        if (lvl > 1000)
            return string.Format(LanUtil.getValue("100362"), lvl / 1000, lvl % 1000);
        else
            return lvl % 1000 + LanUtil.getValue("100363");
    }
}
