/*
 * Counts frames over windows of f_UpdateInterval real seconds and turns each finished window into
 * an FPS figure and a frame time in milliseconds. Every frame it writes those figures, plus memory
 * use while showMore is on, into a label, and it copies the truncated FPS into GlobalVar.fps.
 * getInstance builds the panel lazily under the window UI root. showWindow and hide switch it on
 * and off and keep the static isShow flag in step.
 */
using UnityEngine;
using AssemblyCSharp;

public class FpsPanel : MonoBehaviour {

    private static FpsPanel instance;
    // Fps计算间隔时间
    public float f_UpdateInterval = 1;
    // 计时器
    private float f_LastInterval;
    // 帧数
    private int i_Frames = 0;
    // Fps
    private float f_Fps;
    // 毫秒
    private float f_ms;

    private UILabel fpsLabel;

    private Button moreButton;

    private bool showMore = true;
    /// <summary>
    /// Only showWindow and hide set this flag, so it stays stale if the GameObject is toggled by
    /// other means.
    /// </summary>
    public static bool isShow = false;
    private void Start () {

		// realtimeSinceStartup ignores Time.timeScale, so the measurement still runs while the
		// game is paused or slowed.
		f_LastInterval = Time.realtimeSinceStartup;
        i_Frames = 0;
        fpsLabel = UICreate.createLabel(gameObject, "fpsLabel", 113, -150, 100, 30, 20);
        fpsLabel.pivot = UIWidget.Pivot.TopLeft;
        fpsLabel.effectStyle = UILabel.Effect.Outline;
        fpsLabel.effectDistance = FontConfig.stroke_1;
        fpsLabel.effectColor = new Color(0.08235294f, 0.08235294f, 0.08235294f);   
        fpsLabel.SetDimensions (320, 100);

        moreButton = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
        moreButton.setText(LanUtil.getValue(110333));
        moreButton.transform.localScale = Vector3.one;
        moreButton.transform.localPosition = new Vector3(214, -93, 0);
        moreButton.setSize(75,40);
        moreButton.onClick = onMoreClick;
        moreButton.setDepth(1);
	}
	// Update is called once per frame
	private void Update () {
        ++i_Frames;
        // Example: with an interval of 1, 58 frames counted over 1.02 s give f_Fps ≈ 56.86 and
        // f_ms ≈ 17.59. Before the first window ends, both stay at 0 and the label shows 0.00.
        if (Time.realtimeSinceStartup > f_LastInterval + f_UpdateInterval)
        {
            // 计算 Fps
            f_Fps = i_Frames / (Time.realtimeSinceStartup - f_LastInterval);
            // 计算 ms ，除以零的时候，返回最大值
            f_ms = 1000.0f / (float)Mathf.Max(f_Fps, 0.00001f);
            // 清空帧数
            i_Frames = 0;
            // 最后的矫正时间
            f_LastInterval = Time.realtimeSinceStartup;
        }

        if (showMore)
        {

            // usedHeapSize is in bytes, so dividing by 1048576 gives MB; systemMemorySize is
            // already reported in MB.
            fpsLabel.text = "FPS:" + f_Fps.ToString("f2") + "  " + f_ms.ToString("f2") + "ms" +
                "\nMemory:" + (Profiler.usedHeapSize / 1048576.0).ToString("0.0") + "MB/" + SystemInfo.systemMemorySize.ToString() + "MB"+
                "\n";


            // On Android the text just built is overwritten, and memory is shown as total minus
            // available from SDKInfo.
            if (Application.platform == RuntimePlatform.Android)
            {
                fpsLabel.text = "FPS:" + f_Fps.ToString("f2") + "  " + f_ms.ToString("f2") + "ms" +
                    "\nMemory:" + (SDKInfo.TotalMemory - SDKInfo.AvailMemory) + "MB/" + SDKInfo.TotalMemory + "MB" +
                    "\n";
            }

        }
        else
        {
            fpsLabel.text = "FPS:" + f_Fps.ToString("f2") + "  " + f_ms.ToString("f2") + "ms";
        }

        // Truncates rather than rounds, so 56.86 becomes 56.
        GlobalVar.fps = (int)f_Fps;

    }

    private void onMoreClick (GameObject gameObject)
    {
         
        // The notification below is sent on every click, whichever state the toggle ends in.
        showMore = !showMore;
        if (showMore)
            moreButton.setText(LanUtil.getValue(110334));
        else
            moreButton.setText(LanUtil.getValue(110333));
        
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("test",0,0,null));
    }

    public static FpsPanel getInstance()
    {
        if(instance == null)
        {
            GameObject g = new GameObject();
            GameObject windowUI = DataUtils.getWindowUIGo;
            instance = g.AddComponent<FpsPanel>();
            // Copying the window root's layer makes the panel render with that UI's camera.
            g.layer = windowUI.layer;
            g.name = "FpsPanel";
            g.transform.parent = windowUI.transform;
            g.transform.localPosition = new Vector3(-345, 322, 0);
            g.transform.localScale = new Vector3(1, 1, 1);
           
        }
        return instance;
    }

    public void showWindow()
    {
        gameObject.SetActive(true);
        isShow = true;
    }

    public void hide()
    {
        gameObject.SetActive(false);
        isShow = false;
    }
}
