/*
 * Shows one star chest's rewards from FuBenZhanyaoWindow.configData in a single panel kept in a
 * static instance. getInstance builds it once under the window root, with a UIPanel above the
 * newest popup depth. Awake lays out the background, title, tip and close button, and each
 * showWindow call refills the item images.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 斩妖副本星级宝箱的奖励：宝箱 index（1-4）的奖励配置在 zhanyao_fuben 的 chest.&lt;index-1&gt;，未达星数时提示还差星
/// </summary>
public class ChestAwardDetail : BasePanel
{
	private static ChestAwardDetail instance;

	private UILabel lblTitle;
	private UILabel lblTip;
	private List<ToolImage> imageList = new List<ToolImage>();

	public static ChestAwardDetail getInstance()
	{
		if (instance == null)
		{
			instance = UICreate.create<ChestAwardDetail>(DataUtils.getWindowUIGo, 0, 0, 0);
			instance.name = "ChestAwardDetail";
			instance.gameObject.AddComponent<UIPanel>().depth = PopupUtil.getNewDepth() + 10;
		}
		return instance;
	}

	void Awake()
	{
		UISprite bg = UICreate.createUISprite(gameObject, "cellbg1", 0, 0);
		bg.depth = -1;
		bg.SetDimensions(390, 260);
		lblTitle = UICreate.createLabel(gameObject, "", -54, 100, 100, 30, 20);
		lblTitle.name = "lblTitle";
		lblTip = UICreate.createLabel(gameObject, "", -165, -90, 100, 30, 20);
		lblTip.name = "lblTip";
		Button btnClose = UICreate.createButton(gameObject, "", 189, 130, 57, 57, 22);
		btnClose.name = "closeButton";
		btnClose.styleName = "closeButton";
		btnClose.onClick = delegate(GameObject go) { dispose(); };
	}

	/// <summary>
	/// index 第几个宝箱，chapter 第几章，notOpen 为真时还不能开
	/// </summary>
	public void showWindow(int index, int chapter, bool notOpen)
	{
		gameObject.SetActive(true);
		// The title number is index * 4 + 8, e.g. chest 1 shows 12 and chest 4 shows 24.
		lblTitle.text = (index * 4 + 8) + LanUtil.getValue(110307);
		lblTip.text = notOpen ? LanUtil.getValue(108032) : "";
		foreach (ToolImage img in imageList)
			Destroy(img.gameObject);
		imageList.Clear();
		// Chest index 1 reads "chest.0", and a missing entry leaves no images; images sit 124
		// apart from x = -127, so three rewards land at -127, -3 and 121.
		List<object> award = JsonUtil.getMiniObject(FuBenZhanyaoWindow.configData, "chest." + (index - 1)) as List<object>;
		for (int i = 0; award != null && i < award.Count; i++)
		{
			ToolVO v = MoreUtil.getVoById(JsonUtil.getString(award, i + ".id"));
			v.bind = JsonUtil.getInt(award, i + ".bind");
			ToolImage tool = UICreate.create<ToolImage>(gameObject, -127 + i * 124, -20, 0);
			tool.name = "image" + i;
			tool.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			tool.cellType = 12;
			tool.Value = v;
			imageList.Add(tool);
		}
	}

	public override void dispose()
	{
		if (this != null)
			Destroy(gameObject);
		base.dispose();
	}
}
