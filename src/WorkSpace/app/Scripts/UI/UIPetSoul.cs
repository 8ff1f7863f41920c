using UnityEngine;

/// <summary>
/// Plain data holder for a pet's soul values. refine_flag is 0 or 1, as its field note states.
/// </summary>
public class PetSoulVO
{
    /// <summary>
    ///天 魂
    /// </summary>
    public int sky_soul;
    /// <summary>
    ///天魂数值
    /// </summary>
    public int sky_value;

    /// <summary>
    ///  地魂
    /// </summary>
    public int earth_soul;
    /// <summary>
    /// 地魂数值
    /// </summary>
    public int earth_value;
    /// <summary>
    /// 命魂
    /// </summary>
    public int life_soul;
    /// <summary>
    /// 命魂数值
    /// </summary>
    public int life_value;

    /// <summary>
    /// 魂修为当前值
    /// </summary>
    public int soul_type;

    /// <summary>
    /// 是否有未领取的魂修为值0-没有，1-有
    /// </summary>
    public int refine_flag;

    /// <summary>
    /// 未领取的魂修为数值
    /// </summary>
    public int refine_value;

    /// <summary>
    /// 小宠主动技能魂修为1-升级
    /// </summary>
    public int upgrade_flag;

}
