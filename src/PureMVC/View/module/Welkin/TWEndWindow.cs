/*
 * End-of-event popup that shows two stacked atlas images and closes itself on the first click on
 * its parent object or after a countdown. OnStart hooks that click once and builds the UI, which
 * starts a repeating one-second timer. destroy stops the timer, restores the countdown, releases
 * the background image and unloads the "TowardsWelkin" atlas. getInstance creates the single
 * instance on a new GameObject the first time it is called.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;
public class TWEndWindow : Window
{
    private static TWEndWindow instance;
    private Button closeBtn;
    private UIAtlasSimpleBg winBg;
    private UIAtlasSimpleBg win;
    private int disappearTime = 7;
    private UIEventListener listener;
    protected override void OnStart()
    {
        z = -200;
        if (gameObject.transform.parent != null)
        {
            listener = UIEventListener.Get(gameObject.transform.parent.gameObject);
            listener.onClick = onClick;
        }
        InitUI();
    }

    void InitUI()
    {
        btnClose.gameObject.SetActive(false);
        winBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("TowardsWelkin", "endWinBg", "uiatlas"), 0, 65);
        winBg.depth = 5;
        win = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("TowardsWelkin", "endWin", "uiatlas"), 0, 65);
        win.depth = winBg.depth+1;
        er.gameObject.SetActive(false);
        // The IsInvoking check stops a second timer from being stacked if InitUI runs while one is
        // already active.
        if (disappearTime > 0 && !IsInvoking("OnTimer"))
            InvokeRepeating("OnTimer", +1, 1);
    }

    void OnRanking(GameObject go)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinRankWin"));
        destroy();
    }
    void OnTimer()
    {
        // Example: starting from 7, ticks take the count to 6, 5 and on down to 0 without closing.
        // The eighth tick, about eight seconds after start, makes it -1 and destroys the window.
        if ((disappearTime=disappearTime - 1) < 0)
        {
            destroy();
        }
    }

    void OnCloseClick(GameObject go)
    {
        destroy();
    }

    void onClick(GameObject go)
    {
        // The click handler is removed first, so only the first click is handled.
        listener.onClick = null;
        if (isShow)
        {
            destroy();
        }
    }

    public static TWEndWindow getInstance()
    {
        if (instance == null)
        {
            GameObject gameObj = new GameObject();
            instance = gameObj.AddComponent<TWEndWindow>();
            gameObj.name = "TWEndWindow";
        }
        return instance;
    }

    public override void show()
    {
        base.show();
    }

    public override void destroy()
    {
        CancelInvoke();
        // The count is reset so that a later show starts a full countdown again.
        disappearTime=7;
        if (this.winBg != null)
        {
            winBg.Clean();
            winBg = null;
        }
        base.destroy();
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("TowardsWelkin", "uiatlas"));
    }
}
