/*
 * Builds a tabbed side panel that switches between a task list, a dungeon panel, a team panel and
 * a nearby-players panel, plus an arrow that slides the whole panel 300 units left and back. Every
 * tab click goes through onClickHandler, which sets the selected look and shows one of the three
 * content areas. switchToFuben maps a dungeon type to a tab set, RefreshPanel shows only those
 * tabs and their panels, and RefreshBtnPos packs them left to right and selects the first. The
 * stored position is both the placement and the slide target. teamX and teamY keep the setLocation
 * base, so the dungeon offset is never applied twice.
 */
namespace AssemblyCSharp
{
    using UnityEngine;

    public class TaskAndTeamPanel
    {
        private UnityEngine.GameObject content;
        private TeamPanel teamPanel;
        private FubenPanel fubenPanel;
        public TaskPanel taskPanel;
        public NearUserPanel nearPanel;
        private UnityEngine.GameObject taskContainer;
        public UISprite btnExpand;
        private TaskTabButton btnTask1;
        private TaskTabButton btnTeam1;
        private TaskTabButton btnActivity;
        private TaskTabButton btnTask2;
        private TaskTabButton btnTeam2;
        private UISprite btnNull;
        /// <summary>
        /// Placement and target of the arrow's slide tween; pos holds the same value publicly.
        /// </summary>
        private Vector3 position;
        //是否在副本中
        public static bool is_fuben = false;

        public Vector3 pos;
     
        public static TaskAndTeamPanel instance;
        /// <summary>
        /// Base location from setLocation; RefreshPanel places the panel 30 units below it when the
        /// dungeon panel is shown.
        /// </summary>
        private float teamX;
        private float teamY;

        public TaskAndTeamPanel(GameObject parent)
        {
            instance = this;
            this.content = UICreate.createGameObject(parent, 0f, 0f, 0f);
            this.content.name = "taskAndTeam";
            this.content.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            this.content.AddComponent<UIPanel>().depth = 4;
            this.teamPanel = new TeamPanel(this.content);
            this.teamPanel.setLocation(108, -60, 0);
            // The task and dungeon panels share this container, so hiding it in onClickHandler
            // hides both.
            this.taskContainer = UICreate.createGameObject(this.content, 0f, 0f, 0f);
            this.taskPanel = UICreate.create<TaskPanel>(this.taskContainer, 0f, -50f, 0f);
            this.nearPanel = UICreate.create<NearUserPanel>(this.content, 0f, -52f, 0f);
            this.fubenPanel = new FubenPanel(this.taskContainer);
            this.fubenPanel.setLocation(105, -50, 0);
            this.btnTask1 = UICreate.create<TaskTabButton>(this.content, 38f, 0f, 0f);
            this.btnTask1.depth = 2;
            this.btnTask1.text = LanUtil.getValue(111301);
            this.btnTask1.onClick = new UIEventListener.VoidDelegate(this.onClickHandler);
            this.btnTeam1 = UICreate.create<TaskTabButton>(this.content, 118f, 0f, 0f);
            this.btnTeam1.depth = 2;
            this.btnTeam1.text = LanUtil.getValue(111302);
            this.btnTeam1.onClick = new UIEventListener.VoidDelegate(this.onClickHandler);
            this.btnActivity = UICreate.create<TaskTabButton>(this.content, 198f, 0f, 0f);
            this.btnActivity.depth = 2;
            this.btnActivity.text = LanUtil.getValue(111303);
            this.btnActivity.onClick = new UIEventListener.VoidDelegate(this.onClickHandler);
            // Shares x 38 with btnTask1; switchToFuben never shows both, and RefreshBtnPos
            // repositions whichever tabs are visible.
            this.btnTask2 = UICreate.create<TaskTabButton>(this.content, 38f, 0f, 0f);
            this.btnTask2.depth = 2;
            this.btnTask2.text = LanUtil.getValue(111304);
            this.btnTask2.onClick = new UIEventListener.VoidDelegate(this.onClickHandler);
            UICreate.createLabel(btnTask2.gameObject, "", -0x12, 0, 100, 30, 20);
            this.btnExpand = UICreate.createUISprite(this.content, "arrow2_1", 255f, 0f, new UIEventListener.VoidDelegate(this.onArrowChange), null);
            // Starts on the task tab.
            this.onClickHandler(this.btnTask1.gameObject);
        }


