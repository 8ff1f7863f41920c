/*
 * Displays one beast skill in a draggable list cell through a PetSkillItem component, and on click
 * sends the skill as a PetSkillVO after opening the "flaunt" module. createChildren builds the
 * item, a long-press handler, the collider and a hidden lock background once. setData and
 * SetAllSKill store the skill and start delaySetData, which waits until the item exists before
 * drawing. resetData clears the skill and sets the lock from the player's level against the
 * "lvlArr" entry for currentIndex. Set, SetName and SetNull switch between a normal, a
 * named-and-locked and an empty unclickable state through showBtn and isCanClick.
 */
using UnityEngine;
using System.Collections;
using Proto;
using System.Collections.Generic;
using AssemblyCSharp;
using System;

public class PetSkillCell2 : DragListCell
{
    public ProtoBeastSkill thisVO;

    PetSkillFuseVO currentDropVO;

    public PetSkillItem items;
    public bool _isLock = false;
    /// <summary>
    /// While it holds 100, no slot index has been assigned, and resetData skips its beast-level
    /// lock check.
    /// </summary>
    public int currentIndex = 100; //不可能为这个值
    public int beastLvl = 0;

    private UISprite forbiddenIcon;

    /// <summary>
    /// Keeps createChildren from adding a second PetSkillItem, ScreenLongPress and lock sprite when
    /// it runs again.
    /// </summary>
    private bool created = false;

    /// <summary>
    /// Copied into items.isCreateEffect only when the item is first created, so isCreateEffect must
    /// be called before createChildren to have any effect.
    /// </summary>
    private bool isEffect=true;

    private Vector3 vec = Vector3.zero;
    private bool isChange = false;

    private bool isCanClick = true;

    /// <summary>
    /// Passed on as isSkillBtn in the click notification; Set and SetName turn it on, SetNull turns
    /// it off.
    /// </summary>
    private bool showBtn = false; //是否可以点击

    Dictionary<string, object> petSkillData;

    public object myData;

    public override void clean()
    {
        if (items != null)
        {
            items.dispose();
            items = null;
        }

        base.clean();
    }

    protected override void createChildren()
    {
        onClick = onAllClick;
        base.createChildren();
		petSkillData = MountEvolutionConfig.getSkillConfig();
        if (!created)
        {
            items = gameObject.AddComponent<PetSkillItem>();

            items.isCreateEffect = isEffect;
            gameObject.AddComponent<ScreenLongPress>();//长按
            // The collider is given a fixed size and pushed back on z; a center stored by
            // SetBoxSize with _isChange true replaces this center below.
            bgCollider.size = new Vector3(88,88,1);
            bgCollider.center = new Vector3(0,0,-1.3f);

            forbiddenIcon = UICreate.createUISprite(gameObject, "petSkillLockBG", 0, 0);

            forbiddenIcon.SetDimensions(61, 61);
            forbiddenIcon.gameObject.SetActive(false);
            forbiddenIcon.depth = 3;
            created = true;
        }

        // This runs on every createChildren call, not only the first, so a center passed to
        // SetBoxSize is applied the next time children are built.
        if (isChange)
        {
            bgCollider.center = vec;
        }
    }

    public void isCreateEffect(bool isCreate)
    {
        isEffect = isCreate;
    }

    /// <summary>
    /// Only stores the values; nothing moves until createChildren runs again.
    /// </summary>
    public void SetBoxSize(Vector3 _vec,bool _isChange)
    {
        
        vec = _vec;
      
        isChange = _isChange;
    }

