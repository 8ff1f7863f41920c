/*
 * List cell for the bag column of the mix window. setData fills the icon, name and prompt from a
 * PackageItemVO. A click passes the item's ID to MixDataCenter.TakeOut, which moves one unit into
 * the bottom slots. The window's DragList creates and fills these cells through the DragListCell
 * overrides.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
public class LeftItem : DragListCell
{
	private ToolImage thingImage;
	private UILabel lblName;
	private UILabel lblTip;
	private UISprite spriteBg;
	private ToolVO toolVO;
	PackageItemVO myVO;
	
	protected override void createChildren()
	{//创建列表项
		onClick=ClickBtn;
		base.createChildren(); 
		thingImage=UICreate.create<ToolImage>(gameObject);
		thingImage.transform.localPosition=new Vector3(-77,0,0);
		thingImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
		thingImage.showBind = true;
		thingImage.isCountLabelShow = true;
		thingImage.cellType = CellType.MIX_SKILL_PANEL;
		thingImage.setBoxColliderPro(Vector3.zero,new Vector3(100,100,1));
		thingImage.setPackImageDepth(5);	
		
		spriteBg=UICreate.createUISprite(gameObject,"defaultBaseboard6",0,0);
		spriteBg.SetDimensions (287, 92);
		spriteBg.depth = 1;
		
		lblName=UICreate.createLabel(gameObject,"label");
		lblName.pivot=UIWidget.Pivot.Center;
		lblName.transform.localPosition=new Vector3(44,15,0);
		lblName.depth=5;

		lblTip=UICreate.createLabel(gameObject,"label");
		lblTip.pivot=UIWidget.Pivot.Center;
		lblTip.transform.localPosition=new Vector3(44,-15,0);
		lblTip.depth=5;

		// Drags that start on the icon scroll the list. This assumes the cell sits three levels
		// below the object that holds the UIDraggablePanel.
		thingImage.gameObject.AddComponent<UIDragPanelContents>().draggablePanel 
			= gameObject.transform.parent.parent.parent.GetComponent<UIDraggablePanel>();
	}

	protected override void setData(System.Object data)
	{//数据
		base.setData(data);
		myVO=data as PackageItemVO;
		// ID "0" is an empty entry; toolVO is cleared so that ClickBtn ignores clicks on it.
		if (myVO.ID.Equals("0"))
		{
			thingImage.Value=null;
			toolVO = null;
			lblName.text = "";
		}
		else
		{
			toolVO = new ToolVO();
			toolVO=MoreUtil.PackVo(myVO.ID);
			toolVO.counts = myVO.count;
			thingImage.Value=toolVO;
			lblName.text=toolVO.name;
			lblTip.text = "点击放入";
		}

	}


	private void ClickBtn (GameObject go)
	{
		if (toolVO == null)
			return;
		MixDataCenter.Instance.TakeOut(toolVO.id);
	}
}
