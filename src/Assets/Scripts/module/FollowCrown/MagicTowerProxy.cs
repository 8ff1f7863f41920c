/*
 * Answers magic tower requests. Window info and the team check are resolved locally through
 * MagicInfoControl and reported back as notifications, while sSavePeople sends a Proto10400937
 * over the default connection.
 */
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

public class MagicTowerProxy:Proxy
{

    /// <summary>
    /// The new modifier hides the base Proxy NAME; MagicTowerCommand retrieves the proxy by this
    /// value.
    /// </summary>
    public static new string NAME = "MagicTowerProxy";

    private IConnection con;

	public MagicTowerProxy():base(NAME)
    {
        con = ConnectionManager.getConnection("default");
    }

    public void sGetWindowInfo(int select)
    {
        TowerVO vo = MagicInfoControl.Instance.GetInfo(select);
        AppFacade.getInstance().SendNotification("rGetWindowInfo", vo);
    }

    public void sGetFubenTeam()
    {
        // The fuBenTeam menu opens only when FubenTeam() returns true; otherwise nothing is sent.
        if (MagicInfoControl.Instance.FubenTeam ())
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenTeam", 0));
        }
    }

    public void sSavePeople(long id)
    {
        Proto10400937 _tou = new Proto10400937();
        _tou.mover_id = id;
        con.sendMsg(_tou);
    }
}
