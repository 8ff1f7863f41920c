/*
 * Delete request payload; the constructor creates del_list so callers can Add to it directly.
 */
using System.Collections.Generic;

public class deleteMailVO
{
	public int del_type;
	public List<long> del_list;
	public deleteMailVO ()
	{
		del_list = new List<long>();
	}
}
