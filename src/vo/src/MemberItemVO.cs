/*
 * Plain field set for one member, read by FactionMenu and MemberManListItem.
 */
using System;

public class MemberItemVO
{
	public long id;
	public String name;
	public int post;
	public int lv;
	public int fighting;
	public int currentDonate;
	public int totalDonate;
	public int leftTime;
	public int gender;
	public MemberItemVO()
	{
	}
}
