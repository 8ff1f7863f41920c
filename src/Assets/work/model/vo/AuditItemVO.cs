/*
 * Plain field record for one audit-list entry, read by AuditListItem.
 */
using System;
public class AuditItemVO
{
	public long id;
	public int vip;
	public int gender;
	public String name;
	public int lv;
	public int career;
	public int fighting;
	public bool isOnline;
	public AuditItemVO()
	{
	}
}
