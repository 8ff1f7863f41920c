/*
 * Shows queued title popups one at a time. addData appends TitleVo entries to the static dataList,
 * and OnStart displays the head of that queue. Each confirm or cancel destroys the window, removes
 * the head and reopens the titleauto menu while entries remain. isShowing is set in OnStart and
 * cleared when the queue runs out or the player cancels. Confirming equips the shown title unless
 * the player currently wears title 1000034.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class TitleWindow : Window
	{
        public static bool isShowing = false;
		private Button btnConfirm;
		private Button btnCancel;

		public static TitleVo vo;
		private UISprite Bb;
		/// <summary>
		/// Shared across windows, so entries added while a popup is open are shown by later popups;
		/// index 0 is the entry on screen.
		/// </summary>
		public static List<TitleData> dataList = new List<TitleData>();
		private UILabel ps;

		public static TitleWindow instance;

		public TitleWindow()
		{
			instance = this;
		}

		public static void addData(TitleVo _data)
		{
			TitleData data = new TitleData();
			data.vo = _data;
			dataList.Add(data);
		}

		protected override void OnStart()
		{
            isShowing = true;
			setSize(360, 288);
			setBGStyle("cellbg1");
			gameObject.name = "titleauto";
			er.depth = -1;
			if(dataList.Count != 0)
			{
				GameObject titleObj = UICreate.createGameObject(content, 0, 50);
				titleObj.name = "title";
				dataList[0].init(titleObj);
			}

			if (btnConfirm == null)
			{
				btnConfirm = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
				btnConfirm.setText(LanUtil.getValue(LanUtil.getValue(110288)));
				btnConfirm.setLocation(182, -194, -10);
				btnConfirm.setSize(125, 54);
				btnConfirm.name = "btnConfirm";
				btnConfirm.onClick = onConfirm;
			}
            if (Bb == null)
            {
                Bb = UICreate.createUISprite(content.transform.parent.gameObject, "defaultBaseboard7", 0, 0);
                Bb.pivot = UIWidget.Pivot.Top;
                Bb.transform.localPosition = new Vector3(180f, -22f);
                Bb.SetDimensions(325, 196);

                UISprite temp = UICreate.createUISprite(Bb.gameObject, "flowerDecorate1", 0, 0);
                temp.SetDimensions(32, 25);
                // The two flowers sit at opposite corners of the 325×196 board. With integer
                // division, the first lands at (-162+16, -12) = (-146, -12) and is flipped on both
                // axes; the second lands at (162-16, 12-196) = (146, -184).
                temp.transform.localPosition = new Vector2(Bb.width / -2 + temp.width / 2,  temp.height / -2);
                temp.transform.localScale = new Vector2(-1, -1);
                temp.depth = Bb.depth + 1;

                temp = UICreate.createUISprite(Bb.gameObject, "flowerDecorate1", 0, 0);
                temp.SetDimensions(32, 25);
                temp.transform.localPosition = new Vector2(Bb.width / 2 - temp.width / 2 , temp.height / 2 - Bb.height);
                temp.depth = Bb.depth + 1;
            }

            if (ps == null)
            {
                string message = LanUtil.getValue(110289);
                ps = UICreate.createBrownLabel(content, message, 0, 0, 100, 30, 20);
                ps.pivot = UIWidget.Pivot.Center;
                ps.effectStyle = UILabel.Effect.None;
                ps.transform.localPosition = new Vector3(175f,-122f);
                ps.fontSize = 22;
                ps.name = "ps";
                ps.spacingY = 13;
            }
		}

		private void onConfirm(GameObject btn)
		{
			FashionUtil.REFRESH = true;//铠甲换装刷新标记
			TitleVo data;
			PlayerData.getInstance().data.titleList.TryGetValue(ToolUtil.PART_TITLE, out data);
			if(data != null && data.id == 1000034)
				OperateAlert.getInstance().show(LanUtil.getValue(101039));
			else if(dataList.Count != 0 )
			{
                data = dataList[0].vo;
                // An owned title (type other than 0) is sent with sChooseTitle and written into
                // the player's title slot; an unowned one is just dismissed.
                if(data.type != 0)
				{
					AppFacade.getInstance().SendNotification("sChooseTitle", data);
					data.is_current = 1;
					PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE] = data;
				}
			}
			destroy();
			openAnother();
		}

		private void openAnother()
		{
			// RemoveAt(0) needs at least one entry; on an empty list it throws
			// ArgumentOutOfRangeException.
			dataList.RemoveAt(0);
			if (dataList.Count != 0)
			{
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("titleauto", 0, 1, null));
			}else isShowing = false;
		}

		private void onCancel(GameObject btn)
		{
			isShowing = false;
			// Cancel asks the server for the full title info again before moving on to the next
			// queued entry.
			AppFacade.getInstance().SendNotification("sGetTitleInfo");
			destroy();
			openAnother();
		}
	}
}
