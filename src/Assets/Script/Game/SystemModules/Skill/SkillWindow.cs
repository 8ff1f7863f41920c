/*
 * Builds the skill window. It lays out a paged grid of skill cells for the player's career from
 * SkillConfig, plus four scheme slots and a description panel, then registers SkillMediator and
 * sends the "sSkillList" notification. The mediator later calls SetSkillData, UpdateSkillScheme,
 * UpdateSkillEquipState, SetSelectedSkill and rSkillUpgrade, which read SkillDataCenter and the
 * skill-id-keyed skillDic to refresh cells. The selection lives in static selectedSkillID, and a
 * highlight sprite is reparented onto the chosen cell. destroy tears down cells, arrows and page
 * markers, and it unregisters the mediator.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class SkillWindow : Window
{
	/// <summary>
	/// Cells per page, laid out as two rows of four.
	/// </summary>
	private const int PER_PAGE_NUM = 8;
	/// <summary>
	/// Used both as the grid's cell width, so pages sit side by side, and as the scroll step in
	/// gotoPage.
	/// </summary>
	private int pageWidth = 580;
	
	private GameObject skillPanel;
	private GameObject skillGrid;
    private List<GameObject> pageShowList;
    private Dictionary<int, SkillListCell> skillDic;
	/// <summary>
	/// Pages are numbered from 1; changePage receives currentPage minus 1.
	/// </summary>
	private int currentPage = 1;
	private int totalPage = 0;
	private GameObject skillSchemeGO;
	public static Transform root;
	private UIPanel roopUIpanel;
    private SkillDesPanel skilldesPanel;
	private CustomInlayButton rightArrowsIcon;
	private CustomInlayButton leftArrowsIcon;
    private SkillListCell[] skillScheme = new SkillListCell[4];
    /// <summary>
    /// Static, so the value outlives the window; destroy resets it to 0, so the next opening
    /// selects the first listed skill.
    /// </summary>
    public static int selectedSkillID = 0;
    private UISprite selectedSkillBg;

	protected override void OnStart()
	{
		setSize(1038, 598);
		root = content.transform;
        skillDic = new Dictionary<int, SkillListCell>();
        pageShowList = new List<GameObject>();
		initUI();
	}

	protected void initUI()
	{
		InitItemBg();
        skilldesPanel = UICreate.create<SkillDesPanel>(gameObject, 800, -178);
        skilldesPanel.name = "SkillDesPanel";

        GameObject buttonGO = new GameObject();
        ButtonList button = buttonGO.AddComponent<ButtonList>();
        buttonGO.name = "ButtonList";
        buttonGO.layer = content.layer;
        buttonGO.transform.parent = content.transform;
        button.gameObject.transform.localPosition = new Vector3(-140f, 30f, 0);
        button.setType(9, "skill");

		skillPanel = new GameObject();
		skillPanel.GetComponent<Transform>().parent = content.transform;
		skillPanel.name = "skillPanel";
		skillPanel.GetComponent<Transform>().localPosition = new Vector3(412, -450, 0);
		skillPanel.GetComponent<Transform>().localScale = Vector3.one;
		roopUIpanel = skillPanel.AddComponent<UIPanel>();
		roopUIpanel.clipping = UIDrawCall.Clipping.SoftClip;
		// The clip width of 580 matches pageWidth, so only one page of the grid is visible at a
		// time.
		roopUIpanel.clipRange = new Vector4(-90, 260, 580, 270);
		roopUIpanel.clipSoftness = new Vector2(0, 0);
		roopUIpanel.depth = getParentDepth() + 1;
		// Dragged items draw one depth above the clipped skill panel.
		SkillConfig.dragItemDepth = getParentDepth() + 2;

		skillGrid = new GameObject();
		UIGrid m_uigrid = skillGrid.AddComponent<UIGrid>();
		m_uigrid.cellWidth = pageWidth;
		m_uigrid.cellHeight = 300;
		skillGrid.name = "skillGrid";
		skillGrid.transform.parent = skillPanel.transform;
		skillGrid.transform.localPosition = new Vector3(-25, -40, 0);
		skillGrid.transform.localScale = Vector3.one;

        selectedSkillBg = UICreate.createUISprite(skillPanel, "cellSelect", 0, 0); ;
        selectedSkillBg.SetDimensions(100, 100);

		InitSkillList();
		InitSkillScheme();

        // Registered after the cells and scheme slots exist, because the handlers it forwards use
        // skillDic and skillScheme.
        AppFacade.getInstance().RegisterMediator(new SkillMediator(this));
        AppFacade.getInstance().SendNotification("sSkillList");
    }

    private void InitItemBg()
    {
        //技能列表部分
        groupSprite g = UICreate.creategroupSprite(imageContain.gameObject, "defaultBoard3", 328, -252, 590, 290, 1, 2, 32, 25);
        g.name = "itemImage1";
        g.depth = 0;
        g = UICreate.creategroupSprite(imageContain.gameObject, "defaultBoard3", 328, -490, 590, 175, 1, 2, 32, 25);
        g.name = "itemImage2";
        g.depth = 0;

        // Dragon背景
        g = UICreate.creategroupSprite(imageContain.gameObject, "defaultBaseboard7", 800, -342, 332, 470, 1, 2, 32, 25);
        g.name = "itemImage3";
        g.depth = 0;

        SimpleBg Simg = UICreate.createSimpleBg(g.gameObject, UrlManager.GetImagesPath("others/dragon_bg.png"));

        //被动技能
        UISprite Usprite = UICreate.createUISprite(imageContain.gameObject, "defaultBoard6", 800, -162);
        Usprite.name = "itemImage4";
        Usprite.SetDimensions(310, 92);
        Usprite.depth = 0;

    }

	private void InitSkillScheme()
	{
		skillSchemeGO = UICreate.createGameObject(content, 0, 0, 0);
        skillSchemeGO.name = "schemeGO";

		skillSchemeGO.transform.localPosition = new Vector3(116, -490, 0);
	
		UISprite skillSchemeSprite = UICreate.createUISprite(skillSchemeGO, "titleBg6", 210, 112);
        skillSchemeSprite.SetDimensions(280, 36);

		UILabel skillSchemeLabel = UICreate.createLabel(skillSchemeSprite.gameObject, LanUtil.getValue(101719), 0, 0, 100, 30);
		skillSchemeLabel.pivot = UIWidget.Pivot.Center;
		skillSchemeLabel.transform.localPosition = Vector3.zero;

		for (int i = 0; i < 4; i++)
		{
			UISprite skillImage = UICreate.createUISprite(skillSchemeGO, "defaultBaseboard4", i * 140, 31);
			skillImage.SetDimensions(130, 118);
			skillImage.depth = 1;
			skillScheme[i] = UICreate.create<SkillListCell>(skillSchemeGO, i * 140,  31f, -5);
			skillScheme[i].SetDepth(2);
            // index starts at 1 to match skillIDList, whose position 0 is not a scheme slot.
            skillScheme[i].index = i + 1;
            skillScheme[i].name = i.ToString();
		}
	}

	public void InitSkillList()
	{
        GameObject pageObj = null;
        // The loop dereferences this list, so the config must hold a skill list for the player's
        // career.
        List<object> allList = JsonUtil.getMiniObject(SkillConfig.getConfig(),
                    "skillList." + PlayerData.getInstance().data.career + ".skill") as List<object>;
        for (int i = 0; i < allList.Count; i++)
        {
            // Example with 10 skills: indices 0 to 7 fill page 1 and index 8 opens page 2, so
            // totalPage becomes 2. pageIdx 5 lands in column 1 and row 1, at x -130 and y 250.
            int pageIdx = i % PER_PAGE_NUM;
            if (pageIdx == 0)
            {
                totalPage++;
                pageObj = UICreate.createGameObject(skillGrid, 0, 0, 0);
                pageObj.name = "Page " + totalPage;
            }
            SkillListCell cell = UICreate.create<SkillListCell>(pageObj, 0, 0, 0);
            cell.transform.localPosition = new Vector3(-270 + pageIdx % (PER_PAGE_NUM / 2) * 140,
                                                                    373 - pageIdx / (PER_PAGE_NUM / 2) * 123);
            cell.name = i.ToString();
            int id = int.Parse(allList[i].ToString());
            cell.SetSkillID(id, false);
            skillDic[id] = cell;
           
        }

        // With no prior selection the first listed skill is chosen, which requires a non-empty
        // list; isFirst forces the highlight and description to be set.
        if(selectedSkillID == 0)
            selectedSkillID = int.Parse(allList[0].ToString());
        SetSelectedSkill(selectedSkillID, true);
        if (currentPage > 1) gotoPage();
	}

	public override void destroy()
	{
		// Reset here and again below, so the static selection never survives the window.
		selectedSkillID = 0;
		if (leftArrowsIcon != null)
		{
			leftArrowsIcon.dispose();
			Destroy(leftArrowsIcon.gameObject);
			leftArrowsIcon = null;
		}
		if (rightArrowsIcon != null)
		{
            rightArrowsIcon.dispose();
			Destroy(rightArrowsIcon.gameObject);
			rightArrowsIcon = null;

		}

		if (skillDic != null)
		{
            
            foreach (KeyValuePair<int, SkillListCell> kvp in skillDic)
            {
                if (kvp.Value != null)
                {
                    Destroy(kvp.Value.gameObject);
                }
            }
			skillDic.Clear();
			skillDic = null;
		}

        if (pageShowList != null)
        {
            int len = pageShowList.Count;
            for (int i = 0; i < len; i++)
            {
                GameObject _gameObject = pageShowList[i];
                if (_gameObject != null)
                {
                    Destroy(_gameObject);
                    _gameObject = null;
                }
            }
            pageShowList.Clear();
            pageShowList = null;
        }
        selectedSkillID = 0;
		AppFacade.getInstance().RemoveMediator(SkillMediator.NAME);
        if (GlobalVar.hooking)
        {
            HookControl.Instance.Stop();
            HookControl.Instance.Start();
        }
		base.destroy();
	}

	private void InitPageBtn()
	{
        rightArrowsIcon = UICreate.createCustomInlayButton(skillPanel, "rightArrows", "rightSkillArrows",
			"click_Mask", "", 185, 260, onClickArrowsHandler, "skill");
        rightArrowsIcon.setDepth(2);

        leftArrowsIcon = UICreate.createCustomInlayButton(skillPanel, "leftArrows", "leftSkillArrows",
             "click_Mask", "", -360, 260, onClickArrowsHandler, "skill");
        leftArrowsIcon.setDepth(2);

	}

	private void onClickArrowsHandler(GameObject go)
	{
		// The switch goes by the clicked button's name, so the arrows must be named "rightArrows"
		// and "leftArrows".
		ActivityIcon ai = go.GetComponent<CustomInlayButton>();
		switch (ai.name)
		{
			case "rightArrows":
				currentPage += 1;
				if (currentPage <= totalPage)
				{
					gotoPage();
					return;
				}
				// Moving past the last page restores totalPage without scrolling; for example,
				// with 2 pages, a right click on page 2 reaches 3 and returns to 2.
				currentPage = totalPage;
				break;
			case "leftArrows":
				currentPage -= 1;
				if (currentPage > 0)
				{
					gotoPage();
					return;
				}
				currentPage = 1;
				break;
		}
	}


	private void gotoPage()
	{
		// Page 1 scrolls to x -30 and page 2 to -(580) - 30 = -610, moving the grid one pageWidth
		// per page.
		int toX = -((currentPage - 1) * pageWidth) - 30;
		iTween.MoveTo(skillGrid.gameObject, iTween.Hash("position", new Vector3(toX, -40f, 0),
				"time", 0.4f, "islocal", true));
		changePage(currentPage - 1);
	}

	private void changePage(int index)
	{
		int totalLen = pageShowList.Count;
		for (int i = 0; i < totalLen; i++)
		{
			// Each page marker in pageShowList must carry a MailPagePrb; only the 0-based index is
			// marked as chosen.
			MailPagePrb mpb = pageShowList[i].GetComponent<MailPagePrb>();
			if (i == index)
			{
				mpb.setChoose(true);
			}
			else mpb.setChoose(false);
		}
	}


	public void SetSkillData()
	{
        // Each cell re-reads its own data, then the scheme row is refreshed from
        // SkillDataCenter.skillIDList, then the description panel.
        foreach(SkillListCell cell in skillDic.Values)
        {
            cell.UpdateSkillData();
        }
        UpdateSkillScheme(SkillDataCenter.skillIDList);
        skilldesPanel.UpdateData(false);
    }


    public void rSkillUpgrade(int skillID)
    {
        foreach (SkillListCell cell in skillDic.Values)
        {
            cell.UpdateSkillData();
        }
        // The description panel is refreshed only when the upgraded skill is the one being shown.
        if (selectedSkillID == skillID)
            skilldesPanel.UpdateData(true);
    }

    public void UpdateSkillEquipState(int skillID)
    {
        // The equip state is read from SkillDataCenter rather than the notification. Skills
        // missing from this career's grid are skipped by TryGetValue.
        bool isEquip = SkillDataCenter.HasEquipped(skillID);
        SkillListCell cell = null;
        if (skillDic.TryGetValue(skillID, out cell))
        {
            cell.Equip(isEquip);
        }
        if (skillID == selectedSkillID)
        {
            skilldesPanel.Equip(isEquip);
        }
    }

    public void UpdateSkillScheme(List<int> skillList = null)
    {
        if (skillList == null)
        {
            skillList = SkillDataCenter.skillIDList;
        }
        // Position 0 is skipped and list[i] fills slot i-1, so the list may hold at most five
        // entries for the four slots.
        for (int i = 1; i < skillList.Count; i++)
        {
            skillScheme[i - 1].SetSkillID(skillList[i], false);
        }
    }

    public void SetSelectedSkill(int skillID, bool isFirst = false)
    {
        // Reselecting the same skill does nothing unless isFirst is set. The id must be in
        // skillDic, or the indexer throws.
        if (selectedSkillID != skillID || isFirst)
        {
            selectedSkillID = skillID;
            selectedSkillBg.transform.parent = skillDic[skillID].transform;
            selectedSkillBg.transform.localPosition = Vector3.zero;
            skilldesPanel.SetSkillID(skillID);
        }
    }
}
