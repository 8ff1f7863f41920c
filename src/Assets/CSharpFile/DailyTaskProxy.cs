using PureMVC.Patterns;

public class DailyTaskProxy : Proxy
{
	public static string NAME = "DailyTaskProxy";

	public DailyTaskProxy() : base(NAME)
	{
	}

	public void sGetDailyTaskInfo()
	{
	}

	public void sGetDailyTaskReward(int id)
	{
	}
}
