/*
 * A fixed dialog with a title and three GiveFlowerCell entries, priced 9, 99 and 999.
 */
using UnityEngine;
using Proto;

public class ChooseFlowerWindow : Window {

	protected override void OnStart() {
		InitUI();
	}

	private void InitUI () {
		setSize(802, 447);
		UICreate.createUISprite(content, "titleBg4", 405, 16).SetDimensions(314, 34);
		UICreate.createLabel(content, LanUtil.getValue(110379), 297, 16, 200, 30, 20).fontSize = 24;
		
		// The cells sit about 257 px apart along one row.
		GiveFlowerCell wg = UICreate.create<GiveFlowerCell>(content, 145f, -140f);
		wg.setValue(200001004);
		wg.price = 9;
		wg = UICreate.create<GiveFlowerCell>(content, 402f, -140f);
		wg.setValue(200001005);
		wg.price = 99;
		wg = UICreate.create<GiveFlowerCell>(content, 660f, -140f);
		wg.setValue(200001006);
		wg.price = 999;
		((UISprite)widget).atlas = MyUISettings.atlas3;
		((UISprite)widget).spriteName = "cellbg1";
	}

	/// <summary>
	/// Re-shows the rank panel's model, if that panel exists, before the window closes.
	/// </summary>
	public override void destroy () {
		if (RankModelPanel.instance != null)
			RankModelPanel.instance.SetModelVisible(true);
		base.destroy ();
	}
}
