/*
 * Plays a skippable weapon cutscene built from a queue of DramaExeVO steps. start fills lstExe
 * with a walk, effect plays and monster spawns, then next runs the head step. Each step reports
 * back through onOver, which waits the step's delay before calling next again. Points are written
 * in one coordinate frame and shifted by offset when their step runs. The first effect step first
 * builds a dark mask and a sliding word image, and the queue resumes after the slide. When the
 * queue is empty, onOver schedules the monsters' deaths and over, which restores the player and
 * removes the UI; the skip button jumps straight to both.
 */
using System;
using Proto;
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
public class DramaExeFubenEffect
{
    public Proto80400906 data;
    UIPanel clip;
    UISprite mask;
    Image wordImg;
    Button overBtn;
    List<DramaExeVO> lstExe;
    /// <summary>
    /// Subtracted from each step's point and targetPoint in next; for example (778, 777) becomes
    /// (1513, 1357).
    /// </summary>
    Vector3 offset = new Vector3(-735, -580, 0);
    /// <summary>
    /// The eight ring points, with each monster's facing stored in z. The constructor fills it, and
    /// start and dead both read it.
    /// </summary>
    List<Vector3> lst;
    /// <summary>
    /// Clip offset of the word image; it starts at 412 and move lowers it.
    /// </summary>
    int _x;
    DramaExeWalk exe;
    public DramaExeVO current;
    public void start()
    {
        var camera = DataUtils.getUIRootCamera.transform.Find("Anchor").gameObject;
        var v3 = MainPanel.topRight.transform.localPosition;

        // The skip button sits 100 units left of and below the top-right panel.
        overBtn = UICreate.createButton(camera.transform.parent.gameObject, "", (int)v3.x - 100, (int)v3.y - 100, 125, 54, 22);
        overBtn.name = "over";
        overBtn.setDepth(5);
        overBtn.onClick = onSkip;
        overBtn.atlas = MyUISettings.atlas2;
        overBtn.styleName = "skipButton";
        overBtn.setSize(53, 53);

        lstExe = new List<DramaExeVO>();

        // Step order: walk, weapon-in effect, then three rounds of a monster and a cut effect,
        // then the ring of eight monsters, then a final weapon effect.
        DramaExeVO vo = new DramaExeVO();
        vo.exeType = "checkWalk";
        vo.point = new Vector3(778, 777);
        lstExe.Add(vo);

        vo = new DramaExeVO();
        vo.exeType = "effectMove";
        vo.point = new Vector2(778, 616);
        vo.targetPoint = vo.point;
        // Gender 1 picks the male effect names; any other value picks the female ones.
        if (PlayerData.getInstance().data.gender == 1)
            vo.cid = "nan_WP_IN";
        else
            vo.cid = "nv_WP_IN";
        vo.step = 1;
        vo.delay = 1.5f;
        vo.destroyDelay = 3;
        vo.effectCategory = "effects";
        lstExe.Add(vo);

        generateMonster(new Vector3(500, 776,180));
        // generateMonster adds the step itself, so the delay is set afterwards on the last entry.
        lstExe[lstExe.Count - 1].delay = 0.3f;

        vo = new DramaExeVO();
        vo.exeType = "effectMove";
        vo.point = new Vector2(820, 333);
        vo.targetPoint = vo.point;
        vo.cid = "nan_nv_cut";
        vo.step = 1;
        vo.delay = 0.3f;
        vo.rotation = new Vector3(0, 0, -45);
        vo.destroyDelay = 3;
        vo.effectCategory = "effects";
        lstExe.Add(vo);

        generateMonster(new Vector3(767,962,-90));
        lstExe[lstExe.Count - 1].delay = 0.3f;

        vo = new DramaExeVO();
        vo.exeType = "effectMove";
        vo.point = new Vector2(567,1059);
        vo.targetPoint = vo.point;
        vo.cid = "nan_nv_cut";
        vo.step = 1;
        vo.delay = 0.3f;
        vo.rotation = new Vector3(0, 0, -45);
        vo.destroyDelay = 3;
        vo.effectCategory = "effects";
        lstExe.Add(vo);

        generateMonster(new Vector3(1042,776));
        lstExe[lstExe.Count - 1].delay = 0.3f;

        vo = new DramaExeVO();
        vo.exeType = "effectMove";
        vo.point = new Vector2(927, 776);
        vo.targetPoint = vo.point;
        vo.cid = "nan_nv_cut";
        vo.step = 1;
        vo.delay = 0.3f;
        vo.rotation = new Vector3(0, 0, -45);
        vo.destroyDelay = 3;
        vo.effectCategory = "effects";
        lstExe.Add(vo);

        // Queues thing ids 50001 to 50008, one for each ring point.
        for (int i = 0; i < lst.Count; i++)
        {
            generateMonster(lst[i],i);
        }
        lstExe[lstExe.Count - 1].delay = 0.5f;


        vo = new DramaExeVO();
        vo.exeType = "effectMove";
        vo.point = new Vector2(777, 658);
        vo.targetPoint = vo.point;
        if (PlayerData.getInstance().data.gender == 1)
            vo.cid = "nan_wuQi_HD";
        else
            vo.cid = "nv_wuQi_HD";
        vo.step = 1;
        vo.rotation = new Vector3(0, 0, -180);
        vo.destroyDelay = 5;
        vo.effectCategory = "effects";
        lstExe.Add(vo);

        next();
    }

