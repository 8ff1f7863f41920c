/*
 * Builds the pet skill tab: ten skill cells in a 2 by 5 grid, a drag list of bag items, and
 * buttons that open related windows. The first init builds the UI and schedules setData; later
 * calls only request pet info when a pet is selected. setData clears the cells, gathers bag items
 * in an id range, sorts them by color and pads the list, then fills skill cells, locked slots and
 * hint texts. The constructor sets the static instance and dispose clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class PetSkillPanel : MonoBehaviour, ITabbed
{
	public PetSkillPanel()
	{
		instance = this;
	}

	public static PetSkillPanel instance;
	
	private List<PetSkillCell2> petSkillCellList;
	private Dictionary<string, object> petSkillDic;

	private List<PropsVO> packDataList;
	
	private GameObject skillGroup;
	private GameObject effectObj;
	private DragList packDragList;
	private PetDetailInfoVO currentPetVO;
	private bool isCreate = false;
	private Button btnGetSkill;
	private Button btnMixSkill;
	private Button btnAllSkill;

	private int newBieStep = 0;
	/// <summary>
	/// PlayEffect sets this and loadCompelete reads it to pick the cell that receives the effect.
	/// </summary>
	private int index = 0;

	public void init()
	{
		if (isCreate)
		{
			if (MountAndPetDataCenter.currentSelectPet != 0)
			{
				AppFacade.getInstance().SendNotification("sGetPetInfo");
			}
		}
		else
		{
			this.gameObject.name = "PetSkillPanel";
			transform.localScale = Vector3.one;
			skillGroup = UICreate.createGameObject(gameObject, 99, -102);
			petSkillCellList = new List<PetSkillCell2>();
			
			int index = 0;
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < 5; j++)
				{
					// Cells are 122 apart horizontally and 88 vertically inside the group; for
					// example, skill_6 (i 1, j 1) sits at (122, -88).
					GameObject cell = UICreate.createGameObject(skillGroup, j * 122, -i * 88);
					petSkillCellList.Add(cell.AddComponent<PetSkillCell2>());
					cell.name = "skill_" + index;
					index += 1;
				}	
			}
			
			packDragList = new DragList(gameObject, new Vector4(270, 0, 630, 100), DragList.Vertical, "dragList");
			packDragList.setCell<PetSkillPageItem>(100, 90, 1, 1, 0, 0);
			packDragList.setLocation(70, -322, 0);
			packDragList.setBarVisible(false);
			packDragList.depth = PopupUtil.getNewDepth();

			btnGetSkill = UICreate.createButton(gameObject, "获得技能", 449, -388, 106, 45, 22);
			btnGetSkill.onClick = delegate(GameObject go)
			{
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("GetSkillWindow"));
			};
			btnMixSkill = UICreate.createButton(gameObject, "技能合成", 599, -388, 106, 45, 22);
			btnMixSkill.onClick = delegate(GameObject go)
			{
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MixSkillWindow"));
			};
			btnAllSkill = UICreate.createButton(gameObject, "技能图鉴", 91, -388, 106, 45, 22);
			btnAllSkill.onClick = delegate(GameObject go)
			{
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("AllSkillPanel"));
			};
			btnAllSkill.spaceX = btnMixSkill.spaceX = btnGetSkill.spaceX = 2;
			
			UILabel lbl1 = UICreate.createLabel(gameObject,"拥有技能书", 290, -258, 100, 30, 20);
			lbl1.depth = 4;
			UILabel lbl2 = UICreate.createLabel(gameObject, LanUtil.getValue("100389"), 300, -38, 100, 30, 20);
			lbl2.depth = 4;
			btnAllSkill.setDepth(1);
			btnGetSkill.setDepth(1);
			btnMixSkill.setDepth(1);

			groupSprite bgs1 = UICreate.creategroupSprite(gameObject, "defaultBaseboard2", 341, -333, 1, 1, 0, 1, 84, 46);
			bgs1.SetDimensions(666, 188);
			bgs1.name="bgs1";
			groupSprite bgs3 = UICreate.creategroupSprite(gameObject, "defaultBaseboard2", 342, -125, 2, 2, 0, 1, 84, 46);
			bgs3.SetDimensions(666, 231);
			bgs3.name= "bgs3";
			UISprite bgs4 = UICreate.createUISprite(gameObject, "titleBg6", 340, -259);
			bgs4.SetDimensions(300, 36);
			bgs4.name="bgs4";
			UISprite bgs5 = UICreate.createUISprite(gameObject, "titleBg6", 340, -38);
			bgs5.SetDimensions(300, 38);
			bgs5.name= "bgs5";

			bgs4.depth = bgs5.depth= 1;

			// Unity's Invoke finds setData by name and runs it 0.1 seconds later, so renaming
			// setData breaks this call.
			base.Invoke("setData", 0.1f);
			isCreate = true;
		}
	}

	public void setData()
	{
		CleanSkill();
		currentPetVO = MountAndPetDataCenter.currentVO;
		// With no current pet, the skill cells stay cleared and the bag list keeps its previous
		// data.
		if (currentPetVO == null)return;
		GetPackData();
		SetPackData();
		SetSkillData();
		SpringPanel.Begin(packDragList.myDragScrollList.gameObject, new Vector3(1, 1, 0),15);
	}

	private void CleanSkill()
	{
		for (int i = 0; i < 10; i++)
		{
			petSkillCellList[i].SetNull();
		}
	}

	public void GetPackData()
	{
		packDataList = new List<PropsVO>();
		Hashtable table = PackListUtil.getInstance().getDataProvides(0);
		foreach (object obj in table.Values)
		{
			if (obj is PropsVO)
			{
				// Only PropsVO entries whose id lies in the inclusive range 200001101 to 200001205
				// are kept.
				if(Convert.ToInt32((obj as PropsVO).id) >= 200001101 && Convert.ToInt32((obj as PropsVO).id) <= 200001205)
				packDataList.Add(obj as PropsVO);
			}
		}
		SortList();
	}

	public void SortList()
	{
		packDataList.Sort(SortRule);
	}

	/// <summary>
	/// Orders by color, descending: a higher color returns -1 and comes first. Equal colors return
	/// 0, and List.Sort is not stable, so their relative order is not kept.
	/// </summary>
	private int SortRule(PropsVO a, PropsVO b)
	{
		if (a.color < b.color)
		{
			return 1;
		}
		else if (a.color == b.color)
		{
			return 0;
		}
		else
		{
			return -1;
		}
	}

	public void SetPackData()
	{
		List<object> packDataList1 = new List<object>();
		for (int i = 0; i < packDataList.Count; i++)
		{
			PageVO vo = new PageVO();
			vo.ID = packDataList[i].id;
			vo.count = packDataList[i].counts;
			packDataList1.Add(vo);
		}

		// Pads with "0" entries up to seven; for example, three items become three entries plus
		// four blanks. More than seven items get no padding.
		for (int i = packDataList.Count; i < 7; i++)
		{
			PageVO vo = new PageVO();
			vo.ID = "0";
			vo.count = 0;
			packDataList1.Add(vo);
		}
		if (packDataList.Count <= 7) packDragList.dragable(false);
		else packDragList.dragable(true);
		packDragList.setListData(packDataList1);

	}

	public void SetSkillData()
	{
		if (currentPetVO == null) return;
		List<object> skillDataList = new List<object>();
		for (int i = 0; i < currentPetVO.skillList.Count; i++)
		{
			Hashtable table = new Hashtable();
			table["listdata"] = currentPetVO.skillList[i];
			table["beastLvl"] = currentPetVO.beastLevel;
			table["currentIndex"] = i;
			skillDataList.Add(table);
		}

		// Resets all ten cells before filling, so a pet with fewer skills leaves no data from an
		// earlier pet.
		CleanSkill();
		for (int i = 0; i < skillDataList.Count; i++)
		{
			petSkillCellList[i].Set(skillDataList[i]);
		}
		int skillblock = currentPetVO.skill_block;
		// Slots from the skill count up to skill_block are shown empty; for example, 3 skills and
		// skill_block 5 empty cells 3 and 4.
		for (int i = currentPetVO.skillList.Count; i < skillblock; i++)
		{
			petSkillCellList[i].SetNull();
		}

		petSkillDic = ConfigManager.getInstance().getMiniJson("petSkill") as Dictionary<string, object>;

		MixDataCenter.Instance.GetIndex();

		int n = 0;
		// Cells from skill_block to 9 take MixDataCenter hint texts in order until the texts run
		// out. For example, skill_block 8 with three texts fills only cells 8 and 9.
		for (int i = skillblock; i < 10; i++)
		{
			if (MixDataCenter.Instance.textList.Count > n)
			{
				petSkillCellList[i].SetName(MixDataCenter.Instance.textList[n]);
				n++;
			}
		}
	}

	public void CleanData()
	{
		if (petSkillCellList == null) return;
		CleanSkill();
		CleanPack();
	}

	private void CleanPack()
	{
		List<object> packDataList1 = new List<object>();
		for (int i = 0; i < 7; i++)
		{
			PageVO vo = new PageVO();
			vo.ID = "0";
			vo.count = 0;
			packDataList1.Add(vo);
		}
		packDragList.dragable(false);
		packDragList.setListData(packDataList1);
	}

	public void SetEffect(bool isShow)
	{
		if (petSkillCellList == null)return;
		for (int i = 0; i < petSkillCellList.Count; i++)
		{
			petSkillCellList[i].SetEffectActive(isShow);
		}
	}
	public void PlayEffect(int id)
	{
		// Finds the position of the skill with this id. If none matches, index keeps its previous
		// value.
		for (int i = 0; i < MountAndPetDataCenter.currentVO.skillList.Count; i++)
		{
			if (id == MountAndPetDataCenter.currentVO.skillList[i].skill_id)
			{
				index = i;
				break;
			}
		}
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_getSb", "effects/pet"), loadCompelete, null, null, null, 2);
	}
	private void loadCompelete(LoadParam param)
	{
		if (this.transform == null)return;
		// Only one effect is kept: the earlier one is destroyed before the new one is parented to
		// the chosen cell.
		if(effectObj != null) GameObject.Destroy(effectObj);
		PetSkillCell2 cell = petSkillCellList[index];
		effectObj = GameObject.Instantiate(param.assetbundle.Load("GUI_getSb", typeof(GameObject))) as GameObject;
		effectObj.transform.parent = cell.gameObject.transform;
		effectObj.transform.localScale = Vector3.one;
		effectObj.transform.eulerAngles = Vector3.zero;
		effectObj.transform.localPosition = new Vector3(0, 0, 0);
	}

	public void CleanEffectObj()
	{
		if (effectObj != null && base.gameObject != null && effectObj != null) GameObject.Destroy(effectObj);
	}

	/// <summary>
	/// Each call advances one guide step: first the get-skill button, then the first bag cell with
	/// a callback that calls showGuide again, then the close button, whose callback ends the guide.
	/// </summary>
	public void showGuide()
	{
		if (newBieStep == 0)
		{
			NewBieUtil.ShowGuiding(btnGetSkill, null);
			newBieStep++;
		}
		else if (newBieStep == 1)
		{
			NewBieUtil.callBack = delegate() { instance.showGuide(); };
			NewBieUtil.curGuideFun = "tips_ok";
			NewBieUtil.ShowGuiding((INewBieButton)packDragList.getTileList.cellList[0], null);
			newBieStep++;
		}
		else if (newBieStep == 2)
		{
			newBieStep++;
			NewBieUtil.callBack = delegate()
			{
				TaskPanel.instance.startDelay(2);
				NewBieUtil.GuideOver();
			};
			NewBieUtil.ShowGuiding(CutePetWindow.closeButton, NewBieUtil.callBack, 0);
		}
	}

	public void dispose()
	{
		instance = null;

		// Ends the newbie guide when it is guiding this panel's type.
		if (NewBieUtil.IsGuiding(GetType().ToString()))
			NewBieUtil.GuideOver();
	}

	public bool isCreated()
	{
		return true;
	}

	public string getTitle()
	{
		return "技能";
	}

	public string getEnglishTitle()
	{
		return "PetSkillPanel";
	}
}
