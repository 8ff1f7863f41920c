/*
 * Base behaviour for popup windows, which work mostly on their parent transform: its scale,
 * position, UIPanel depth and render queue. show registers the window with MainWinUtil and
 * PopupUtil and can close the previously open tab window. destroy either disposes at once or first
 * shrinks the parent toward targetPos with tweens, then disposes when the tween finishes. The
 * static scale is shared by every popup, so the value from the most recent OnLaterStart applies to
 * all of them.
 */
using UnityEngine;
using AssemblyCSharp;

/**
 * 弹出窗口
 * */
public class Popup : MonoBehaviour
{
    public int z = 0;
    protected bool eq;

    private static float scale = 0;
    protected string moduleName;

    /// <summary>
    /// Falls back to GlobalVar.winScale until some popup's OnLaterStart has stored a nonzero scale.
    /// </summary>
    public static float Scale
    {
        get { return scale == 0 ? GlobalVar.winScale : scale; }
    }


    //面板是否已经初始化并打开
    public bool isShow = false;
    protected bool isDispose = true;
    public bool isModel = true; // 是否模态
    public bool isHaveModel = false;//是否已经创建了模态
    public bool isScale = true; //是否需要onlateStart的时候计算缩放。
    public Vector3 targetPos = Vector3.zero; // 目标位置

    /// <summary>
    /// 当子对象都创建完成后，设置父节点的位置和缩放
    /// </summary>
    protected virtual void OnLaterStart()
    {
        Transform parentT = getParent();
        if (parentT != null)
        {
            resetParentScale();
            if (!isScale) return;
            if (w == 1136 && h == 640)
            {
                scale = GlobalVar.fullScreenWinScale;
            }
            else
            {
                scale = GlobalVar.winScale;
            }
            if (MainWinUtil.isContainExpPanel(this.gameObject.name) && targetPos == Vector3.zero)
            {
                targetPos = MainWinUtil.lastScaleTargetPos;
            }
            if (targetPos != Vector3.zero)
            {
                MainWinUtil.lastScaleTargetPos = targetPos;
                parentT.localPosition = Vector3.zero;
                parentT.localScale = new Vector3(scale, scale, scale);
            }
            else
            {
                parentT.localPosition = Vector3.zero;
                parentT.localScale = new Vector3(scale, scale, scale);
            }
        }
    }

    /// <summary>
    /// Pins the parent panel's render queue to start at d (default 3400) and moves the parent to z
    /// = -100.
    /// </summary>
    public void updateReaderQ(int d = 3400)
    {
        Transform trans = this.transform.parent;
        if (trans != null)
        {
            UIPanel p = trans.GetComponent<UIPanel>();
            if (p != null)
            {
                p.renderQueue = UIPanel.RenderQueue.StartAt;
                p.startingRenderQueue = d;
            }
            trans.localPosition = new Vector3(0, 0, -100);
        }
    }

