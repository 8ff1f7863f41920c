/*
 * Static helpers show or hide two singleton panels, and FubenRankVo carries one ranking row.
 * Showing always goes through getInstance. Hiding first checks the static instance field and does
 * nothing when it is null, so hiding a panel that was never opened never calls getInstance.
 */
using Proto;
using UnityEngine;

namespace AssemblyCSharp
{
    public class FubenRankUtil
    {
        public FubenRankUtil()
        {
        }

        public static void showPanel(bool isShow)
        {
            if (isShow)
            {
                FubenRankPanel.getInstance().show(true);
            }
            else
            {
                if (FubenRankPanel.instance != null)
                {
                    FubenRankPanel.getInstance().show(false);
                }
            }
        }

        public static void showFactionWarPanel(bool isShow)
        {
            if (isShow)
            {
                FactionWarInfoPanel.getInstance().show(true);
            }
            else
            {
                if (FactionWarInfoPanel.thisInstance != null)
                {
                    FactionWarInfoPanel.getInstance().show(false);
                }
            }
        }
    }

    public class FubenRankVo
    {
        /// <summary>
        /// Rank, name and value text for the row, each with its own colour, defaulting to white.
        /// </summary>
        public long index;
        public string name;
        public string value;
        public Color indexColor = Color.white;
        public Color nameColor = Color.white;
        public Color valueColor = Color.white;
        public Color killColor = Color.white;
        //扩展
        public long playerID;
        /// <summary>
        /// Extra data about the player behind the row: real name, position px and py, camp, faction
        /// and kill count.
        /// </summary>
        public string realName;
        public int px;
        public int py;
        public long roleId;
        public int camp_id;
        public long factionId;
        public int kill; //击杀数
    }
}
