/*
 * Shows one selectable car card with a car sprite, name and level labels, and a checkbox that
 * shows the cost. CreateSubivews must run before CarType is assigned, because the setter calls
 * SetData, which writes into those widgets. Ticking the box reports the car type upward through
 * OnCarViewSelected. Unticking reports nothing, so the owning view enforces the exclusive
 * selection.
 */
using UnityEngine;

public class FECarDetailView : MonoBehaviour
{
	private UIAtlasSimpleBg carSprite;
	private UILabel nameLabel;
	private UILabel levelLabel;
	public CheckBox selectBox;

	private FactionExpressCarType _carType;

	public FactionExpressCarType CarType {
		get {
			return _carType;
		}
		set {
			_carType = value;
			// Every assignment refreshes all widgets, even when the type is unchanged.
			SetData ();
		}
	}

	public OnFECarViewSelectEventHandler OnCarViewSelected;


	public void CreateSubivews(){
		carSprite = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("factionExpress","greenCar","uiatlas"), 2, 0, 1, 1);
		carSprite.name = "CarSprite";
		carSprite.depth = NGUITools.CalculateNextDepth (this.gameObject);

		nameLabel = UICreate.createLabel (this.gameObject, "NameLabel", 0, 0, 100, 30, 20);
		nameLabel.name = "NameLabel";
		nameLabel.pivot = UIWidget.Pivot.Center;
		nameLabel.transform.localPosition = new Vector3 (0, -90, 0);
		nameLabel.depth = NGUITools.CalculateNextDepth (this.gameObject);
		levelLabel = UICreate.createLabel (this.gameObject, "LevelLabel", 0, 0, 100, 30, 20);
		levelLabel.name = "LevelLabel";
		levelLabel.pivot = UIWidget.Pivot.Center;
		levelLabel.transform.localPosition = new Vector3 (0, -120, 0);
		levelLabel.depth = NGUITools.CalculateNextDepth (this.gameObject);

		selectBox = UICreate.createCheckBox(this.gameObject,"free use",-60,-150);
		selectBox.name = "SelectBox";
		selectBox.onStateChange = OnSelectBoxClick;

	}

	private void OnSelectBoxClick(bool state){
		if (OnCarViewSelected != null) {
			// Only a tick is forwarded. Clearing a box is left to the owner, which resets all
			// boxes whenever one is ticked.
			if (state) {
				OnCarViewSelected (this.CarType, state);
			}
		}
	}

	private void SetData(){
		carSprite.Url = FactionExpressUtil.SpriteNameWithCarType (this.CarType);
		nameLabel.text = FactionExpressUtil.TitleNameWithCarType (this.CarType);
		levelLabel.text = FactionExpressUtil.LevelStringWithCarType (this.CarType);
		// The Silver checkbox sits at x -105, 45 units left of the default -60 set in
		// CreateSubivews.
		if (this.CarType == FactionExpressCarType.Silver) {
			selectBox.transform.localPosition = new Vector3 (-105, -150, 0);
		}
		selectBox.setText ( FactionExpressUtil.CostStringWithCarType(this.CarType));
	}

	/// <summary>
	/// Only the sprite gets Clean. The label and checkbox references are just dropped, and this
	/// card's GameObject is not destroyed here.
	/// </summary>
	public void DestroySubviews(){
		if (carSprite != null) {
			carSprite.Clean ();
			carSprite = null;
		}
		nameLabel = null;
		levelLabel = null;
		selectBox = null;
	}
}
