/*
 * Holds shared charge state and builds numeric check codes of a requested length from a
 * time-seeded Random.
 */
using System;
using System.Collections.Generic;

using Proto;

public class PayUtil
{
	//首次充值和双倍档状态
	public static List<ProtoPairObj> chargeStatusList = new List<ProtoPairObj> ();
	
	//每次打开充值，只需调整一次回退面板（不能调整太多次，不然会回退到底部）
	public static int chargeBackPanelCellIndex = 0;
	
	private static int rep = 0;
	
	public static string GenerateCheckCodeNum (int codeCount)
	{ 
		string str = string.Empty; 
		long num2  = System.DateTime.Now.Ticks + PayUtil.rep; 
		PayUtil.rep ++; 
		System.Random random = new System.Random(((int)(((ulong)num2) & 0xffffffffL)) | ((int)(num2 >> rep)));  
		for (int i  = 0; i < codeCount; i ++)  
		{  
			int num  = random.Next();  
			// Each draw becomes one digit: 0x30 is '0', so a Next() % 10 of 7 yields '7'.
			str = str + ((char)(0x30 + ((ushort)(num%10)))).ToString();
		}  
		rep = 0;  
		return str; 
	} 
}
