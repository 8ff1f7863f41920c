/*
 * Builds a skill-book catalogue inside a scroll container. When the container finishes, addDetail
 * reads the skillBook titles and id groups from the pet config and builds one section per group: a
 * title bar above rows of book icons with their names. Sections are stacked downward, and y moves
 * past each section's height before the next section is placed.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 技能图鉴(宠物技能页的"技能图鉴"):按 pet 配置 skillBook 分组列出所有技能书,点书看说明
/// </summary>
public class AllSkillPanel : Window
{
	private GameObject myContent;
	private ScrollContainer scontainer;
	private int w = 560;
	private int h = 412;

	protected override void OnStart()
	{
		base.OnStart();
		base.setBGStyle("cellbg1");
		base.setSize((float)this.w, (float)this.h);
		this.myContent = UICreate.createGameObject(base.gameObject, (float)(this.w / 2), -211f, 0f);
		groupSprite bg = UICreate.creategroupSprite(this.myContent, "defaultBoard3", 0, -18, 1, 1, 1, 2, 32, 25, null);
		bg.SetDimensions(520, 320);
		bg.depth = 1;
		this.scontainer = UICreate.createScrollContainer(this.myContent);
		this.scontainer.dragable = true;
		this.scontainer.setLocation(0f, 110f, 0f);
		this.scontainer.setSize((float)this.w, (float)this.h);
		// The books are built only in this completion callback, so the scroll container's content
		// exists before cells are added to it.
		this.scontainer.onComplete = new UIEventListener.VoidDelegate(this.addDetail);
		this.scontainer.setDepth(this.getParentDepth() + 2);
	}

	// 每组:标题一行,书五本一行(图标,名字)
	private void addDetail(GameObject go)
	{
		this.scontainer.content.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f, -128f, (float)this.w, 312f);
		Dictionary<string, object> config = ConfigManager.getInstance().getMiniJson("pet") as Dictionary<string, object>;
		List<object> titles = JsonUtil.getMiniObject(config, "skillBook.title") as List<object>;
		List<object> groups = JsonUtil.getMiniObject(config, "skillBook.id") as List<object>;
		float y = 0;
		// titles and groups are read as parallel lists, so titles needs at least as many entries
		// as groups or titles[i] throws.
		for (int i = 0; i < groups.Count; i++)
		{
			GameObject cell = UICreate.createGameObject(this.scontainer.content.gameObject, 0f, y, 0f);
			cell.name = "cell_" + i;
			UILabel title = UICreate.createLabel(cell, titles[i].ToString());
			title.pivot = UIWidget.Pivot.Center;
			title.transform.localPosition = Vector3.zero;
			title.depth = 5;
			UISprite titleBg = UICreate.createUISprite(cell, "titleBg6", 0, 0);
			titleBg.SetDimensions(498, 37);
			titleBg.depth = 2;
			List<object> ids = groups[i] as List<object>;
			for (int j = 0; j < ids.Count; j++)
			{
				// Five books fit in a row, with x = (j % 5 - 2) * 100, which spans -200 to 200.
				// Each row sits 100 lower than the one above. For example, j = 7 gives x = 0 and y
				// = -75 - 100 = -175.
				GameObject item = UICreate.createGameObject(cell, (j % 5 - 2) * 100, -75 - j / 5 * 100);
				item.name = "item_" + j;
				ToolImage book = UICreate.create<ToolImage>(item);
				book.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
				book.cellType = CellType.NOBORDER64;
				book.setBoxColliderPro(Vector3.zero, new Vector3(100, 100, 1));
				ToolVO vo = MoreUtil.PackVo(ids[j].ToString());
				book.Value = vo;
				UILabel name = UICreate.createLabel(item, vo.name, 0, -42, 100, 30, 18);
				name.pivot = UIWidget.Pivot.Center;
				name.depth = 5;
			}
			// The section height is the number of rounded-up rows times 100, plus 54 for the
			// title. Seven books give (7 + 4) / 5 = 2 rows, so y drops by 254. An empty group
			// drops y by only 54.
			y -= ((ids.Count + 4) / 5) * 100 + 54;
		}
	}
}
