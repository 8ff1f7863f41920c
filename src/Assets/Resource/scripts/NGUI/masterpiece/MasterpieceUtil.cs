/*
 * Static helpers for masterpiece data: a config dictionary loaded on first use, lookup of an act
 * in the window's last info reply, level text built from language keys, and a model position read
 * from the config.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class MasterpieceUtil
{
		/// <summary>
		/// Loaded by the first getConfig call and kept from then on.
		/// </summary>
		private static Dictionary<string,object> config; 

		public static Dictionary<string,object> getConfig(){
				if(config == null){
						config = ConfigManager.getInstance().getMiniJson("masterpiece") as Dictionary<string,object>;
				}
				return config;
		}

		//根据ID获取阶级
		public static Proto.ProtoFairyAct getAct(int id){
				// Reads MasterpieceWindow.data, so an info reply must have arrived first. An id
				// that is not found gets a new record at level 0 with no progress.
				foreach(Proto.ProtoFairyAct act in MasterpieceWindow.data.fairy_info){
						if(act.id == id)
								return act;
				}
				return new Proto.ProtoFairyAct(){id = id,lvl = 0,process = 0};
		}

		public static string getLvlString(int lvl){
				// Splits the level into band and star: lvl 23 gives band 3 and star 3. Star 0 uses
				// its own key, 110956, and at MAX_LVL the last band is shown with key 108440.
				int levelIndex = lvl/10 + 1;
				int starIndex = lvl%10;
				if(lvl < MasterpiecePanel.MAX_LVL)
				{
						string starString = starIndex == 0 ? LanUtil.getValue(110956)  : LanUtil.getValue(108430 + starIndex);
						return string.Format(LanUtil.getValue("108429"),LanUtil.getValue(108430 + levelIndex),starString);

				}else
						return string.Format(LanUtil.getValue("108429"),LanUtil.getValue(108430 + MasterpiecePanel.MAX_LVL/10),LanUtil.getValue(108440));
		}

		public static Vector3 getMasterpiecePoint(bool isFashion,int carrer){
				string colunmName = isFashion ? "animalFashionPoint" : "careerPoint";
				// Reads <column>.<career>.0 to .2 from the config as x, y and z.
				int x = JsonUtil.getInt(getConfig(),colunmName+"."+carrer+".0");
				int y = JsonUtil.getInt(getConfig(),colunmName+"."+carrer+".1");
				int z = JsonUtil.getInt(getConfig(),colunmName+"."+carrer+".2");
				return new Vector3(x,y,z);
		}
}
