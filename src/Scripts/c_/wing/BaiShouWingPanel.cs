/*
 * Wing tab that builds its children on start, requests wing info on init and reads its title from
 * 3.name.
 */
using AssemblyCSharp;

/// <summary>
/// 仙羽窗口第3页:白兽仙羽(打开时请求仙羽信息,名字来自配置)
/// </summary>
public class BaiShouWingPanel : WingPanel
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
		return JsonUtil.getString (WingConfig.getConfig (), "3.name");
	}
}
