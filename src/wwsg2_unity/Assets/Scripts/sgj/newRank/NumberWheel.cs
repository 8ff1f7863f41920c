/*
 * Presents a three-column digit wheel for picking a value. Each column is a vertically scrolling,
 * soft-clipped panel holding ten 80-unit cells for 0–9, and the panel's y offset tells which digit
 * sits in view. showWindow stores the bounds and the static callbacks. OnStart then builds the
 * columns and springs them to the digits of maxNumber. Each finished drag schedules changePage,
 * which turns the three offsets back into the static selectValue, clamped to minNumber..maxNumber.
 * Confirm runs callback while selectValue still holds the pick; destroy then resets the panels,
 * clears the callbacks and zeroes selectValue.
 */
using UnityEngine;

public class NumberWheel : Window
{
    private int maxNumber;
    private int minNumber;

    /// <summary>
    /// The shared result that callback reads. It is valid only until destroy sets it back to 0.
    /// </summary>
    public static int selectValue;

    public delegate void ConfirmCallback();
    /// <summary>
    /// These are static, so one set of callbacks is shared by every NumberWheel; showWindow
    /// replaces them and destroy clears them.
    /// </summary>
    public static ConfirmCallback callback;
    /// <summary>
    /// Runs from destroy on every close except confirm, which nulls it first.
    /// </summary>
    public static ConfirmCallback closeBack;
    public static NumberWheel instance;
    GameObject leftPanel;
    GameObject leftGrid;
    GameObject middlePanel;
    GameObject middleGrid;
    GameObject rightPanel;
    GameObject rightGrid;
    Button sureBtn;
    UISprite wheelBg;
    UIPanel uipLeft;
    UIPanel uipMiddle;
    UIPanel uipRight;
    public NumberWheel()
    {
        isDispose = true;
    }

    protected override void OnStart()
    {
        gameObject.name = "numberWheel";
        initUI();
        SetData();
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        updateReaderQ(3420);
        setPanelLocation(new Vector3(0, 0, -150));
		// Offsets the window by half its own width and height.
		setLocation(-w / 2, h / 2, -400);
    }

    void initUI()
    {
        setSize(325, 225);
        setBGStyle("cellbg1");

        leftPanel = new GameObject();
        leftPanel.transform.parent = content.transform;
        UIScrollView uiScrollView = leftPanel.AddComponent<UIScrollView>();
        uiScrollView.movement = UIScrollView.Movement.Vertical;
        leftPanel.name = "leftPanel";
        resetLocationLeft();
        leftPanel.GetComponent<UIPanel>().depth = getParentDepth() + 1;

        middlePanel = new GameObject();
        middlePanel.transform.parent = content.transform;
        uiScrollView = middlePanel.AddComponent<UIScrollView>();
        uiScrollView.movement = UIScrollView.Movement.Vertical;
        middlePanel.name = "middlePanel";
        resetLocationmiddle();
        middlePanel.GetComponent<UIPanel>().depth = getParentDepth() + 1;

        rightPanel = new GameObject();
        rightPanel.transform.parent = content.transform;
        uiScrollView = rightPanel.AddComponent<UIScrollView>();
        uiScrollView.movement = UIScrollView.Movement.Vertical;
        rightPanel.name = "rightPanel";
        resetLocationRight();
        rightPanel.GetComponent<UIPanel>().depth = getParentDepth() + 1;

        wheelBg = UICreate.createUISprite(content, "defaultBaseboard2", 163, -30);
        wheelBg.SetDimensions(300, 135);
        wheelBg.depth = 0;
        wheelBg.name = "bgSprite";

        wheelBg = UICreate.createUISprite(content, "defaultBaseboard6", 160, -25);
        wheelBg.SetDimensions(275, 90);
        wheelBg.depth = 0;
        wheelBg.name = "wheelBg";

        sureBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        sureBtn.setText(LanUtil.getValue(11));
        sureBtn.setLocation(160, -132, -10);
        sureBtn.name = "sureBtn";

        sureBtn.onClick = onClickHandler;
    }