        /// <summary>
        /// The arrow2_1 sprite marks the expanded state. Collapsing moves the arrow to x 325 and
        /// tweens the panel 300 units left of position over 0.1 s. Expanding puts the arrow back at
        /// 188 inside a dungeon or 255 otherwise, and tweens back to position.
        /// </summary>
        private void onArrowChange(GameObject g)
        {
            if (this.btnExpand.spriteName == "arrow2_1")
            {
                this.btnExpand.spriteName = "arrow2_0";
                this.btnExpand.transform.localPosition = new Vector3(325f, 0f, 0f);
                 TweenPosition.Begin(this.content, 0.1f, this.position + new Vector3(-300f, 0f, 0f)).method = UITweener.Method.EaseIn;
            }
            else
            {
                this.btnExpand.spriteName = "arrow2_1";
                 if (is_fuben) 
                btnExpand.transform.localPosition = new Vector3(188, 0, 0); 
                else
                btnExpand.transform.localPosition = new Vector3(255, 0, 0); 
                
               
                 TweenPosition.Begin(this.content, 0.1f, this.position).method = UITweener.Method.EaseIn;
                    
                
               
            }
        }

        /// <summary>
        /// An arrow x of 325 marks the collapsed state: e true toggles only when collapsed and e
        /// false only when expanded, so repeating the same value changes nothing.
        /// </summary>
        public void expand(bool e)
        {
            if (e && this.btnExpand.transform.localPosition.x == 325f)
            {
                this.onArrowChange(this.btnExpand.gameObject);
            }
            else if (!e && this.btnExpand.transform.localPosition.x != 325f)
            {
                this.onArrowChange(this.btnExpand.gameObject);
            }
        }

        /// <summary>
        /// Any object other than the activity or task buttons, btnTeam1 included, selects the team
        /// tab. Both task buttons are selected together because only one of them is visible in any
        /// switchToFuben layout.
        /// </summary>
        private void onClickHandler(GameObject go)
        {
            if (go == this.btnActivity.gameObject)
            {
                this.btnActivity.select = true;
                this.btnTeam1.select = this.btnTask1.select = this.btnTask2.select =false;
                this.teamPanel.setVisible(false);

                this.taskContainer.SetActive(false);
                this.nearPanel.setVisible(true);
                // Requests nearby-player data each time the activity tab opens.
                AppFacade.getInstance().SendNotification("sNearInfo");
            }
            else if ((go == this.btnTask1.gameObject) || (go == this.btnTask2.gameObject))
            {
                this.btnTask1.select = this.btnTask2.select = true;
                this.btnTeam1.select = this.btnActivity.select = false;
                this.teamPanel.setVisible(false);
                this.taskContainer.SetActive(true);
                this.nearPanel.setVisible(false);
            }
            else
            {
                this.btnTask1.select = this.btnTask2.select = this.btnActivity.select = false;
                this.btnTeam1.select = true;
                this.teamPanel.setVisible(true);
                this.taskContainer.SetActive(false);
                this.nearPanel.setVisible(false);
            }
        }

