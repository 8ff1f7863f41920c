/*
 * One cell in the VIP level list. It shows a "VIP n" label, a background, and a hidden selection
 * sprite and activate button. initData stores the VIP type and id that setData reads from a
 * Hashtable, and also updates the label and button name once the UI exists. Clicking the cell
 * sends "changeVipType". Clicking the activate button sends "sUseFashion" and stores the chosen
 * type and matching pairs in VipDataCenter. SetBtnEnable shows the activate button only when the
 * pair list holds an entry for this cell's type.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class VipItem : AssemblyCSharp.DragListCell
{
	private bool isCreated = false;
	public AtlasButton activateBtn;
	public UIAtlasSimpleBg itemSprite;
	private UIAtlasSimpleBg itembg;
	private Dictionary<string, System.Object> vipData;
	/// <summary>
	/// Read by InitUI when it builds the label and button name, so a type set before InitUI runs
	/// still appears.
	/// </summary>
	public  int thisVipType= 0;//储存当前vip 类型
    public int vipId = 0;//记录listCell的id
	private UILabel viplvl;
	/// <summary>
	/// Each pair holds an item id and a VIP type; SetBtnEnable replaces this list with the caller's
	/// list object.
	/// </summary>
	public List<Proto.ProtoPairObj> vipFashionList = new List<Proto.ProtoPairObj>();

	private void InitUI ()
	{
		// Guards against building the widgets twice when createChildren runs more than once.
		if (isCreated)
			return;
		itemSprite = UICreate.createUIAtlasSimpleBg (base.gameObject, UrlManager.ModuleAtlasPath("vip","choose","uiatlas"), 0, 0,
		                                            148, 74, 0);
		itemSprite.depth = NGUITools.CalculateNextDepth (base.gameObject);

		itemSprite.gameObject.SetActive (false);

		itembg = UICreate.createUIAtlasSimpleBg(base.gameObject,UrlManager.ModuleAtlasPath("vip","vip_normal","uiatlas"),0,0,120+9,48+6,0);
		itembg.SetDimensions(129, 54);

		itembg.depth = NGUITools.CalculateNextDepth(base.gameObject);
		vipData = VipConfig.getConfig();
		

		activateBtn = UICreate.createAtlasBtn(base.gameObject,UrlManager.ModuleAtlasPath("vip","normalBtn","uiatlas"), 
		                                      LanUtil.getValue(107597), 0,0, 125, 54);
		// The type is written into the name after '_', and OnActivateClick reads it back from
		// there.
		activateBtn.name = "UseFashion_" + thisVipType;
		activateBtn.SelectedUrl = UrlManager.ModuleAtlasPath("vip", "selectBtn", "uiatlas");
		activateBtn.SetDepth(8);
		activateBtn.onClick = OnActivateClick;
		activateBtn.gameObject.SetActive (false);
		activateBtn.gameObject.transform.localPosition = new Vector3 (93, -93, -10);
        onClick = onAllClick;
		// The label shows the type mod 100, plus one; for example, 104 gives 4 + 1, which shows
		// "VIP5".
		viplvl = UICreate.createLabel(base.gameObject, "VIP" + (thisVipType % 100 + 1).ToString(), -24,0, 100, 30, 22);
		viplvl.pivot = UIWidget.Pivot.Center;
        viplvl.effectStyle = UILabel.Effect.None;
        viplvl.depth = 7;
		isCreated = true;
	}

    protected override void createChildren()
    {
        // The widgets are built before the base class builds its own children.
        InitUI();
        base.createChildren();
    }

	private void OnActivateClick(GameObject go)
	{
		// Reads the type back from the button name; for example, "UseFashion_105" splits into two
		// parts and gives 105. A name without '_' throws.
		int id = System.Convert.ToInt32(go.name.Split('_')[1]);
		AppFacade.getInstance().SendNotification("sUseFashion", id);
		VipDataCenter.useFashionType = id;
		// A new list replaces the old one, holding copies of only the pairs for the chosen type,
		// not the pairs themselves.
		VipDataCenter.useFashionList = new List<ProtoPairObj>();
		int tempCount = vipFashionList.Count;
		for (int i = 0; i < tempCount; i++)
		{
			ProtoPairObj temp = vipFashionList[i];
			if (temp.obj_value == id)
			{
				ProtoPairObj pair = new ProtoPairObj();
				pair.obj_id = temp.obj_id;
				pair.obj_value = temp.obj_value;
				VipDataCenter.useFashionList.Add(pair);
			}
		}

	}

	/// <summary>
	/// 各种点击处理
	/// </summary>

	private void onAllClick (GameObject go)
	{
		AudioUtil.playClickBtnSound ();
		// Sends this cell's type, which VipMediator casts to int and passes to the window's
		// changeInfo.
		AppFacade.getInstance().SendNotification("changeVipType", thisVipType);



	}

	protected override void setData (System.Object data)
	{
		// Expects a Hashtable whose "vipType" and "id" entries are boxed ints; a missing key or a
		// different type throws on the cast.
		Hashtable reader = data as Hashtable;
		int vipType = (int)reader ["vipType"];
		int id = (int)reader ["id"];
		initData (vipType,id);
		base.setData (data);


	}

	/// <summary>
	/// The widgets are released before base.clean; the label is only set to null, not cleaned.
	/// </summary>
	public override void clean ()
	{
        if (itemSprite != null)
        {
            itemSprite.Clean();
            itemSprite = null;
        }
        if (itembg != null)
        {
            itembg.Clean();
            itembg = null;
        }
        if (viplvl != null)
        {
            viplvl = null;
        }
        if (activateBtn != null)
        {
            activateBtn.Clean();
            activateBtn = null;
        }
        base.clean();

    }

	public  void initData (int vipType,int id)
	{
        thisVipType = vipType;
        vipId = id;
		// Before InitUI runs, only the fields are stored, and InitUI applies them when it builds
		// the label and button.
		if (!isCreated)
            return;
		activateBtn.name = "UseFashion_" + thisVipType;

        // Type 109 shows "VIP10"; every other type uses the mod-100 rule, so 100 shows "VIP1".
        if (thisVipType == 109)
        {
            viplvl.text = "VIP" + 10;
        }
        else
        {
            viplvl.text = "VIP" + (thisVipType % 100 + 1);
        }

	}
	//根据返回来的数据设置买了的可以使用的按钮，并且赋值道具的id和vip类型
	public void SetBtnEnable(List<Proto.ProtoPairObj> data)
	{
		vipFashionList = data;
		// Hidden first, then shown if any pair's obj_value equals this cell's type, so an empty
		// list leaves it hidden.
		activateBtn.gameObject.SetActive(false);
		int tempCount = vipFashionList.Count;
		for (int i = 0; i < tempCount;i++ )
		{
			ProtoPairObj temp = vipFashionList[i];
			if (temp.obj_value == thisVipType)
			{
				activateBtn.gameObject.SetActive(true);
			}
		}
	}

}
