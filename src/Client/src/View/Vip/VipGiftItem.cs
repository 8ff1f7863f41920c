/*
 * Shows the gift items for one VIP level in a three-column scrolling grid, with a claim button
 * under them. Start builds the button, background and scroll container. When the container reports
 * completion, addChildSkillList adds the grid, sets isCreated and replays any setData that arrived
 * too early. setData clears the old cells and schedules AddComponent through the frame timer.
 * AddComponent then builds cells from VipDataCenter.vipInfo and sets the button from the gift's
 * isHasGift flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;


public class VipGiftItem : MonoBehaviour
{
	private ScrollContainer skillListContainer;

	/// <summary>
	/// Set only in addChildSkillList, once the grid exists; setData relies on it to decide whether
	/// to build now or wait.
	/// </summary>
	private bool isCreated = false;
	private int currentVIP = 0;
	private CustomInlayButton getGiftBtn;
	private Dictionary<string, System.Object> vipData;
	//UI做成GridList的方式
	private UIGrid girdList;
	private List<GameObject> tempObjects;
	private GameObject tempContent;
	/// <summary>
	/// Records a setData call made before the grid existed, so that addChildSkillList can replay it
	/// with currentVIP.
	/// </summary>
	private bool isWaiting = false;//标记是否需要等待UI创建完毕
	/// <summary>
	/// Applied to the button when it is created; AddComponent, flyGift and flyGift2 keep it in step
	/// with the button's state.
	/// </summary>
	private bool isButtonEnable=true;

	private Transform UIScrollBar;

	private UIAtlasSimpleBg giftBg;

	/// <summary>
	/// gui组件的创建放在这些地方
	/// </summary>
	void Start ()
	{
		createChildren ();
	}

	/// <summary>
	/// Releases only the button and the background sprite; the grid cells in tempObjects are not
	/// destroyed here.
	/// </summary>
	public void Dispose ()
	{

		if (getGiftBtn != null) {
			getGiftBtn.dispose ();
			getGiftBtn = null;
		}
		if (giftBg != null) {
			giftBg.Clean ();
			giftBg = null;
		}


	}
	/// <summary>
	/// 创建组件
	/// </summary>
	protected void createChildren ()
	{

		tempObjects = new List<GameObject> ();
		vipData = VipConfig.getConfig ();

		// Clicking the button calls buyHandler, which requests the gift for currentVIP.
		getGiftBtn = UICreate.createCustomInlayButton (base.gameObject, "GetGiftBtn", "vip_normal", 
		                                               "vip_normal", "vip_gray",
		                                               96, -200, buyHandler,"vip",
		                                               true );
		getGiftBtn.fontSize = 24;
		getGiftBtn.setDepth(1);
		getGiftBtn.name = "getGiftBtn";
		getGiftBtn.setTextlabelColor (Color.white);
		getGiftBtn.setTextEffect (UILabel.Effect.None);
		getGiftBtn.setEnable (isButtonEnable);
		getGiftBtn.setSpace (0, 0);

		skillListContainer = UICreate.createScrollContainer(this.gameObject);
		skillListContainer.setSize (300, 190);
		skillListContainer.depth = PopupUtil.getNewDepth ();
		skillListContainer.transform.localPosition = new Vector3 (0, -10, 0);
		skillListContainer.name = "skillListContainer";
		// The grid and scrollbar can only be set up after the container has built its content, so
		// that work waits for this callback.
		skillListContainer.onComplete = addChildSkillList;

		
		//创建图片
		giftBg = UICreate.createUIAtlasSimpleBg (base.gameObject, UrlManager.ModuleAtlasPath ("vip", "awardBg", "uiatlas"), 90, -80,
		                                      1, 1, 0);
		giftBg.type = UISprite.Type.Sliced;
		giftBg.SetDimensions (375, 342);
		giftBg.name = "giftBg";
		giftBg.depth = 1;

		
	}



	private void addChildSkillList (GameObject gameobject)
	{
		skillListContainer.content.baseClipRegion = new Vector4 (89, -45, 300, 190);
		tempContent = skillListContainer.content.gameObject;
		
		skillListContainer.dragPanel.disableDragIfFits = true;

		// Grid layout: 100×90 cells, three per row, filled left to right; for example, five items
		// make two rows, with three on the first and two on the second.
		girdList = skillListContainer.content.gameObject.AddComponent<UIGrid> ();
		girdList.cellHeight = 90f;
		girdList.cellWidth = 100f;
		girdList.maxPerLine = 3;
		girdList.arrangement = UIGrid.Arrangement.Horizontal;
		girdList.transform.localPosition = new Vector3 (0f, 0f, 0f);
		// Assumes the container has a child named "scrollbar"; if it does not, the next line
		// throws.
		this.UIScrollBar = skillListContainer.transform.FindChild ("scrollbar");
		this.UIScrollBar.localPosition = new Vector3 (218f, 0f, 0);

		isCreated = true;
		//如果数据在创建之前就存在，加载完成创建列表数据
		if (isWaiting) {
			setData (currentVIP);
			isWaiting = false;
		}

	}


	/// <summary>
	/// 领取礼包
	/// </summary>
	/// <param name="go"></param>

	private void buyHandler (GameObject go)
	{
		// Sends the level shown right now, so a claim always targets the last value passed to
		// setData.
		AppFacade.getInstance().SendNotification("sGetGifts",currentVIP);
	}

	/// <summary>
	/// Stores the level first, so a deferred call and the later AddComponent both read the new
	/// value.
	/// </summary>
	public void setData (int vipType)
	{
		currentVIP = vipType;


		if (!isCreated) {
			isWaiting = true;
			return;
		} else {
			recycleImage ();
			UIScrollBar scrollbar = this.UIScrollBar.gameObject.GetComponent<UIScrollBar> ();
			scrollbar.value = 0f;
			// The scrollbar is reset to the top and hidden each time the list is rebuilt.
			scrollbar.gameObject.SetActive (false);
		}
	}
	/// <summary>
	/// 回收之前创建的GameObject
	/// </summary>
	private void recycleImage ()
	{
		// Destroys the cells from the last index down, then empties the list, so the new cells
		// fill an empty grid.
		for (int i = tempObjects.Count - 1; i >= 0; i--) {
			GameObject.Destroy (tempObjects [i]);
		}
		tempObjects.Clear ();
		// New cells are built by AddComponent when the frame timer fires, not inline in this call.
		FrameTimerManager.getInstance ("default").add (5, 1, AddComponent, null, -1);

	}

	private void AddComponent ()
	{

		List<ProtoVipGift> vipGift = VipDataCenter.vipInfo.vip_gift;
		// Only the first gift whose vip_type equals currentVIP is used, because of the break
		// below. If none matches, the grid stays empty and the button keeps its previous text and
		// state.
		foreach (Proto.ProtoVipGift gift in vipGift) {

			if (gift.vip_type == currentVIP) {
				foreach (Proto.ProtoItem vipItem in gift.item_list) {

					GameObject btn =
						UICreate.createGameObject (girdList.gameObject, 0, 0, 0);
					ToolImage packImage = btn.AddComponent<ToolImage> ();
					UIDragPanelContents content = btn.AddComponent<UIDragPanelContents> ();
					// Each cell takes its display data from the item's id, with the count and bind
					// flag from the gift entry.
					ToolVO vo = MoreUtil.getVoById (vipItem.id.ToString ());
					vo.counts = vipItem.amount;
					vo.bind = vipItem.bind;
					packImage.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
					// Connects each cell to the container's draggable panel, so dragging a cell
					// scrolls the list.
					content.draggablePanel = skillListContainer.GetComponent<UIDraggablePanel> ();
					
					btn.name = "items";
					packImage.setPackImageDepth (5);
					packImage.setLocation (0, 0,-1.5f);
					packImage.Value = vo;
					packImage.cellType=DragParams.EnumDragType.ITEM;
					
					tempObjects.Add (btn);



				}

				
				// An isHasGift of 0 disables the button with the "cannot claim" text; any other
				// value enables it with the "claim" text.
				if (gift.isHasGift == 0) {
					isButtonEnable=false;
					getGiftBtn.setText (LanUtil.getValue (110427), false);//领取禁止
                    getGiftBtn.showDisableState();
					getGiftBtn.setEnable (false);
				
				}else{
					isButtonEnable=true;
					getGiftBtn.setText (LanUtil.getValue (110428), false);//领取恢复
					getGiftBtn.setEnable(true);
					getGiftBtn.showNormalState();
				}
				break;
				
			}

		}

		
		// Asks the grid to lay out the new children again, then sets the clip region back to the
		// area used in addChildSkillList.
		girdList.repositionNow = true;
		skillListContainer.content.baseClipRegion = new Vector4 (89, -45, 300, 190);
		
	}

	/// <summary>
	/// Shows the button as disabled and sets isButtonEnable to false, but does not call setEnable.
	/// </summary>
	public void flyGift(){
		isButtonEnable=false;
		getGiftBtn.setText (LanUtil.getValue (110427), false);//领取禁止
		getGiftBtn.showDisableState();
	}

	/// <summary>
	/// Restores the button's normal look and sets isButtonEnable to true without calling setEnable.
	/// </summary>
	public void flyGift2(){
		isButtonEnable=true;
		getGiftBtn.setText (LanUtil.getValue (110428), false);//领取恢复
		getGiftBtn.showNormalState();
	}


}
