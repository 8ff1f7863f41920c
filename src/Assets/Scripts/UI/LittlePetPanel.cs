/*
 * Fills the pet window's horizontal list and drives a clickable material link. PetListPanel fills
 * a DragList of PetImageItem cells with the beasts passed to setData and pads them up to the
 * configured maximum. Each placeholder is marked as not opened or not yet owned according to the
 * player's level. The panel can also select a cell by index and run two newbie-guide branches that
 * point at a chosen cell. PetMaterialPanel creates an underlined label on Start; a click leads to
 * a dungeon list or an activity window depending on the type set through setType, or shows an
 * alert instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PetListPanel : BasePanel
{
    /// <summary>
    /// Read once in OnStart from the petNumberLimit config; setData uses its maxNumber, lvlArr and
    /// numberArr entries, so OnStart must run first.
    /// </summary>
    private Dictionary<string, object> petlimitData;
   public DragList dragList;
   protected override void OnStart()
    {
       if (dragList == null)
       {
           petlimitData = JsonUtil.getMiniObject(MountEvolutionConfig.getPetConfig(), "petNumberLimit") as Dictionary<string, object>;
            // Built only on the first OnStart; later calls keep the existing list and config.
            dragList = new DragList(gameObject, new Vector4(91f, -200f, 235f, 480f), DragList.Horizontal, "dragList");
            dragList.setCell<PetImageItem>(100, 230, 1, 1, 65, 0);
            dragList.setLocation(41, -68, 0);
            dragList.setBarLocation(240, -252, -1);
            dragList.depth = CutePetWindow.depth;
       }

    }

    public override void dispose()
    {
        if(dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }
    }

    public void setIndex(int index)
    {
        // An empty list does nothing and an out-of-range index falls back to the first cell; the
        // selection is made by calling the cell's click handler with a null object.
        List<ListCell> cells = dragList.getTileList.cellList;
        if (cells.Count == 0) return;
        if (index >= cells.Count || index < 0)
        {
            index = 0;

        }
        (cells[index] as PetImageItem).onAllClick(null);
    }


    public override void setData(object data)
    {
        if (data == null)
        {
            return;
        }

        // The caller's list is extended in place with placeholder entries before it is handed to
        // the DragList.
        List<object> tmpData = data as List<object>;
        

        int levelArrayLen = (JsonUtil.getMiniObject(MountEvolutionConfig.getPetConfig(), "petNumberLimit.lvlArr") as List<object>).Count;

        int maxNumber = JsonUtil.getInt(petlimitData, "maxNumber");

        // Stays 1 when the player's level is below every lvlArr entry.
        int curMaxNumber = 1; //小于当前等级的最大数量（数量会随着级别递增）--根据策划要求，没有显示，但是实际包含的数量

        int curLvl =  PlayerData.getInstance().data.lvl;

        // Scans from the last level entry down and takes numberArr at the first index whose level
        // the player has reached. With lvlArr [1, 20, 40] and numberArr [1, 2, 3], a level 25
        // player stops at index 1 and gets 2.
        int i = levelArrayLen - 1;
        while (i >= 0)
        {
            if (curLvl >= JsonUtil.getInt(petlimitData, "lvlArr." + i))
            {                 
                curMaxNumber = JsonUtil.getInt(petlimitData, "numberArr." + i);
                break;
            }
            i -= 1;
        }

        // Slots already covered by the list's count are skipped, and every other slot up to
        // maxNumber gets a placeholder whose beast_id is the slot number. With 2 beasts, maxNumber
        // 5 and curMaxNumber 3, slot 3 gets sort 2 and slots 4 and 5 get sort 1.
        int idNum = 1;
        while (idNum <= maxNumber)
        {
            if(tmpData.Count >= idNum)
            {
                idNum = idNum + 1;
                continue;
            }
            ProtoBaseBeastInfo pb = new ProtoBaseBeastInfo();
            if( idNum > curMaxNumber )
            {
                pb.beast_sort = 1; //未开启
            }
            else
            {
                pb.beast_sort = 2; //尚未拥有
            }
            pb.beast_id = idNum;
            tmpData.Add(pb);
            idNum = idNum + 1;
        }
        dragList.setListData(tmpData);

        // After 0.8 s, updatePos moves the list to z -10 and shifts the scroll bar slightly.
        Invoke("updatePos", 0.8f);
    }
    ///新手指导节点 上放
    public void CheckNewbie()
    {
        NewBieVo newbieTemp = null;
        int tempIndex = 0;
        // The shared guide step is read and then incremented, so every call advances it; only step
        // 0 has any action here.
        switch (NewBieUtil.curGuideStep++)
        {
            case 0:
                {
                    if (NewBieUtil.IsGuiding("PetFuse"))
                    {
                        // With fewer than two pets the fuse guide closes the window, and the
                        // callback set here restarts the task panel delay and ends the guide.
                        if (MountAndPetDataCenter._petDetailInfoDic.Count < 2)
                        {
                            NewBieUtil.callBack = delegate()
                            {
                                TaskPanel.instance.startDelay(2);
                                NewBieUtil.GuideOver();
                            };
                            NewBieUtil.GuideCloseWindow();
                        }
                        else
                        {
                            // Among the first five list items, picks the one with the lowest
                            // non-zero ability whose action_state is 0. Ties keep the earlier
                            // item, and the guide closes when no item qualifies.
                            int nowAblity = 10000000;
                            tempIndex = -1;
                            for (int j = 0; j < 5; j++)
                            {
                                ProtoBaseBeastInfo pb = dragList.getTileList.items[j] as ProtoBaseBeastInfo;

                                if (pb.ability != 0 && pb.ability < nowAblity && pb.action_state == 0)
                                {
                                    nowAblity = pb.ability;
                                    tempIndex = j;
                                }
                                
                            }

                            if (tempIndex == -1)
                            {
                                NewBieUtil.callBack = delegate()
                                {
                                    TaskPanel.instance.startDelay(2);
                                    NewBieUtil.GuideOver();
                                };
                                NewBieUtil.GuideCloseWindow();
                            }
                            else
                            {
                                newbieTemp = NewBieUtil.ShowGuiding((INewBieButton)dragList.getTileList.cellList[tempIndex], null, 1, 0.01f);
                            }
                        }
                    }
                    if (NewBieUtil.IsGuiding("PetSkillPanel"))
                    {

                        // Walks the first three items and stops at the first one with action_state
                        // 1. At the first item with beast_sort below 10 (placeholders use 1 and 2)
                        // it steps back one index instead. If none matches, tempIndex ends at 3.
                        for (tempIndex = 0; tempIndex < 3; tempIndex++)
                        {

                            ProtoBaseBeastInfo pb = dragList.getTileList.items[tempIndex] as ProtoBaseBeastInfo;
                            if(pb.action_state == 1)
                            {
                                break;
                            }
                            if(pb.beast_sort < 10)
                            {
                                tempIndex--;
                                break;
                            }
                        }
                        
                        
                        // A negative index, which occurs when the first item is a placeholder,
                        // closes the guide instead of pointing at a cell.
                        if(dragList.getTileList.items.Count > 0 && tempIndex >= 0)
                        {
                            newbieTemp = NewBieUtil.ShowGuiding((INewBieButton)dragList.getTileList.cellList[tempIndex], PetSkillPanel.instance.showGuide, 1, 0.01f);
                        }
                        else
                        {
                            NewBieUtil.callBack = delegate()
                            {
                                TaskPanel.instance.startDelay(2);
                                NewBieUtil.GuideOver();
                            };
                            NewBieUtil.GuideCloseWindow();
                        }
                    }

                    break;
                }
        }

        

        if (newbieTemp != null)
        {
            // Offsets the guide marker from the target cell.
            newbieTemp.x = 90;
            newbieTemp.y = -10;
        }

    }

    private void updatePos()
    {
        if (dragList != null)
        {
            dragList.setLocation(41, -68, -10);
            dragList.setBarLocation(238, -252, -1);
        }
    }

}





/// <summary>
/// Values set through setColor, setEffectStyle or setVPositon before Start are applied when the
/// label is created, and later calls change the label directly. setGradient and setEffectColor only
/// store values that Start reads, so they must be called before Start.
/// </summary>
public class PetMaterialPanel : MonoBehaviour
{
    private UILabel descLabel;
    private Vector3 descPos = Vector3.zero;
    private Color color = Color.yellow;
    private bool showUnderLine = false;
    private UILabel.Effect textEffectStyle = UILabel.Effect.Shadow;
    private bool applyGradient = false;
    private Color top = Color.white;
    private Color bottom = Color.white;
    private Color effectColor = Color.black;

    private int _type = 0;

    void Start()
    {
        //获得宝石
        descLabel = UICreate.createLabel(gameObject, "[u]" + LanUtil.getValue("105472") + "[/u]",
            0, 0, 80, 20, 20);
        descLabel.color = color;
        UIEventListener ueListener = descLabel.gameObject.AddComponent<UIEventListener>();
        ueListener.onClick = clickHandler;
        descLabel.transform.localPosition = descPos;
        descLabel.effectStyle = textEffectStyle;
        descLabel.effectColor = effectColor;
        if (showUnderLine) descLabel.text = "[u]" + descLabel.text + "[/u]";

        

        // Adds a collider sized to the label so it can receive clicks.
        BoxCollider bc = NGUITools.AddWidgetCollider(descLabel.gameObject);
        UIEventListener descLabelUE = UIEventListener.Get(descLabel.gameObject);
        descLabelUE.onClick = clickHandler;
        if (applyGradient)
        {
            descLabel.applyGradient = true;
            descLabel.gradientTop = top;
            descLabel.gradientBottom = bottom;
        }
    }

    public void setType(int type)
    {
        _type = type;
    }

    private void clickHandler(GameObject g)
    {
        int playerlvl = PlayerData.getInstance().data.lvl;
        // Type 2 opens the dungeon list preselected on 20400, then the pet window, but only if
        // function 20400 is open. Any other type needs player level 30 and permission to jump to
        // activity 100000002, otherwise it shows the alert text.
        if (2 == _type)
        {
            if (MainWinUtil.IsOpenedFunction("20400", true))
            {
                FuBenListWindow.SelectFuBenId = 20400;
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenList", 0, 0, null));
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("cutePet", -1, 2, null));
            }
        }
        else
        {
            if (playerlvl < 30)
            {
                OperateAlert.getInstance().show(LanUtil.getValue("105473"));
                return;
            }

            if (ActivityUtil.canJumpToActivityWindow(100000002)) // Mount复合材料获得活动标识
            {
                ActivityWindow.activityId = 100000002;
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity", 0, 0, null));
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("mount", -1, 2, null));
            }
            else
            {
                OperateAlert.getInstance().show(LanUtil.getValue("105473"));
            }
        }
        
    }

    public void setColor(Color color)
    {
        this.color = color;
        if (descLabel != null) descLabel.color = this.color;
    }

    public void setUnderLine(bool isShowUnderLine)
    {
        showUnderLine = isShowUnderLine;
        if (descLabel != null) descLabel.text = "[u]" + descLabel.text + "[/u]";
    }

    public void setEffectStyle(UILabel.Effect effect)
    {
        textEffectStyle = effect;
        if (descLabel != null) descLabel.effectStyle = textEffectStyle;
    }

    /// <summary>
    /// Destroy removes only the UILabel component; its GameObject and collider remain.
    /// </summary>
    public void dispose()
    {
        if (descLabel != null)
        {
            Destroy(descLabel);
            descLabel = null;
        }
    }

    public void setVPositon(Vector3 vpos)
    {
        // Before Start the position is only stored for Start to apply; afterwards the label is
        // moved at once.
        if (descLabel != null)
        {
            descLabel.transform.localPosition = vpos;
        }
        else
        {
            descPos = vpos;
        }
    }

    public void setGradient(Color _top, Color _bottom)
    {
        applyGradient = true;
        top = _top;
        bottom = _bottom;
    }

    public void setEffectColor(Color effect)
    {
        this.effectColor = effect;
    }
}