    /// <summary>
    /// Each call slides the clip 2 units left; 206 calls take it from 412 to 0.
    /// </summary>
    void move()
    {
        clip.clipOffset = new Vector2(_x -= 2, 0);
    }

    void moveOver()
    {
        FrameTimerManager.getInstance("default").add(60, 1, next, null, -1);
    }

    /// <summary>
    /// Runs after each step. With the queue empty, the last effect is pinned in place, monsters die
    /// 30 units later, and over follows at 180. The delay is converted at 30 units per second: 0.3
    /// gives 9, 1.5 gives 45, and 0 calls next at once.
    /// </summary>
    void onOver(GameObject g)
    {
        if (lstExe != null && lstExe.Count == 0)
        {
            if (GameObject.Find("effect_" + current.cid) != null)
                GameObject.Find("effect_" + current.cid).transform.localPosition = new Vector3(777, 658, 300) - offset;

            FrameTimerManager.getInstance("default").add(180, 1, over, null, -1);
            FrameTimerManager.getInstance("default").add(30, 1, dead, null, -1);
        }

        if (current.delay != 0)
            FrameTimerManager.getInstance("default").add((int)(current.delay * 30), 1, next, null, -1);
        else
            next();
    }

    void next()
    {
        // lstExe is null after a skip and empty at the end; in either case nothing more runs.
        if (lstExe == null || lstExe.Count == 0)
            return;
        var vo = lstExe[0];
        current = vo;
        lstExe.RemoveAt(0);
        // The first effect step is put back unshifted once the mask is built, so the offset is
        // applied only once, when the step really runs.
        if (vo.exeType == "effectMove" && mask == null)
        {
        }
        else
        {
            // Zero points are left unshifted.
            if (vo.point != Vector3.zero)
                vo.point = vo.point - offset;
            
            if (vo.targetPoint != Vector2.zero)
                vo.targetPoint = new Vector2(vo.targetPoint.x - offset.x,vo.targetPoint.y - offset.y);

        }

        if (vo.exeType == "checkWalk")
        {
            exe = new DramaExeWalk();
            exe.data = vo;
            exe.onOver = onOver;
            exe.start();
            // Player movement stays locked until over.
            DramaControl.getInstance().canMove = false;
            HookControl.Instance.Stop();
            AppFacade.getInstance().SendNotification("hideAllMainPanel",2);
        }
        else if (vo.exeType == "effectMove")
        {
            if (mask == null)
            {
                mask = UICreate.createUISprite(DataUtils.getThingGo, "black_bg", 0, 0);
                mask.gameObject.AddComponent<UIPanel>();
                mask.transform.localPosition = new Vector3(1500, 1300, 100);
                mask.SetDimensions(2000, 2000);
                mask.alpha = 0.5f;

                // The step reinserted below runs again once the word slide ends and calls next.
                showWord();

                lstExe.Insert(0, vo);
            }
            else
            {
                new DramaExeEffectMove()
                {
                    data = vo,
                    onOver = onOver,
                }.start();

                // Player and pet stay hidden during the effects; over shows them again.
                GlobalVar.player.avatar.SetActive(false);

                if (GlobalVar.player.pet != null)
                    GlobalVar.player.pet.avatar.SetActive(false);
                // The word image is removed when the first real effect plays.
                if (wordImg != null)
                {
                    UnityEngine.Object.Destroy(wordImg.transform.parent.gameObject);
                    wordImg = null;
                }

                if (vo.cid == "nan_nv_cut")
                    deadEffect(50001);
            }

        }
        else if (vo.exeType == "generateMonster")
        {
            new DramaExeGenerateMonster()
            {
                data = vo,
                onOver = onOver,
            }.start();
        }
    }

