/*
 * Runs the find-friend tab, which has two halves. The left half is a list of players supplied
 * after a "sFriendPushInfo" request. The right half is a name search whose single result is shown
 * in labels and a head sprite. init must come first because it builds the widgets, and the
 * external callbacks setData, setFindFriendData and refreshDataAfterAdd rely on them. Buttons only
 * send notifications: adding the selected pushed player, asking for a new pushed list, searching
 * by name, or adding the found player. Both add paths send "sAddFriendToList" with type 1. Shared
 * FriendUtil state carries the pushed player that is currently selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace AssemblyCSharp
{
    public class FindFriend:MonoBehaviour,ITabbed
    {
        private Button addBtn;
        private Button changeBtn;
        private TextInput nameInput;
        private Button findBtn;
        private Button findAddBtn;
        private UILabel playerNameLabel;
        private UILabel lvLabel;
        private UISprite headImage;
        private UILabel factionLabel;
        /// <summary>
        /// Holds the last search result. It stays null until setFindFriendData receives a FriendVO,
        /// and onFindAddBtnClick and onInBlackCallback depend on it.
        /// </summary>
        private FriendVO currentFindFriendVo;
        private GameObject viewUIObject;
        private DragList dragList;
        private UISprite leftTitleBg;
        private UILabel leftTitle;
        private UISprite rightTitleBg;
        private UILabel rightTitle;
        private UISprite findBg;
        private UILabel tipLabel;
        private groupSprite bgSprite;
        private groupSprite bgSprite2;

        void Start()
        {
            this.name = "FindFriend";
            this.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Each widget is created only while its field is null, so calling init again reuses the
        /// existing widgets. A widget whose field dispose has set to null is created again.
        /// </summary>
        protected void InitUI()
        {
            this.transform.localPosition = new Vector3(-20, 50, 0);
            if (tipLabel == null)
            {
                tipLabel = UICreate.CreateTipLabel(gameObject, LanUtil.getValue(100026), 255, -235);
                tipLabel.fontSize = 30;
                tipLabel.depth = 5;
                tipLabel.gameObject.SetActive(false);
            }
            if (leftTitleBg == null)
            {
                leftTitleBg = UICreate.createUISprite(gameObject, "titleBg4", 240, -85, null, null);
                leftTitleBg.name = "leftTitleBg";
                leftTitleBg.SetDimensions(330,35);
                leftTitleBg.depth = 1;
            }
            if (bgSprite == null)
            {
                bgSprite = UICreate.creategroupSprite(gameObject, "defaultBaseboard2", 245, -230, 465, 360, 0, 1, 84, 46);
                bgSprite.depth = 0;
            }
            if (leftTitle == null)
            {
                leftTitle = UICreate.createLabel(gameObject, LanUtil.getValue(100027), 195, -85, 100, 30, 20);
                leftTitle.fontSize = 22;
                leftTitle.name = "leftTitle";
                leftTitle.depth = 2;
            }
            if (bgSprite2 == null)
            {
                bgSprite2 = UICreate.creategroupSprite(gameObject, "defaultBoard8", 710, -230, 465, 360, 0, 1, 84, 46);
                bgSprite2.depth = 0;
            }
            if (rightTitleBg == null)
            {
                rightTitleBg = UICreate.createUISprite(gameObject, "titleBg4", 710, -85, null, null);
                rightTitleBg.name = "rightTitleBg";
                rightTitleBg.depth = 1;
                rightTitleBg.SetDimensions(330, 35);
            }
            if (rightTitle == null)
            {
                rightTitle = UICreate.createLabel(gameObject, LanUtil.getValue(100003), 660, -85, 100, 30, 20);
                rightTitle.fontSize = 22;
                rightTitle.name = "rightTitle";
                rightTitle.depth = 2;
            }
            if (findBg == null)
            {
                findBg = UICreate.createUISprite(gameObject, "defaultBaseboard6", 711, -260, null, null);
                findBg.SetDimensions(406, 100);
                findBg.name = "findBg";
                findBg.depth = 1;
            }
            if (dragList == null)
            {
                FriendItem.showSendFlowerButton = false;
                // FriendItem.showSendFlowerButton is static, so it is cleared just before setCell
                // builds the cells.
                dragList = new DragList(gameObject,new Vector4(178,-87,446,276),DragList.Horizontal,"dragList");
                dragList.setCell<FriendItem>(105,438,1,1,183,0);             
                dragList.setLocation(70,-157,0);
                dragList.setBarVisible(false);
                dragList.depth = PopupUtil.getNewDepth();
            }
            if (headImage == null)
            {
                headImage = UICreate.createUISprite(gameObject, "u1_f", 565, -261, null, null);
                headImage.SetDimensions(78, 78);
                headImage.name = "HeadImage";
                // The sprite name is cleared right after creation, so the head stays blank until
                // setFindFriendData sets it.
                headImage.spriteName = "";
                headImage.depth = NGUITools.CalculateNextDepth(gameObject);
            }
            if (playerNameLabel == null)
            {
                // These three labels are created with placeholder text at 0,0, then moved and
                // cleared. They stay empty until a search result arrives.
                playerNameLabel = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30, 20);
                playerNameLabel.depth = NGUITools.CalculateNextDepth(gameObject);
                playerNameLabel.name = "find_playerNameLabel";
                playerNameLabel.transform.localPosition = new Vector3(640, -235, 0);
                playerNameLabel.text = "";
                playerNameLabel.SetDimensions(170, 30);
            }
            if (lvLabel == null)
            {
                lvLabel = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30, 20);
                lvLabel.depth = NGUITools.CalculateNextDepth(gameObject);
                lvLabel.name = "find_lvLabel";
                lvLabel.transform.localPosition = new Vector3(640, -260, 0);
                lvLabel.text = "";
                lvLabel.SetDimensions(170, 30);
            }
            if (factionLabel == null)
            {
                factionLabel = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30, 20);
                factionLabel.depth = NGUITools.CalculateNextDepth(gameObject);
                factionLabel.name = "factionLabel";
                factionLabel.transform.localPosition = new Vector3(569, -285, 0);
                factionLabel.text = "";
                factionLabel.SetDimensions(170, 30);
            }
            if (addBtn == null)
            {
                addBtn = UICreate.createButton(gameObject,"button",0,0,125,54,22);
                addBtn.setText(LanUtil.getValue("100006"));
                addBtn.setLocation(88, -440, -10);
                addBtn.setDepth(3);
                addBtn.setSize(125,54);
                addBtn.name = "addBtn";
                addBtn.onClick = onAddBtnClick;
            }
            if (changeBtn == null)
            {

                changeBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
                changeBtn.setText(LanUtil.getValue("100007"));
                changeBtn.setLocation(260, -440, -10);
                changeBtn.setSize(125, 54);
                changeBtn.name = "changeBtn";
                changeBtn.setDepth(3);
                changeBtn.onClick = onChangeBtnClick;
            }
            if (nameInput == null)
            {
                nameInput = UICreate.createInput(gameObject, 0, 0, 100, 30);
                nameInput.setLocation(510, -125, 0);
                nameInput.setSize(260, 35);
                nameInput.color1 = new Color32(90, 70, 70, 255);
                nameInput.name = "nameInput";
            }
            if (findBtn == null)
            {
                findBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
                findBtn.setText(LanUtil.getValue("100008"));
                findBtn.setLocation(855, -143, -10);
                findBtn.setDepth(3);
                findBtn.setSize(125, 54);
                findBtn.name = "findBtn";
                findBtn.onClick = onFindBtnClick;
            }
            if (findAddBtn == null)
            {
                findAddBtn = UICreate.createButton(gameObject,"button",0,0,125,54,22);
                findAddBtn.setText(LanUtil.getValue("100009"));
                findAddBtn.setLocation(855,-440,-10);
                findAddBtn.setDepth(3);
                findAddBtn.setSize(125,54);
                findAddBtn.name = "findAddBtn";
                findAddBtn.onClick = onFindAddBtnClick;
            }
            
        }
        /// <summary>
        /// Uses the pushed player stored in FriendUtil, not the search result. If nothing is
        /// stored, it shows an alert instead.
        /// </summary>
        private void onAddBtnClick(GameObject btn)
        {
            if (FriendUtil.currentFriendPushInfo == null)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(100028));
                return;
            } 

            // The request is a Hashtable with a "list" of ids, which here always holds one id, and
            // a "type" of 1. onInBlackCallback builds the same shape.
            System.Collections.Generic.List<long> list = new System.Collections.Generic.List<long>();
            list.Add(FriendUtil.currentFriendPushInfo.id);
            Hashtable h = new Hashtable();
            h.Add("list",list);
            h.Add("type",1);
            AppFacade.getInstance().SendNotification("sAddFriendToList", h);

        }
        private void onChangeBtnClick(GameObject btn)
        {
            //随机生成玩家信息
            AppFacade.getInstance().SendNotification("sFriendPushInfo");

        }
        private void onFindBtnClick(GameObject btn)
        {
            // The name is trimmed, so a name made only of spaces counts as empty and gets an alert
            // instead of a request.
            string playerName = nameInput.getText().Trim();
            if (playerName.Length > 0)
            {
                AppFacade.getInstance().SendNotification("sFindFriend",playerName);
            }else
            {
                OperateAlert.getInstance().show(LanUtil.getValue("100010"));
            }
        }

        /// <summary>
        /// Used both as the dialog's confirm callback and as the direct path, so both routes send
        /// the same add request for the found player.
        /// </summary>
        private void onInBlackCallback()
        {
            System.Collections.Generic.List<long> list = new System.Collections.Generic.List<long>();
            list.Add(currentFindFriendVo.id);
            Hashtable h = new Hashtable();
            h.Add("list", list);
            h.Add("type", 1);
            AppFacade.getInstance().SendNotification("sAddFriendToList", h);
        }

        private void onFindAddBtnClick(GameObject btn)
        {
            // The null check shows an alert. The code then continues, and the second check skips
            // the add.
            if (currentFindFriendVo == null)
            {
                OperateAlert.getInstance().show(LanUtil.getValue("100011"));
            } 

            if (currentFindFriendVo != null)
            {
                // A player who is on the blacklist needs confirmation in a dialog first. Anyone
                // else is added at once.
                if (FriendUtil.isBlack(currentFindFriendVo.id))
                {
                    MyAlert.getInstance().showWindow(LanUtil.getValue(100029), onInBlackCallback, LanUtil.getValue(100030));
                }
                else
                    onInBlackCallback();
            }
        }

        /// <summary>
        /// Expects a List&lt;object&gt;. An empty list shows the no-data tip, and a non-empty list
        /// hides it.
        /// </summary>
        public void setData(object data)
        {
            dragList.setListData(data as System.Collections.Generic.List<object>);
            if ((data as System.Collections.Generic.List<object>).Count == 0)
            {
                tipLabel.gameObject.SetActive(true);
            }else
            {
                tipLabel.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// 从随机生成的玩家列表中删除已添加的添加玩家信息
        /// </summary>
        public void refreshDataAfterAdd()
        {
            // The new list is replaced at once, so `list` is the drag list's own items collection,
            // and the removal changes it in place. The break after Remove ends the foreach before
            // the changed collection is enumerated again.
            System.Collections.Generic.List<object> list = new System.Collections.Generic.List<object>();
            list = dragList.list.items;

            foreach (object o in list)
            {
                if ((o as FriendVO).id == FriendUtil.currentFriendPushInfo.id)
                {
                    list.Remove(o);
                    break;
                }
            }
            // The stored pushed player is cleared before the same list is handed back to setData,
            // so the add button alerts until another item is selected.
            FriendUtil.currentFriendPushInfo = null;
            this.setData(list);
           
            //更新列表选择项
            if (list.Count > 0)
            {
                // Finds the cell whose id matches the new first item and triggers its click, which
                // selects it again. The loop stops at the first match.
                object o = list[0];
                System.Collections.Generic.List<ListCell> cellList = dragList.list.cellList;
                int len = cellList.Count;
                for (int i = 0; i < len; i++)
                {
                    ListCell cell = cellList[i];
                    if ((cell as FriendItem).GetId() == (o as FriendVO).id)
                    {
                        (cell as FriendItem).onAllClick(null);
                        break;
                    }
                }
            }
        }
        //设置查找到到朋友信息
        public void setFindFriendData(object data)
        {
            // Data that is not a FriendVO is ignored, and the previous result stays on screen.
            FriendVO friendVo = data as FriendVO;
            if(friendVo != null)
            {
                currentFindFriendVo = friendVo;
                playerNameLabel.text = friendVo.name;
                // Levels above 1000 are split into two parts for a format string. For example,
                // 2035 becomes 2 and 35. Levels of 1000 or less are shown as the number followed
                // by a suffix text.
                if(friendVo.lvl>1000)
                    lvLabel.text = string.Format(LanUtil.getValue(100362),(int)(friendVo.lvl/1000),(int)(friendVo.lvl%1000));
                else
                    lvLabel.text = friendVo.lvl + LanUtil.getValue(100363);
                factionLabel.text = friendVo.factionName;
                // The sprite name comes from career minus one, so career 1 gives "u0_f".
                headImage.spriteName = "u"+(friendVo.career-1) + "_f";
            }
        }

        /// <summary>
        /// Builds the UI, then requests a fresh pushed list, and records this tab as the current
        /// friend window in FriendUtil.
        /// </summary>
        public void init()
        {
            InitUI();
            AppFacade.getInstance().SendNotification("sFriendPushInfo");
            FriendUtil.currentWinIndex = FriendUtil.TYPE_FIND_FRIEND_WINDOW;
            FriendUtil.friendMenuDepth = PopupUtil.getNewDepth();
        }

        public bool isCreated()
        {
            return true;
        }

        public string getTitle()
        {
            return LanUtil.getValue(100003);
        }
        public string getEnglishTitle()
        {
            return "FindFriend";
        }
        /// <summary>
        /// References are set to null; only the drag list gets a dispose call. Fields not listed
        /// here, such as the buttons and input, keep their references.
        /// </summary>
        public void dispose()
        {
            if (headImage != null)
            {
                headImage = null;
            }
            if (leftTitleBg != null)
            {
                leftTitleBg = null;
            }
            if (leftTitle != null)
            {
                leftTitle.text = "";
                leftTitle = null;
            }
            if (rightTitleBg != null)
                rightTitleBg = null;
            if (rightTitle != null)
            {
                rightTitle.text = "";
                rightTitle = null;
            }
            if(findBg != null)
                findBg = null;
            if (dragList != null)
            {
                dragList.dispose();
                dragList = null;
            }
            if (bgSprite != null)
            {
                bgSprite = null;
            }
            if (bgSprite2 != null)
            {
                bgSprite2 = null;
            }
        }
    }
}
