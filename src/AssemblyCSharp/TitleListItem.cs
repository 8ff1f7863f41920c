/*
 * Renders one title in the title list. An owned title shows its sprite from the shared atlas, and
 * an unowned one shows a gray image loaded per title. A checkbox marks the title as worn. Clicking
 * the cell previews the title and, for owned titles, requests its details. Toggling the checkbox
 * sends sChooseTitle or sDropTitle, clears every cell's check through TitlePanel and updates the
 * player's title slot. currTitleId is shared by all cells and records the last current title seen
 * by setData.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class TitleListItem : DragListCell
	{
		public CheckBox checkBox;
		private static int currTitleId = 0;

		public UISprite titleImage;
		public UISprite titleBgImage;
		public TitleVo vo;

		/// <summary>
		/// Created in setData for unowned titles and released in clean.
		/// </summary>
		private UIAtlasSimpleBg grayTitle;

		public override void clean()
		{
			if (grayTitle != null)
			{
				grayTitle.Clean();
				grayTitle = null;
			}
			base.clean();
		}

		protected override void createChildren()
		{
			onClick = onCellClick;

			if (checkBox == null)
			{
				checkBox = UICreate.createCheckBox(gameObject, "checkbox", 0, 0);
				checkBox.setText("");
				checkBox.gameObject.SetActive(true);
				checkBox.setLocation(225, -38, -2);
				checkBox.onClick = onChecked;
			}

			if (titleBgImage == null)
			{
				titleBgImage = UICreate.createUISprite(gameObject, "defaultBoard4", 120, -38);
				titleBgImage.name = "titleBgImage";
				titleBgImage.SetDimensions(284, 92);
			}
			
			if(titleImage == null)
			{
				GameObject fashionGo = new GameObject();
				titleImage = fashionGo.AddComponent<UISprite>();
				fashionGo.layer = gameObject.layer;
				fashionGo.transform.parent = gameObject.transform;

				titleImage.transform.localPosition = new Vector3(120, -38, -1);
				titleImage.SetDimensions(235, 65);
				titleImage.atlas = MyUISettings.atlas3;
				titleImage.depth = 2;
				titleImage.transform.localScale = Vector3.one;
				titleImage.gameObject.AddComponent<UIDragPanelContents>();
				// The sprite starts fully transparent and becomes visible when setData receives an
				// owned title.
				titleImage.alpha = 0;
			}

			base.createChildren();
		}

		private void onChecked(GameObject btn)
		{
			int titleid = TitleListItem.currTitleId;
			// While the recorded current title is 1000034, checking any cell shows an alert and
			// unchecks it without contacting the server.
			if (titleid == 1000034)
			{
				OperateAlert.getInstance().show(LanUtil.getValue(110287));
				checkBox.Selected = false;
			}
			else
			{
				FashionUtil.showLightTitleBg(gameObject, true); //道具亮起来
				FashionUtil.showLightTitleBg(gameObject, true);

				if (vo.type == 1)//1为已获取，0为未获取
				{
					TitlePanel.setTitleInfo(vo);

					if (vo.is_current == 1)//1为已被选中
					{
						AppFacade.getInstance().SendNotification("sDropTitle", vo);
						TitlePanel.getInstance().clearCheckStatus();
						// After dropping, ids 1000033 and 1000034 stay checked, and all other
						// titles are unchecked.
						if (vo.id == 1000033 ||
							vo.id == 1000034)
							checkBox.Selected = true;
						else
							checkBox.Selected = false;
					}
					else
					{
						AppFacade.getInstance().SendNotification("sChooseTitle", vo);
						// clearCheckStatus resets is_current on every cell, so this vo is marked
						// current only after it runs; reversing the order would leave no title
						// marked.
						TitlePanel.getInstance().clearCheckStatus();
						vo.is_current = 1;
						PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE] = vo;
						checkBox.Selected = true;
					}
				}
				else
				{
					checkBox.Selected = false;
					OperateAlert.getInstance().show(LanUtil.getValue(101015));
					FashionUtil.showLightTitleBg(gameObject, true); //再闪一次被灭的属性栏
					FashionUtil.showLightTitleBg(gameObject, true);
				}

	            TitlePanel.setTitleInfo(vo);
			}
		}

		private void onCellClick(GameObject btn)
		{
			FashionUtil.showLightTitleBg(gameObject, true);
			FashionUtil.showLightTitleBg(gameObject, true);

			AppFacade.getInstance().SendNotification("setCurrentTitleImage", vo);

			// Owned titles ask the server for details by id, and unowned ones show the local
			// description right away.
			if (vo.type == 1)//1为已获取，0为未获取
			{
				AppFacade.getInstance().SendNotification("sGetOneTitle", vo.id);
			}
			else
			{
				TitlePanel.setTitleInfo(vo);
			}
		}

		public TitleVo titleVo
		{
			get { return vo; }
		}


		private void clickProcess()
		{
			if (vo.type == 1 && vo.is_current == 0)
			{
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("titleauto", 0, 0, null));
			}

			TitleWindow.addData(vo);
			TitlePanel.getInstance().clearCheckStatus();

			if (vo.type == 1)
			{
				checkBox.Selected = true;
			}
			else
			{
				checkBox.Selected = false;
			}
		}

		protected override void setData(object data)
		{
			TitleVo _vo = data as TitleVo;
			if (null == _vo) return;
			vo = _vo;

			if (vo.type == 1)//1为已获取，0为未获取
			{
				// The atlas sprite is named after the title id, so title 1000033 uses the sprite
				// named 1000033.
				titleImage.spriteName = vo.id.ToString();
				titleImage.gameObject.name = "Image" + vo.id;
				titleImage.SetDimensions(235, 65);
	            titleImage.alpha = 1;
			}
			else
			{
				grayTitle = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("title", vo.id.ToString(), "uiatlas"), 120, -38, 235, 65);//称号
				grayTitle.depth = 2;
			}

			if (vo.is_current == 1)//1为已被选中
			{
				TitleListItem.currTitleId = vo.id;
				checkBox.Selected = true;
				FashionUtil.showLightTitleBg(gameObject, true);
			}
			else
			{
				checkBox.Selected = false;
			}

		}

	}
}
