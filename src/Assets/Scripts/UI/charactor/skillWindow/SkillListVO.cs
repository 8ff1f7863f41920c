/*
 * Per-skill data; IsMaxLevel compares skillLvl with maxLvl, which defaults to 41.
 */
using AssemblyCSharp;

public class SkillListVO
{
    public int skillID, mp, skillLvl = 0, maxLvl = 41;
    public bool isCanUse = true;
    public int attackDistance = 180;
    public bool IsMaxLevel
    {
        get { return this.skillLvl == this.maxLvl; }
    }
}