    void SetData()
    {
        // Splits maxNumber into decimal digits; 357 gives 3, 5, 7. The left column then springs to
        // y = 5 + 80·3 = 245, the offset that puts cell 3 in view. If maxNumber is still 0 here,
        // all three columns rest on 0.
        int first = maxNumber / 100;
        int second = ((maxNumber % 100) / 10);
        int third = (maxNumber % 100) % 10;

        if (leftPanel != null)
            SpringPanel.Begin(uipLeft.gameObject, new Vector3(30, 5 + 80 * first, 0), 15);
        if (middlePanel != null)
            SpringPanel.Begin(uipMiddle.gameObject, new Vector3(125, 5 + 80 * second, 0), 15);
        if (rightPanel != null)
            SpringPanel.Begin(uipRight.gameObject, new Vector3(215, 5 + 80 * third, 0), 15);

        // Until a drag runs changePage, the preset maxNumber stands as the selection.
        selectValue = maxNumber;
    }

    void onClickHandler(GameObject go)
    {
        // Cleared before destroy so that confirming does not also fire the close callback.
        // callback runs before destroy because destroy zeroes selectValue.
        closeBack = null;
        if (callback != null)
        {
            callback();
        }
        destroy();
    }

    void resetLocationLeft()
    {
        // 设置Panel位置
        leftPanel.transform.localPosition = new Vector3(35, 5, 0);
        leftPanel.transform.localScale = Vector3.one;
        uipLeft = leftPanel.GetComponent<UIPanel>();
        uipLeft.clipping = UIDrawCall.Clipping.SoftClip;
        // This clip region, 74×82 around (33, -30), is just larger than one 70×80 cell, so one
        // digit shows at a time.
        uipLeft.baseClipRegion = new Vector4(33, -30, 74, 82);
        uipLeft.clipSoftness = new Vector2(1, 1);

        leftGrid = new GameObject();
        UIGrid numberGrid = leftGrid.AddComponent<UIGrid>();
        numberGrid.cellWidth = 70;
        numberGrid.cellHeight = 80;
        numberGrid.arrangement = UIGrid.Arrangement.Vertical;
        leftGrid.name = "leftGrid";
        leftGrid.transform.parent = leftPanel.transform;
        leftGrid.transform.localPosition = new Vector3(0, -30, -1);
        leftGrid.transform.localScale = Vector3.one;
        // UICenterOnChild snaps the nearest cell to the panel centre after a drag. That keeps the
        // offsets near 5 + 80·i, which changePage matches against.
        UICenterOnChild ucoc = leftGrid.AddComponent<UICenterOnChild>();

        UIScrollView uiScrollView = leftPanel.GetComponent<UIScrollView>();
        // All three columns share DragFinishedEvent, so a drag on any one recomputes every digit.
        uiScrollView.onDragFinished += DragFinishedEvent;

        // Ten cells in grid order, digits 0 to 9, each named by its digit.
        for (int i = 0; i < 10; i++)
        {
            CreateNumberWheel(leftGrid, leftPanel, i.ToString());
        }
    }

    void resetLocationmiddle()
    {
        // Same setup as the left column, placed at x = 125 for the tens digit.
        middlePanel.transform.localPosition = new Vector3(125, 5, 0);
        middlePanel.transform.localScale = Vector3.one;
        uipMiddle = middlePanel.GetComponent<UIPanel>();
        uipMiddle.clipping = UIDrawCall.Clipping.SoftClip;
        uipMiddle.baseClipRegion = new Vector4(33, -30, 74, 82);
        uipMiddle.clipSoftness = new Vector2(1, 1);

        middleGrid = new GameObject();
        UIGrid numberGrid = middleGrid.AddComponent<UIGrid>();
        numberGrid.cellWidth = 70;
        numberGrid.cellHeight = 80;
        numberGrid.arrangement = UIGrid.Arrangement.Vertical;
        middleGrid.name = "middleGrid";
        middleGrid.transform.parent = middlePanel.transform;
        middleGrid.transform.localPosition = new Vector3(0, -30, -1);
        middleGrid.transform.localScale = Vector3.one;
        UICenterOnChild ucoc = middleGrid.AddComponent<UICenterOnChild>();

        UIScrollView uiScrollView = middlePanel.GetComponent<UIScrollView>();
        uiScrollView.onDragFinished += DragFinishedEvent;

        for (int i = 0; i < 10; i++)
        {
            CreateNumberWheel(middleGrid, middlePanel, i.ToString());
        }
    }

