using Proto;
using PureMVC.Patterns;

public class HunterProxy : Proxy
{
	public static string NAME = "HunterProxy";

	public HunterProxy() : base(NAME)
	{
	}

	public void sEnterHunter(object body)
	{
	}

	public void sGetShopInfo(object body)
	{
	}

	public void sBuyShopItem(Proto11403003 msg)
	{
	}

	public void sGetRank(Proto10403004 msg)
	{
	}
}
