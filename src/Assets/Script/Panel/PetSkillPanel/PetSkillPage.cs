/*
 * Builds a drag-list cell holding a 2 by 5 grid of PetSkillPageItem children spaced 100 units
 * apart. It also stores the PageVO list passed to setData.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class PetSkillPage : DragListCell 
{
	private GameObject pageGroup;
	private List<PetSkillPageItem> pageItemList;
	private List<PageVO> list;

	protected override void createChildren()
	{
		base.createChildren();
		
		pageItemList = new List<PetSkillPageItem>();

		pageGroup = UICreate.createGameObject(this.gameObject, -199, 53);
		pageGroup.name = "pageGroup";
		
		int index = 0;
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				GameObject cell = UICreate.createGameObject(pageGroup, 0 ,0);
				// Column j sets x and row i sets y downward; for example, item 6 (i 1, j 1) sits
				// at (100, -100).
				cell.transform.localPosition = new Vector3(j * 100, -i*100);
				cell.name = "PetSkillPageItem_" + index;
				index += 1;
				PetSkillPageItem item = cell.AddComponent<PetSkillPageItem>();
				pageItemList.Add(item);
			}	
		}
		
		bgCollider.enabled = false;
	}

	protected override void setData(object data)
	{
		base.setData(data);
		list = data as List<PageVO>;
	}
}