    void resetLocationRight()
    {
        // 设置Panel位置
        rightPanel.transform.localPosition = new Vector3(215, 5, 0);
        rightPanel.transform.localScale = Vector3.one;
        uipRight = rightPanel.GetComponent<UIPanel>();
        uipRight.clipping = UIDrawCall.Clipping.SoftClip;
        uipRight.baseClipRegion = new Vector4(33, -30, 74, 82);
        uipRight.clipSoftness = new Vector2(1, 1);

        rightGrid = new GameObject();
        UIGrid numberGrid = rightGrid.AddComponent<UIGrid>();
        numberGrid.cellWidth = 70;
        numberGrid.cellHeight = 80;
        numberGrid.arrangement = UIGrid.Arrangement.Vertical;
        rightGrid.name = "rightGrid";
        rightGrid.transform.parent = rightPanel.transform;
        rightGrid.transform.localPosition = new Vector3(0, -30, -1);
        rightGrid.transform.localScale = Vector3.one;
        UICenterOnChild ucoc = rightGrid.AddComponent<UICenterOnChild>();
        UIScrollView uiScrollView = rightPanel.GetComponent<UIScrollView>();
        uiScrollView.onDragFinished += DragFinishedEvent;

        for (int i = 0; i < 10; i++)
        {
            CreateNumberWheel(rightGrid, rightPanel, i.ToString());
        }
    }

    void CreateNumberWheel(GameObject parent, GameObject panel, string num)
    {
        GameObject numWheel = UICreate.createGameObject(parent, 0, 0, 0);
        numWheel.name = num;
        numWheel.transform.localPosition = new Vector3(0, 32, 0);
        // The 70×80 collider gives the cell a hit area, so presses on it reach the
        // UIDragScrollView, which forwards the drag to the column's scroll view.
        BoxCollider boxcollider = numWheel.AddComponent<BoxCollider>();
        boxcollider.size = new Vector3(70, 80, 0);
        boxcollider.center = new Vector3(31, 0, 0);
        UISlicedSprite sprite = UICreate.createSlicedSprite(numWheel, "wheelBg", MyUISettings.atlas3, 0, 0, -0.01f, 0);
        sprite.name = "bg";
        sprite.pivot = UIWidget.Pivot.Left;
        sprite.SetDimensions(70, 80);
        sprite.transform.localPosition = Vector3.zero;

        // Label
        UILabel num_label = UICreate.createLabel(numWheel, num, 18, 0, 100, 30, 20);
        num_label.fontSize = 50;

        UIDragScrollView uids = numWheel.AddComponent<UIDragScrollView>();
        uids.scrollView = panel.GetComponent<UIScrollView>();
    }

    void DragFinishedEvent()
    {
        // Digit 9 rests at y = 5 + 80·9 = 725. A column dragged to 735 or beyond springs back to
        // digit 0's offset.
        if (leftPanel.transform.localPosition.y >= 735)
            SpringPanel.Begin(uipLeft.gameObject, new Vector3(35, 5, 0), 25);
        if (middlePanel.transform.localPosition.y >= 735)
            SpringPanel.Begin(uipMiddle.gameObject, new Vector3(125, 5, 0), 25);
        if (rightPanel.transform.localPosition.y >= 735)
            SpringPanel.Begin(uipRight.gameObject, new Vector3(215, 5, 0), 25);
        // changePage runs half a second later so that the spring and centring motion can settle
        // first. Invoke finds the method by its name string, so renaming changePage would stop it
        // from being called.
        Invoke("changePage", 0.5f);
    }

