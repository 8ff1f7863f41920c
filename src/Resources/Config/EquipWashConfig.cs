/*
 * Routes the "sEquipWash", "sEquipWashSave" and "sEquipWashInfo" notifications to the matching
 * EquipWashProxy methods and ignores any other name. EquipWashConfig holds static wash state
 * shared between windows, and EquipWashGroupVO carries one attribute line of wash data.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class EquipWashCommand : PureMVC.Patterns.SimpleCommand
	{
		private EquipWashProxy proxy;

		public EquipWashCommand()
		{
			proxy = (Facade.RetrieveProxy(EquipWashProxy.NAME) as EquipWashProxy);
		}

		public override void Execute(PureMVC.Interfaces.INotification notification)
		{
			object body = notification.Body;
			string name = notification.Name;
			string text = name;
			if (text != null)
			{
				if (text == "sEquipWash")
				{
					proxy.sWashEquip(body);
					return;
				}
				if (text == "sEquipWashSave")
				{
					proxy.sEquipWashSave(body);
					return;
				}
				if (text == "sEquipWashInfo")
				{
					proxy.sEquipWashInfo(body);
				}
			}
		}
	}
}

public class EquipWashConfig
{
	public static int color;
    
    /// <summary>
    /// Read and written by position for each lock column, so it must hold an entry for every column
    /// the wash window indexes.
    /// </summary>
    public static List<bool> lockStatus = new List<bool>();
    
    /// <summary>
    /// EquipVolumeWashWindow.setData overwrites this with the item's color minus one.
    /// </summary>
    public static int washNum = 5;
    
    public static int totalPro = 5;
    
    public static int batchValue = 10000;
}

public class EquipWashGroupVO
{
	public int attribute_type = 0;
	public int isLock = 0;
	public int index = 0;
	public int color = 0;
	public int currPro = 0;
	public int maxPro = 0;
	public int minPro = 0;
}
