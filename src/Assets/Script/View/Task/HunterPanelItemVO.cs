/*
 * Row data for HunterPanelItem: label texts plus a position, where an x of -1 means no target.
 */
using UnityEngine;

public class HunterPanelItemVO{
	public int index = 0;
	public string name;
	public string num;
	public Vector2 pos;
}