    void changePage()
    {
        Transform leftL = leftPanel.transform;
        float tempLP = DataUtils.absFloat(leftL.localPosition.y);

        Transform middleL = middlePanel.transform;
        float tempMP = DataUtils.absFloat(middleL.localPosition.y);

        Transform rightL = rightPanel.transform;
        float tempRP = DataUtils.absFloat(rightL.localPosition.y);

        int manPage = 0;
        int childPage = 0;
        int colorPage = 0;
        int currentValue = 0;

        for (int i = 0; i < 10; i++)
        {
            // A column matches digit i when its |y| is within 5 of 5 + 80·i; for example, y = 405
            // gives i = 5. With no match, that digit stays 0.
            if (DataUtils.absFloat(DataUtils.absInt((5 + 80 * i)) - tempLP) < 5f)
            {
                manPage = i;
            }
            if (DataUtils.absFloat(DataUtils.absInt((5 + 80 * i)) - tempMP) < 5f)
            {
                childPage = i;
            }
            if (DataUtils.absFloat(DataUtils.absInt((5 + 80 * i)) - tempRP) < 5f)
            {
                colorPage = i;
            }
        }

        // The digits combine as hundreds, tens and ones, so 3, 5, 7 gives 357. A value above
        // maxNumber is cut to maxNumber and one below minNumber is raised to minNumber. The min
        // check runs last, so it wins if min exceeds max.
        currentValue = manPage * 100 + childPage * 10 + colorPage;
        selectValue = currentValue;
        if (currentValue > maxNumber)
        {
            selectValue = maxNumber;
        }
        if (currentValue < minNumber)
        {
            selectValue = minNumber;
        }
    }

    public void showWindow(int max, int min, ConfirmCallback _callback = null, ConfirmCallback _closeBack = null)
    {
        // SetData reads maxNumber when OnStart runs, so the bounds are stored here before show.
        maxNumber = max;
        minNumber = min;
        callback = _callback;
        closeBack = _closeBack;
        gameObject.name = "numberWheel";
        show();
    }

    void onCancelBtnClick(GameObject gameObject)
    {
        this.destroy();
    }

    void resetAllNumber()
    {
        if (leftPanel != null)
        {
            // Returns each column to digit 0's offset and restores its clip region.
            leftPanel.transform.localPosition = new Vector3(30, 5, 0);
            UIPanel leftPanelScrollView = leftPanel.GetComponent<UIPanel>();
            leftPanelScrollView.baseClipRegion = new Vector4(33, -30, 74, 82);

            middlePanel.transform.localPosition = new Vector3(125, 5, 0);
            UIPanel middlePanelScrollView = middlePanel.GetComponent<UIPanel>();
            middlePanelScrollView.baseClipRegion = new Vector4(33, -30, 74, 82);

            rightPanel.transform.localPosition = new Vector3(215, 5, 0);
            UIPanel rightPanelScrollView = rightPanel.GetComponent<UIPanel>();
            rightPanelScrollView.baseClipRegion = new Vector4(33, -30, 74, 82);
        }
    }

    public override void destroy()
    {
        if (closeBack != null)
        {
            closeBack();
        }
        // Columns go back to 0 and the statics are cleared, so the next showWindow starts fresh.
        resetAllNumber();
        callback = null;
        closeBack = null;
        selectValue = 0;
        base.destroy();
    }

    public static NumberWheel getInstance()
    {
        if (instance == null)
        {
            // Lazily creates a bare GameObject holding this component and keeps it in the public
            // static instance.
            GameObject obj = new GameObject();
            instance = obj.AddComponent<NumberWheel>();
            obj.name = "NumberWheel";
        }
        return instance;
    }
}
