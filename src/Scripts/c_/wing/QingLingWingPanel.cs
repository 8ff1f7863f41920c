/*
 * Wing tab that builds its children on start, requests wing info on init and reads its title from
 * 2.name.
 */
using AssemblyCSharp;

/// <summary>
/// 仙羽窗口第2页:青灵仙羽(打开时请求仙羽信息,名字来自配置)
/// </summary>
public class QingLingWingPanel : WingPanel
{
	protected override void OnStart ()
	{
		CreateChildren ();
	}

	public override void init ()
	{
		AppFacade.getInstance ().SendNotification ("S_GetWingInfo");
	}

	public override string getTitle ()
	{
		return JsonUtil.getString (WingConfig.getConfig (), "2.name");
	}
}
