/// <summary>
/// 好友体力:赠送与领取次数、当前体力
/// </summary>
public class PowerVO
{
	private static PowerVO instance;

	public int give_times;			//可赠送次数
	public int total_give_times;
	public int get_times;			//可领取次数
	public int total_get_times;
	public int can_get_times;		//待领取次数
	public int cur_strength;		//当前体力
	public int total_strength;

	public static PowerVO Instance
	{
		get
		{
			if (instance == null)
				instance = new PowerVO();
			return instance;
		}
	}
}
