/*
 * Models a non-attackable NPC character: its constructor asks the frame timer manager to remove
 * frameScript, and on dispose it also releases its model resource from the load manager.
 */
namespace AssemblyCSharp
{
	class NpcPlayer:AnimalPlayer
	{
		public NpcPlayer()
		{
			FrameTimerManager.getInstance().remove(frameScript);
		}
		
		public override bool CanBeAttacked()
		{
			return false;
		}
		
		public override void dispose()
		{
			base.dispose();
			LoadManager.getInstance().removeResource(UrlManager.ModelPath(data.srcCid,data.category));
		}
		
	}
}
