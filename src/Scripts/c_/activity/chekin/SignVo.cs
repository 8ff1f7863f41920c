/// <summary>
/// Holds plain data for gifts and for one check-in day, where -1 marks an unset VIP field.
/// </summary>
public class GiftVo
{
	public int id;
	public string name;
	public string desc;
	public int type;
	public int count;
	public int left_times;
	public int icon_id;
}

public class SignVo
{
	public ToolVO toolVo;
	public int index;
	public int vipLvl=-1;
	public int countNum = -1;
	public int needShowLvl = -1;
}