    public void resetReaderQ()
    {
        Transform trans = this.transform.parent;
        if (trans != null)
        {
            UIPanel p = trans.GetComponent<UIPanel>();
            if (p != null)
            {
                p.renderQueue = UIPanel.RenderQueue.Automatic;
            }
            trans.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Tweens the parent to scale 0.1 and toward targetPos over MainWinUtil.showWinTime, then
    /// disposes when the scale tween finishes. targetPos is cleared at once, so a second call does
    /// nothing.
    /// </summary>
    public void hideWinByScale()
    {
        if (targetPos != Vector3.zero)
        {
            Transform parentT = getParent();
            if (parentT != null)
            {
                TweenScale tween = TweenScale.Begin(parentT.gameObject, MainWinUtil.showWinTime, new Vector3(0.1f, 0.1f, 0.1f));
                tween.AddOnFinished(onDisposeFinish);
                TweenPosition tweenP = TweenPosition.Begin(parentT.gameObject, MainWinUtil.showWinTime, targetPos);
            }
            targetPos = Vector3.zero;
        }
    }

    /// <summary>
    /// Removes both tween components so that the reset scale and position are not overridden.
    /// </summary>
    public void onDisposeFinish()
    {
        Transform parentT = getParent();
        TweenScale ts = parentT.gameObject.GetComponent<TweenScale>();
        TweenPosition tp = parentT.gameObject.GetComponent<TweenPosition>();
        if (ts != null)
        {
            GameObject.Destroy(ts);
        }
        if (tp != null)
        {
            GameObject.Destroy(tp);
        }
        resetParentScale();
        disposeWin();
    }

    private void disposeWin()
    {
        MainWinUtil.removeIcon(this.gameObject.name);
        // Cancels the changez timer scheduled by show, which would otherwise touch the parent
        // after closing.
        FrameTimerManager.getInstance().remove(changez);
        PopupUtil.close(this.gameObject, isDispose);
    }

    public void resetParentScale()
    {
        Transform parentT = getParent();
        if (parentT != null)
        {
            parentT.localScale = new Vector3(1, 1, 1);
            parentT.localPosition = Vector3.zero;
        }
    }

    private int _w = 1;
    private int _h = 1;

    /// <summary>
    /// 窗体宽度
    /// </summary>
    public int w
    {
        get { return _w; }
        // Setting either size marks eq true.
        set { _w = value; eq = true; }
    }

    /// <summary>
    /// 窗体高度
    /// </summary>
    public int h
    {
        get { return _h; }
        set { _h = value; eq = true; }
    }


    /// <summary>
    /// 面板打开
    /// </summary>
    public virtual void show()
    {
        if (isShow)
        {
            //已打开的面板打开无效
            return;
        }
        isShow = true;
        // Registration with MainWinUtil happens only on the first show. An expandable panel then
        // becomes the current window, and the one before it is closed.
        AppFacade.getInstance().SendNotification("hideTaskTishi", false);
        PopupUtil.show(this.gameObject);
        FrameTimerManager.getInstance().add(2, 1, changez);

        moduleName = JsonUtil.getString(MainWinUtil.GetModuleConfig(), this.gameObject.name + ".0");
        //面板打开或关闭成功之后
        if (!MainWinUtil.isContainIconPanel(this.gameObject.name))
        {
            MainWinUtil.AddIconPanel(this.gameObject.name);
            AppFacade.getInstance().SendNotification("hideAllMainPanel", 2);
        }

        if (MainWinUtil.isContainExpPanel(this.gameObject.name))
        {
            MainWinUtil.preWindowName = MainWinUtil.windowName;
            MainWinUtil.windowName = this.gameObject.name;
            MainWinUtil.AddPanel(this.gameObject.name);

            if (MainWinUtil.preWindowName != "" && MainWinUtil.preWindowName != MainWinUtil.windowName)
            {
                // When both the new and previous windows are ButtonList tabs, the close is delayed
                // 0.02 seconds rather than done immediately.
                if (ButtonList.isContain(MainWinUtil.windowName) && ButtonList.isContain(MainWinUtil.preWindowName))
                {
                    this.Invoke("closeWindow", 0.02f);
                }
                else
                {
                    closeWindow();
                }
            }
        }
    }

    /// <summary>
    /// Expects the parent to carry a UIPanel.
    /// </summary>
    public int getParentDepth()
    {
        return this.transform.parent.GetComponent<UIPanel>().depth;
    }

    protected void setParentDepth(int depth)
    {
        UIPanel panel = this.transform.parent.GetComponent<UIPanel>();
        if (panel != null)
            panel.depth = depth;
    }

    public Transform getParent()
    {
        return this.transform.parent;
    }

    /**
     * 只能修正父容器的坐标
     * */
    public void setPanelLocation(Vector3 v)
    {
        this.transform.parent.localPosition = v;
    }

    /// <summary>
    /// Records which window is closing, so its destroy skips the shrink tween, then asks for it to
    /// be closed with the arguments -1 and 2.
    /// </summary>
    void closeWindow()
    {
        MainWinUtil.currentCloseingWindowName = MainWinUtil.preWindowName;
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(MainWinUtil.preWindowName, -1, 2, null));
    }

    /**
     * 有参数传进index，面板都需要实现
     * */
    public virtual void show(int index)
    {
        show();
    }

    public void setTargetPos(Vector3 pos)
    {
        targetPos = pos;
    }


    /// <summary>
    /// Disposes immediately when no targetPos is set, or when this window is the one closeWindow is
    /// closing.
    /// </summary>
    public virtual void destroy()
    {
        isShow = false;
        resetReaderQ();
        if (targetPos != Vector3.zero && MainWinUtil.currentCloseingWindowName != this.gameObject.name)
        {
            hideWinByScale();
        }
        else
        {
            resetParentScale();
            disposeWin();
        }
    }

    /// <summary>
    /// Applies this popup's z to the parent after the delay scheduled in show.
    /// </summary>
    private void changez()
    {
        this.transform.parent.localPosition = new Vector3(0, 0, z);
    }
}
