/*
 * Shows one bag item as a cell in a drag list. setData turns a PageVO into a ToolVO for the image,
 * or clears the image when the id is "0". Clicking a filled cell asks to confirm teaching the item
 * to the current pet. Confirm then sends sAddSkill with the item id and pet id.
 */
using System;
using AssemblyCSharp;
using Proto;
using UnityEngine;

	public class PetSkillPageItem : DragListCell
	{
		private ToolImage thingImage;
		private ToolVO toolVO;
		private PageVO vo;
		private string itemColorName;
		private string[] QuasInt = new string[] { "000000", "ffffff", "169a25", "0066ff", "cc00ff", "ff7e00", "FF0000" };

		protected override void createChildren()
		{
			base.createChildren();
			
			thingImage = UICreate.create<ToolImage>(this.gameObject, 0 ,0);
			thingImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			thingImage.showBind = true;
			thingImage.isCountLabelShow= true;
			thingImage.cellType = 12;
			thingImage.can_click = false;
			thingImage.setBoxColliderPro(Vector3.zero, new Vector3(100, 100, 1));
			thingImage.onClick = delegate(GameObject go)
			{
				if (vo.ID.Equals("0")) return;
				MyAlert.getInstance().showWindow(string.Format("[000000]要让{0}学习{1}吗？[-]",MountAndPetDataCenter.currentVO.petName, itemColorName)
					, Confirm, "技能", null, 0, true, 24, 478, 277);
			};
			
			bgCollider.enabled = false;

			// Lets drags on the image scroll the UIDraggablePanel three parents up, so the cell
			// must sit at that depth inside a draggable panel.
			thingImage.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = gameObject.transform.parent.parent.parent.GetComponent<UIDraggablePanel>();
		}

		protected override void setData(object data)
		{
			vo = data as PageVO;
			if (vo.ID.Equals("0"))
			{
				thingImage.Value = null;
			}
			else
			{
				toolVO = new ToolVO();
				toolVO = MoreUtil.PackVo(vo.ID);
				toolVO.counts = vo.count;
				
				thingImage.Value = toolVO;
				// toolVO.color indexes QuasInt, so it must be 0 to 6. The name is wrapped in an
				// NGUI color tag.
				itemColorName = "[" + QuasInt[toolVO.color] + "]" + toolVO.name + "[-]";
			}
		}
		
		private void Confirm()
		{
			Proto11400504 sc = new Proto11400504();
			sc.item_id = Convert.ToInt32(toolVO.id);
			sc.beast_id = MountAndPetDataCenter.currentVO.petID;
			AppFacade.getInstance().SendNotification("sAddSkill",sc);
		}

		public override GameObject owner
		{
			get
			{
				return thingImage.gameObject;
			}
		}
	}
