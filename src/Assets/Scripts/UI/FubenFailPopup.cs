/*
 * Shows a small timed popup with a message and one exit button. show() sets FuBenUtil.isfail,
 * resets leftCount to 5 and registers onFresh with FrameTimerManager. Each onFresh call counts
 * down and rewrites the label through the desStr format. At zero it takes the same exit path as
 * the button: that path sends "sFubenExit", removes the timer and destroys the window. destroy
 * clears the static instance, so getInstance builds a new object next time.
 */
using UnityEngine;
using AssemblyCSharp;
/// <summary>
/// 天界试炼死亡提示
/// </summary>
public class FubenFailPopup : Window {
    private string desStr=LanUtil.getValue(107419);
    public static FubenFailPopup instance;
    private UILabel desLabel;
    private Button btnExit;
    private int leftCount;
    protected override void OnStart() {
        initUI();
        setBGStyle("cellbg1");
        btnClose.gameObject.SetActive(false);
    }

    private void initUI() {
        z = -500;
        setSize(400, 250);


        desLabel = UICreate.createBlackLabel(content, string.Format(desStr,leftCount), 0, 0, 100, 30, 20);
        desLabel.fontSize = 24;
        desLabel.name = "desLabel";
        desLabel.alignment = NGUIText.Alignment.Center;
        desLabel.overflowMethod = UILabel.Overflow.ClampContent;
        desLabel.SetDimensions(415, 200);
        desLabel.transform.localPosition = new Vector3 (5, -35, 0);
        btnExit = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        btnExit.setText(LanUtil.getValue(107420));
        btnExit.setLocation(200, -145, -10);
        btnExit.setSize(100, 55);
        btnExit.onClick = onExit;
        btnExit.setDepth(2);
        // The collider on content is 1500 by 1000, so clicks well outside the 400 by 250 frame
        // still land on the popup.
        BoxCollider cd = NGUITools.AddWidgetCollider(content);
        cd.center = new Vector3(0, 0, transform.localPosition.z + 1);
        cd.size = new Vector3(1500, 1000, 0);

    }

    public override void show() {
        base.show();
        // Reapplies size and layout, and reactivates the background that an earlier destroy hid.
        refreshBg();
        setBGStyle("cellbg1");
        FuBenUtil.isfail = true;

        leftCount = 5;
        FrameTimerManager.getInstance().add(30, leftCount, onFresh);
    }

    private void onExit(GameObject g) {
        AppFacade.getInstance().SendNotification("sFubenExit");
        // Removing onFresh stops further ticks whether the exit came from the button or from the
        // countdown reaching zero.
        FrameTimerManager.getInstance().remove(onFresh);
        destroy();
    }
    public override void destroy() {
        base.destroy();
        instance = null;

    }
    private void onFresh() {
        leftCount--;
        if (desLabel != null)
            desLabel.text = string.Format(desStr,leftCount);
        if (leftCount <= 0)
            onExit(null);
    }
    public static FubenFailPopup getInstance() {
        if (instance == null) {
            GameObject go = new GameObject();
            instance = go.AddComponent<FubenFailPopup>();
            go.name = "fubenFail";
        }
        return instance;
    }
}
