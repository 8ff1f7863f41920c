/*
 * Shows one page of the mount illusion drag list as a grid of up to six item cells. The cells are
 * built the first time data arrives and then reused. Each later call fills cells from the page's
 * entry list and hides the cells it has no entry for.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class MountIllusionListPage:DragListCell
{
	private bool isCreated = false;

	private List<MountIllusionItem> itemList = new List<MountIllusionItem>();

	public MountIllusionListPage()
	{
	}

	public override void clean()
	{
    base.clean();
	}

	protected override void createChildren()
	{
	}

	private void init()
	{
        for (int i = 0; i < 6; i++)
        {
            // Three columns and two rows, 149 units apart across and 203 down. For example, i = 4
            // gives column 1 and row 1, so x = -147 + 149 = 2 and y = 105 - 203 = -98.
            MountIllusionItem item = UICreate.create<MountIllusionItem>(this.gameObject, -147 + i % 3 * 149, 105 - (i / 3) * 203, 0);
            item.name = "MountIllusionItem" + i;
            this.itemList.Add(item);
        }

        this.isCreated = true;  
	}

	protected override void setData(object obj)
	{
        base.setData(obj);
        List<Proto.ProtoAIllusion> vect = obj as List<Proto.ProtoAIllusion>;
        if (!this.isCreated) this.init();
        for (int i = 0; i < 6; i++)
        {
            if (i < vect.Count) this.itemList[i].setData(vect[i]);
            else this.itemList[i].gameObject.SetActive(false);
        }
	}

}
