/*
 * Runs the scripted start of the scene-60400 dungeon as a queue of steps. Once the scene is
 * loaded, a player exists and no run is active, check fills lstExe with a dialogue step and a
 * health-check step and calls next. next pops and runs the head step, and each step calls next
 * again when it completes. When the queue is empty, next shows a speech bubble over the selected
 * target for a while. The health-check step also hands starHook to the newbie guide, which then
 * keeps re-selecting the target. fubenOver, called from outside, ends the run and waits for drops
 * to clear before exiting the scene.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
public class DramaExeFuben3
{
    public static DramaExeFuben3 instance;
    /// <summary>
    /// Counts checkExit calls so the wait for drops is capped at 20 calls.
    /// </summary>
    int count = 0;

    List<DramaExeVO> lstExe;
    public void start()
    {
        FrameTimerManager.getInstance("default").add(10, 0, check, null, -1);
    }

    void check()
    {
        // When the task is gone the poll is removed, but the tests below still run on this call.
        if (TaskControl.getInstance().getTaskVO(100100059) == null)
            FrameTimerManager.getInstance("default").remove(check);

        if (LoadingScreen.isShow || MapConfig.currSceneId != "60400" || GlobalVar.player.self == null || instance != null)
            return;
        // Automatic scene checking stays off until fubenOver turns it back on.
        FpsControl.isAutoCheckScene = false;
        FrameTimerManager.getInstance("default").remove(check);
        instance = this;

        lstExe = new List<DramaExeVO>();

        DramaExeVO vo = new DramaExeVO();
        vo.exeType = "talk";
        vo.talk_id = "11";
        vo.isShow = true;
        lstExe.Add(vo);

        vo = new DramaExeVO();
        // Second step: DramaExeCheckBlood consumes its cid (a localized text) and a step of 50.
        vo.exeType = "checkBlood";
        vo.cid = LanUtil.getValue(110466);
        vo.step = 50;
        lstExe.Add(vo);

        next(null);

    }

    void next(GameObject go)
    {
        // Queue drained: both steps have finished.
        if (lstExe.Count == 0)
        {
            ThingPlayer tmp = ThingUtil.getThingById(AssemblyCSharp.FightConfig.selectedId);
            // Without a selected target no bubble is shown.
            if (tmp == null)
                return;
            speakObj = UICreate.createGameObject(tmp.avatar, 50, 0);
            // Turns the bubble container by 90 minus the target's facing; the negative scales
            // below mirror the sprite and the label.
            speakObj.transform.Rotate(new Vector3(0, 90 - tmp.direction, 0));
            UISprite sp = UICreate.createUISprite(speakObj, "chat_roleFunc_bg", -100, 280);
            sp.transform.localScale = new Vector3(-1, -1, 1);
            sp.SetDimensions(221, 100);
            UILabel lb = UICreate.createNormalLabel(speakObj, LanUtil.getValue(110467), 0, 290, 250, 50, 20);
            lb.fontSize = 24;
            lb.transform.localScale = new Vector3(-1, 1, 1);
            // over later destroys the bubble.
            FrameTimerManager.getInstance("default").add(60,1,over,null,-1);
        }
        else
        {
            DramaExeVO vo = lstExe[0];
            lstExe.RemoveAt(0);
            TaskPanel.instance.StartAuto = false;
            if (vo.exeType == "checkBlood")
            {
                new DramaExeCheckBlood()
                {
                    data = vo,
                    onOver = next
                }.start();
                // starHook runs when the newbie guide calls back after ShowNewbie.
                NewBieUtil.callBack = starHook;
                BattleMode.Instance.ShowNewbie();
            }
            else if (vo.exeType == "talk")
            {
                DramaPopup.play(vo.talk_id);
                DramaPopup.instance.onPlayEnd = next;
            }
        }
    }

    /// <summary>
    /// Clears the instance so check could start a new run, and stops the target re-selection that
    /// starHook started.
    /// </summary>
    public void fubenOver()
    {
        instance = null;
        FpsControl.isAutoCheckScene = true;
        FrameTimerManager.getInstance("default").add(30, 0, checkExit, null, -1);
        FrameTimerManager.getInstance("default").remove(setSelect);

    }

    void checkExit()
    {
        // An exit is scheduled once no DropItemThing is left or on the 20th call; if the scene has
        // changed, the poll just stops.
        count++;
        bool hasDrop = false;
        var list = ThingUtil.things();
        foreach (KeyValuePair<string, ThingPlayer> pair in list)
        {
            var drop = pair.Value as DropItemThing;
           if (drop != null)
           {
               hasDrop = true;
               break;
           }
        }
        if (MapConfig.currSceneId == "60400")
        {
            if (count >= 20 || !hasDrop)
            {
                FrameTimerManager.getInstance("default").add(150,1, exit, null, -1);

                FrameTimerManager.getInstance("default").remove(checkExit);
            }
        }
        else
            FrameTimerManager.getInstance("default").remove(checkExit);
    }

    void exit()
    {
        if (MapConfig.currSceneId == "60400")
        {
            var list = ThingUtil.things();
            foreach (KeyValuePair<string, ThingPlayer> pair in list)
            {
                var drop = pair.Value as DropItemThing;

                if (drop != null)
                {
                    drop.pickup();
                }
            }

            if (MyAlert.isWinShow)
                MyAlert.getInstance().destroy();

            AppFacade.getInstance().SendNotification("sFubenExit");
        }
    }

    void starHook()
    {
        // Cleared first so that each assignment of the callback fires at most once.
        NewBieUtil.callBack = null;

        if (!GlobalVar.hooking)
            NewBieUtil.ShowGuiding(TopRightPanel.instance.hookIcon, NewBieUtil.GuideOver);
        AppFacade.getInstance().SendNotification("sDramaFubenStep", 1);
        // Repeated setSelect calls keep the selected target highlighted and its head shown.
        FrameTimerManager.getInstance("default").add(30,20,setSelect,null,-1);
    }

    void setSelect()
    {
        var tmp = ThingUtil.getThingById(AssemblyCSharp.FightConfig.selectedId);
        if(tmp != null)
        {
            tmp.selected = true;
            AppFacade.getInstance().SendNotification("showNpcHead",tmp.data);
        }
    }
    GameObject speakObj;

    void over()
    {
        GameObject.Destroy(speakObj);
    }

}
