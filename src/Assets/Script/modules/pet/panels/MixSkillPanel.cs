/*
 * Shows the skill book groups from the pet config in a draggable scroll list. InitUI builds the
 * frame and the container. Once the container reports onComplete, addDetail creates one item per
 * group, each stacked below the last by the height that group needs.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class MixSkillPanel : Window
{
	private GameObject myContent;

	private ScrollContainer scontainer;

	public static MixSkillPanel instance;

	private int w = 560;

	private int h = 412;

	protected override void OnStart()
	{
		base.OnStart();
		base.setBGStyle("cellbg1");
		base.setSize((float)this.w, (float)this.h);
		this.myContent = UICreate.createGameObject(base.gameObject, (float)(this.w / 2), -211f, 0f);
		this.InitUI();
	}

	public override void destroy()
	{
		base.destroy();
		MixSkillPanel.instance = null;
	}

	/// <summary>
	/// The static instance points at the latest panel until destroy clears it.
	/// </summary>
	public MixSkillPanel()
	{
		MixSkillPanel.instance = this;
	}

	private void InitUI()
	{
		groupSprite uISprite = UICreate.creategroupSprite(this.myContent, "defaultBoard3", 0, -18, 1, 1, 1, 2, 32, 25, null);
		uISprite.SetDimensions(520, 320);
		uISprite.depth = 1;
		UISprite uISprite2 = UICreate.createUISprite(this.myContent, "titleBg4", 0f, 172f, null, null);
		uISprite2.SetDimensions(200, 37);
		uISprite2.depth = 3;
		UIAtlasSimpleBg uIAtlasSimpleBg = UICreate.createUIAtlasSimpleBg(this.myContent, UrlManager.ModuleAtlasPath("pet", "getSkill", "uiatlas"), 0, 0, 1, 1, 0f);
		uIAtlasSimpleBg.depth = 4;
		uIAtlasSimpleBg.transform.localPosition = new Vector3(0f, 172f);
		this.scontainer = UICreate.createScrollContainer(this.myContent);
		this.scontainer.dragable = true;
		this.scontainer.setLocation(0f, 110f, 0f);
		this.scontainer.setSize((float)this.w, (float)this.h);
		this.scontainer.onComplete = new UIEventListener.VoidDelegate(this.addDetail);
		this.scontainer.setDepth(this.getParentDepth() + 2);
	}

	/// <summary>
	/// Each config entry is a list of ids. It takes GetLine rows of 100 units plus 54, so a group
	/// of 7 ids (2 rows) moves the next group down by 254. Cells are named cell_0, cell_1 and so on
	/// in config order.
	/// </summary>
	private void addDetail(GameObject gameobject)
	{
		int num = 0;
		// Clips visible content to the window width and a height of 312 units.
		this.scontainer.content.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f, -128f, (float)this.w, 312f);
		Dictionary<string, object> dictionary = ConfigManager.getInstance().getMiniJson("pet") as Dictionary<string, object>;
		List<object> list = JsonUtil.getMiniObject(dictionary, "skillBook.id") as List<object>;
		int num2 = 0;
		for (int i = 0; i < list.Count; i++)
		{
			int line = this.GetLine(list[i] as List<object>);
			GameObject gameObject = UICreate.createGameObject(this.scontainer.content.gameObject, 0f, (float)num2, 0f);
			num2 -= line * 100 + 54;
			MixSkillPanelItem mixSkillPanelItem = gameObject.AddComponent<MixSkillPanelItem>();
			mixSkillPanelItem.gameObject.name = "cell_" + num;
			mixSkillPanelItem.SetData(list[i] as List<object>, num);
			num++;
		}
	}

	/// <summary>
	/// Rows needed at five ids per row, rounding up: 5 ids give 1 row, 6 give 2, and an empty group
	/// gives 0.
	/// </summary>
	public int GetLine(List<object> list)
	{
		int num = list.Count;
		int num2 = num / 5;
		int num3 = num % 5;
		if (num3 != 0)
		{
			num2++;
		}
		return num2;
	}
}