        /// <summary>
        /// Hides all four tabs, then shows those in arg; BtnNull shows no tab but still brings up
        /// the dungeon panel. taskPanel follows btnTask1's visibility and refreshes when visible.
        /// The dungeon panel shows when btnTask2 or BtnNull is present and is hidden otherwise.
        /// </summary>
        public void RefreshPanel(FubenTypeVo vo, params Btn[] arg)
        {
            bool flag = false;
            this.btnTask1.gameObject.SetActive(false);
            this.btnTask2.gameObject.SetActive(false);
            this.btnTeam1.gameObject.SetActive(false);
            this.btnActivity.gameObject.SetActive(false);
            for (int i = 0; i < arg.Length; i++)
            {
                switch (arg[i])
                {
                    case Btn.BtnTask1:
                        this.btnTask1.gameObject.SetActive(true);
                        break;

                    case Btn.BtnTask2:
                        this.btnTask2.gameObject.SetActive(true);
                        break;

                    case Btn.BtnTeam1:
                        this.btnTeam1.gameObject.SetActive(true);
                        break;

                    case Btn.BtnActivity:
                        this.btnActivity.gameObject.SetActive(true);
                        this.btnActivity.enabled = true;
                        break;

                    case Btn.BtnNull:
                        flag = true;
                        break;
                }
            }
            if (this.btnTask1.gameObject.activeSelf)
            {
                this.taskPanel.gameObject.SetActive(true);
            }
            else
            {
                this.taskPanel.gameObject.SetActive(false);
            }
            if (this.taskPanel.gameObject.activeSelf)
            {
                this.taskPanel.refresh();
            }
            if (this.btnTask2.gameObject.activeSelf)
            {
                this.fubenPanel.showTypePanel(vo);
                this.fubenPanel.setVisible(true);
                // Uses teamY rather than the current position, so repeated refreshes land on the
                // same spot instead of drifting down.
                this.settingLocation(teamX, teamY - 30, 0);
            }
            else
            {
                this.fubenPanel.hideTypePanel();
            }
            if (flag)
            {
                this.fubenPanel.showTypePanel(vo);
				this.fubenPanel.setVisible(true);
				this.settingLocation(teamX, teamY - 30, 0);
            }
            // arg needs at least one entry, because RefreshBtnPos selects arg[0].
            this.RefreshBtnPos(arg);
        }

        /// <summary>
        /// Places tabs in argument order at x = 40 + 79*i, so three tabs sit at 40, 119 and 198,
        /// then selects the first. With only BtnNull, this positions and selects btnTask2 even
        /// though it stays hidden.
        /// </summary>
        public void RefreshBtnPos(params Btn[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                GetBtnByName(args[i]).transform.localPosition = new Vector3((float)(40 + 0x4f * i), 0f, 0f);
            }
            this.onClickHandler(this.GetBtnByName(args[0]));
        }

        /// <summary>
        /// BtnNull resolves to btnTask2, which onClickHandler treats as the task tab; anything
        /// unmatched falls back to btnTeam1.
        /// </summary>
        public GameObject GetBtnByName(Btn btn)
        {
            GameObject gameObject = this.btnTeam1.gameObject;
            switch (btn)
            {
                case Btn.BtnActivity:
                    gameObject = this.btnActivity.gameObject;
                    break;

                case Btn.BtnTask1:
                    gameObject = this.btnTask1.gameObject;
                    break;

                case Btn.BtnTask2:
                    gameObject = this.btnTask2.gameObject;
                    break;

                case Btn.BtnTeam1:
                    gameObject = this.btnTeam1.gameObject;
                    break;

                case Btn.BtnNull:
                    gameObject = this.btnTask2.gameObject;
                    break;
            }
            return gameObject;
        }

        /// <summary>
        /// Index 0 uses btnTask1 and so the task list; 1, 4 and 5 use btnTask2 and the dungeon
        /// panel; 6 shows the dungeon panel with no tabs. Values without a case, such as 2, leave
        /// the panel unchanged.
        /// </summary>
        public void switchToFuben(FubenTypeVo vo)
        {
            switch (vo.showFuBenPanelIndex)
            {
                case 0:
                    this.RefreshPanel(vo, new Btn[] { Btn.BtnTask1, Btn.BtnTeam1, Btn.BtnActivity });
                    break;

                case 1:
                    this.RefreshPanel(vo, new Btn[] { Btn.BtnTask2, Btn.BtnTeam1 });
                    break;

                case 3:
                    this.RefreshPanel(vo, new Btn[] { Btn.BtnTeam1, Btn.BtnActivity });
                    break;

                case 4:
                    this.RefreshPanel(vo, new Btn[] { Btn.BtnTask2, Btn.BtnTeam1, Btn.BtnActivity });
                    break;

                case 5:
                    this.RefreshPanel(vo, new Btn[] { Btn.BtnTask2, Btn.BtnActivity });
                    break;

                case 6:
                    this.RefreshPanel(vo, new Btn[] { Btn.BtnNull });
                    break;
            }
        }

