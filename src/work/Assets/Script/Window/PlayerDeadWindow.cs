/*
 * Shows the death popup with a revive countdown that ticks once per second, plus a button to
 * revive with an item. getInstance lazily creates one window. showWindow shows it, plays a death
 * sound chosen by the player's career and starts the countdown. When the countdown runs out, the
 * window sends the same revive request as the point button and destroys itself. The item button
 * revives with item 200000016 when the pack holds one, and otherwise goes through NoMoreTipsWindow
 * before sending a buy-and-use notification. destroy clears instance, so the next getInstance
 * builds a fresh window with its fields at their initial values.
 */
using AssemblyCSharp;
using System.Collections;
using UnityEngine;

public class PlayerDeadWindow : Window
{
    public static PlayerDeadWindow instance;

    private string descString = "";

    private UILabel desLabel;

    private BoxCollider panelCollider;

    private Button pointBtn;

    private Button itemBtn;

    private static readonly string str2 = LanUtil.getValue(107422);

    /// <summary>
    /// Passed to string.Format with the remaining seconds as its only argument.
    /// </summary>
    private string str1 = LanUtil.getValue(107421);

    private bool isShowBtn = true;

    private static UnityEngine.Color bgColor = new UnityEngine.Color(0f, 0f, 0f, 0.4f);

    private float tipPx = 150f;

    private float tipPy = -10f;

    /// <summary>
    /// Remaining seconds; countDown lowers it once per second and sends the revive request once it
    /// has reached zero.
    /// </summary>
    private int time;

    protected override void OnStart()
    {
        this.initUI();
        base.setBGStyle("cellbg1");
    }

    private void initUI()
    {
        base.setSize(300, 200);
        this.desLabel = UICreate.createNormalLabel(this.content, "label", 0, 0, 100, 30, 20);
        this.desLabel.text = this.descString;
        this.desLabel.color = new Color(27f / 255f, 36f / 255f, 27f / 255f);
        this.desLabel.name = "desLabel";
        this.desLabel.SetDimensions(200, 100);
        this.desLabel.pivot = UIWidget.Pivot.Center;
        this.desLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        this.desLabel.lineWidth = 250;
        this.desLabel.transform.localPosition = new Vector3(this.tipPx, this.tipPy, 0f);
        this.desLabel.depth = 1;
        this.pointBtn = UICreate.createButton(this.content, "button", 0, 0, 125, 54, 22);
        this.pointBtn.setText(LanUtil.getValue(107423));
        this.pointBtn.setLocation(100, -90, -10);
        this.pointBtn.setSize(125, 54);
        this.pointBtn.onClick = new UIEventListener.VoidDelegate(this.onpointBtnClick);
        this.pointBtn.gameObject.SetActive(false);
        this.pointBtn.setDepth(this.getParentDepth() + 1);
        this.itemBtn = UICreate.createButton(this.content, "button", 0, 0, 125, 54, 22);
        this.itemBtn.setText(LanUtil.getValue(107424));
        this.itemBtn.setLocation(150, -90, -10);
        this.itemBtn.setSize(125, 54);
        this.itemBtn.onClick = new UIEventListener.VoidDelegate(this.onitemBtnClick);
        this.itemBtn.setDepth(this.getParentDepth() + 1);
        // A large collider on the content catches clicks over a 1500 by 1000 area, placed one unit
        // further along z than this window's transform.
        this.panelCollider = NGUITools.AddWidgetCollider(this.content);
        this.panelCollider.center = new Vector3(0f, 0f, base.transform.localPosition.z + 1f);
        this.panelCollider.size = new Vector3(1500f, 1000f, 0f);
        // Applies a setShowBtn value that was chosen before the UI existed.
        this.setShowBtn(this.isShowBtn);
    }

    public void showWindow(int time = 15)
    {
        if (FuBenUtil.isShushan())
        {
            // Appends str2 to the countdown format in that scene; a fresh instance from
            // getInstance starts again from the base text.
            this.str1 += str2;
        }
        this.show();
        this.refreshBg();
        AudioManager.play("death_" + PlayerData.getInstance().data.career, false);
        this.setCountDown(time);
        base.setLocation(-this.w / 2, this.h / 2, -10f);
        if (this.pointBtn != null)
        {
            this.pointBtn.setDepth(this.getParentDepth() + 1);
        }
        if (this.itemBtn != null)
        {
            this.itemBtn.setDepth(this.getParentDepth() + 1);
        }
    }

    public void setTipLocation(float px, float py)
    {
        this.tipPx = px;
        this.tipPy = py;
        if (this.desLabel != null)
        {
            this.desLabel.transform.localPosition = new Vector3(px, py, 0f);
        }
    }