    /// <summary>
    /// Queues a spawn of cid 502030001 at point, with point.z as its facing and thing id 50001 plus
    /// index; calls without an index all use 50001.
    /// </summary>
    void generateMonster(Vector3 point,int index = 0)
    {
        DramaExeVO vo = new DramaExeVO();
        vo.exeType = "generateMonster";
        vo.thingId = 50001 + index;
        vo.cid = "502030001";
        vo.dir = (int)point.z;
        vo.point = new Vector3(point.x, point.y);
        lstExe.Add(vo);
    }

    /// <summary>
    /// Kills ids 50001 up to 50000 plus lst.Count, which covers 50001 to 50008.
    /// </summary>
    void dead()
    {
        for (int i = 0; i < lst.Count; i++)
        {
            deadEffect(50001 + i);
        }
    }

    void deadEffect(int id)
    {
        AnimalPlayer player = ThingUtil.getThingById(id) as AnimalPlayer;
        // Ids that are missing or not an AnimalPlayer are ignored.
        if (player == null)
            return;

        ProtoFightInfo info = new ProtoFightInfo();
        info.type = 1;
        // Marks the thing as a dead monster, then feeds it an attack from the player so that the
        // death plays as a hit.
        player.isDead = true;
        player.data.kind = AnKind.MONSTER;
        player.actionState = 3;
        AttackVO vo = new AttackVO();
        vo.attackPlayer = GlobalVar.player;
        player.attacked(vo);
    }

    void showWord()
    {
        GameObject go = UICreate.createGameObject(DataUtils.getMainUIGo, 150,0);
        clip = go.AddComponent<UIPanel>();
        clip.clipping = UIDrawCall.Clipping.SoftClip;
        clip.clipOffset = new Vector2(_x, 0);
        clip.baseClipRegion = new Vector4(0, 0, 430, 500);
        wordImg = UICreate.create<Image>(go);
        wordImg.Url = UrlManager.GetImagesPath("fuben/weapon_word.png");
        wordImg.setDepth(50);
        // 206 equals 412 / 2, the number of move calls that bring _x to 0; next is passed as the
        // follow-up so the queue resumes after the slide.
        FrameTimerManager.getInstance("default").add(1, 206, move, next, -1);
    }

    /// <summary>
    /// Undoes the cutscene state: movement lock, player and pet visibility, mask, word image, skip
    /// button, the final weapon effect of either gender, and the slide timer.
    /// </summary>
    void over()
    {
        DramaControl.getInstance().canMove = true;
        GlobalVar.player.avatar.SetActive(true);

        if (GlobalVar.player.pet != null)
            GlobalVar.player.pet.avatar.SetActive(true);
        GameObject.Destroy(mask);
        if(wordImg != null)
        GameObject.Destroy(wordImg.transform.parent.gameObject);
        if(overBtn != null)
        GameObject.Destroy(overBtn.gameObject);

        var gg = GameObject.Find("effect_nan_wuQi_HD");
        if (gg != null)
        {
            gg.SetActive(false);
        }
        gg = GameObject.Find("effect_nv_wuQi_HD");
        if (gg != null)
        {
            gg.SetActive(false);
        }

        FrameTimerManager.getInstance("default").remove(move);
    }

    void onSkip(GameObject g)
    {
        // Dropping the queue stops onOver and next from going on; dead and over then finish the
        // cutscene at once.
        lstExe = null;
        if (current is IExeAction)
        {
            (current as IExeAction).dispose();
        }
        dead();
        over();
    }

    /// <summary>
    /// Fills the ring points and the starting clip offset before start can run.
    /// </summary>
    public DramaExeFubenEffect()
    {
        var l = new List<Vector3>();
        l.Add(new Vector3(622,894,135));
        l.Add(new Vector3(500, 776, 180));
        l.Add(new Vector3(597, 645, -135));

        l.Add(new Vector3(784, 610, -90));
        l.Add(new Vector3(925, 668, -45));
        l.Add(new Vector3(1042, 776, 0));
        l.Add(new Vector3(784, 981, 45));
        l.Add(new Vector3(931, 850, 90));

        lst = l;
        _x = 412;
    }

    /// <summary>
    /// True only in scene 20301 while FuBenUtil.chapter is 1.
    /// </summary>
    public static bool check()
    {
        if (PlayerData.getInstance().data.sceneId == 20301)
        {
            if (FuBenUtil.chapter == 1)
            {
                return true;
            }
        }

        return false;
    }

}
