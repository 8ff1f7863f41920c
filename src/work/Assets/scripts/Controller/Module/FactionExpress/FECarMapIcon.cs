/*
 * Draws a minimap marker for a faction car or an event NPC. CreateSubviews picks the sprite, size
 * and label colour by type, then places the marker. SetPosition converts world coordinates to
 * small-map coordinates and lifts the marker by half the image height. Car labels are green for
 * the player's own faction and red for others. NPC markers use the "player" sprite with a green
 * localized label.
 */
using UnityEngine;
using AssemblyCSharp;

public class FECarMapIcon : MonoBehaviour
{

	private UIAtlasSimpleBg image;
	private UILabel label;


	public void CreateSubviews(FECarInfoVO vo, Vector2 originPosition ,FECarMapIconType type = FECarMapIconType.CAR){

		string labelText = "";

		string carSpriteName = "icon_factionExpressCar";
		if (type == FECarMapIconType.CAR) {
			if (vo.name != PlayerData.getInstance ().data.factionVo.name) {
				// NGUI colour markup: [RRGGBB] opens a colour and [-] closes it.
				labelText = "[FF0000]" + vo.name + "[-]";
			} else {
				labelText = "[00ff00]" + vo.name + "[-]";
			}

			image = UICreate.createUIAtlasSimpleBg (this.gameObject, UrlManager.ModuleAtlasPath ("mapicon", carSpriteName, "uiatlas"), 0, 0, 30, 27);
		} else {
			
			if (type == FECarMapIconType.NPC_1) {
				labelText = "[00FF00]" + LanUtil.getValue (102423) + "[-]";
			} else {
				labelText = "[00FF00]" + LanUtil.getValue (102424) + "[-]";
			}
			carSpriteName = "player";
			image = UICreate.createUIAtlasSimpleBg (this.gameObject, UrlManager.ModuleAtlasPath ("mapicon", carSpriteName, "uiatlas"), 0, 0, 40, 60);
		}

		// The image and label names carry vo.id, which sets each marker's children apart.
		image.name = vo.id.ToString ();
		image.setDepth (2);

		label = UICreate.createLabel(this.gameObject,labelText,0,0,100,30,20);
		label.name = "NameLabel_" + vo.id.ToString ();
		label.pivot = UIWidget.Pivot.Center;
		label.depth = 3;
		if (type == FECarMapIconType.CAR) {
			label.transform.localPosition = new Vector3 (0, 20, 0);
		} else {
			label.transform.localPosition = new Vector3 (0, 40, 0);
		}
		SetPosition (vo, originPosition);
	}

	public void DestroySubviews(){
		if (image != null) {
			image.Clean ();
			image = null;
		}
		label = null;
	}

	/// <summary>
	/// Needs image to exist, so CreateSubviews must run first.
	/// </summary>
	public void SetPosition(FECarInfoVO vo, Vector2 originPosition){
		Vector2 position = WorldMapUtil.getSmallMapPointByWorldPoint (new Vector2 (vo.x, vo.y), originPosition, 30401);
		// If image.h is 27, a y of 100 becomes 113.5, and the int cast below stores 113.
		position.y += image.h / 2;
		this.gameObject.transform.localPosition = new Vector3 ((int)position.x, (int)position.y, -2);
	}
}
