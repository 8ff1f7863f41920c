/*
 * Shows or hides scene creatures for a drama step. With isShow false it builds
 * ThingUtil.filterList from the step's thing id, the player's role id and, when cid is set, the
 * first creature with that cid; check then hides every other creature's avatar. With isShow true
 * it refreshes every creature's view and clears the filter; check then activates all avatars in
 * the wait animation.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
public class DramaExeHideMonster
{
    public UIEventListener.VoidDelegate onOver;
    public DramaExeVO data;
    long thingId = 0;

    public void start()
    {
        if (!data.isShow)
        {
            // A new list replaces any earlier filter on each call.
            ThingUtil.filterList = new System.Collections.ArrayList();
            ThingUtil.filterList.Add(data.thingId);
            ThingUtil.filterList.Add(GlobalVar.player.data.roleId);
            if(data.cid != null)
            {
                var monster = getMonster(data.cid);
                if (monster != null)
                    ThingUtil.filterList.Add(monster.data.roleId);
            }
        }
        else
        {
            showAll();
            ThingUtil.filterList = null;
        }

        check();
    }


    void check()
    {
        var list = ThingUtil.things();
        foreach (KeyValuePair<string, ThingPlayer> pair in list)
        {
            var anim = pair.Value as AnimalPlayer;
            if (anim != null)
            {
                // Creatures whose avatar is not loaded, and those of category sceneEffect, are
                // left untouched.
                if (anim.avatar != null && anim.data.category != "sceneEffect")
                {
                    if (data.isShow)
                    {
                        anim.avatar.SetActive(true);
                        anim.avatar.animation.Play("wait");
                    }
                    else
                    {
                        if (ThingUtil.filterList.IndexOf(anim.data.roleId) >= 0)
                            anim.avatar.SetActive(true);
                        else
                            anim.avatar.SetActive(false);
                    }
                }
            }
        }
    }

    void showAll()
    {
        var list = ThingUtil.things();
        foreach (KeyValuePair<string, ThingPlayer> pair in list)
        {
            var anim = pair.Value as AnimalPlayer;
            if (anim != null)
            {
                anim.updateInView();
            }
        }
    }

    /// <summary>
    /// Returns the first creature with a matching cid, in the order things() yields them, or null
    /// if none matches.
    /// </summary>
    AnimalPlayer getMonster(string cid) 
    {
        var list = ThingUtil.things();
        foreach (KeyValuePair<string, ThingPlayer> pair in list)
        {
            var anim = pair.Value as AnimalPlayer;
            if (anim != null && anim.data.cid == cid)
            {
                return anim;
            }
        }

        return null;
    }

}