    public void onAllClick(GameObject go)
    {
        // Clicks are ignored after SetName or SetNull until Set enables them again; with no skill
        // set nothing is sent either.
        if (isCanClick == false) return;

        AudioUtil.biaoqianClickBtnSound();
        if (thisVO != null)
        {
            PetSkillInfoVO petSkill = new PetSkillInfoVO();
            petSkill.type = 3;
            petSkill.petskillInfo = thisVO;
            PetSkillVO net = new PetSkillVO();
            net.type = 70001;
            net.petskillvo = petSkill;
            net.skillId = thisVO.skill_id;

            // beastId keeps its default when no pet is currently selected.
            if (MountAndPetDataCenter.currentVO != null) net.beastId = MountAndPetDataCenter.currentVO.petID;
            if (showBtn) net.isSkillBtn = true;

            // The flaunt menu is opened first, then the skill data is sent to it in a second
            // notification.
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("flaunt", 0, 0, null));
            AppFacade.getInstance().SendNotification("rGetFlauntInfo", net);
        }



    }

	protected override void setData(object v)
	{
        // Expects a Hashtable with listdata, beastLvl and currentIndex; the two ints are unboxed
        // by cast, so a missing key throws. Level and index are stored even when listdata is not a
        // ProtoBeastSkill.
        Hashtable pp = v as Hashtable;
        ProtoBeastSkill vo = pp["listdata"] as ProtoBeastSkill;
        beastLvl = (int)pp["beastLvl"];
        currentIndex = (int)pp["currentIndex"];
        
        if(vo == null) return;


        thisVO = vo;
        _isLock = false;
        StartCoroutine(delaySetData());
	}

    private void SetAllData(ProtoBeastSkill vo)
    {
        

        if (vo == null) return;


        thisVO = vo;
        _isLock = false;
        StartCoroutine(delaySetData());    
    }

    public System.Collections.IEnumerator delaySetData()
    {
        // Waits at least one 0.1 s step, then polls every 0.1 s until items exists, because data
        // can be set before createChildren has added the PetSkillItem.
        yield return new WaitForSeconds(.1f);
        while (items == null)
        {
            yield return new WaitForSeconds(.1f);
        }
        items.setBG("hangBtnNormal");
        items.setNameAndLvl(thisVO);
        // A filled slot never shows the lock background.
        forbiddenIcon.gameObject.SetActive(false);
    }
    //工具函数
    public void setProDepth(int depth = 2)
    {
        items.setProDepth(depth);
    }

    /*只有在第一次进入数据的时候调用*/
    private void initData()
    {
        if (petSkillData == null)
        {
            petSkillData = MountEvolutionConfig.getSkillConfig();
        }
        // Locked while the player's level is below the unlock level at lvlArr.<currentIndex>; with
        // lvlArr.2 = 30, a level 29 player sees slot 2 locked and a level 30 player does not.
        if (PlayerData.getInstance().data.lvl < JsonUtil.getInt(petSkillData, "lvlArr." + currentIndex))
        {
            _isLock = true;
        }
        else
        {
            _isLock = false;
        }
        if (forbiddenIcon != null && forbiddenIcon.gameObject != null)
        {
            forbiddenIcon.gameObject.SetActive(_isLock);
        }

    }

    public void resetData(string bgName = "hangBtnNormal")
    {
        _isLock = false;
        thisVO = null;
        if (items != null)
        {
            items.resetFun();
        }
        // With an assigned index, the lock background is shown when beastLvl is at or below the
        // slot's unlock level. initData then sets it again from the player's level, so that result
        // is what remains visible.
        if (currentIndex != 100)
        {
            if (beastLvl <= JsonUtil.getInt(petSkillData, "lvlArr." + currentIndex))
            {
                if (forbiddenIcon != null)
                {
                    forbiddenIcon.gameObject.SetActive(true);
                }

                if (items != null)
                {
                    items.setBG("hangBtnNormal");
                }
            }
        }

        initData();
    }

    /// <summary>
    /// Clicking is enabled only after setData has stored the new skill.
    /// </summary>
    public void Set(object v)
    {
        myData = v;
        ShowLock(false);
        setData(v);
        showBtn = true;
        isCanClick = true;
    }

    public void SetAllSKill(ProtoBeastSkill v)
    {
        
        SetAllData(v);       
    }

    public void SetName(string needText)
    {
        // An empty string leaves the cell as it is; otherwise the lock overlay and the text are
        // shown and clicks are disabled.
        if (!needText.Equals(""))
        {
            ShowLock(true);
            items.SetName(needText);
            items.setBG("hangBtnNormal");
            showBtn = true;
            isCanClick = false;
        }
    }

    public GameObject GetBg()
    {
        return items.GetBg();

    }

    public void SetNull()
    {
        ShowLock(false);
        items.setBG("hangBtnNormal");
        items.SetName("");
        showBtn = false;
        isCanClick = false;

        // The effect object is destroyed only when the item has one.
        if (GetEffect() != null)
            Destroy(GetEffect());

    }

    private UISprite lockSprite;
    public void ShowLock(bool isShow)
    {
        if (isShow)
        {
            // The first request creates the sprite, which starts visible; later requests only
            // reactivate it.
            if (lockSprite == null)
            {
                lockSprite = UICreate.createUISprite(gameObject, "petskillLock", 0, 0);
                lockSprite.depth = 2;
            }
            else
                lockSprite.gameObject.SetActive(true);
        }
        else
        {
            if (lockSprite != null)
                lockSprite.gameObject.SetActive(false);
        }
    }

    public void SetEffectActive(bool isShow)
    {
        if (items != null && items.GetEffect() != null)
            items.GetEffect().gameObject.SetActive(isShow);
    }

    public GameObject GetEffect()
    {
        return items.GetEffect();
    }

    public override void showEffect(bool show)
    {
        base.showEffect(show);
        if (dragPanelCon == null || dragPanelCon.draggablePanel == null) return;
        // The effect is shown only when the cell's x plus 50 lies strictly inside a 525-wide span
        // starting at the absolute panel offset. For a panel x of -200 the span is 200 to 725: a
        // cell at x 300 tests 350 and shows its effect, while a cell at x 700 tests 750 and hides
        // it.
        int panelLeft = (int)dragPanelCon.draggablePanel.gameObject.transform.localPosition.x; //滑动区域的最左边x
        panelLeft = Mathf.Abs(panelLeft);
        int panelRight = panelLeft + 525;
        int height = (int)gameObject.transform.localPosition.x + 50;

        if (panelLeft < height && height < panelRight)
            SetEffectActive(true);
        else
            SetEffectActive(false);
    }
}
