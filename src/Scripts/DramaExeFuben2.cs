/*
 * Runs the scripted opening of the scene-60300 dungeon. A polling check waits until that scene is
 * loaded, a player exists and no other run holds the static instance. It then claims the instance,
 * walks the player to a point, plays a dialogue, and builds a small tips panel in place of the
 * task panel. Outside code advances the run by calling updateState with wave 1 and then wave 2.
 * Wave 2 starts a poll that waits for drops to clear, then picks them up and sends the exit
 * notification. A second poll, check2, tears everything down once the scene id changes.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
public class DramaExeFuben2
{
    /// <summary>
    /// Non-null while a run is active: check refuses to start while it is set, and check2 clears it
    /// on leaving the scene.
    /// </summary>
    public static DramaExeFuben2 instance;

    int step = 0;
    /// <summary>
    /// Counts checkExit calls so the wait for drops is capped at 20 calls.
    /// </summary>
    int count = 0;
    UILabel lblTips;
    GameObject infoPanel;
    Vector3 pos;
    string talkId;
    DramaExeWalk exe;

    public void start()
    {
        FrameTimerManager.getInstance("default").add(10, 0, check, null, -1);
    }
    
    void check()
    {
        // When task 100100050 is gone the poll is removed, but the method does not return, so the
        // current call still goes through the tests below.
        if (TaskControl.getInstance().getTaskVO(100100050) == null)
            FrameTimerManager.getInstance("default").remove(check);

        if (LoadingScreen.isShow || MapConfig.currSceneId != "60300" || GlobalVar.player.self == null || instance != null)
            return;

        instance = this;
        FrameTimerManager.getInstance("default").remove(check);
        FrameTimerManager.getInstance("default").add(10, 0, check2, null, -1);

        talkId = "5";
        moveTo(new Vector2(1285, 2235));


        // Saved so check2 can put the task panel back after setLocation below moves it to -2000.
        pos = TaskAndTeamPanel.instance.pos;
        infoPanel = UICreate.createGameObject(DataUtils.getMainUIGo, pos.x, pos.y);

        UISprite bg = UICreate.createUISprite(infoPanel, "black_bg", 83, -49, onClick, null);
        bg.SetDimensions(180, 62);
        bg.alpha = 0.4f;
        bg.depth = 10;

        lblTips = UICreate.createLabel(infoPanel, LanUtil.getValue(110464), 18, -50, 100, 30, 20);
        lblTips.depth = 11;

        UISprite btnExit = UICreate.createUISprite(infoPanel, "task_btn_on", 42, 0);
        UILabel labExit = UICreate.createLabel(btnExit.gameObject, LanUtil.getValue(111301), 0, 0, 100, 30, 20);
        labExit.depth = btnExit.depth + 1;
        labExit.pivot = UIWidget.Pivot.Center;
        labExit.effectStyle = UILabel.Effect.Shadow;
        labExit.effectDistance = new Vector2(2, 2);
        labExit.transform.localPosition = Vector3.zero;
        labExit.fontSize = 21;
        labExit.effectColor = FontConfig.purple1;

        NewBieUtil.callBackAfterFuben = NewBieUtil.ContinueGuide;

        TaskAndTeamPanel.instance.setLocation(-2000, 0);

        AppFacade.getInstance().SendNotification("sDramaFubenStep", 1);
    }

    /// <summary>
    /// Replaces any walk in progress with a new one to pos. The drama flag set here is cleared in
    /// playerOver, once the dialogue named by talkId has ended.
    /// </summary>
    void moveTo(Vector2 pos)
    {
        GlobalVar.isDramaing = true;
        AppFacade.getInstance().SendNotification("hideAllMainPanel",2);
        DramaExeVO data = new DramaExeVO();
        data.point = pos;
        if (exe != null)
            exe.dispose();

        exe = new DramaExeWalk();
        exe.data = data;
        exe.onOver = walkEnd;
        exe.start();
    }

    void walkEnd(GameObject g)
    {
        // talkId is read only when the walk ends, so callers set it before moveTo, as check and
        // updateState do.
        DramaPopup.play(talkId);
        DramaPopup.instance.onPlayEnd = playerOver;

    }

    void playerOver(GameObject g)
    {
        GlobalVar.isDramaing = false;
        // hook clears the drama flag and, if auto-hook is off, points the guide at the hook icon.
        FrameTimerManager.getInstance("default").add(30,1,hook,null,-1);
    }

    void check2()
    {
        // Leaving the scene undoes what check set up: the instance, the panel, both polls, the
        // task panel position from pos, and the walk.
        if (MapConfig.currSceneId != "60300")
        {
            instance = null;
            if (infoPanel != null)
                GameObject.Destroy(infoPanel);
            GlobalVar.isDramaing = false;
            FrameTimerManager.getInstance("default").remove(check);
            FrameTimerManager.getInstance("default").remove(check2);

            TaskAndTeamPanel.instance.setLocation((int) pos.x, (int) pos.y);

            if (exe != null)
                exe.dispose();
        }
    }
    
    public void updateState(int wave)
    {
        if (wave == 1)
        {
            step = 1;
            talkId = "6";
            moveTo(new Vector2(970, 1515));
            // lblTips is created in check, so wave 1 depends on check having run first.
            lblTips.text = LanUtil.getValue(110465);
            HookControl.Instance.Stop();
            AppFacade.getInstance().SendNotification("sDramaFubenStep", 2);
        }

        if (wave == 2)
        {
            if (MapConfig.currSceneId == "60300")
                DramaPopup.play("7");
            if (infoPanel != null)
                GameObject.Destroy(infoPanel);

            FrameTimerManager.getInstance("default").add(30, 0, checkExit, null, -1);
        }
    }

    void checkExit()
    {
        // Runs on each timer tick. exit is scheduled as soon as no DropItemThing is left, or on
        // the 20th call, whichever comes first.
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
	
        if (MapConfig.currSceneId == "60300")
        {
            if (count >= 20 || !hasDrop)
            {
                FrameTimerManager.getInstance("default").add(150, 1, exit, null, -1);

                FrameTimerManager.getInstance("default").remove(checkExit);
            }
        }
        else
        {
            // Scene already changed while waiting: clear the flag and stop polling without
            // exiting.
            GlobalVar.isDramaing = false;
            FrameTimerManager.getInstance("default").remove(checkExit);
        }
    }

    void exit()
    {
        if (MapConfig.currSceneId == "60300")
        {
            var list = ThingUtil.things();
            foreach (KeyValuePair<string, ThingPlayer> pair in list)
            {
                var drop = pair.Value as DropItemThing;

                if (drop != null)
                {
                    // Collects every remaining drop before the exit notification is sent.
                    drop.pickup();
                }
            }

            if (MyAlert.isWinShow)
                MyAlert.getInstance().destroy();

            AppFacade.getInstance().SendNotification("sFubenExit");
        }

        GlobalVar.isDramaing = false;
    }

    void onClick(GameObject g)
    {
        // With a selected target (id not 0) the player walks to it in fight mode; otherwise the
        // player walks to the same point that wave 1 uses.
        if (FightConfig.selectedId != 0)
            GlobalVar.player.moveToObject(ThingUtil.getThingById(FightConfig.selectedId), RolePlayer.FIGHT);
        else
            GlobalVar.player.moveToObject(new Vector2(970, 1515), RolePlayer.SCENE);

    }

    void hook()
    {
        GlobalVar.isDramaing = false;

        if (!GlobalVar.hooking)
            NewBieUtil.ShowGuiding(TopRightPanel.instance.hookIcon, null);
    }


}
