/*
 * Draws one member slot of the dungeon team view. createChildren loads the module atlas
 * asynchronously. Until initUI has built the sprites and labels, setData and setLeftTimes only
 * store their input, and initUI replays it afterwards. setData shows either an empty slot, where
 * only the leader gets a recruit or continue button, or a member's portrait, name, level and
 * fighting value with a dissolve or kick button for the leader. The button's current text decides
 * what onClick sends, and ChangeBtnColor and Count turn that text into a countdown while
 * recruiting.
 */
using UnityEngine;
using PureMVC.Patterns;

using Proto;


namespace AssemblyCSharp
{
    /// <summary>
    /// 副本队伍Cell
    /// </summary>
    public class FuBenTeamCell : ListCell
    {
        private UILabel lblName;
        private UILabel lblLvl;
        private UILabel lblBattle;
        private UILabel lblTime;
        private UISprite state;
        private UISprite bg, bg2;
        private UISprite teamLog, onlineLog;//队长标示

        private Button my_button;
        private object objData;

        private UIAtlas atlas;
        private TeamMemVo myData;
        private ProtoFBUseTimes leftTimes;
        protected override void createChildren()
        {

            // Loading is asynchronous, so initUI runs later and every widget field stays null
            // until then.
            LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenTeam","","uiatlas").Replace("?",""), new LoadRequest.DownCompleteDelegate(initUI), null, null, null, 2);
        }

        private void initUI(LoadParam param)
        {
            atlas = param.uiatlas;

            bg = UICreate.createUISprite(gameObject, "team_member_bg", 0, 0, null, atlas);
            bg.name = "bg";
            bg2 = UICreate.createUISprite(gameObject, "team_member", 0, 0, null, atlas);
            bg2.name = "bg2";
            bg2.gameObject.SetActive(false);

            lblName = UICreate.createLabel(gameObject, "", -77, 164, 100, 30, 20);
            lblName.name = "lblName";
            lblName.pivot = UIWidget.Pivot.Center;
            lblName.transform.localPosition = new Vector3(0, -57);

            lblLvl = UICreate.createLabel(gameObject, "", -77, -132, 100, 30, 20);//等级 剩余次数
            lblLvl.name = "lblLvl";
            lblLvl.pivot = UIWidget.Pivot.Center;
            lblLvl.transform.localPosition = new Vector3(0, -132);

            lblTime = UICreate.createLabel(gameObject, "", -77, -108, 100, 30, 20);
            lblTime.name = "lblTime";
            lblTime.pivot = UIWidget.Pivot.Center;
            lblTime.transform.localPosition = new Vector3(0, -108);

            lblBattle = UICreate.createLabel(gameObject, "", -77, -84, 100, 30, 20);
            lblBattle.name = "lblBattle";
            lblBattle.pivot = UIWidget.Pivot.Center;
            lblBattle.transform.localPosition = new Vector3(0, -84);

            // For selected ids 28110 through 28140, the time line is hidden and the battle line
            // moves up into its place.
            if(FuBenTeamWindow.selectedId <= 28140 && FuBenTeamWindow.selectedId >= 28110)
            {
                lblTime.gameObject.SetActive(false);
                lblBattle.transform.localPosition = new Vector3(0, -106);
            }

            state = UICreate.createUISprite(gameObject, "prepare1", 0, 0, null, atlas);
            state.name = "state";



            teamLog = UICreate.createUISprite(gameObject, "team_icon", 47, 160, null, atlas);
            teamLog.name = "teamLog";

            onlineLog = UICreate.createUISprite(gameObject, "huasheng2", 47, 160, null, null);
            onlineLog.name = "onlineLog";

            my_button = UICreate.createButton(gameObject, LanUtil.getValue("102604"), 0, 0, 119, 52, 22);
            my_button.transform.localPosition = new Vector3(0, -180, -1);
            my_button.name = "button";
            my_button.setDepth(3);
            my_button.onClick = onClick;

            // Data that arrived before the atlas finished loading is applied here.
            if (isSetValue)
                setData(objData);
            if (leftTimes != null)
                setLeftTimes(leftTimes);
        }