    public void setShowBtn(bool showBtn = true)
    {
        this.isShowBtn = showBtn;
        if (this.pointBtn != null)
        {
            // The point button is hidden whatever showBtn is, and the close button is always
            // hidden; only the item button follows the flag.
            this.pointBtn.gameObject.SetActive(false);
        }
        if (this.itemBtn != null)
        {
            this.itemBtn.gameObject.SetActive(showBtn);
        }
        if (this.btnClose != null)
        {
            this.btnClose.gameObject.SetActive(false);
        }
        if (showBtn)
        {
            this.desLabel.transform.localPosition = new Vector3(this.tipPx, this.tipPy, 0f);
        }
    }

    private void setCountDown(int sec)
    {
        this.time = sec;
        // With sec of 0 or less neither the text nor the timer changes. If the timer is already
        // running, it is left alone and only time is reset.
        if (this.time > 0)
        {
            this.setText(string.Format(this.str1, this.time));
        }
        if (this.time > 0 && !base.IsInvoking("countDown"))
        {
            this.stopCountDown();
            base.InvokeRepeating("countDown", 1f, 1f);
        }
    }

    private void countDown()
    {
        // Example with 15: showWindow shows 15, the ticks at 1 to 15 s show 14 down to 0, and the
        // tick at 16 s stops the timer, sends the revive request and destroys the window.
        if (this.time <= 0)
        {
            this.stopCountDown();
            this.onpointBtnClick(null);
            this.destroy();
        }
        else
        {
            this.time--;
        }
        this.setText(string.Format(this.str1, this.time));
    }

    private void stopCountDown()
    {
        // CancelInvoke with no argument cancels every pending Invoke on this component, not only
        // countDown.
        base.CancelInvoke();
    }

    public void setText(string str)
    {
        if (this.desLabel != null)
        {
            this.desLabel.text = str;
        }
        else
        {
            // Before initUI creates the label, the text is kept in descString, which initUI uses
            // as the label's first text.
            this.descString = str;
        }
    }

    private void onpointBtnClick(GameObject gameObject)
    {
        Hashtable hashtable = new Hashtable();
        // reliveType is 4 when FuBenUtil.isXianzhong() holds, 2 when isBeiJiFuBen(0) holds and 1
        // otherwise, always with itemId 0. The countdown expiry reuses this handler with a null
        // GameObject.
        if (FuBenUtil.isXianzhong())
        {
            hashtable.Add("reliveType", 4);
        }
        else if (FuBenUtil.isBeiJiFuBen(0))
        {
            hashtable.Add("reliveType", 2);
        }
        else
        {
            hashtable.Add("reliveType", 1);
        }
        hashtable.Add("itemId", 0);
        PlayerConnect.sPlayerRevive(hashtable);
    }

    private void onitemBtnClick(GameObject gameObject)
    {
        // With none of that item in the pack, the user is asked to buy and use one unless tipsDic2
        // holds true for "bubenReveive", the same key as NoMoreTipsWindow.FUBEN_REVEIVE. Otherwise
        // a revive is requested with the item.
        if (PackListUtil.getInstance().getDragInfoVO("200000016").counts == 0)
        {
            bool tart = true;
            if (!NoMoreTipsWindow.tipsDic2.TryGetValue("bubenReveive", out tart) || tart != true)
            {
                // Shows the don't-ask-again checkbox; OK with it checked makes later clicks call
                // buyAndUse directly.
                NoMoreTipsWindow.boxShow = true;
                NoMoreTipsWindow.showPopup("bubenReveive", LanUtil.getValue(107425), new NoMoreTipsWindow.OKCallback(this.buyAndUse), null, LanUtil.getValue(107426), LanUtil.getValue(107427));
            }
            else
            {
                this.buyAndUse();
            }
        }
        else
        {
            Hashtable hashtable = new Hashtable();
            hashtable.Add("reliveType", 2);
            hashtable.Add("itemId", 200000016);
            PlayerConnect.sPlayerRevive(hashtable);
        }
    }

    private void buyAndUse()
    {
        // Sends the sFubenBuyUse notification with 2 as its body through the AppFacade instance.
        AppFacade.getInstance().SendNotification("sFubenBuyUse", 2);
    }

    public override void destroy()
    {
        base.destroy();
        // Cleared after base.destroy so that the next getInstance creates a new window.
        PlayerDeadWindow.instance = null;
    }

    public static PlayerDeadWindow getInstance()
    {
        if (PlayerDeadWindow.instance == null)
        {
            GameObject gameObject = new GameObject();
            PlayerDeadWindow.instance = gameObject.AddComponent<PlayerDeadWindow>();
            gameObject.name = "PlayerDeadWindow";
        }
        return PlayerDeadWindow.instance;
    }
}
