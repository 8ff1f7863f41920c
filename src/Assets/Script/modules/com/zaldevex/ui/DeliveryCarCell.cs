/*
 * One selectable car card in the car choice window. InitUI builds the sprite, two labels and a
 * checkbox, SetData then fills them from vo, and checkbox changes are forwarded to
 * OnSelectHandler. The owner must assign vo before SetData and before any checked event. Destroy
 * clears the sprite and labels but leaves the GameObject and the checkbox in place.
 */
using UnityEngine;

public class DeliveryCarCell : MonoBehaviour
{
	private UIAtlasSimpleBg carSprite;
	private UILabel nameLabel;
	private UILabel healthLabel;
	public CheckBox selectBox;

	public CarSelectedHandler OnSelectHandler;

	public CarVo vo;

	public void InitUI()
	{
		carSprite = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("factionExpress", "greenCar", "uiatlas"), 3, 0, 1, 1);
		carSprite.name = "CarSprite";
		carSprite.depth = 5;

		nameLabel = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
		nameLabel.name = "NameLabel";
		nameLabel.pivot = UIWidget.Pivot.Center;
		nameLabel.transform.localPosition = new Vector3(0, -90f, 0);
		nameLabel.depth = 6;

		healthLabel = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
		healthLabel.name = "healthLabel";
		healthLabel.pivot = UIWidget.Pivot.Center;
		healthLabel.transform.localPosition = new Vector3(0, -120, 0);
		healthLabel.depth = 6;

		selectBox = UICreate.createCheckBox(this.gameObject, "", -60, -150);
		selectBox.name = "SelectBox";
		selectBox.onStateChange = OnSelectBoxClick;
		selectBox.setDepth (6);
		// The owner sets OnSelectHandler only after InitUI, so this first call finds no handler
		// and does nothing.
		OnSelectBoxClick (true);
	}

	public void SetData()
	{
		// Without a vo, the labels stay empty and the sprite keeps the green car set in InitUI.
		if(vo == null) return;

		// Type picks one colour tag for both labels; a type other than 0, 1 or 2 leaves both texts
		// unchanged.
		switch(vo.type)
		{
		case 0:
			healthLabel.text = LanUtil.StringProfile("[6cdd91]" , LanUtil.getValue(107307), vo.health.ToString(), "[-]");
			nameLabel.text = LanUtil.StringProfile("[6cdd91]" , vo.name, "[-]");
			break;
		case 1:
			healthLabel.text = LanUtil.StringProfile("[04d9da]", LanUtil.getValue(107307), vo.health.ToString(), "[-]");
			nameLabel.text = LanUtil.StringProfile("[04d9da]" , vo.name, "[-]");
			break;
		case 2:
			healthLabel.text = LanUtil.StringProfile("[ffff00]" , LanUtil.getValue(107307), vo.health.ToString(), "[-]");
			nameLabel.text = LanUtil.StringProfile("[ffff00]" , vo.name, "[-]");
			break;
		}

		switch(vo.type)
		{
		case 0:
			carSprite.Url = UrlManager.ModuleAtlasPath("factionExpress", "greenCar", "uiatlas");
			break;
		case 1:
			carSprite.Url = UrlManager.ModuleAtlasPath("factionExpress", "blueCar", "uiatlas");
			break;
		case 2:
			carSprite.Url = UrlManager.ModuleAtlasPath("factionExpress", "goldCar", "uiatlas");
			break;
		}

		// A zero cost shows a free-use text; otherwise the amount is formatted with the currency
		// name, using moneyType as the index into ToolUtil.Money.
		if(vo.money == 0)
			selectBox.setText( LanUtil.getValue(107308));
		else
			selectBox.setText( string.Format(LanUtil.getValue(107309), vo.money, ToolUtil.Money[vo.moneyType]));
	}

	public void OnSelectBoxClick(bool state)
	{
		if(OnSelectHandler != null)
		{
			// Only a change to checked is reported. An uncheck is dropped here, so clicking a box
			// off leaves DeliveryData.selectType unchanged.
			if(state) OnSelectHandler((CarType)vo.type, state);
		}
	}

	public void Destroy()
	{

		// Each widget is cleared only if it is still set, so calling Destroy twice does no harm.
		if(carSprite != null)
		{
			carSprite.Clean();
			carSprite = null;
		}
		if(nameLabel != null)
		{
			nameLabel.text = "";
			nameLabel = null;
		}
		if(healthLabel != null) 
		{
			healthLabel.text = "";
			healthLabel = null;
		}

	}
}
