/*
 * Small status panel for the faction express event that shows the remaining time and the progress.
 * GetInstance lazily creates one shared instance under the main UI root and builds its sprite and
 * two labels. SetData rewrites both labels through localized format strings. DestroySubviews
 * destroys the GameObject and clears the static instance, so the next GetInstance builds a fresh
 * panel.
 */
using UnityEngine;
using System;

public class FactionExpressTipPanel:MonoBehaviour
{
	private UISprite bgSprite;
	private UILabel timeLabel;
	private UILabel progressLabel;

	private static FactionExpressTipPanel instance;
	public static FactionExpressTipPanel GetInstance()
	{
		if (instance == null) {
			instance = UICreate.create<FactionExpressTipPanel> (DataUtils.getMainUIGo, 25, 396, 0);
			instance.gameObject.name = "FactionExpressTipPanel";
			instance.CreateSubviews ();
		}
		return instance;
	}

	/// <summary>
	/// Both labels are children of the background sprite, so they move with it. Until SetData runs,
	/// they show the time template filled with "0:0" and the progress template filled with 0.
	/// </summary>
	private void CreateSubviews () {
		bgSprite = UICreate.createUISprite (gameObject, "task_cell_bg", 0, 0);
		bgSprite.SetDimensions (240, 80);
		bgSprite.transform.localPosition = new Vector3(159, -110, 2);
		bgSprite.name = "BgSprite";
		bgSprite.depth = NGUITools.CalculateNextDepth (gameObject);

		timeLabel = UICreate.createLabel(bgSprite.gameObject, "label",  0, 0, 100, 30, 20);
		timeLabel.depth = NGUITools.CalculateNextDepth (bgSprite.gameObject);
		timeLabel.name = "TimeLabel";
		timeLabel.pivot = UIWidget.Pivot.Center;
		timeLabel.transform.localPosition = new Vector3(0, 10, 0);
		timeLabel.text = string.Format (LanUtil.getValue (102425), "0:0");
		timeLabel.color = Color.white;

		progressLabel = UICreate.createLabel(bgSprite.gameObject, string.Format (LanUtil.getValue (102426), 0), 0, 0, 100, 30, 20);
		progressLabel.depth = NGUITools.CalculateNextDepth (bgSprite.gameObject);
		progressLabel.name = "ProgressLabel";
		progressLabel.pivot = UIWidget.Pivot.Center;
		progressLabel.transform.localPosition = new Vector3(0, -20, 0);
		progressLabel.color = Color.white;

	}

	/// <summary>
	/// leftTime is passed through transSeconds5 before formatting, while progerss is inserted
	/// unchanged.
	/// </summary>
	public void SetData (int leftTime, int progerss) 
	{
		timeLabel.text = string.Format (LanUtil.getValue (102425), TimeTransform.getInstance().transSeconds5(leftTime));
		progressLabel.text = string.Format (LanUtil.getValue (102426), progerss);
	}

	public void DestroySubviews () {
		bgSprite = null;
		instance = null;
		UnityEngine.Object.Destroy(this.gameObject);
	}


}
