/*
 * Lays out a row of TabButtons above a stack of panels, one panel for each component type in list.
 * Child i of tabContent is the button for child i of content and for list[i], and onChange and the
 * index lookups depend on the three staying in the same order. Types queued with appendTab<T>
 * before Start are built in createChildren, which then selects tab 0. Size, button layout and
 * selection changes are flagged and applied in Update in that order, so a selection change is laid
 * out on the following frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class TabbedPane : MonoBehaviour
{
	protected GameObject tabContent;
	protected GameObject content;
	protected UISlicedSprite bg;
	private UISprite vr;
	private UISprite vr1;
	public List<TabButton> titleList;
	private int w;
	private int h;

	private bool isCreate = false;
	
	
	public int haveFlower = 2;//0 без художественных элементов 1 только лево 2 лево и право

	public string styleName = "TabbedPane";
	public int tabWidth = 114;
	private int tabHeight = 52;
	
	public int tabNormalWidth = 114;
	public int tabNormalHeight = 44;
	public int tabOffset = 60;

	private bool bgVisible = false;//фоновое изображение видимо или нет
	private int isAlreadyClickCount = 0;//Количество раз клика
	
	void Start()
	{
		titleList = new List<TabButton>();
		createChildren();
	}

	protected void createChildren()
	{
		GameObject gameObject = base.gameObject;
		gameObject.transform.localScale = new Vector3(1, 1, 1);

		tabContent = new GameObject("tabContent");
		tabContent.layer = gameObject.layer;
		tabContent.transform.parent = gameObject.transform;
		tabContent.transform.localPosition = new Vector3(0f, 0f, 0f);
		tabContent.transform.localScale = new Vector3(1f, 1f, 1f);

		content = new GameObject("contents");
		this.content.layer = gameObject.layer;
		this.content.transform.parent = gameObject.transform;

		// With tabHeight 52 the panels start at y = -35, just below the tab row, and the
		// background sits at (-8, -39).
		content.transform.localPosition = new Vector3(0f, -tabHeight + 17f, 0);
		content.transform.localScale = new Vector3(1f, 1f, 1f);
		
		bg = NGUITools.AddWidget<UISlicedSprite>(gameObject);
		bg.depth = _depth;
		bg.pivot = UIWidget.Pivot.TopLeft;
		bg.name = "Background";
		bg.atlas = MyUISettings.atlas;
		bg.spriteName = Style.getValue(styleName, "contentRoundImage");
		bg.transform.localScale = Vector3.one;
		bg.transform.localPosition = new Vector3(-8f, -tabHeight + 13f, 0);
		bg.enabled = bgVisible;
		
		vr = UICreate.createUISprite(bg.gameObject, "flowerDecorate1", 18, -15);
		vr.depth = bg.depth + 1;
		vr.transform.localScale = new Vector2( -1f, -1f );
		// w and h are still 0 here unless setSize ran earlier; changeSize moves vr1 to the
		// bottom-right corner once the size is known.
		vr1 = UICreate.createUISprite(bg.gameObject, "flowerDecorate1", w - 18, -h + 15);
		vr1.depth = bg.depth + 1;

		vr.spriteName = Style.getValue( styleName, "flower" );
		vr.MakePixelPerfect();

		vr1.spriteName = Style.getValue( styleName, "flower" );
		vr1.MakePixelPerfect();

		vr.pivot = UIWidget.Pivot.BottomRight;
		vr.MakePixelPerfect();
		vr.transform.localPosition = new Vector2( 2, -2 );

		vr1.pivot = UIWidget.Pivot.BottomRight;
		vr1.transform.localPosition = new Vector2( w-2, -h+2);

		isCreate = true;
		
		if (haveFlower < 2)
			vr1.gameObject.SetActive(false);
		if (haveFlower == 0)
			vr.gameObject.SetActive(false);
		
		// Builds the tabs queued before Start; appendTab(Type) does not add the type to list a
		// second time.
		foreach (Type t in list)
		{
			appendTab(t);
		}

		// Going through the selectedIndex setter raises selectedChange, so Update selects the
		// first tab on its next run.
		if (this.selectedIndex == -1)
		{
			this.selectedIndex = 0;
		}
	}

	/// <summary>
	/// Before Start this only records the type for createChildren to build. After Start the type is
	/// recorded and built at once.
	/// </summary>
	public void appendTab<T>() where T : Component
	{
		if (!isCreate)
		{
			list.Add(typeof(T));
			return;
		}
		list.Add(typeof(T));
		appendTab(typeof(T));
	}

	/// <summary>
	/// Matches the component's type name, not the displayed title, and returns -1 when nothing
	/// matches or list is null.
	/// </summary>
	public int GetTabIndexByName(string tabName)
	{
		if (list != null)
		{
			for(int i = 0; i < list.Count; i++)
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
		if(bg != null)
		{
			bg.enabled = v;
		}
	}

	/// <summary>
	/// type must implement ITabbed, since both title calls go through that cast. The new button
	/// starts at the selected size, and onChange shrinks the unselected ones later. The new panel
	/// stays active until the first onChange runs.
	/// </summary>
	public void appendTab(Type type)
	{
		GameObject gameObject = new GameObject();
		Component c = gameObject.AddComponent(type);
		gameObject.name = (c as ITabbed).getEnglishTitle();
		gameObject.layer = content.layer;
		gameObject.transform.parent = content.transform;
		gameObject.transform.localPosition = new Vector3(0, 0, 0);
		gameObject.transform.localScale = Vector3.one;

		TabButton btn = UICreate.createTabButton(this.tabContent, "button", 0, 0, 104, 50);
		btn.setSize(tabWidth, tabHeight);
		// TabButton calls onClick on press-down, so tabs switch as soon as a button is pressed.
		btn.onClick = new UIEventListener.VoidDelegate(onChange);
		// The pane plays its own tab sound in onChange instead.
		btn.isClickSound = false;
		btn.setDepth(_depth + 2);
		btn.setText((c as ITabbed).getTitle());
		titleList.Add(btn);
		isLayout = true;
	}
	
	/// <summary>
	/// Walks every tab. The pressed one is selected, enlarged, shown and sent init; every other one
	/// is deselected, shrunk, hidden and, if needDispose is set, disposed, even when it was already
	/// hidden. _selectedIndex is written directly, which bypasses selectedChange, so this does not
	/// trigger another selection.
	/// </summary>
	private void onChange(GameObject go)
	{
		for (int i = 0; i < tabContent.transform.childCount; i++)
		{
			Transform tf = tabContent.transform.GetChild(i);
			Component c = content.transform.GetChild(i).GetComponent(list[i]);
			TabButton btn = tf.GetComponent<TabButton>();
			if (btn.gameObject != go)
			{
				btn.Selected = false;
				btn.setSize(tabNormalWidth, tabNormalHeight);

				content.transform.GetChild(i).gameObject.SetActive(false);

				if (needDispose)
				{
					(c as ITabbed).dispose();
				}
			}
			else
			{
				_selectedIndex = i;
				btn.Selected = true;
				btn.setSize(tabWidth, tabHeight);

				content.transform.GetChild(i).gameObject.SetActive(true);
				(c as ITabbed).init();

				//点击音效
				if ((_selectedIndex == 0 && isAlreadyClickCount > 1) || _selectedIndex >= 1)
				{
					// Tab 0 needs isAlreadyClickCount above 1, and the count grows on every
					// selection: the automatic first selection (count 0) is silent, and so is
					// choosing tab 0 as the second selection (count 1). Any other tab always plays
					// the sound.
					AssemblyCSharp.AudioUtil.biaoqianClickBtnSound();
				}
				isAlreadyClickCount++;
			}
		}
		isLayout = true;
	}
	
	/// <summary>
	/// Out-of-range indexes, including -1, are ignored.
	/// </summary>
	private void setSelected(int index)
	{
		if (index >= 0 && index < tabContent.transform.childCount)
		{
			onChange(tabContent.transform.GetChild(index).gameObject);
		}
	}
	
	/// <summary>
	/// Read by createChildren for the background and by appendTab for the buttons, so it must be
	/// set before those run to take effect.
	/// </summary>
	int _depth = -1;
	public void setDepth(int d)
	{
		_depth = d;
	}

	/// <summary>
	/// While true, every hidden panel gets dispose on each tab change.
	/// </summary>
	public bool needDispose = true;

	public int tabGap = 20;

	public List<Type> list = new List<Type>();

	private int _selectedIndex = -1;
	/// <summary>
	/// Setting only raises selectedChange; Update then calls setSelected, which ignores an
	/// out-of-range value even though the value stays stored.
	/// </summary>
	public int selectedIndex
	{
		get
		{
			return _selectedIndex;
		}
		set
		{
			if (!value.Equals(_selectedIndex))
			{
				_selectedIndex = value;
				selectedChange = true;
			}
		}
	}

	public string selectedTabName
	{
		get
		{
			if (list == null || selectedIndex < 0 || selectedIndex >= list.Count)
				return null;
			return list[selectedIndex].Name;
		}

		set 
		{ 
			// An unknown name gives -1, which setSelected then ignores.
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

	// 按页的类型取页
	public T getPanel<T>() where T : Component
	{
		// Looks the panel up by the type's Name, the same key list entries are matched with.
		GameObject go = getPanelByName(typeof(T).Name);
		return go == null ? null : go.GetComponent<T>();
	}


	bool isChange;
	/// <summary>
	/// Needs createChildren to have run. The background's pivot is top-left, so vr stays at its
	/// top-left corner and vr1 follows the bottom-right corner of the w×h area.
	/// </summary>
	protected void changeSize()
	{
		bg.SetDimensions(w, h);
		
		vr.transform.localPosition = new Vector2( 2, -2 );
		vr1.transform.localPosition = new Vector2( w-2, -h+2);
		
		isChange = false;
	}

	public void setLocation(int x, int y)
	{
		this.gameObject.transform.localPosition = new Vector3(x, y, 0);
	}	

	public void setSize(int w, int h)
	{
		this.w = w;
		this.h = h;
		isChange = true;
	}

	/// <summary>
	/// A tab's x is (tabGap + tabWidth) * i + tabOffset; with the defaults 20, 114 and 60 that
	/// gives 60, 194 and 328. The selected tab's y is 52/2 - 38 = -12 and the others' y is 44/2 -
	/// 38 = -16, so centred tabs of both heights share a bottom edge at -38.
	/// </summary>
	void layoutTitle()
	{
		float xx = tabOffset;
		
		for (int i = 0; i < tabContent.transform.childCount; i++)
		{
			Transform tf = tabContent.transform.GetChild(i);
			TabButton btn = tf.GetComponent<TabButton>();
			if (selectedIndex != i)
			{
				btn.setLocation((tabGap + tabWidth) * i + tabOffset, tabNormalHeight / 2 - 38, 0, -5);
				continue;
			}
			else
			{
				btn.setLocation((tabGap + tabWidth) * i + tabOffset, tabHeight / 2 - 38, 0, -5);
			}
		}
	}

	/// <summary>
	/// Stops at the shorter of the two lists. Each button's bg must already exist, because
	/// SetBtnGray acts at once.
	/// </summary>
	public void SetTabBtnGray(List<bool> grayList)
	{
		int lsize = titleList.Count;
		for (int i = 0; i < lsize; i++)
		{
			if (i > grayList.Count - 1)
				return;
			titleList[i].SetBtnGray(grayList[i]);
		}
	}

	void Update()
	{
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

	private bool isLayout = false;
	private bool selectedChange = false;
}
