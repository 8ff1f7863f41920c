/*
 * Vertical tabbed container whose pages are components added by type. Types given to appendTab<T>
 * before Start are queued. createChildren builds the tab and page containers, then creates every
 * queued tab. Each tab adds a page object holding the component and an icon object with a
 * collider, panel, "bg" sprite, "tabName" label and VerticalTabIcon. Clicking an icon runs
 * onChange, which calls init on the chosen page and dispose on the others. Layout, resizing and
 * selections made through selectedIndex are flagged and applied in Update. Child i of tabContent,
 * child i of content and list[i] always describe the same tab.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class VerticalTabbedPane : MonoBehaviour
{

    public string styleName = "TabbedPane";
    int tabHeight = 60;

    int tabOffset = 10;

    protected GameObject tabContent;

    protected GameObject content;

    /** 输入的类名 */
    private List<System.Type> list = new List<System.Type>();

    /// <summary>
    /// -1 means no tab has been selected yet.
    /// </summary>
    private int _selectedIndex = -1;

    protected int tabGap = 10;

    /// <summary>
    /// Holds the most recently created tab icon, so setDepth changes only that icon's panel.
    /// </summary>
    private GameObject TabbedPaneIconPrab;

    public UISlicedSprite bg;

    private int w;
    private int h;
    private bool isChange;

    private bool isLayout = false;

    private bool selectedChange = false;

    /// <summary>
    /// Counts every selection, so that the first selections of tab 0 play no sound (see onChange).
    /// </summary>
    private int isAlreadyClickCount = 0;//已经点击的次数
    /// <summary>
    /// Stays false until createChildren builds the containers. Until then, appendTab&lt;T&gt; only
    /// queues the type.
    /// </summary>
    private bool isCreate = false;
    private int depth = 1;

    // Use this for initialization
    void Start()
    {
        createChildren();

    }

    /**页面结构*/
    protected void createChildren()
    {
        GameObject go = this.gameObject;

        this.gameObject.transform.localScale = new Vector3(1, 1, 1);
        go.transform.localScale = new Vector3(1, 1, 1);
        //标签容器
        tabContent = new GameObject("tabContent");
        tabContent.layer = go.layer;
        tabContent.transform.parent = go.transform;
        tabContent.transform.localPosition = new Vector3(-14, -60, 0);
        tabContent.transform.localScale = new Vector3(1, 1, 1);

        //具体页面容器
        content = new GameObject("contents");
        content.layer = go.layer;
        content.transform.parent = go.transform;
        content.transform.localPosition = new Vector3(0, 30, 0);
        content.transform.localScale = new Vector3(1, 1, 1);

        isCreate = true;

        // Creates the queued tabs. appendTab(Type) does not add to list again, so the queue is not
        // duplicated.
        for (int i = 0; i < list.Count; i++)
            appendTab(list[i]);
    }

    //tabs
    public void appendTab<T>() where T : Component
    {
        // Both branches record the type, which keeps list aligned with the children that are
        // created.
        if (!isCreate)
        {
            list.Add(typeof(T));
        }
        else
        {
            list.Add(typeof(T));
            appendTab(typeof(T));
        }
    }
    /** 添加标签页 */
    public void appendTab(System.Type type)
    {
        //添加内容页
        GameObject child = new GameObject();
        // The type must implement ITabbed, because the titles and the init/dispose calls go
        // through that interface.
        var comp = child.AddComponent(type);
        child.name = "content";
        child.layer = content.layer;
        child.transform.parent = content.transform;
        comp.transform.localScale = Vector3.one;
        child.transform.localPosition = new Vector3(0, 0, 0);

        TabbedPaneIconPrab = new GameObject();
        BoxCollider bc = TabbedPaneIconPrab.AddComponent<BoxCollider>();
        bc.size = new Vector3(120, 50, 1);
        bc.center = new Vector3(54f, -45, 0);

        TabbedPaneIconPrab.AddComponent<UIEventListener>();

        UIPanel panel = TabbedPaneIconPrab.AddComponent<UIPanel>();
        panel.depth = 2;

        UISprite sp = UICreate.createUISprite(TabbedPaneIconPrab, "buttonListNormal", 74, -21, null, MyUISettings.atlas);
        sp.SetDimensions(71, 45, 1);
        sp.name = "bg";
        sp.pivot = UIWidget.Pivot.BottomRight;
        UILabel label = UICreate.createLabel(TabbedPaneIconPrab,"", 48, -25, 72, 30, 20);
        label.name = "tabName";
        label.font = MyUISettings.font;
        label.effectStyle = UILabel.Effect.Outline;
        label.effectColor = new Color(0, 0, 0, 1);
        label.effectDistance = new Vector2(1, 1);
        label.alignment = NGUIText.Alignment.Automatic;
        label.multiLine = false;
        label.overflowMethod = UILabel.Overflow.ShrinkContent;
        label.SetDimensions(72, 30);
        label.depth = 3;
        label.fontSize = 18;
        label.pivot = UIWidget.Pivot.Center;
        label.transform.localPosition = new Vector3(48, -47, 0);

        TabbedPaneIconPrab.transform.parent = tabContent.transform;
        // A temporary position; setting isLayout below makes the next Update place the icon with
        // layoutTitle.
        TabbedPaneIconPrab.transform.localPosition = new Vector3(0, 300, -1);
        TabbedPaneIconPrab.transform.localScale = Vector3.one;
        VerticalTabIcon vti = TabbedPaneIconPrab.GetComponent<VerticalTabIcon>();
        if (vti == null)
        {
            vti = TabbedPaneIconPrab.AddComponent<VerticalTabIcon>();
        }
        vti.setData((comp as ITabbed).getTitle(), (comp as ITabbed).getEnglishTitle());
        // A click passes the icon GameObject to onChange, which matches it against tabContent's
        // children.
        UIEventListener.Get(TabbedPaneIconPrab).onClick = onChange;
        isLayout = true;
        // Gives the newest icon's panel a fresh depth from PopupUtil.
        setDepth(PopupUtil.getNewDepth());
    }
    //通知
    public void setTabNoticeSHow(int index, bool isSHow, int countNum)
    {
        if (tabContent == null)
        {
            return;
        }
        // Indices outside the tab range are ignored.
        if (index >= 0 && index < tabContent.transform.childCount)
        {
            GameObject go = tabContent.transform.GetChild(index).gameObject;
            VerticalTabIcon vti = go.GetComponent<VerticalTabIcon>();
            vti.noticeShowOrHide(isSHow, countNum);
        }
    }
    /// <summary>
    /// Returns the page object at index, or null when the containers are not built yet or the index
    /// is out of range.
    /// </summary>
    public GameObject getPanelByIndex(int index)
    {
        if (content == null)
        {
            return null;
        }
        if (index >= 0 && index < content.transform.childCount)
        {
            GameObject go = content.transform.GetChild(index).gameObject;
            return go;
        }
        return null;
    }

    /**标签切换*/
    private void onChange(GameObject go)
    {
        VerticalTabIcon go_VerticalTabIcon = go.GetComponent<VerticalTabIcon>();
        go_VerticalTabIcon.changeBg(true);

        // Walks the tabs by index and fetches page i alongside tab i. This needs at least as many
        // pages as tabs.
        for (int i = 0; i < tabContent.transform.childCount; i++)
        {
   
            var gc = tabContent.transform.GetChild(i).gameObject;
            var gp = content.transform.GetChild(i).GetComponent(list[i]);
            if (gc != go)
            {
                VerticalTabIcon go_VerticalTabIcon_other = gc.GetComponent<VerticalTabIcon>();
                go_VerticalTabIcon_other.changeBg(false);
                (gp as ITabbed).dispose();
                content.transform.GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                _selectedIndex = i;
                (gp as ITabbed).init();
                content.transform.GetChild(i).gameObject.SetActive(true);
                //打开的是第二个页面 或之后自页面的则播放音效
                if (((_selectedIndex == 0 && isAlreadyClickCount > 1) || (_selectedIndex >= 1)))
                {
                    AudioUtil.biaoqianClickBtnSound();
                }
                isAlreadyClickCount++;
            }
        }

    }

    /** 选择中某个home */
    private void setSelected(int index)
    {
        // An out-of-range index selects nothing but still clears the pending flag.
        if (index >= 0 && index < tabContent.transform.childCount)
        {
            onChange(tabContent.transform.GetChild(index).gameObject);
        }
        selectedChange = false;
    }

    /** 选择某个视图 */
    public int selectedIndex
    {
        get
        {
            return _selectedIndex;
        }
        // Only records the index and raises a flag. The selection takes effect in the next Update
        // through setSelected. Assigning the current value is ignored.
        set
        {
            if (value == _selectedIndex)
                return;
            _selectedIndex = value;
            selectedChange = true;
        }
    }

    protected void changeSize()
    {
        isChange = false;
    }

    /** 设置坐标 */
    public void setLocation(int x, int y)
    {
        this.gameObject.transform.localPosition = new Vector3(x, y, 0);
    }

    /** 设置大小 */
    public void setSize(int w, int h)
    {
        this.w = w;
        this.h = h;
        isChange = true;
    }

    public void setDepth(int d)
    {
        this.depth = d;
        if (TabbedPaneIconPrab != null)
        {
            TabbedPaneIconPrab.GetComponent<UIPanel>().depth = depth;
        }
    }


    /// <summary>
    /// Stacks the icons downward 60 units apart at x -72. For example, the third tab sits at y
    /// -120.
    /// </summary>
    private void layoutTitle()
    {
        float width = tabOffset;
        for (int i = 0; i < tabContent.transform.childCount; i++)
        {
            var gc = tabContent.transform.GetChild(i).gameObject;
            gc.transform.localPosition = new Vector3(-72, -i * 60, 0);
        }
        isLayout = false;
    }


    // Update is called once per frame
    void Update()
    {
        // Deferred work runs in a fixed order: resize, then icon layout, then a pending selection.
        if (isChange)
        {
            changeSize();
        }
        if (isLayout)
        {
            layoutTitle();
        }
        if (selectedChange)
        {
            setSelected(_selectedIndex);
        }
    }
}
