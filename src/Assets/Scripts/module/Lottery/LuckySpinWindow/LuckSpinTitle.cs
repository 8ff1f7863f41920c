/*
 * Draws the wheel's title strip: a background image, an activity-period label and a remaining-time
 * label. SetData fills both labels and registers CountDown on the default frame timer. CountDown
 * decrements leftTime, refreshes the remaining-time label and removes itself once the value
 * reaches zero. SetWindow adds the purchase or recharge header image. OnDestroy releases both
 * images and also removes CountDown, so the callback stops even if the countdown has not finished.
 */
using UnityEngine;
using AssemblyCSharp;

public class LuckSpinTitle : MonoBehaviour
{
    private UILabel lblTimeActivity;
    private UILabel lblTimeSurplus;
    private int leftTime = 0;
    private SimpleBg winTitleBg;
    private UIAtlasSimpleBg purchase;

    private void Start()
    {

        gameObject.name = "LuckSpinTitle";
        winTitleBg = UICreate.createSimpleBg (gameObject,UrlManager.GetImagesPath("LuckSpin/title.png"),497,-80);
        winTitleBg.depth = 1;
        lblTimeActivity = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblTimeActivity.name = "lblTimeActivity";
        lblTimeActivity.depth = 6;
        lblTimeActivity.effectStyle = UILabel.Effect.None;
        lblTimeActivity.transform.localPosition = new Vector3(36, -44, 0);


        lblTimeSurplus = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblTimeSurplus.name = "lblTimeSurplus";
        lblTimeSurplus.depth = 6;
        lblTimeSurplus.effectStyle = UILabel.Effect.None;
        lblTimeSurplus.transform.localPosition = new Vector3(36, -68, 0);
    }

    public void SetData(long start, long end, long left)
    {

        // left is narrowed to int; the countdown runs on this copy, not on the message.
        leftTime = (int)left;

        // 活动：
        lblTimeActivity.text = string.Format("活动时间:{0}~{1}", TimeTransform.getInstance().transSeconds8(start), TimeTransform.getInstance().transSeconds8(end));

        // The text reads "remaining time:" followed by left formatted by transSeconds11.
        lblTimeSurplus.text = string.Format("剩余时间:{0}", TimeTransform.getInstance().transSeconds11((int)left));

        FrameTimerManager.getTimer("default").add(1, 0, CountDown);
        
    }

    private void CountDown()
    {
        leftTime--;
        // The callback removes itself at zero, but the label is still written once more. For
        // example, leftTime 1 becomes 0, the timer entry is removed, and the label shows
        // transSeconds11(0).
        if (leftTime <= 0)
            FrameTimerManager.getTimer("default").remove(CountDown);

        lblTimeSurplus.text = string.Format("剩余时间:{0}", TimeTransform.getInstance().transSeconds11(leftTime));
    }

    public void SetWindow(string name)
    {
        // Any name other than PurchaseSpin, including an empty string, gets the recharge header.
        if (name == LuckySpinConfig.PurchaseSpin)
            purchase = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("LuckySpin", "purchase", "uiatlas"), 0, -10);
        else
            purchase = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("LuckySpin", "recharge", "uiatlas"), 0, -10);
        
        purchase.transform.localPosition = new Vector3(289, -78, 0);
        purchase.depth = 4;
    }

    void OnDestroy()
    {
        if (winTitleBg != null)
        {
            winTitleBg.Unload();
            winTitleBg = null;
        }

        if (purchase != null)
        {
            purchase.Clean();
            purchase = null;
        }

        // This stops CountDown from writing to lblTimeSurplus after the object is gone, when
        // SetData ran and the count had not reached zero.
        FrameTimerManager.getTimer("default").remove(CountDown);
    }
}