        private bool isSetValue = false;
        protected override void setData(object obj)
        {
            // bg is null until initUI has run, so it serves as the readiness check, and the object
            // is kept for the replay in initUI.
            if (bg == null)
            {
                objData = obj;
                isSetValue = true;
                return;
            }
            // The member is read from the base data property, and a null or non-TeamMemVo value
            // takes the empty-slot branch.
            TeamMemVo _data = data as TeamMemVo;
           
            myData = _data;
            if (_data == null)
            {
                bg.spriteName ="team_member_bg";
                bg2.gameObject.SetActive(true);
                state.gameObject.SetActive(false);
                my_button.setText(LanUtil.getValue("102605"));
                // The last matching rule wins. For ids 28110 through 28140, or ids with selectedId
                // / 1000 == 22 (22000 to 22999), the literal recruit-teammates text replaces the
                // other texts even when fubenID is set.
                if (AIFuBenData.getInstance().fubenID != "")
                {
                    my_button.setText(LanUtil.getValue("102606"));
                }
                if (FuBenTeamWindow.selectedId <= 28140 && FuBenTeamWindow.selectedId >= 28110 || FuBenTeamWindow.selectedId / 1000 == 22)
                {
                    my_button.setText("招募队友");
                }

                // Only the leader sees the empty slot's button.
                my_button.gameObject.SetActive(PlayerData.getInstance().data.teamVo.isLeager);
                lblName.text ="";
                lblLvl.text = "";
                lblTime.text = "";
                lblBattle.text = "";
                lblName.color = UnityEngine.Color.white;
                onlineLog.gameObject.SetActive(false);
                teamLog.gameObject.SetActive(false);

            }
            else
            {
                // The ready-state sprite shows for non-leaders whose onLine is not 3, and onLine 3
                // shows onlineLog instead.
                state.gameObject.SetActive(!_data.isLeader && _data.onLine != 3);
                teamLog.gameObject.SetActive(_data.isLeader);
                onlineLog.gameObject.SetActive(_data.onLine == 3);
                bg.spriteName = "role_" + _data.career;
                bg2.gameObject.SetActive(false);
                my_button.gameObject.SetActive(true);

                lblName.text = _data.name;
				if(_data.name == PlayerData.getInstance().data.nickname)
				{
					lblName.color = Color.green;
				}else{
					lblName.color = Color.white;
				}
                // onlineLog is placed just after the name's rendered width.
                onlineLog.transform.localPosition = new Vector3(-37 + lblName.printedSize.x, 164);

                string strlv;
                // lv holds two parts. For example, 2035 gives lv1 2 and lv2 35, shown as 2, the
                // 110308 text, then 35; below 1000 only the remainder is shown.
                int lv1 = _data.lv / 1000;
                int lv2 = _data.lv % 1000;
                if (lv1 == 0)
                {
                    strlv = "" + lv2;
                }
                else {
                    strlv =  lv1 + LanUtil.getValue(110308) + lv2;
                }
                
                lblLvl.text = LanUtil.getValue("102601") +":"+ strlv;
                lblBattle.text = LanUtil.getValue("102607") +_data.fighting;

                if (PlayerData.getInstance().data.teamVo.isLeager)
                {
                    // The leader sees the dissolve text on its own slot and the kick text on the
                    // others, and non-leaders see no button.
                    if (_data.id == PlayerData.getInstance().data.roleId)
					{
						my_button.setText(LanUtil.getValue("102604"));
					}else{
						my_button.setText(LanUtil.getValue("102608"));
					}
				}else{
					my_button.gameObject.SetActive(false);
				}
			}

            
		}

        /// <summary>
        /// 更新成员状态
        /// </summary>
        /// <param name="s"></param>
        public void updateState(bool s)
        {
            // The call is ignored until initUI has created the sprite; unlike setData, the value
            // is not stored for later.
            if (state == null)
                return;

            if (s)
                state.spriteName ="prepare2";
            else
                state.spriteName ="prepare1";
        }

        /// <summary>
        /// 设置玩家剩余挑战次数
        /// </summary>
        public void setLeftTimes(Proto.ProtoFBUseTimes data)
        {
            // The value is stored first so initUI can apply it if the labels are not built yet.
            leftTimes = data;
            if(lblTime != null)
                lblTime.text = string.Format(LanUtil.getValue("102609"), data.use_times, 1);

            if(lblTime == null)
                return;

            // The line is visible when no fubenID is set or the member has no uses yet, and ids
            // 28110 through 28140 hide it in every case.
            lblTime.gameObject.SetActive(AIFuBenData.getInstance().fubenID == "" || data.use_times == 0);
            
            if(FuBenTeamWindow.selectedId <= 28140 && FuBenTeamWindow.selectedId >= 28110)
            {
                lblTime.gameObject.SetActive(false);
            }
        }

        private void onClick(GameObject g)
        {
            // Dispatch compares the displayed text with localized strings, so changing a button
            // label changes which action runs. Text that matches nothing falls through to the kick
            // branch.
            if (my_button.getText() == LanUtil.getValue("102604"))   //解散
            {
                AppFacade.getInstance().SendNotification("sFubenDissolve");
            }
            else if (my_button.getText() == LanUtil.getValue("102605"))  //招募
            {
                AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("fuBenRecruitAvatar", 0, 0, null));

            }
            else if (my_button.getText() == LanUtil.getValue("102606"))    //续战
			{
				AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("fuBenRecruit", 0, 0, null));
			}
            else if (my_button.getText() == "招募队友")
            {
                AppFacade.getInstance().SendNotification("sFubenRecruitAll");
                // The shared countdown starts after the recruit-all request is sent.
                FubenTeamUtil.Instance.CountDown();
            }
			else //踢出
				AppFacade.getInstance().SendNotification("sTeamOut",(data as TeamMemVo).id);
            
        }

        private void OnDestroy()
        {
            // Unloads the textures of the atlas loaded in createChildren.
            Resources.UnloadAsset(atlas.spriteMaterial.GetTexture("_AlphaTex"));
            Resources.UnloadAsset(atlas.texture);
        }
        /// <summary>
        /// 改变招募按钮的颜色
        /// </summary>
        public void ChangeBtnColor(int time)
        {
            // Times of -2 or below are ignored, while -1 ends the countdown through Count.
            if (time <= -2)
                return;

            if (my_button == null)
                return;

            // The first two characters of the text are compared with the recruit prefix, which
            // matches both the recruit-teammates label and the countdown label set by Count.
            if (my_button.getText().Substring(0, 2).Equals("招募"))
            {
                my_button.enable = false;
                Count(time);
            }
            else
            {
                my_button.enable = true;
            }
        }
        private void Finish()
        {
            my_button.setColliderSize(119, 52);
        }
        private void Count(int time)
        {
            // A non-negative time shows the number in red inside the label. A negative time
            // re-enables the button and restores one literal label for a filled slot or the
            // recruit-teammates label for an empty one.
            if(time >= 0)
                my_button.setText("招募([ff0000]" + time + "[-])");
            else
            {
                my_button.enable = true;
                if (myData != null)
                    my_button.setText("请离队伍");
                else
                    my_button.setText("招募队友");
            }
        }
    }
}
