/*
 * Single preview window that shows one masterpiece on a rotating player. showWindow stores the
 * pair object and shows the window. OnStart builds the board, the name label and the
 * RotationPlayer. destroy tears down the player and asks MasterpieceWindow to show its own model
 * again.
 */
using UnityEngine;
using AssemblyCSharp;

public class MasterpiecePreview : Window
{
		private static MasterpiecePreview instance;

		private RotationPlayer rotationPlayer;

		private Proto.ProtoPairObj mp;

		/// <summary>
		/// Creates the host GameObject and component on first use; later calls return the same
		/// instance until it is cleared.
		/// </summary>
		public static MasterpiecePreview getInstance ()
		{
				if (instance == null) {
						GameObject obj = new GameObject ();
						instance = obj.AddComponent<MasterpiecePreview> ();
						obj.name = "MasterpiecePreview";
				}
				return instance;
		}

		private UISprite bg;
		private UILabel lblName;

		public void showWindow (Proto.ProtoPairObj mp)
		{
				this.mp = mp;
				show ();
		}
		protected override void OnStart ()
		{
				z = -300;
				setSize (1038, 598);

				er.gameObject.SetActive(false);
				btnClose.gameObject.SetActive(false);

				bg = UICreate.createUISprite (content,"defaultBaseboard2", 414, -274);
				bg.SetDimensions (310, 450);
				
				UISprite uubg = UICreate.createUISprite (bg.gameObject,"defaultBaseboard6", 0, 0);
				uubg.depth = 1;
				uubg.SetDimensions (300, 440);


				// A click on the parent object closes the preview; no handler is attached when
				// there is no parent.
				if (gameObject.transform.parent != null)
						UIEventListener.Get (gameObject.transform.parent.gameObject).onClick = delegate(GameObject go) {
						destroy ();
				};

				if (rotationPlayer == null) {
						rotationPlayer = new RotationPlayer (content, "");
						// Career 3 places the player 10 units lower.
						rotationPlayer.setLocation (415, PlayerData.getInstance ().data.career == 3 ? -455 : -445, -200);
				}
				rotationPlayer.previewMasterpiece (mp);

				// The display name comes from the config key <obj_value>.cname.
				string name = JsonUtil.getString (MasterpieceUtil.getConfig (), mp.obj_value + ".cname");

				lblName = UICreate.createLabel (gameObject, name, 367, -139, 100, 30);
				lblName.effectStyle = UILabel.Effect.None;
				lblName.fontSize = 24;
				lblName.depth = 4;
				
				UISprite tallBg = UICreate.createUISprite (bg.gameObject, "titleBg4", 2, 187);
				tallBg.SetDimensions (220, 33);
				tallBg.depth = 3;
		}

		public override void destroy()
		{
				// Returns early once the player is gone, so only the first destroy call does the
				// teardown.
				if(rotationPlayer == null)
						return;
				base.destroy();
				if (rotationPlayer != null) {
						rotationPlayer.destroy ();
						rotationPlayer = null;
				}
				if(MasterpieceWindow.instance !=null)
						MasterpieceWindow.instance.showModel();
		}
}
