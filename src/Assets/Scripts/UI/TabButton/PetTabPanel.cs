/*
 * Builds a tabbed container with one tab button and one content panel for each component type in
 * list, where each type implements ITabbed for its title, init and dispose. Types appended before
 * Start are only queued, and createChildren then builds them in order, so a button and a panel at
 * the same child index belong together. Selecting a tab by click, selectedIndex or selectedTabName
 * activates its panel and calls init. It hides the others, disposing them when needDispose is set,
 * and refreshes pet-window notice markers. Layout, resizing and selection changes are set as flags
 * and carried out in Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PetTabPanel : MonoBehaviour
{
    protected GameObject tabContent;//tab集合
    protected GameObject content; //主角色集合
    protected groupSprite bg;
    
    protected UISprite bg2;

    private bool isCreate = false;
    public string styleName = "TabbedPane";
    public int tabWidth = 100;
    private int tabHeight = 51;
    public int tabNormalWidth = 100;
    public int tabNormalHeight = 45;
    public int tabOffset = 60;
    private bool bgVisible = false;
    /// <summary>
    /// Counts every selection; tab 0 plays the click sound only after two selections have already
    /// happened, while other tabs always play it.
    /// </summary>
    private int isAlreadyClickCount = 0;//记录当前子标签有多少触发过，用于更下面的提示音级别管理
    public bool needDispose = true;    //切换标签是否dispose

    public List<TabButton> titleList; //管理tab按钮，用于控制颜色
    //采用注入类名的方式
    public List<System.Type> list = new List<System.Type>();
    public List<int> lvlList = new List<int>() { 12, 36, 38, 36, 37 };
    /// <summary>
    /// -1 means nothing has been selected yet; createChildren then requests tab 0.
    /// </summary>
    private int _selectedIndex = -1;

    private int w;//整个框的大小
    private int h;

    public int tabGap = 10;  //tab间间隙

    private bool isChange;
    private bool isLayout = false;
    private bool selectedChange = false;

    void Start()
    {
        titleList = new List<TabButton>();
        createChildren();
    }

    protected void createChildren()
    {
        GameObject parent = gameObject;
        gameObject.transform.localScale = new Vector3(1, 1, 1);
        parent.transform.localScale = new Vector3(1, 1, 1);
        tabContent = new GameObject("tabContent");
        tabContent.layer = parent.layer;
        tabContent.transform.parent = parent.transform;
        tabContent.transform.localPosition = new Vector3(0, 2, 0);
        tabContent.transform.localScale = new Vector3(1, 1, 1);


        content = new GameObject("contents");
        content.layer = parent.layer;
        content.transform.parent = parent.transform;
        // With tabHeight 51 the panels start at y -34, below the tab row.
        content.transform.localPosition = new Vector3(0, -tabHeight + 17, 0);
        content.transform.localScale = new Vector3(1, 1, 1);

        bg = UICreate.creategroupSprite(parent, "defaultBaseboard7", 222, -226, 935, 497, 1, 2, 32, 25);
        bg.depth = -1;

        bg2 = UICreate.createUISprite(parent, "defaultBoard1", 222 + 118, -222 - 31);
        bg2.SetDimensions(680, 429);
        bg2.depth = -1;
        bg2.name = "Background";
        bg2.enabled = bgVisible;
        isCreate = true;
        // Builds the queued tabs, then requests tab 0 if nothing was chosen; the actual switch
        // happens in the next Update.
        for (int i = 0; i < list.Count; i++) appendTab(list[i], i);
        if (selectedIndex == -1) selectedIndex = 0;
    }

    /// <summary>
    /// Before createChildren the type is only queued; afterwards its tab is built at once. onChange
    /// reads list at the index encoded in the name, so index should match the type's position in
    /// list.
    /// </summary>
    public void appendTab<T>(int index) where T : Component
    {
        if (!isCreate)
        {
            list.Add(typeof(T));
            return;
        }
        list.Add(typeof(T));
        appendTab(typeof(T), index);
    }

    public int GetTabIndexByName(string tabName)
    {
        // Matches the type's short name and returns the first hit, or -1 when no type has that
        // name.
        if ((list != null))
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Name == tabName)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    public void setBgVisible(bool v)
    {
        bgVisible = v;
        if (bg2 != null)
        {
            bg2.enabled = v;
        }
    }

    public void appendTab(System.Type type, int index)
    {

        // The panel goes under content and the button under tabContent with the same name, so both
        // occupy the same child index.
        GameObject parent = new GameObject();
        Component jComponent = parent.AddComponent(type);
        parent.name = index + "_tab"; //这样能获得tabtab
        parent.layer = content.layer;
        parent.transform.parent = content.transform;
        parent.transform.localPosition = new Vector3(0, 0, 0);
        TabButton t = UICreate.createTabButton(tabContent, "button", 0, 0, 104, 50);
        t.name = parent.name;
        t.setSize(tabWidth,tabHeight);
        t.onClick = onChange; //会有一帧的延迟
        t.isClickSound = false;
        t.setText((jComponent as ITabbed).getTitle());
        titleList.Add(t);
        // Tab 0 is never greyed; other tabs are greyed while their function is not open.
        t.SetButtonGray((index != 0 && !MainWinUtil.IsOpenedFunction(type.ToString()))); 
        isLayout = true;
    }

    //tabButtob触发的内容
    private void onChange(GameObject go)
    {
        // 开启窗口时判断功能是否开启
        int index = int.Parse(go.name.Substring(0, 1));
        // Only the name's first character is parsed, so this works for indices 0 to 9. A closed
        // function other than tab 0 leaves the current selection unchanged.
        if ((index != 0) && !MainWinUtil.IsOpenedFunction(list[index].ToString(), true))
        {
            return;
        }
        // Relies on tabContent and content having equal child counts in matching order.
        for (int i = 0; i < tabContent.transform.childCount; i++)
        {
            Transform t1 = tabContent.transform.GetChild(i); //按钮
            Component c = content.transform.GetChild(i).GetComponent(list[i]);
            TabButton b = t1.GetComponent<TabButton>();
            if (b.gameObject != go)
            {
                b.Selected = false;
                b.setSize(tabNormalWidth, tabNormalHeight);
                content.transform.GetChild(i).gameObject.SetActive(false);
                // Hidden panels are disposed only when needDispose is set; otherwise they keep
                // their state for the next init.
                if (needDispose)
                {
                    (c as ITabbed).dispose();
                }

            }
            else
            {
                _selectedIndex = i;
                b.Selected = true;
                b.setSize(tabWidth, tabHeight);
                content.transform.GetChild(i).gameObject.SetActive(true);
                (c as ITabbed).init();
                // Other tabs always play the sound; tab 0 plays it only once isAlreadyClickCount
                // exceeds 1.
                if ( ( (_selectedIndex == 0) && (isAlreadyClickCount > 1) ) || (_selectedIndex >= 1))
                {
                    AudioUtil.biaoqianClickBtnSound();
                }
                isAlreadyClickCount++;
            }
        }

        isLayout = true;
        // Opening tab 1 or tab 2 clears its notice flag and hides the matching marker when the
        // function is open.
        if (_selectedIndex == 1)
        {
            //培育
            PetsPanel.isGrowUp = false;
            if (MainWinUtil.IsOpenedFunction("PetGrowUp"))
                PetsPanel.instance.pointGrowUp.gameObject.SetActive(PetsPanel.isGrowUp);
        }
        if (_selectedIndex == 2)
        {
            //升阶
            PetsPanel.isSoul = false;
            if (MainWinUtil.IsOpenedFunction("PetForgeSoul"))
                PetsPanel.instance.pointSoul.gameObject.SetActive(PetsPanel.isSoul);
        }

        // Opening tab 5 clears the skill panel's effect objects if that panel exists.
        if (_selectedIndex == 5)
        {
            if(PetSkillPanel.instance != null)
            PetSkillPanel.instance.CleanEffectObj();
        }

        // The shortcut bar tip for the pet window shows while any of the three notice flags is set
        // and the window's function is open.
        if (ButtonList.instance != null && ButtonList.instance.GetTab("cutePet") != null)
            ButtonList.instance.GetTab("cutePet").ShowTips((PetsPanel.isGrowUp || PetsPanel.isSoul || PetsPanel.isFuse) && MainWinUtil.IsOpenedFunction("cutePet"));  //实时控制快捷栏的宠物小标志
    }

    private void setSelected(int index)
    {
        if (index >= 0 && index < tabContent.transform.childCount)
        {
            onChange(tabContent.transform.GetChild(index).gameObject);
        }
    }

    public int selectedIndex
    {
        get { return _selectedIndex; }
        // The setter only records the index; Update later calls setSelected. An out-of-range value
        // is stored, but setSelected ignores it and no tab changes.
        set
        {
            if (value == _selectedIndex) return;
            _selectedIndex = value;
            selectedChange = true;
        }
    }
    public string selectedTabName
    {
        get
        {
            // Returns null when nothing valid is selected.
            if (list == null || selectedIndex < 0 || selectedIndex >= list.Count) return null;
            return list[selectedIndex].Name;
        }
        set
        {
            selectedIndex = GetTabIndexByName(value);
        }
    }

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
    public GameObject getPanelByName(string tabName)
    {
        return getPanelByIndex(GetTabIndexByName(tabName));
    }

    protected void changeSize()
    {
        // Applies the size stored by setSize on the next Update.
        bg2.SetDimensions(w, h);
        isChange = false;
    }

    public void setLocation(int x, int y)
    {
        gameObject.transform.localPosition = new Vector3(x, y, 0);
    }

    public void setSize(int w, int h)
    {
        this.w = w;
        this.h = h;
        isChange = true;
    }

    //当select有修改时重新forPos
    private void layoutTitle()
    {
        // Tab x is (tabGap + tabWidth) * i + tabOffset. The defaults 10, 100 and 60 place tabs at
        // 60, 170 and 280. y is -25 + 8 = -17, and the selected tab sits one unit higher with an
        // outline and full size.
        float offset = tabOffset;
        for (int i = 0; i < tabContent.transform.childCount; i++)
        {
            Transform t = tabContent.transform.GetChild(i);
            TabButton b = t.GetComponent<TabButton>();
            UILabel l = b.label;
            if (selectedIndex != i)
            {
                b.setLabelOutline(false);
                b.setLocation((tabGap + tabWidth) * i + tabOffset, -tabHeight / 2 + 8, 0, 0);
                b.setSize(tabNormalWidth, tabNormalHeight);
            }
            else
            {
                b.setLabelOutline(true);
                b.setLocation((tabGap + tabWidth) * i + tabOffset, -tabHeight / 2 + 9, 0, 0);
                b.setSize(tabWidth, tabHeight);
                    
            }
        }
    }

    public void SetTabBtnGray(List<bool> grayList)
    {
        int num = titleList.Count;
        for (int i = 0; i < num; i++)
        {
            // Buttons beyond the end of grayList keep their current state.
            if (i > grayList.Count - 1) return;
            titleList[i].SetBtnGray(grayList[i]);
        }
    }

    void Update()
    {
        // Resizing runs first, then layout, then selection. The selection sets isLayout again, so
        // the title layout is refreshed on the following frame.
        if (isChange)
        {
            changeSize();
        }
        if (isLayout)
        {
            isLayout = false;
            layoutTitle();
        }
        if (selectedChange)
        {
            setSelected(_selectedIndex);
            selectedChange = false;
        }
    }
}
