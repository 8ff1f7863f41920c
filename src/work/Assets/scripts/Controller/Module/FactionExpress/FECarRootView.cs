/*
 * Lays out the body of the car selection window: title, confirm button, tip label, and three
 * FECarDetailView cards for car types 0, 1 and 2. Selection is exclusive: a ticked card calls
 * OnCarViewSelect, which sets selectType and ticks only the matching card. Bronze is preselected
 * on creation. The confirm button sends "s_FEChooseCar" with selectType as an int, or shows an
 * alert when no box is ticked.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class FECarRootView : MonoBehaviour
{

	private UISprite titleBg;
	private UILabel titleLabel;
	private Button button;
	private UILabel tipLabel;

	private List<FECarDetailView> carList;
	public FactionExpressCarType selectType;

	public void CreateSubviews(){
		titleBg = UICreate.createUISprite (this.gameObject, "titleBg6", 5, 231);
		titleBg.SetDimensions (317, 33);
		titleBg.name = "TitleBg";
		titleLabel = UICreate.createLabel(this.gameObject,LanUtil.getValue(102422),0,0,100,30,20);
		titleLabel.name = "TitleLabel";
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.transform.localPosition = new Vector3 (5, 229, 0);
		titleLabel.fontSize = 24;
		titleLabel.depth = NGUITools.CalculateNextDepth (this.gameObject);
		titleLabel.effectStyle = UILabel.Effect.Outline;
		// Components given as 0–255 are scaled into Unity's 0–1 range; for example, 147/255 is
		// about 0.576.
		titleLabel.effectColor = new Color (147.0f/255.0f, 45.0f/255.0f, 205.0f/255.0f); 

		button = UICreate.createButton (this.gameObject, LanUtil.getValue (102410), 395, -215, 125, 54, 22);
		button.name = "Button";
		button.onClick = OnButtonClick;
		button.setDepth (2);

		tipLabel= UICreate.createNormalLabel(this.gameObject,LanUtil.getValue(102409) + "\n" + LanUtil.getValue(102420),-453,-187,100,30,20);
		tipLabel.name="TipLabel";
		tipLabel.SetDimensions (500, 60);
		tipLabel.depth = NGUITools.CalculateNextDepth (this.gameObject);

		carList = new List<FECarDetailView> ();
		CreateCarList ();
		// Must follow CreateCarList so there are boxes to tick.
		OnCarViewSelect (FactionExpressCarType.Bronze,true);
	}

	public void SetLeftTimeText(int leftTimes){
		// The first two lines repeat the initial tip text; the third line formats the remaining
		// count into localized string 102413.
		tipLabel.text = LanUtil.getValue(102409) + "\n" + LanUtil.getValue(102420) + "\n" + string.Format(LanUtil.getValue(102413), leftTimes);
	}

	private void OnCarViewSelect(FactionExpressCarType type ,bool state){
		selectType = type;
		foreach (FECarDetailView view in carList) {
			// This also clears every other box, so a call with state false leaves all boxes
			// cleared.
			view.selectBox.Selected = view.CarType == type && state;
		}
	}

	private void OnButtonClick(GameObject obj){
		// The boxes are checked instead of selectType, because selectType keeps its last value
		// even when no box is ticked.
		bool s = false;
		foreach (FECarDetailView view in carList) {
			if (view.selectBox.Selected) {
				s = true;
			}
		}
		if (s) {
			AppFacade.getInstance ().SendNotification ("s_FEChooseCar", (int)selectType);
		} else {
			OperateAlert.getInstance ().show (LanUtil.getValue (102421));
		}
	}

	private void CreateCarList(){
		DestroyCarList ();
		for (int i = 0; i < 3; i++) {
			// x = -312 + i * 312 places the cards at -312, 0 and 312.
			FECarDetailView view = UICreate.create <FECarDetailView>(this.gameObject, -312 + i * 312, 25, 0);
			view.CreateSubivews ();
			view.name = "FECarDetailView_" + i;
			// Assigned after CreateSubivews because the setter writes into the card's widgets.
			view.CarType = (FactionExpressCarType)i;
			view.OnCarViewSelected = OnCarViewSelect;
			carList.Add (view);
		}
	}

	private void DestroyCarList(){
		// Nothing to tear down before the list exists or while it is empty.
		if (carList == null || carList.Count == 0) {
			return;
		}
		int length = carList.Count;
		for (int i = 0; i < length; i++) {
			FECarDetailView view = carList [i];
			view.DestroySubviews ();
			view = null;
		}
	}

	public void DestroySubviews(){
		DestroyCarList ();
		titleLabel = null;
		tipLabel = null;
		button = null;
	}
}
