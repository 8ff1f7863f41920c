/*
 * Lazily loads and caches the servingActivity config and some parts derived from it. getConfig
 * loads the config once. The blink item list and the nxAward string list are cached after their
 * first read, while getActivity rereads the section for the current ServingActivityUtil type on
 * every call.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;

public class ServingActivityConfig 
{
	private static Dictionary<string, object> config;
	
	private static List<System.Object> lightItemIdList;
	
	private static Dictionary<string, object> oneActivity;

	private static List<string> nxAwardConfig = new List<string>();

	public static Dictionary<string, object> getConfig()
	{
		if(config == null)
		{
			config = ConfigManager.getInstance().getMiniJson("servingActivity") as Dictionary<string, object>;
		}
		return config;
	}

	public static List<System.Object> getLightItemIdList()
	{
		if(lightItemIdList == null)
		{
			lightItemIdList = JsonUtil.getMiniObject(getConfig(), "itemblink") as List<System.Object>;
		}
		return lightItemIdList;
	}

	public static Dictionary<string, object> getActivity()
	{
		string type = ServingActivityUtil.getType().ToString();
		oneActivity = JsonUtil.getMiniObject(getConfig(), type) as Dictionary<string, object>;
		return oneActivity;
	}

	public static List<string> getNxAwardConfig()
	{
		// If the nxAward list in the config is empty, the cache stays empty and is rebuilt on
		// every call.
		if(nxAwardConfig.Count == 0)
		{
			List<System.Object> conf = JsonUtil.getMiniObject(getConfig(), "nxAward") as List<System.Object>;
			for(int i = 0; i < conf.Count; i++)
			{
				nxAwardConfig.Add(conf[i].ToString());
			}
		}
		return nxAwardConfig;
	}

	internal static bool isFestival(string iconName)
	{
		Dictionary<string, System.Object> map = JsonUtil.getMiniObject(getConfig(), "icon") as Dictionary<string, System.Object>;
		List<System.Object> lis = map.Values.ToList();

		// Checks the name against the icon map's values, not its keys.
		return lis.Contains(iconName);
	}
}
