/*
 * Plays a fullscreen effect showing the local player's model wearing the given wing, built from a
 * copy of the player's current data with only the wing id swapped in. On start it flags the camera
 * as moving and stops the player before the base class hides the scene. On stop it clears that
 * flag, and for wing 1001 it hands control back to automatic task guiding.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class FirstEquipWingEffect : FullscreenEffect
	{
		ModelPlayer modelPlayer;
		Vector3 dir;

		int wingID;

		public FirstEquipWingEffect(string effectUrl, int duration, int _wingID)
			: base(effectUrl, duration)
		{
			UsData player = new UsData();
			player.career = PlayerData.getInstance().data.career;
			player.cid = PlayerData.getInstance().data.cid;
			player.srcCid = PlayerData.getInstance().data.srcCid;
			player.category = PlayerData.getInstance().data.category;
			player.nickname = "";
			player.hp = 1;
			player.kind = AnKind.USER;
			player.fashionList = PlayerData.getInstance().data.fashionList;
			player.equipList = PlayerData.getInstance().data.equipList;
			player.wingId = _wingID;
			player.wingLvl = PlayerData.getInstance().data.wingLvl;
			player.IsUI = true;
			player.dir = 0;

			modelPlayer = new ModelPlayer();
			modelPlayer.init(content, Vector3.zero, Vector3.zero, player, null, 1.5f);

			this.wingID = _wingID;
		}

		protected override void OnStart()
		{
			GlobalVar.isMovingCam = true;
			GlobalVar.player.stopMove();

			base.OnStart();
		}

		protected override void OnStop()
		{
			base.OnStop();

			GlobalVar.isMovingCam = false;

			if (wingID == 1001)
			{
				TaskPanel.instance.Guiding = false;
				TaskPanel.instance.StartAuto = true;
				// Only wing 1001 restarts the task panel: guiding is switched off, auto mode on,
				// and it starts again after a 4.0 delay.
				TaskPanel.instance.startDelay(4.0f);
			}
		}
	}
}
