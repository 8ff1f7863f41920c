/*
 * Checks whether the faction shop entry the player clicked can be bought, and opens the buy window
 * only if it can. The entry is looked up in the static shopWindowData dictionary, so clicks do
 * nothing until that dictionary is filled. The checks then run in a fixed order: purchases left,
 * faction level, then the cost for the entry's material type. The first check that fails shows an
 * alert and ends the method.
 */
using System;
using System.Collections.Generic;
namespace AssemblyCSharp
{
	public class FactionShopUtil
	{
		public static Dictionary<string,FactionShopListVO> shopWindowData;
		public FactionShopUtil()
		{

		}
		public static void onItemClick(string currentId)
		{
			FactionShopListVO factionShopData = null;
			// An empty id, a null dictionary or an unknown key all leave factionShopData null, so
			// the method returns without showing an alert.
			if (currentId != "" && shopWindowData != null && shopWindowData.ContainsKey (currentId)) 
			{
				factionShopData = shopWindowData [currentId];
			}

			if(factionShopData == null) return;

			if(factionShopData.times== 0) {
				OperateAlert.getInstance().show(LanUtil.getValue(100708));
				return;
			}

			if(PlayerData.getInstance().data.factionVo.lvl < factionShopData.lvl) {
				OperateAlert.getInstance().show(LanUtil.getValue(100664));
				return;
			}

			if (factionShopData.materialType == (int)MoneyConfig.FACTION_MONEY) {
				if(FactionUtil.currentDonate < factionShopData.donateCost) {
					OperateAlert.getInstance().show(LanUtil.getValue(100663));
					return;
				}
			}else if(factionShopData.materialType == (int)MoneyConfig.PACKAGE_ITME){
				// The first material entry is a two-element list of [item id, required count]; for
				// example, [1001, 3] needs at least 3 of item 1001 in the pack.
				String id = (factionShopData.materialArr[0]as System.Collections.ArrayList)[0].ToString();
				int counts = int.Parse((factionShopData.materialArr[0]as System.Collections.ArrayList)[1].ToString());
				PackInfoVO pvo = PackListUtil.getInstance().getDragInfoVO (id);
				if( pvo == null || pvo.counts < counts ){
					OperateAlert.getInstance().show(LanUtil.getValue (105494));
					return;
				}

			}else {
				if(!MoneyConfig.isEnoughMoney(factionShopData.price,factionShopData.materialType)){
					OperateAlert.getInstance().show(LanUtil.getValue(100656));
					return;
				}
			}

			FactionShopBuyWindow.getInstance().showWindow (factionShopData);
		}
	}
}
