/*
 * Spawns one scene creature described by a DramaExeVO, named from the "robot" config by its cid,
 * and calls onOver two timer units later so a queue can continue. For cid 806010001 it also polls
 * until the model exists, then shows its gun, plays its jump animation and, if a sound is set,
 * plays that sound after a delay.
 */
using UnityEngine;
using AssemblyCSharp;
public class DramaExeGenerateMonster
{
    public UIEventListener.VoidDelegate onOver;

    AnimalPlayer thing;

    public DramaExeVO data;
    public void start()
    {
        AnData an = new AnData();
        an.roleId = data.thingId;
        an.kind = AnKind.NPC;
        an.cid = data.cid;
        an.nickname = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"),data.cid+".name");
        an.px = (int)data.point.x;
        an.py = (int)data.point.y;
        an.dir = data.dir;
        thing = ThingUtil.addAnimal(an);
        thing.updateInView();
        FrameTimerManager.getInstance("default").add(2, 1, onEnd, null, -1);

        if (data.cid == "806010001")
        {
            FrameTimerManager.getInstance("default").add(1, 0, check, null, -1);
        }
    }

    void check()
    {
        // The avatar may not be loaded yet, so check keeps polling until it exists.
        if(thing.avatar != null)
        {
            thing.setTitlePoint(4395,1035);
            thing.avatar.transform.FindChild("506010001@gun").gameObject.SetActive(true);
            thing.avatar.animation.Play("jump");
            FrameTimerManager.getInstance("default").remove(check);

            if (data.sound != null)
                FrameTimerManager.getInstance("default").add(50, 1, delayPlay, null, -1);
        }
    }

    void delayPlay()
    {
        AudioManager.playBeginMusic(data.sound,
                                        AudioUtil.LEVEL_WINDOW);
    }

    void onEnd()
    {
        onOver(null);
    }

}
