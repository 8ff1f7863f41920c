/// <summary>
/// 好友体力:今天还可赠送的次数
/// </summary>
public class PowerVO
{
	private static PowerVO instance;

	public int give_times;			//可赠送次数

	/// <summary>
	/// The object is created on first read, and every caller then shares its give_times.
	/// </summary>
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