        /// <summary>
        /// Records the base for later dungeon offsets; settingLocation alone moves the panel
        /// without changing that base.
        /// </summary>
        public void setLocation(float x, float y, int z = 0)
        {
            this.settingLocation(x, y, z);
            teamX = x;teamY = y;

        }

        public void settingLocation(float x, float y, int z = 0)
        {
            this.position = new Vector3(x, y, (float)z);
            this.pos = new Vector3(x, y, (float)z);
            this.content.gameObject.transform.localPosition = this.position;
        }

        /// <summary>
        /// Hides by moving the panel to y -1000 and shows it at y 140, or at 175 when
        /// FuBenUtil.isTopWar is true, keeping the current x; the stored position field is left
        /// unchanged.
        /// </summary>
        public void showEverything(bool isShow)
        {
            if (!isShow)
            {
                this.content.transform.localPosition = new Vector3(this.content.transform.localPosition.x, -1000f, 0f);
            }
            else
            {
                if(!FuBenUtil.isTopWar())
                this.content.transform.localPosition = new Vector3(this.content.transform.localPosition.x, 140f, 0f);
                else
                {
                    this.content.transform.localPosition = new Vector3(this.content.transform.localPosition.x, 175f, 0f);
                }
            }
        }

        public void show(bool b)
        {
            this.content.SetActive(b);
        }

        /// <summary>
        /// Inverse of show: true hides the panel.
        /// </summary>
        public void Hide(bool b)
        {
            this.content.SetActive(!b);
        }


        /// <summary>
        /// b false marks the player as in a dungeon and moves an expanded arrow from 255 to 188; b
        /// true clears that and moves it back. A collapsed arrow at 325 is left alone, and
        /// onArrowChange applies is_fuben when it next expands. The activity button's enabled flag
        /// stays unchanged while FuBenUtil.isKillPeople is true.
        /// </summary>
        public void ActivityHide(bool b)
        {
            if (!FuBenUtil.isKillPeople())
                this.btnActivity.enabled =b;
            is_fuben = !b;
            if (!b)
            {
                if (btnExpand.transform.localPosition == new Vector3(255, 0, 0))
                    btnExpand.transform.localPosition = new Vector3(188f, 0f, 0f);
            }
            else
            {
                if (btnExpand.transform.localPosition == new Vector3(188, 0, 0))
                    btnExpand.transform.localPosition = new Vector3(255, 0, 0);
            }
            
        }
        /// <summary>
        /// Forwards to the nearby-players panel only when it exists.
        /// </summary>
        public void SetNearData()
        {
            if (nearPanel != null)
                nearPanel.SetData();
        }

        public void UpdateData(long id)
        {
            if(nearPanel!=null)
            nearPanel.UpdateData(id);
        }

        /// <summary>
        /// Sets the on/off look directly with Color.gray, unlike the TaskTabButton select setter,
        /// which uses FontConfig.gray and also switches the outline.
        /// </summary>
        private void changeBtn(TaskTabButton a, bool T = true)
        {
            if (T)
            {
                a.bg.spriteName = "task_btn_on";
                a.label.color = Color.white;
            }
            else
            {
                a.bg.spriteName = "task_btn_off";
                a.label.color = Color.gray;
            }
        }

        /// <summary>
        /// Tab identifiers for RefreshPanel; BtnNull stands for a layout with no visible tab that
        /// still shows the dungeon panel.
        /// </summary>
        public enum Btn
        {
            BtnTask1,
            BtnTask2,
            BtnTeam1,
            BtnActivity,
            BtnNull
        }
    }

    

}
