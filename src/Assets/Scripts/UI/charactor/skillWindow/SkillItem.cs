/*
 * Shows one skill icon with an optional background, a press handler and a cooldown overlay. Start
 * builds the background and icon, adds a collider sized by index, hooks press events and applies
 * any skill ID set earlier. It then calls onFinishInit so an owner can add its own widgets.
 * SetCDTime registers CDTimer with the default FrameTimerManager, and CDTimer shrinks a filled
 * gray mask and countdown until the deadline passes. Gray, IsAttacking, EnableBtn and the cooldown
 * all share the icon color and canUse. The trigger callbacks record the collider currently
 * overlapped, which drag-and-drop code reads.
 */
using UnityEngine;
using AssemblyCSharp;
/// <summary>
/// 技能条目
/// </summary>
public class SkillItem : NewBieButton
{
    public int index = 0;
    private int _depth = 1;
    /// <summary>
    /// Stores the value and, once the icon exists, puts the background at that depth and the icon
    /// one above it. Start reapplies the stored value after creating both.
    /// </summary>
    public int depth { 
        set {
            _depth = value;
            if (skill != null)
            {
                if(bg!=null)
                    bg.depth = value;
                skill.depth = value+1;
            }
        }
        get { return _depth; }
    }
    /// <summary>
    /// -1 until set; SetSkillID treats 0 or less as an empty slot.
    /// </summary>
    public int skillID = -1;
    public UIEventListener listener;

	public BoxCollider box;
    /// <summary>
    /// Set to null before Start to skip creating a background.
    /// </summary>
    public string skillBgName = "itemBg";
    public int skillSize = 0;
    public bool isScale = false;

    public GameObject collision;

    public bool canUse {get;set;}

    protected UIAtlasSimpleBg skill;

    protected UIAtlasSimpleBg bg;
    private bool isGray=false;
    private bool isAttacking=false;

    public UIEventListener.VoidDelegate onClick=null;

    public VoidCallback onFinishInit=null;

    void Start()
    {
        if (skillBgName != null)
        {
            bg = UICreate.createUIAtlasSimpleBg( this.gameObject, "");
            bg.name = "bg";
            bg.Url = UrlManager.ModuleAtlasPath("skill", skillBgName, "uiatlas");
        }
      
        skill = UICreate.createUIAtlasSimpleBg( this.gameObject, "");
        if (skillSize != 0)
            skill.setSize(skillSize, skillSize);

		box = this.gameObject.AddComponent<BoxCollider> ();
		// Index 0 gets a 140 by 140 collider; every other index gets 87 by 87.
		if (index == 0)
			box.size = new Vector3 (140, 140);
		else box.size = new Vector3 (87, 87);
        listener = UIEventListener.Get(this.gameObject);
        listener.onPress = this.OnSkillPress;

        if (this.skillID > 0)
            this.SetSkillID(skillID);

        this.depth = this._depth;

        if (onFinishInit != null)
            onFinishInit();
    }

    /// <summary>
    /// Fires onClick on press-down only. With isScale, the item grows to 1.1 while held and returns
    /// to 1.0 on release.
    /// </summary>
    private void OnSkillPress(GameObject go, bool state)
    {
        if (state && onClick != null)
            onClick(go);

        if (isScale)
            go.transform.localScale = Vector3.one * (state ? 1.1f : 1.0f);
    }

    /// <summary>
    /// Before Start has created the icon, only the ID is stored and Start applies it. A positive ID
    /// loads that skill's atlas icon and makes it usable. A zero or negative ID empties the slot
    /// and resets the gray state, color and icon.
    /// </summary>
    public void SetSkillID(int skillID)
    {
        if (skill != null)
        {
            this.gameObject.name = skillID.ToString();

            if (skillID > 0)
            {
                this.canUse = true;
                skill.Url = UrlManager.ModuleAtlasPath("skill", skillID.ToString(), "uiatlas");
                skill.name = "" + skillID;
            }
            else
            {
                if (!this.canUse&&grayMask!=null)
                {
                    // this.skillID still holds the previous ID here, so the running cooldown of
                    // the old skill is the one cleared.
                    SkillDataCenter.SkillCool(this.skillID, false);
                    FrameTimerManager.getInstance("default").remove(this.CDTimer);
                    grayMask.gameObject.SetActive(false);
                }
                isGray=false;
                skill.color=Color.white;
                skill.Unload();
                skill.name = "" + index;
            }
        }

        this.skillID = skillID;
    }

    public bool Gray
    {
        get { return isGray; }
        set
        {
            // Repeated values are ignored. The icon is recolored only when canUse, so during a
            // cooldown the color is left to CDTimer, which re-grays the icon when it finishes.
            if (isGray == value)
                return;
            isGray = value;
            if (canUse)
                skill.color = value ? Color.gray : Color.white;
        }
    }

