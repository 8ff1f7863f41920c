/*
 * Drives a window that turns bag materials into items. On start it registers a mediator, reads
 * config section "4" for the category list, builds the category buttons, material slots, preview
 * and item list, then requests the default category. Server replies reach rGetCompoundInfo, which
 * wraps each offered item in a CompoundData holding how many crafts the bag allows. UpdateItems
 * lays out one selection's materials, and the two craft buttons send sCompoundItem. rCompoundItem
 * refreshes counts and plays effects that a frame timer later removes. The static selectCell and
 * defaultType outlive an instance and are reset on destroy.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Proto;
using UnityEngine;
using AssemblyCSharp;
using System;

public class CompoundWindow : Window
{
	/// <summary>
	/// Slot coordinates as (x, y) pairs: this table serves four-slot layouts, the next three slots
	/// and the one after two slots.
	/// </summary>
	private int[,] posArray1=new int[4,2]{{302,-358},{302,-132},{528,-132},{528,-358}};
	private int[,] posArray2=new int[3,2]{{276,-325},{415,-96},{554,-325}};
	private int[,] posArray3=new int[2,2]{{255,-245},{575,-245}};
    public CompoundWindow() {}
	public static int openLevel=30;
	/// <summary>
	/// Index into typeList for the category requested on start and highlighted by defalutClick;
	/// destroy sets it back to 0.
	/// </summary>
	public static int defaultType=0;

    private ButtonList buttonList;
    private UISprite bgSprite;
	private UISprite middleBg;
	private groupSprite rightBg;
	private CustomInlayButton btn;
	private List<CustomInlayButton> btnList;
	private ToolImage previewImage;
	private Dictionary<string,object> config;
	private CustomInlayButton lastTypeBtn;
	private SimpleBg itemsBg;
	private UILabel previewLabel;
	private UILabel nameLabel;
	private UILabel materialLabel;
    private Button compoundBtn;
	private Button oneKeyBtn;
	private DragList dragList;
	private List<object> listData;
	private List<object> canHandleList;
	private CheckBox checkBox;
	/// <summary>
	/// Static, so it is shared across instances; it is cleared whenever the list is rebuilt for a
	/// new category or filter, and on destroy.
	/// </summary>
	public static CompoundItemCell selectCell;
	private ToolImage needImage;
	private List<ToolImage> needList;
	/// <summary>
	/// Current category id; rCompoundItem only refreshes the list when the reply's type equals it.
	/// </summary>
	private int type;
	/// <summary>
	/// The selection last shown by UpdateItems; OnCompoundClick sends nothing while it is null.
	/// </summary>
	private CompoundData clickData;
	private UIEffect compEffect;
	private UIEffect chenggongEffect;
	private List<object> typeList;
	private List<string> showTipsList;
	private UILabel goForge;
	/// <summary>
	/// Chosen by the slot layout in UpdateItems and read by rCompoundItem to pick the success
	/// effect; it keeps its last value when a layout sets none.
	/// </summary>
	private string effectName;
	private UISprite Box;

    protected override void OnStart()
    {
        base.OnStart();
		AppFacade.getInstance().RegisterMediator(new CompoundMediator(this));

		config=JsonUtil.getMiniObject(IntensifyConfig.getConfig(),"4") as Dictionary<string, object>;
		typeList=JsonUtil.getMiniObject(config,"type") as List<object>;
		// Initial category comes from the config key "<defaultType>.type", e.g. "0.type"; clicks
		// and defalutClick later take it from the button name.
		type=JsonUtil.getInt(config,defaultType+".type");
        setSize(1038, 598);

        btnList = new List<CustomInlayButton>();
        listData = new List<object>();
		needList=new List<ToolImage>();
		canHandleList=new List<object>();
		InitUI();
		// Must follow InitUI, because the reply writes into needList, previewImage and dragList.
		AppFacade.getInstance().SendNotification("sGetCompoundInfo",Convert.ToInt32(typeList[defaultType]));
    }

    private void InitUI()
    {
		GameObject go=new GameObject();
		buttonList=go.AddComponent<ButtonList>();
		buttonList.name="ButtonList";
		go.layer=content.layer;
		go.transform.parent=content.transform;
		buttonList.setType(6,"CompoundWindow");

		middleBg=UICreate.createUISprite(content,"defaultBoard3",415,-280,null,null);
		middleBg.SetDimensions(460,497);
		middleBg.name="middleBg";
		middleBg.depth=1;
		
		rightBg=UICreate.creategroupSprite(content,"defaultBaseboard7",810,-280,298,494,1,2,32,25,null);
		rightBg.setSize(313,494);
		rightBg.name="rightBg";
		rightBg.depth=1;

		int l=typeList.Count;
		// One button per category, stacked 70 units apart (i = 2 gives y = -220); the id string
		// passed below is what OnTypeBtnClick parses and SetTypeTips compares as the button name.
		for(int i=0;i<l;i++)
		{
			int typeId=Convert.ToInt32(typeList[i]);
			btn=UICreate.createCustomInlayButton(content,typeId.ToString(),"Button_pressedImage","Button_defaultImage",
			                                     "",105,-80-70*i,OnTypeBtnClick,"MyUISettings",false);
			btn.fontSize=24;
			btn.setText(JsonUtil.getString(config,typeId+".name"),false);
			btn.setSize(135,60);
			btn.setDepth(5);
			btn.isChangeState=true;
			btn.setTextlabelPosition(new Vector3(-1,-1));
			btnList.Add(btn);
		}

		goForge=UICreate.CreateUnderlineLabel(content,LanUtil.getValue(107409),0,0,null,100,30,20);
		goForge.name="goForge";
		goForge.pivot=UIWidget.Pivot.Center;
		goForge.effectStyle=UILabel.Effect.Outline;
		goForge.transform.localPosition=new Vector3(480-400,-510);
		goForge.gameObject.AddComponent<HreflLabel>();
		goForge.depth=3;

		// All four material slots are created once; UpdateItems repositions them into 2-, 3- or
		// 4-slot layouts and hides the unused ones.
		for (int i=0; i<4; i++) {
			GameObject tool=new GameObject();
			needImage=tool.AddComponent<ToolImage>();
			tool.name="need_"+i;
			tool.transform.parent=content.transform;
			needImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
			needImage.setPackImageDepth(4);
			needImage.isCountLabelShow=false;
			needImage.cellType=12;
			needImage.setLocation(posArray1[i,0],posArray1[i,1],0);
			needList.Add(needImage);
		}

		itemsBg=UICreate.createSimpleBg(content,UrlManager.GetImagesPath("compound/bg.png"),415,-280,436,476,0);
		itemsBg.depth=2;
		Box=UICreate.createUISprite(content,"ComboBox_defaultImage",415,-168,null,null);
		Box.depth=3;
		Box.SetDimensions(180,30);
		previewLabel=UICreate.createLabel(content,LanUtil.getValue(100504),392,-168,100,30,20 );
		previewLabel.depth=3;
		previewLabel.fontSize=23;
		previewLabel.name="previewLabel";

		GameObject toolImage=new GameObject();
		previewImage=toolImage.AddComponent<ToolImage>();
		toolImage.name="toolImage";
		toolImage.transform.parent=content.transform;
		previewImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
		previewImage.setLocation(415,-245,0);
		previewImage.setPackImageDepth(4);
		previewImage.cellType=12;
		previewImage.showItemCount=false;
		Box=UICreate.createUISprite(content,"ComboBox_defaultImage",415,-332,null,null);
		Box.depth=3;
		Box.SetDimensions(180,30);
		nameLabel=UICreate.createLabel(content,"",0,0,100,30,20 );
		nameLabel.depth=3;
		nameLabel.pivot=UIWidget.Pivot.Center;
		nameLabel.name="nameLabel";
		nameLabel.fontSize=22;
		nameLabel.transform.localPosition=new Vector3(415.0f,-332.0f);

		materialLabel=UICreate.createLabel(content,"",0,0,100,30,20 );
		materialLabel.depth=3;
		materialLabel.fontSize=22;
		materialLabel.pivot=UIWidget.Pivot.Center;
		materialLabel.name="materialLabel";
		materialLabel.transform.localPosition=new Vector3(415.0f,-436.0f);

		compoundBtn=UICreate.createButton(content,LanUtil.getValue(107400),320,-480,120,60,22);
		compoundBtn.setDepth(3);
		compoundBtn.name="compoundBtn";
		compoundBtn.onClick=OnCompoundClick;

		oneKeyBtn=UICreate.createButton(content,LanUtil.getValue(107408),535,-480,120,60,22);
		oneKeyBtn.setDepth(3);
		oneKeyBtn.name="oneKeyBtn";
		// Both buttons share one handler, which tells them apart by the GameObject name
		// "oneKeyBtn".
		oneKeyBtn.onClick=OnCompoundClick;

		dragList=new DragList(content,new Vector4(81,-152,300,436),DragList.Horizontal,"dragList");
		dragList.setCell<CompoundItemCell>(116,300,1,1,83,0);
		dragList.setLocation(727,-105,0);
		dragList.setBarVisible(false);
		dragList.depth=getParentDepth()+1;

		checkBox=UICreate.createCheckBox(content,LanUtil.getValue(107405),695,-506);
		checkBox.name="checkBox";
		// Toggling switches the list between all items and only those the bag can currently craft.
		checkBox.onStateChange+=onBoxChange;

        SetTypeTips();
    }

	private void onBoxChange(bool state)
	{
		// Selection is dropped because the list is repopulated with different data.
		selectCell=null;
		dragList.setListData(new List<object>());
		if(state)
			dragList.setListData(GetCanHandleList());
		else
			dragList.setListData(listData);
	}

	private void OnCompoundClick(GameObject go)
	{
		if(clickData==null)
			return;

		Hashtable data=new Hashtable();
		data["type"]=clickData.type;
		data["id"]=clickData.id;
		// payType is always sent as 2.
		data["payType"]=2;
		// One-key crafts clickData.count, the number of crafts the bag allowed when counts were
		// last computed; the normal button crafts one.
		if(go.name=="oneKeyBtn")
			data["amount"]=clickData.count;
		else
			data["amount"]=1;

		// A count of 0 (not enough materials) is raised to 1, so a request is still sent.
		if(Convert.ToInt32(data["amount"])<1)
			data["amount"]=1;

		AppFacade.getInstance().SendNotification("sCompoundItem",data);
	}

	private void OnTypeBtnClick(GameObject go)
	{
		if(go.GetComponent<CustomInlayButton>()!=null)
		{
			// Clicking the already active category is ignored, so no duplicate request is sent.
			if(lastTypeBtn==go.GetComponent<CustomInlayButton>())
				return;
		}
		selectCell=null;
        if (lastTypeBtn != null)
        {
            lastTypeBtn.showNormalState();
        }

        if (go.GetComponent<CustomInlayButton>() != null)
        {
            go.GetComponent<CustomInlayButton>().showClickState();
            lastTypeBtn = go.GetComponent<CustomInlayButton>();
        }
        

		// The category id is parsed from the clicked object's name; a non-numeric name throws
		// FormatException.
		type=int.Parse(go.name);
		AppFacade.getInstance().SendNotification("sGetCompoundInfo",type);
	}

	internal void rGetCompoundInfo(Proto51401601 msg)
	{
		// After 0.15 s, defalutClick highlights the default button, but only if no button is
		// active yet, as on first load.
		this.Invoke("defalutClick",0.15f);
		listData.Clear();
		// The detail panel and list are cleared before the new category's data is built.
		for(int i=0;i<needList.Count;i++)
		{
			needList[i].Value=null;
		}
		previewImage.Value=null;
		materialLabel.text="";
		nameLabel.text="";
		dragList.setListData(new List<object>());
		for(int i=0;i<msg.item_list.Count;i++)
		{
			CompoundData data=new CompoundData();
			data.id=msg.item_list[i].item_id;
			data.bind=msg.item_list[i].bind_status;
			data.type=msg.shop_type;
			for(int j=0;j<msg.item_list[i].need_item.Count;j++)
			{
				ProtoPairObj obj=msg.item_list[i].need_item[j];
				data.needItem.Add(obj);
			}
			// Number of times the bag can craft this item, as computed by GetCompoundCounts.
			data.count=GetCompoundCounts(data.needItem);
			listData.Add(data);
		}

		// The checkbox filter is honoured here as well as in onBoxChange.
		if(checkBox.Selected)
			dragList.setListData(GetCanHandleList());
		else
			dragList.setListData(listData);

		if(NewBieUtil.IsGuiding("CompoundWindow"))
		{
			NewBieUtil.ShowGuiding(compoundBtn,NewBieUtil.GuideOver,1,0.01f);
		}
	}

	/// <summary>
	/// Recomputes every count from the current bag and keeps entries with count &gt; 0; the same
	/// canHandleList instance is refilled and returned on each call.
	/// </summary>
	private List<object> GetCanHandleList()
	{
		canHandleList.Clear();
		for(int i=0;i<listData.Count;i++)
		{
			CompoundData data=listData[i] as CompoundData;
			data.count=GetCompoundCounts(data.needItem);
			if(data.count>0)
				canHandleList.Add(data);
				
		}
		return canHandleList;
	}

	private void defalutClick()
	{
		if(lastTypeBtn==null)
		{
			lastTypeBtn=btnList[defaultType];
            type = Int32.Parse(lastTypeBtn.name);
            lastTypeBtn.showClickState();
		}
	}

	internal void UpdateItems(object body)
	{
		if(body==null)
		{
			// A null body resets the detail panel to empty.
			for(int i=0;i<needList.Count;i++)
			{
				needList[i].Value=null;
			}
			previewImage.Value=null;
			materialLabel.text="";
			nameLabel.text="";
		}
		else
		{
			// Every slot is hidden first; only the slots used by this recipe are reactivated
			// below.
			for(int i=0;i<needList.Count;i++)
			{
				needList[i].gameObject.SetActive(false);
			}
			materialLabel.text="";
			clickData=body as CompoundData;
			ToolVO vo=MoreUtil.getVoById(clickData.id.ToString());
			vo.bind=clickData.bind;
			previewImage.Value=vo;
			nameLabel.text=ToolUtil.getItemNameWithColor(vo);
			int l=clickData.needItem.Count;
			materialLabel.text+=LanUtil.getValue(107407);
			for(int i=0;i<l;i++)
			{
				int count=0;
				ToolVO v=PackListUtil.getInstance().getVoInBag(clickData.needItem[i].obj_id.ToString());
				count=v.counts;
				// A recipe with one material spreads its quantity over slots: divisible by 3 gives
				// three slots, else divisible by 4 gives four, else exactly 2 gives two; other
				// quantities show no slots. count tracks bag stock left after earlier slots.
				// Example: 6 needed and 5 in bag gives three slots needing 2 each; slots 0 and 1
				// leave 1, so slot 2 is given 1 against 2.
				if(l==1)
				{
					// 每个合成材料图标
					for(int j=0;j<clickData.needItem[i].obj_value;j++)
					{
						// 每个合成材料的图标
						if(clickData.needItem[i].obj_value==3||clickData.needItem[i].obj_value%3==0)
						{
							needList[j%3].setLocation(posArray2[j%3,0],posArray2[j%3,1],0);
							needList[j%3].Value=v;
							if(count<clickData.needItem[i].obj_value/3)
								needList[j%3].SetNeedCount(count,clickData.needItem[i].obj_value/3);
							else
							{
								needList[j%3].SetNeedCount(v.counts,clickData.needItem[i].obj_value/3);
								count-=clickData.needItem[i].obj_value/3;
							}
							effectName="GUI_comp_3pic";
							needList[j].gameObject.SetActive(true);
							if(j>=2)
                            {
								break;
                            }
						}
						else if(clickData.needItem[i].obj_value==4||clickData.needItem[i].obj_value%4==0)
						{
							needList[j%4].setLocation(posArray1[j%4,0],posArray1[j%4,1],0);
							needList[j%4].Value=v;
							if(count<clickData.needItem[i].obj_value/4)
								needList[j%4].SetNeedCount(count,clickData.needItem[i].obj_value/4);
							else
							{
								needList[j%4].SetNeedCount(v.counts,clickData.needItem[i].obj_value/4);
								count-=clickData.needItem[i].obj_value/4;
							}
							effectName="GUI_comp";
							needList[j].gameObject.SetActive(true);
							if(j>=3)
                            {
								break;
                            }
						}
						else if(clickData.needItem[i].obj_value==2)
						{
							needList[j%2].setLocation(posArray3[j%2,0],posArray3[j%2,1],0);
							needList[j%2].Value=v;
							if(count<clickData.needItem[i].obj_value/2)
								needList[j%2].SetNeedCount(count,clickData.needItem[i].obj_value/2);
							else
							{
								needList[j%2].SetNeedCount(v.counts,clickData.needItem[i].obj_value/2);
								count-=clickData.needItem[i].obj_value/2;
							}
							effectName="GUI_comp_2pic";
							needList[j].gameObject.SetActive(true);
							if(j>=1)
                            {
								break;
                            }
						}
						
					}
				}
				else if(l==3)
				{
					effectName="GUI_comp_3pic";
					needList[i].setLocation(posArray2[i,0],posArray2[i,1],0);
					needList[i].Value=v;
					needList[i].SetNeedCount(v.counts,clickData.needItem[i].obj_value);
					needList[i].gameObject.SetActive(true);
				}
				else if(l==4)
				{
					effectName="GUI_comp";
					needList[i].setLocation(posArray1[i,0],posArray1[i,1],0);
					needList[i].Value=v;
					needList[i].SetNeedCount(v.counts,clickData.needItem[i].obj_value);
					needList[i].gameObject.SetActive(true);
				}

				materialLabel.text+=LanUtil.StringProfile(ToolUtil.getItemNameWithColor(v),"x",clickData.needItem[i].obj_value.ToString(),"  ");
				// A line break after the second material puts two materials on the first line.
				if(i==1)materialLabel.text+="\n";
			}
		}
	}

	/// <summary>
	/// Called after a craft reply; the list is refreshed only if the reply's category is still the
	/// one shown.
	/// </summary>
	internal void rCompoundItem(object body)
	{
		Hashtable data=body as Hashtable;

		if(type==Convert.ToInt32(data["type"]))
		{
			if(checkBox.Selected)
			{
				dragList.setListData(GetCanHandleList());
				// When the filter leaves nothing craftable, the detail panel is cleared.
				if(GetCanHandleList().Count<=0)
					UpdateItems(null);
			}

			else
			{
				// Unfiltered cells are updated in place by index, which relies on the cells being
				// in the same order as listData.
				for(int i=0;i<listData.Count;i++)
				{
					CompoundData cpData=listData[i] as CompoundData;
					cpData.count=GetCompoundCounts(cpData.needItem);
					dragList.getTileList.cellList[i].setValue(cpData);
				}
			}
		}

		SetTypeTips();
		// Effects from an earlier craft are removed first, so repeated crafts do not stack them.
		RemoveEffect();

		// The layout effect's starting position is overwritten with a per-effect position and
		// scale.
		if(!string.IsNullOrEmpty(effectName))
		{
			compEffect=UICreate.createEffect(content,UrlManager.ModelPath(effectName,"effects/equipEffect"),415+30,-245+10,0,null);
			if(effectName=="GUI_comp_2pic")
			{
				compEffect.transform.localPosition=new Vector3(414,-246);
				compEffect.transform.localScale=new Vector3(1,1,1);
			}
			else if(effectName=="GUI_comp_3pic")
			{
				compEffect.transform.localPosition=new Vector3(414,-245);
				compEffect.transform.localScale=new Vector3(1,1,1);
			}
			else
			{
				compEffect.transform.localPosition=new Vector3(413,-246);
				compEffect.transform.localScale=Vector3.one;
			}
		}
		chenggongEffect=UICreate.createEffect(content,UrlManager.ModelPath("GUI_heCheng_chenggongZITI","effects/equipEffect"),440,-240,0,null);
		// Schedules RemoveEffect once with a delay argument of 125; destroy removes this timer.
		FrameTimerManager.getInstance("default").add(125,1,RemoveEffect,null,-1);
	}

	private void RemoveEffect()
	{
		if(compEffect!=null)
		{
			GameObject.Destroy(compEffect.gameObject);
			compEffect=null;
		}

		if(chenggongEffect!=null)
		{
			GameObject.Destroy(chenggongEffect.gameObject);
			chenggongEffect=null;
		}
	}

	/// <summary>
	/// Returns the smallest bag-count divided by needed-count across materials (integer division).
	/// Example: need A×3 with 10 held gives 3, need B×2 with 3 held gives 1, so the result is 1. An
	/// empty list returns 999999, and a needed value of 0 throws DivideByZeroException.
	/// </summary>
	private int GetCompoundCounts(List<ProtoPairObj> needItem)
	{
		int count=999999;
		int l=needItem.Count;
		for (int i=0; i<l; i++) {
			ToolVO vo=PackListUtil.getInstance().getVoInBag(needItem[i].obj_id.ToString());
			int c=vo.counts/needItem[i].obj_value;

			if(c<count)
				count=c;
		}
		return count;
	}

	/// <summary>
	/// For each category it rebuilds a material list from config: every key except "name" yields
	/// its "&lt;key&gt;.0" entry as [item id, quantity]. A category is flagged when IsHasCanHandle
	/// passes, and each button's tip shows if its name is in that set.
	/// </summary>
	private void SetTypeTips()
	{
		showTipsList=new List<string>();
		for(int i=0;i<typeList.Count;i++)
		{
			List<ProtoPairObj> needItem=new List<ProtoPairObj>();
			Dictionary<string,object> dbs=JsonUtil.getMiniObject(config,typeList[i].ToString()) as Dictionary<string,object>;
			for (int j=0; j<dbs.Count; j++) {
				if(dbs.Keys.ToArray()[j]=="name")
					continue;
				List<object> itemList=JsonUtil.getMiniObject(dbs,dbs.Keys.ToArray()[j]+".0") as List<object>;
				ProtoPairObj obj=new ProtoPairObj();
				obj.obj_id=Convert.ToInt32(itemList[0]);
				obj.obj_value=Convert.ToInt32(itemList[1]);
				needItem.Add(obj);
			}


			if(IsHasCanHandle(needItem))
				showTipsList.Add(typeList[i].ToString());
		}

		for(int i=0;i<btnList.Count;i++)
		{
			btnList[i].ShowTips(showTipsList.Contains(btnList[i].name));
		}
	}

	/// <summary>
	/// True as soon as any one material has at least its required quantity in the bag; it does not
	/// require all materials.
	/// </summary>
	private bool IsHasCanHandle(List<ProtoPairObj> needItem)
	{
		for(int i=0;i<needItem.Count;i++)
		{
			int count=PackListUtil.getInstance().getVoInBag(needItem[i].obj_id.ToString()).counts/needItem[i].obj_value;
			
			if(count>0)
				return true;
		}
		return false;
	}

    public override void destroy()
    {
		// Resets the static so the next window opens on the first category.
		defaultType=0;
		if(btn!=null)
		{
			btn.dispose();
			btn=null;
		}

		if(btnList!=null)
		{
			int l=btnList.Count;
			for(int i=0;i<l;i++)
			{
				btnList[i].dispose();
				btnList[i]=null;
			}
			btnList.Clear();
			btnList=null;
		}

		if(previewImage!=null)
		{
			previewImage.Clean();
			previewImage=null;
		}

		if(lastTypeBtn)
		{
			lastTypeBtn.dispose();
			lastTypeBtn=null;
		}

		if(itemsBg!=null)
		{
			itemsBg=null;
		}

		if(dragList!=null)
		{
			dragList.dispose();
			dragList=null;
		}

		if(selectCell!=null)
		{
			selectCell.clean();
			selectCell=null;
		}


		if(needImage!=null)
		{
			needImage.Clean();
			needImage=null;
		}

		if(needList!=null)
		{
			int l=needList.Count;
			for (int i=0; i<l; i++) {
				needList[i].Clean();
				needList[i]=null;
			}
			needList.Clear();
			needList=null;
		}
		// The pending timer is removed so RemoveEffect does not fire after the window is gone.
		FrameTimerManager.getInstance("default").remove(RemoveEffect);
		CancelInvoke("AutoSelect");
		RemoveEffect();
		base.destroy();
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("compound","uiatlas"));
		// Undoes the mediator registration made in OnStart.
		AppFacade.getInstance().RemoveMediator("CompoundMediator");
    }
}
