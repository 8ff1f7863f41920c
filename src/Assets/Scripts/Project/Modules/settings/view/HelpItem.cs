/*
 * Renders one row of a draggable help list and turns a press of its button into opening the window
 * that the row's data names. The row has a background, a name strip, two labels, a go button and
 * five star icons. createChildren builds the widgets and fills starBgList. setData then stores the
 * row's HelpVo, shows its name, and switches each star between a lit and an unlit atlas image.
 * onOpenSource reads the stored vo, and clean cleans and destroys the stars and empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class HelpItem : DragListCell
    {
        public UISprite cellBg;
        private UIAtlasSimpleBg nameBg;
        public Button goBtn;
        public HelpVo vo;

        public List<UIAtlasSimpleBg> starBgList;
        private UIAtlasSimpleBg star;
        private UILabel itemName;
        private UILabel recommendLabel;

        /// <summary>
        /// A widget is created only while its field is null, so a widget that is already assigned
        /// is kept. The star loop has no such check: each call appends five more stars to
        /// starBgList.
        /// </summary>
        protected override void createChildren()
        {
            if (starBgList == null)
            {
                starBgList = new List<UIAtlasSimpleBg>();
            }

            if (cellBg == null)
            {
                cellBg = UICreate.createUISprite(gameObject, "defaultBaseboard5", 374f, -40f, null, null);
                cellBg.SetDimensions(782, 83);
                cellBg.depth = 0;
                cellBg.name = "cellBg";
            }

            if (nameBg == null)
            {
                nameBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("setting", "itemNameBg", "uiatlas"), 208, -15, 1, 1);
                nameBg.SetDimensions(436, 32);
                nameBg.depth = 1;
                nameBg.name = "nameBg";
            }

            if (recommendLabel == null)
            {
                recommendLabel = UICreate.createNormalLabel(gameObject, LanUtil.getValue(107114), 0, -55, 100, 30);
                recommendLabel.fontSize = 20;
                recommendLabel.depth = 2;
            }

            if (itemName == null)
            {
                itemName = UICreate.createLabel(gameObject, "", 0, -15, 100, 30);
                itemName.fontSize = 22;
                itemName.depth = 2;
                itemName.name = "itemName";
                itemName.effectStyle = UILabel.Effect.Outline;
                itemName.effectColor = new Color32(74, 45, 54, 255);
                itemName.color = new Color32(239, 202, 218, 255);
                
            }

            if (goBtn == null)
            {
                goBtn = UICreate.createButton(gameObject, LanUtil.getValue(107115), 675, -40, 125, 54, 22);
                goBtn.setDepth(1);
                goBtn.onClick = onOpenSource;
                goBtn.name = "goBtn";
            }


            // Stars sit 50 units apart from x=250, so stars 0 to 4 land at 250, 300, 350, 400 and
            // 450. The star field is left holding the last star made.
            for (int i = 0; i < 5; i++)
            {
                star = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("setting", "HelperStart", "uiatlas"), 250 + i * 50, -55, 35, 34);
                star.setDepth(1);
                starBgList.Add(star);
            }

            base.createChildren();
        }

        protected override void setData(object data)
        {
            // The cast uses `as`, so data of any other type leaves vo null.
            this.vo = data as HelpVo;
            itemName.text = vo.name;


            // Example: with starNum 3, stars 0, 1 and 2 get the lit image and stars 3 and 4 the
            // dark one. With starNum 0 or less all five are dark, and with 5 or more all five are
            // lit. The loop indexes starBgList directly, so createChildren must have added at
            // least five stars first.
            for (int j = 0; j < 5; j++)
            {
                if (j < vo.starNum)
                {
                    starBgList[j].Url = UrlManager.ModuleAtlasPath("setting", "HelperStart", "uiatlas");
                
                }
                else{
                    starBgList[j].Url = UrlManager.ModuleAtlasPath("setting", "blackStart", "uiatlas");
                }
            }
        }

        /// <summary>
        /// After base.clean, each star in starBgList is cleaned and destroyed and the list is
        /// emptied, so a later createChildren adds five fresh stars. For cellBg and goBtn only the
        /// references are dropped.
        /// </summary>
        public override void clean()
        {
            base.clean();

            if (cellBg != null)
            {
                cellBg = null;
            }

            if (star != null)
            {
                star.Clean();
                star = null;
            }

            if (starBgList != null && starBgList.Count > 0)
            {
                int length = starBgList.Count;

                for (int i = 0; i < length; i++)
                {
                    UIAtlasSimpleBg itemBg = starBgList[i];
                    itemBg.Clean();
                    UnityEngine.Object.Destroy(itemBg);
                    itemBg = null;
                }
                starBgList.Clear();
            }

            if (goBtn != null)
                goBtn = null;
        }


        public void onOpenSource(GameObject go)
        {
            // The scene check runs first and returns before vo is read, so a press in those scenes
            // shows only the alert.
            if (FuBenUtil.isPeakPromot() || FuBenUtil.isPeakEliminate())
            {
                OperateAlert.getInstance().show("跨服场景无法打开");
                return;
            }
            if(vo == null)return;
            // Open windows are closed only while the player is alive, and this happens before the
            // level check, so it also happens when the level is too low.
            if(!GlobalVar.player.isDead)
                NewBieUtil.closeAllWin();

            if (vo.level_limit > PlayerData.getInstance().data.lvl)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(34));
            }
            else if (vo.Source == "loopTaskWindow")
            {
                Helper.isHelper = true;

                AppFacade.getInstance().SendNotification("sLoopTaskState");
            }
            else if(vo.Source == "chooseTaskWindow")
            {
                Helper.isHelper = true;

                AppFacade.getInstance().SendNotification("sTrialTaskInfo");
            }
            else
            {
                // A Source with an underscore carries a window name and an id. For example,
                // "activity_12" gives win "activity" and id "12", and any text after a second
                // underscore is ignored. For the activity and fuBenList windows, int.Parse needs
                // the id to be numeric.
                if (vo.Source.Split('_').Length > 1) //需要打开的子界面有ID,做特殊处理
                {
                    string id = vo.Source.Split('_')[1];
                    string win = vo.Source.Split('_')[0];

                    if (win == "activity")
                    {
                        ActivityWindow.activityId = int.Parse(id);
                    }
                    else if (win == "fuBenList")
                    {
                        // For this window the open check passes the id instead of the window name.
                        // The early return keeps it from reaching the generic open call below.
                        FuBenListWindow.SelectFuBenId = int.Parse(id);

                        if (MainWinUtil.IsOpenedFunction(id, true))
                        {
                            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(win, 0, 0, null));

                            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow", -1, 2, null));
                        }
                        return;
                    }
                    else if (win == "Mall")
                    {
                        // The Mall selection is stored as the raw id string, not parsed.
                        MallWindow.selectIndex = id;
                    }

                    // The selection fields set above stay set even when this check fails and
                    // nothing opens. When it passes, the target window is opened first and then
                    // SettingWindow, with arguments -1 and 2.
                    if (MainWinUtil.IsOpenedFunction(win, true))
                    {
                        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(win, 0, 0, null));

                        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow", -1, 2, null));
                    }
                }
                else
                {
                    if (MainWinUtil.IsOpenedFunction(vo.Source, true))
                    {
                        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(vo.Source, 0, 0, null));

                        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow", -1, 2, null));
                    }
                }
            }

        }
    }
}
