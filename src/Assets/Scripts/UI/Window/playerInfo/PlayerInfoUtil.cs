/*
 * Builds and stores the player's equipment objects from pack updates, and formats levels that
 * carry a reborn count. setEquipInfo keeps each result under its slot index, both in equipList
 * here and in the player data's own list. The level helpers split a level into lvl / 1000 reborns
 * and lvl % 1000 within the current reborn.
 */
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;
using ProtoBuf.Meta;
using ProtoBuf;

public class PlayerInfoUtil
{
    public static Dictionary<int, EquipVO> equipList = new Dictionary<int, EquipVO>();
    public static Dictionary<int, EquipVO> fashionList = new Dictionary<int, EquipVO>();
    public static ProtoRefineSuit refineSuit = new ProtoRefineSuit();
    /**
     * 刷新装备信息
     * 
     * @param packUpdateVO 装备信息
     * @return void
     * 
     */
    public static EquipVO setEquipInfo(PackUpdateVO packUpdateVO)
    {
        EquipVO equipVO = MoreUtil.PackVo(packUpdateVO.id) as EquipVO;
        // When id equals name, the looked-up object is returned as it is: no copy is made and
        // nothing is stored in either list.
        if (equipVO.id == equipVO.name)
        {
            return equipVO;
        }
        equipVO = equipVO.getInstanceEquipVo(equipVO, packUpdateVO.id);
        equipVO.packType = packUpdateVO.packType;
        equipVO.index = packUpdateVO.index;
        equipVO.counts = packUpdateVO.count;
        equipVO.bind = packUpdateVO.bind;
        equipVO.intensifyLevel = packUpdateVO.equipData.intensity_level;
        equipVO.suitInfo = packUpdateVO.suit;
        equipVO.jewel_list = packUpdateVO.equipData.jewel_list;
        equipVO.specialJewel = packUpdateVO.equipData.specialJewel;
        equipVO.washInfo = packUpdateVO.equipData.washInfo;
        equipVO.luckValue = packUpdateVO.equipData.luckValue;
        equipVO.superInfo = packUpdateVO.equipData.superInfo;
        equipVO.increaseHrut = packUpdateVO.increaseHrut;
        equipVO.reduceHurt = packUpdateVO.reduceHurt;
        // The slot index is the key, so a later update for the same slot replaces the earlier
        // entry in both lists.
        equipList[packUpdateVO.index] = equipVO;
        PlayerData.getInstance().data.equipList[packUpdateVO.index] = equipVO;
        return equipVO;
    }
    static int[] level = { 45, 50, 55, 60, 65, 70, 75, 80, 85, 90, 95, 100 };
    /// <summary>
    /// Levels under 1000 come back unchanged. Otherwise it returns the larger of the level within
    /// the reborn and the table value for that reborn; e.g. lvl 2040 gives reborn 2, self 40,
    /// level[1] 50, result 50.
    /// </summary>
    public static int GetTopLevel()
    {
        int lvl = PlayerData.getInstance().data.lvl;
        int reborn_number = lvl / 1000;
        if (reborn_number < 1)
        {
            return lvl;
        }
        int self_lvl = lvl % 1000;
        int topLvl = level[reborn_number - 1] % 1000;
        if (self_lvl > topLvl)
        {
            return self_lvl;
        }
        else
        {
            return topLvl;
        }
    }
    /**
     * 显示转生
     * 
     */
    public static string ChangeLvl(int lvl)
    {
        if (lvl < 1000)
            return lvl + LanUtil.getValue("100363");
        // For 2040 the format receives 2 and 40; both branches append the same suffix text.
        return string.Format(LanUtil.getValue("107538"), (lvl / 1000), (lvl % 1000)) + LanUtil.getValue("100363");
    }
}
