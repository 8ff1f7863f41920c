/*
 * Holds static client-side state for mount equipment: the worn items keyed by slot index, the
 * items chosen for compounding, the mount level and a pending removed item. Server replies feed
 * setMountEquip and putOnMountEquip, which build EquipVO objects from ProtoItem data, and
 * getOffMountEquip, which deletes entries by index. The last two then broadcast
 * updateMountEquipList so an open window redraws its slots. Compound request parameters are built
 * from CompoundItems through the id and index list helpers.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Proto;

namespace AssemblyCSharp
{
    public class MountEquipUtil
    {
        public static EquipVO result;
        /// <summary>
        /// Keys are the item index sent by the server; the window reads keys 0 to 7 as its slot
        /// positions.
        /// </summary>
        public static Dictionary<int, EquipVO> mountEquipDic = new Dictionary<int, EquipVO>();
        public static List<EquipVO> CompoundItems = new List<EquipVO>();

        /// <summary>
        /// 合成使用的或者是卸下，都只能保存一个
        /// </summary>
        public static int color;
        private static EquipVO _getoffEquip;
        public static int mountLvl;
        public static EquipVO getoffEquip
        {
            set
            {
                // Setting null while an item is held also removes that item's index from
                // mountEquipDic. Any other assignment, including null when nothing is held, just
                // stores the value.
                if (value == null && _getoffEquip != null) 
                {
                    mountEquipDic.Remove(_getoffEquip.index);
                    _getoffEquip = null;
                }
                else
                _getoffEquip = value;
            }
        }

        public static  int getPart(string id)
        {
            // The slot is the last decimal digit minus one: id "2005" gives 5 % 10 = 5, so part 4.
            // An id ending in 0 yields -1, and a non-numeric id makes Convert throw.
            int part = (Convert.ToInt32(id) % 10);
            return part - 1;
        }

        /// <summary>
        /// 是否可用于合成的坐骑装备
        /// </summary>
        public static bool Find(int index)
        {
            // Linear scan over a freshly built index list, so the cost grows with the size of
            // CompoundItems.
            foreach (int i in getIndexList()) {
                if (i == index) return true;
            }
            return false;
        }
        /// <summary>
        /// 得到id列表
        /// </summary>
        public static List<int> getIDList() 
        {
            List<int> list = new List<int>();
            foreach (EquipVO v in CompoundItems) 
            {
                list.Add(Convert.ToInt32(v.id));
            }
            return list;
        }
        /// <summary>
        /// 得到index列表
        /// </summary>
        public static List<int> getIndexList()
        {
            List<int> list = new List<int>();
            foreach (EquipVO v in CompoundItems)
            {
                list.Add(v.index);
            }
            return list;
        }

        /// <summary>
        /// 得到请求合成的参数
        /// </summary>
        public static Hashtable getHashtable()
        {
            Hashtable table = new Hashtable();
            // Both lists are built in CompoundItems order, so position n in id and in index refers
            // to the same item.
            table.Add("id", getIDList());
            table.Add("index", getIndexList());
            return table;
        }

        /// <summary>
        /// 所有身上穿着的坐骑装备信息
        /// </summary>
        /// <param name="msg">Message. 1-4号位的装备信息.</param>
        public static void setMountEquip(Proto51400101 msg)
        {
            for (int i = 0; i < msg.item_list.Count; i++)
            {
                ProtoItem item = msg.item_list[i];
                EquipVO vo = MoreUtil.PackVo(item.id.ToString()) as EquipVO;
                // Turns the template found by item id into a per-item instance, then copies slot,
                // count, bind and wash data onto it.
                vo = vo.getInstanceEquipVo(vo, item.id.ToString());
                vo.packType = 7;
                vo.index = item.index;
                vo.counts = item.amount;
                vo.bind = item.bind;
                PackUtil.SetEquipWashInfo(vo, item.equipment);
                mountEquipDic[item.index] = vo;
            }
        }

        /// <summary>
        /// 取得背包中的坐骑装备列表
        /// </summary>
        /// <returns>坐骑装备列表</returns>
        public static Hashtable getPackMountEquip()
        {
            Hashtable packMountHash = new Hashtable();
            Hashtable dic = PackListUtil.getInstance().getDataProvides(1);
            
            // Hashtable.Add throws on a repeated key, so two bag entries with the same index would
            // stop here. The returned copy is shallow and shares the EquipVO objects.
            foreach (int key in dic.Keys)
            {
                if (ToolUtil.isMountEquip((dic[key] as EquipVO).id))
                    packMountHash.Add((dic[key] as EquipVO).index, dic[key]);
            }
            return packMountHash.Clone() as Hashtable;
        }

        internal static void putOnMountEquip(List<ProtoItem> list)
        {
            EquipVO vo = null;
            foreach (ProtoItem item in list)
            {
                vo = MoreUtil.PackVo(item.id.ToString()) as EquipVO;
                vo = vo.getInstanceEquipVo(vo, item.id.ToString());
                vo.packType = 7;
                vo.index = item.index;
                vo.counts = item.amount;
                vo.bind = item.bind;
                PackUtil.SetEquipWashInfo(vo, item.equipment);
                mountEquipDic[item.index] = vo;
            }

            AppFacade.getInstance().SendNotification("updateMountEquipList");
        }

        internal static void getOffMountEquip(List<ProtoDelItem> list)
        {
            foreach (ProtoDelItem item in list)
            {
                mountEquipDic.Remove(item.del_index);
            }

            AppFacade.getInstance().SendNotification("updateMountEquipList");
        }

    }
}
