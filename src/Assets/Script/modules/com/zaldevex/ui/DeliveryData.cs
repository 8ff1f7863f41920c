/*
 * Static shared state for self delivery: the lazily loaded config, the selected car type and the
 * server id of the active car.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

public class DeliveryData 
{
	private static Dictionary<string, object> config = null;
	
	public static int selectType = 0;

	public static System.Collections.Generic.Dictionary<string, object> getConfig()
	{
		if(config == null)
		{
			config = ConfigManager.getInstance().getMiniJson("selfDelivery") as Dictionary<string, object>;
		}
		return config;
	}

	public static long myCar = 0;
}
