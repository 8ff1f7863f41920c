/*
 * Asks TreasureMapProxy to report a finished treasure map, whatever notification reaches this
 * command.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TreasureMapCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		(Facade.RetrieveProxy(TreasureMapProxy.NAME) as TreasureMapProxy).sFinishTreasureMap();
	}
}
