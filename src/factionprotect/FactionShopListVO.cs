/*
 * Mutable record for one faction shop entry; the list cell keys it by id, and the buy window reads
 * its costs and times.
 */
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

public class FactionShopListVO {
	public string id="";
	public int donateCost=0;
	public int price=0;
	public ArrayList materialArr=null;
	public int materialType=0;
	public int times=0;
	public int shopType=0;
	public int bind = 0;
	public int lvl = 0;
	public FactionShopListVO ()
	{
	}
}
