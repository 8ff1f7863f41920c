/*
 * Holds the state of the skill-book mixing screen as a lazily created singleton. It keeps the
 * usable bag materials (PackDataList), the materials placed in the bottom slots (BottomDataList),
 * the book level and how many of the 10 slots are locked. Setting ChooseId reloads these from the
 * petSkill config and the bag via GetNeed. TakeOut, TakeIn and OneClick move units between the
 * lists and end with MixSkillWindow.instance.Refresh, so the window must exist while they run.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;

public class MixDataCenter
{//数据中心

	/// <summary>
	/// 单例
	/// </summary>
	private static MixDataCenter mInstance;
	private List<ToolVO> packDataList;
	public List<ToolVO> PackDataList{get{return packDataList;}}
	private List<ToolVO> bottmList;
	public List<ToolVO> BottomDataList{get{return bottmList;}}
	private Dictionary<string, object> allSkillBook;
	private List<string> needMixBook;
	/// <summary>
	/// 锁定的位置数
	/// </summary>
	public int lockNum = 0;
	/// <summary>
	/// 合成书的等级
	/// </summary>
	public int Level = 0;

	public int SkillBookLevelCount = 5;
	public static MixDataCenter Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new MixDataCenter();
				mInstance.Init();
			}
			return mInstance;
		}
		set{mInstance =value;}
	}

	private string chooseId = "";
	public string ChooseId
	{
		get
		{
			return chooseId;
		}
		set
		{
			chooseId = value;
			// The window builds its large icon from ChooseId before GetNeed reloads the lists.
			MixSkillWindow.instance.SetChooseValue();
			GetNeed();
		}
	}

	/// <summary>
	///　初始化链表
	/// </summary>
	private void Init()
	{
		packDataList = new List<ToolVO>();
		bottmList = new List<ToolVO>();
	}
	/// <summary>
	/// 点击左边将物品拿下去
	/// </summary>
	/// <param name="id">物品Id</param>
	public void TakeOut(string id)
	{
		// Open slots number 10 minus lockNum. For example, lockNum 4 allows 6 items, and a 7th
		// TakeOut only shows the limit alert.
		if (bottmList.Count == 10-lockNum)
		{
			OperateAlert.getInstance().show("超过限制");
			return;
		}

		for (int i = 0; i < packDataList.Count; i++)
		{
			ToolVO vo = packDataList[i];
			if (vo.id == id)
			{
				if (vo.counts>1)
				{
					vo.counts = vo.counts-1;
					packDataList[i] = vo;
					bottmList.Add(vo);
				}
				else
				{
					packDataList.Remove(vo);
					bottmList.Add(vo);
				}
			}
		}
		MixSkillWindow.instance.Refresh();
	}

	//点击下方将物品放回
	public void TakeIn (int index, string id)
	{
		// The index must be an open slot. The unit is merged into a bag entry with the same ID, or
		// else the bottom entry itself is appended to the bag.
		if (index <10-lockNum)
		{
			bool hasSameTool = false;
			for (int i = 0; i < packDataList.Count; i++)
			{
				ToolVO vo = packDataList[i];
				if (id == vo.id)
				{
					vo.counts = vo.counts+1;
					packDataList[i] = vo;
					hasSameTool = true;
				}
			}
			if (hasSameTool==false)
			{
				packDataList.Add(bottmList[index]);
			}
			bottmList.RemoveAt(index);
			MixSkillWindow.instance.Refresh();
		}
	}

	/// <summary>
	/// 获取对应的需求材料
	/// </summary>
	public void GetNeed()
	{
		if (chooseId == "")
			return;
		
		Dictionary<string, object> dict=ConfigManager.getInstance().getMiniJson("petSkill") as Dictionary<string, object>;
		allSkillBook = JsonUtil.getMiniObject(dict,"AllSkillBook")  as Dictionary<string, object>;

		needMixBook = new List<string>();
		packDataList.Clear();
		bottmList.Clear();

		//获取合成书的等级
		foreach (string key in allSkillBook.Keys)
		{
			List<object> list = allSkillBook[key] as List<object>;
			for (int i = 0; i < list.Count; i++)
			{
				if (ChooseId.Equals(list[i].ToString()))
				{
					Level = Convert.ToInt32(key);
					break;
				}
			}
		}

		//lockNum
		lockNum = 10-JsonUtil.getInt(dict,"SkillNeedCount."+Level);

		//材料信息
		for (int i = Level; i < SkillBookLevelCount;i++)
		{
			List<object> list=allSkillBook[i.ToString()] as List<object>;
			for (int j = 0; j < list.Count; j++)
			{
				if (Convert.ToInt32(chooseId) != Convert.ToInt32(list[j].ToString()))
				{
					needMixBook.Add(list[j].ToString());
				}
			}
		}

		for (int k = 0; k < needMixBook.Count; k++) 
		{
			ToolVO vo = (ToolVO)PackListUtil.getInstance().getVoInBag(needMixBook[k]);
			if (vo.counts != 0)
				packDataList.Add(vo);
		}
		MixSkillWindow.instance.Refresh();
	}

	/// <summary>
	/// 一键放入
	/// </summary>
	public void OneClick()
	{
		if (chooseId == "")
			return;
		// GetNeed clears both lists first, so earlier placements are dropped before the slots
		// refill.
		GetNeed();
		// Fills at most the open slots, limited by the total units in the bag. Each step takes
		// packDataList[0], which shrinks or is removed as its units run out.
		int num = Mathf.Min(GetNum(), 10 - lockNum);
		for (int i = 0; i < num; i++)
		{
			TakeOut(packDataList[0].id);
		}
		MixSkillWindow.instance.Refresh();
	}

	/// <summary>
	/// 获取数量
	/// </summary>
	public int GetNum()
	{
		int num = 0;
		for (int i = 0; i < packDataList.Count; i++)
		{
			ToolVO vo = packDataList[i];
			num += vo.counts;
		}
		return num;
	}

	/// <summary>
	/// 检查放入材料数量
	/// </summary>
	/// <returns><c>true</c>, if item was checked, <c>false</c> otherwise.</returns>
	public bool CheckItem ()
	{
		bool check = false;
		// True only when every open slot holds an item.
		if (bottmList.Count == 10-lockNum)
			check = true;
		return check;
	}

	//取得解锁需求
	//取得对应的需求字符串集合
	public List<string> textList;
	public void GetIndex()
	{
		textList = new List<string>();
		Dictionary<string, object> dict=ConfigManager.getInstance().getMiniJson("petSkill") as Dictionary<string, object>;
		// Checks lock levels 3 through 9. For each level whose needNum pair (ability, growth) the
		// current pet does not reach, that level's need text is collected.
		for (int i = 3; i < 10; i++)
		{
			//需求
			List<object> need = JsonUtil.getMiniObject(dict,"lock."+i+".needNum")  as List<object>;
			if (MountAndPetDataCenter.currentVO.beastAbility >= Convert.ToInt32(need[0].ToString())
				&& MountAndPetDataCenter.currentVO.beastGrowth >= Convert.ToInt32(need[1].ToString()))
			{
				//满足需求
			}
			else
			textList.Add(JsonUtil.getMiniObject(dict,"lock."+i+".need") as string);
		}
	}

	public void Get ()
	{
		ToolVO vo = PackListUtil.getInstance().getVoInBag("200001111");
		ToolVO vo1 = new ToolVO();
 	}
}

/// <summary>
/// 所需材料物品数量
/// </summary>
class NeedVO
{
	private string id;
	private string count;
}