    public bool IsAttacking{
        get { return isAttacking; }
        set { 
            // Has no effect while Gray is set. Turning it off restores white; turning it on grays
            // the icon only when canUse.
            if (isAttacking == value || isGray)
                return;
            isAttacking = value;
            if(!value || canUse)
                skill.color = value ? Color.gray : Color.white;
        }
    }

    /// <summary>
    /// Clears attacking and blocks use, then records the deadline in real time since startup. The
    /// countdown starts at whole seconds, so 5.7 shows 5.
    /// </summary>
    public void SetCDTime(float cdTime)
    {
        IsAttacking = false;
        this.canUse = false;
        this.cdTime = cdTime;
        this.deadline = Time.realtimeSinceStartup + cdTime;
        FrameTimerManager.getInstance("default").add(1, 0, CDTimer);

        ShowGrayMask(true);

		lblTimer.setNum ((int)cdTime,"" ,false);
    }
    private UISprite grayMask = null;
    private NumberImage lblTimer=null;

    /// <summary>
    /// The first call with isShow true creates the filled mask and countdown above the icon. Later
    /// calls reset the countdown to 0, refill the mask and show or hide it. A first call with
    /// isShow false does nothing.
    /// </summary>
    private void ShowGrayMask(bool isShow)
    {
        if (this.grayMask == null&&isShow)
        {
            this.grayMask = UICreate.createUISprite(this.gameObject, "grayMask");
            this.grayMask.type =  UISprite.Type.Filled;
            this.grayMask.depth = depth + 10;
            this.lblTimer = UICreate.create<NumberImage>(this.grayMask.gameObject, -10, 0);
            this.lblTimer.numWidth = 20;
            this.lblTimer.prefix = "cd";
            this.lblTimer._depth = depth + 11;
        }
        else if (this.grayMask != null)
        {
            this.lblTimer.setNum(0 ,"", false);
            this.grayMask.fillAmount = 1.0f;
            this.grayMask.gameObject.SetActive(isShow);
        }
    }

    private float cdTime;
    private float deadline;

    /// <summary>
    /// Remaining time divided by the total gives the mask fill; for example, 2 s left of 8 gives
    /// 0.25. The countdown rounds up, so 1.2 s shows 2. It finishes only once the ratio is below 0,
    /// after the deadline. The icon is re-grayed if Gray or IsAttacking is set.
    /// </summary>
    public void CDTimer()
    {
        float cost = (deadline - Time.realtimeSinceStartup);
        float percent = cost / cdTime;

		this.lblTimer.setNum ((int)Mathf.Ceil(cost),"",false);

        this.grayMask.fillAmount = percent;

        if (percent < 0)
        {
            canUse = true;
            SkillDataCenter.SkillCool(skillID, false);
            FrameTimerManager.getInstance("default").remove(CDTimer);
            this.grayMask.gameObject.SetActive(false);

            if (this.Gray || this.IsAttacking)
                skill.color = Color.gray;
        }
    }

    public void setSkillSize(int skillSize)
    {
        this.skill.setSize(skillSize, skillSize);
    }

    private void onLongPress(bool isLongPress)
    {
        if (isLongPress)
        {
            this.OnHook();
            FrameTimerManager.getInstance("default").add(5, 0, this.OnHook);
        }
        else
            FrameTimerManager.getInstance("default").remove(this.OnHook);
    }

    private void OnHook()
    {
        if(this.onClick != null)
            this.onClick(this.gameObject);
    }

    /// <summary>
    /// Unregisters CDTimer so the timer stops calling this item, then releases the icon and
    /// background.
    /// </summary>
    void OnDestroy()
    {
        FrameTimerManager.getInstance("default").remove(CDTimer);
        if (this.skill != null)
        {
            this.skill.Clean();
            this.skill = null;
        }
        if (this.bg != null)
        {
            this.bg.Clean();
            this.bg = null;
        }
    }

    /// <summary>
    /// The trigger callbacks keep the last overlapped collider; OnDropFinish in SkillListCell reads
    /// it to find the drop target.
    /// </summary>
    void OnTriggerEnter(Collider collisionInfo)
    {
        collision = collisionInfo.gameObject;
    }
    void OnTriggerStay(Collider collisionInfo)
    {
        collision = collisionInfo.gameObject;
    }
    void OnTriggerExit(Collider collisionInfo)
    {
        collision = null;
    }

    /// <summary>
    /// Width and height come from the icon, which exists only after Start.
    /// </summary>
    public override int width
    {
        get { return  this.skill.width; }
    }

    public override int height
    {
        get { return  this.skill.height; }
    }

    public override GameObject owner
    {
        get { return this.gameObject; }
    }

    /// <summary>
    /// Sets color and canUse directly, without touching the Gray or IsAttacking flags. It has no
    /// effect before Start creates the icon.
    /// </summary>
    public void EnableBtn(bool enable)
    {
        if (this.skill != null)
        {
            this.skill.color = enable ? Color.white : Color.gray;
            this.canUse = enable;
        }
    }
}
