/*
 * Displays one slot of the bottom material grid. SetData picks an empty, locked or filled look
 * from the slot's ID, and a click hands the slot index to MixDataCenter.TakeIn to move the item
 * back. Init must run first, because SetData uses the ToolImage that Init creates.
 */
using System;
using UnityEngine;

public class BottomItem : MonoBehaviour
{
	private ToolImage thingImage;
	BottomVO myVO;
	ToolVO toolVO;
	private UILabel lblTip;

	public void Init()
	{
		thingImage=UICreate.create<ToolImage>(gameObject);
		thingImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
		thingImage.showBind = true;
		thingImage.showItemCount = false;
		thingImage.cellType = CellType.MIX_SKILL_PANEL;
		thingImage.setPackImageDepth(5);	
		
		// The click listener below needs a collider to receive input; this gives a 100x100 hit
		// area.
		gameObject.AddComponent<BoxCollider>().size=new Vector3(100,100,1);
		UIEventListener.Get(gameObject).onClick=OnClickBtn;
	}

	/// <summary>
	/// 数据
	/// </summary>
	public void SetData(BottomVO vo)
	{
		myVO = vo;
		thingImage.LockTool(false);
		ShowTipLabel(false);
		// ID "0" is an open empty slot that shows the prompt, and "1" is a locked slot; any other
		// value is an item ID.
		if (vo.ID.Equals("0")||vo.ID.Equals("1"))
		{
			thingImage.Value=null;
			if (vo.ID.Equals("0"))
				ShowTipLabel(true);
			if (vo.ID.Equals("1"))
				thingImage.LockTool(true);
		}
		else
		{
			toolVO = new ToolVO();
			toolVO=MoreUtil.PackVo(vo.ID);
			toolVO.counts = vo.count;
			thingImage.Value=toolVO;
		}
	}

	public void OnClickBtn (GameObject go)
	{
		// Locked "1" slots still reach TakeIn, which ignores indexes at or beyond the open slot
		// count.
		if (myVO == null || myVO.ID == "0")
			return;
		MixDataCenter.Instance.TakeIn(myVO.index,myVO.ID);
	}

	private void ShowTipLabel (bool isShow)
	{
		if (isShow)
		{
			if (lblTip == null)
			{
				lblTip=UICreate.createLabel(gameObject,"放入\n材料");
				lblTip.pivot=UIWidget.Pivot.Center;	
				lblTip.transform.localPosition=Vector3.zero;
				lblTip.depth=5;
			}
			else
			{
				lblTip.gameObject.SetActive(true);
			}
		}
		else
		{
			if (lblTip != null)
				lblTip.gameObject.SetActive(false);
		}
	}
}
