/*
 * Shows one announcement with a title, a draggable body of text, a row of reward item icons and a
 * claim button. OnStart builds the widgets and then sends "sGetAnnouncement". setData fills the
 * widgets from a Hashtable with "title", "content", "goods" and "hasReward" entries;
 * SettingWindow.rGetAnnouncement forwards such data here. The claim button sends
 * "S_GET_ANNOUNCE_REWARD", and setButtonState later shows the claimed text and disables the
 * button. dispose cleans the reward icons that setData created.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Proto;
using UnityEngine;
using AssemblyCSharp;
using Com.Game.Module;

public class Announcement : BasePanel
{
    UILabel panelTitle;
    UIPanel PerPanel;
    UISprite itemBg;
    UILabel titleLabel;
    UILabel contentLabel;
    /// <summary>
    /// setData replaces this empty table with its argument.
    /// </summary>
    Hashtable data;
    UISprite Bg;
    UISprite panelBg;
    BoxCollider bc;
    Button rewardButton;
    List<LockImage> rewardList;
    /// <summary>
    /// Static, so the lookup runs once for the class rather than per panel.
    /// </summary>
    static string TXT_REWARD = LanUtil.getValue(101181);

    protected override void OnStart()
    {
        rewardList = new List<LockImage>();
        data = new Hashtable();
        transform.localPosition = new Vector3(0, -8, 0);
		InitUI();
        // Sent only after InitUI, because setData writes to titleLabel, contentLabel, bc and
        // rewardButton.
        AppFacade.getInstance().SendNotification("sGetAnnouncement");
    }
    private void InitUI()
    {
        PerPanel = gameObject.AddComponent<UIPanel>();
        // depth comes from the value SettingWindow assigns, the window's depth plus one.
        PerPanel.depth = depth;

        GameObject PerItems = new GameObject("Items");
        PerItems.transform.parent = PerPanel.transform;
        PerItems.transform.localPosition = new Vector3(0, 0, -0.2f);
        PerItems.transform.localScale = Vector3.one;
        Bg = UICreate.createUISprite(PerItems.gameObject, "defaultBaseboard2", 570, -295, null, null);
        Bg.SetDimensions(805, 470);
        Bg.depth = 0;
        Bg.name = "announceBg";
        panelTitle = UICreate.createLabel(PerItems, LanUtil.getValue(107142), 530, -82, 100, 30, 20);
        panelTitle.name = "PanelTitle";
        panelTitle.depth = 2;
        panelTitle.fontSize = 22;
        panelTitle.effectStyle = UILabel.Effect.Outline;
        panelTitle.effectColor = new Color32(147, 45, 205, 255);
        panelBg = UICreate.createUISprite(PerItems, "titleBg6", 570, -82, null, null);
        panelBg.SetDimensions(360, 30);
        panelBg.name = "titleBg";
        panelBg.depth = 1;
        itemBg = UICreate.createUISprite(PerItems, "defaultBoard7", 570, -270, null, null);
        itemBg.SetDimensions(779, 345);
        itemBg.name = "itemBg";
        itemBg.depth = 1;
        titleLabel = UICreate.createLabel(PerItems, "", 570, -116, 100, 30, 20);
        titleLabel.pivot = UIWidget.Pivot.Center;
        titleLabel.depth = 2;
        titleLabel.name = "TitleLabel";
        titleLabel.color = new Color32(90, 70, 70, 255);
        contentLabel = UICreate.createLabel(PerItems, "", 210, -146, 100, 30, 20);
        contentLabel.pivot = UIWidget.Pivot.TopLeft;
        contentLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        contentLabel.effectStyle = UILabel.Effect.None;
        contentLabel.SetDimensions(715,100);
        contentLabel.spacingY = 5;
        contentLabel.depth = 2;
        contentLabel.name = "ContentLabel";
        contentLabel.color = new Color32(90, 70, 70, 255);

        // The body label gets its own soft-clipped panel five layers above this one, so long text
        // is cut to the clip region instead of spilling over the board.
        UIPanel panel = contentLabel.gameObject.AddComponent<UIPanel>();
        panel.depth = depth + 5;
        panel.clipping = UIDrawCall.Clipping.SoftClip;
        panel.baseClipRegion = new Vector4(366, -144, 746, 302);
        // This collider is the drag hit area for the body; setData resizes it to the printed text.
        bc = panel.gameObject.AddComponent<BoxCollider>();
        bc.size = new Vector2(588, 200);
        bc.center = new Vector2(271, -90);
        contentLabel.gameObject.AddComponent<HreflLabel>();
        UIDraggablePanel dragPanel = panel.gameObject.AddComponent<UIDraggablePanel>();
        // A scale of (0, 1, 0) restricts dragging to the vertical axis, and disableDragIfFits
        // stops dragging when the text fits the clip region.
        dragPanel.scale = new Vector3(0, 1, 0);
        dragPanel.disableDragIfFits = true;
        panel.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = dragPanel;
		// The button is parented to the panel root, not to the Items container.
		rewardButton = UICreate.createButton(gameObject, TXT_REWARD, 880, -485, 125, 54, 22);
        rewardButton.name = "rewardButton";
		rewardButton.onClick = getRewardHandler;
		rewardButton.effectStyle(UILabel.Effect.Outline,new Color(0.3764706f,0.14117648f,0,1));
        rewardButton.setDepth(1);
    }


	public override void setData (object data)
	{
		List<string> content = new List<string>();
		this.data = data as Hashtable;
		// content holds one string per line; each line is passed to StringProfile with a newline
		// and the result is appended to the label.
		content = this.data["content"] as List<string>;
		titleLabel.text = this.data["title"].ToString();
		if(content != null && content.Count > 0){
			for(int i = 0; i < content.Count; i++){
				contentLabel.text += LanUtil.StringProfile(content[i] ,"\n");
			}
		}
		// The label's pivot is top-left, so the collider is centered half the printed height
		// downward; for a printed height of 400 the center is at y -200 and the size is 715 by
		// 400.
		bc.center = new Vector3(360 , -contentLabel.printedSize.y/2 , -1);
		bc.size = new Vector3(715 , contentLabel.printedSize.y , 0);
		
		// "goods" is optional; each item becomes an icon on the button's row at x = 220 + 82 * i,
		// so the third icon sits at x 384.
		if(this.data["goods"] != null){
			List<ProtoItem> goods = this.data["goods"] as List<ProtoItem>;
			ToolVO vo = null;
			int glen = goods.Count;
			for(int i = 0; i < glen; i ++){
				ProtoItem item = goods[i];
				// The value object is built from the item id, then its index, count and bind
				// fields are taken from the item.
				vo = MoreUtil.PackVo(item.id.ToString());
				vo.index = item.index;
				vo.counts = item.amount;
				vo.bind = item.bind;
				GameObject go = new GameObject();
				LockImage packImage = go.AddComponent<LockImage>();
				go.name = LanUtil.StringProfile("iconImage" , i.ToString() , "_" , i.ToString());
				go.layer = gameObject.layer;
				go.transform.parent = gameObject.transform;
				packImage.needBoxCollider = false;
				packImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
				packImage.setLocation(220 + i * 82, -485 , 0);
				packImage.cellType = 12;
				packImage.Value = vo;
				packImage.setPackImageDepth(2);
				rewardList.Add(packImage);
			}
        }
        // "0" shows key 101182 with the button disabled; "1" shows key 101181 enabled; any other
        // value shows key 101181 disabled.
        if (this.data["hasReward"].ToString() == "0") {
            rewardButton.setText(LanUtil.getValue(101182));
            rewardButton.enable = false;
        }
        else if (this.
            data["hasReward"].ToString() == "1") {
                rewardButton.setText(LanUtil.getValue(101181));
                rewardButton.enable = true;
        }
        else {
			rewardButton.setText(LanUtil.getValue(101181));
			rewardButton.enable = false;
		}
	}

	private void getRewardHandler(GameObject go){
		AppFacade.getInstance().SendNotification("S_GET_ANNOUNCE_REWARD");
	}
	
	/// <summary>
	/// Sets the same state as the "other value" branch of setData, leaving the button disabled.
	/// </summary>
	public void setButtonState(){
		if(rewardButton  != null){
		rewardButton.setText(LanUtil.getValue(101181));
		rewardButton.enable = false;}
	}
    
	/// <summary>
	/// Only the reward icons are cleaned here; the other widgets are left to base.dispose.
	/// </summary>
	public override void dispose()
	{
		if(rewardList != null){
			int len = rewardList.Count;
			for(int i = 0; i < len; i ++){
				LockImage image = rewardList[i];
				if(image != null){
					image.Clean();
					UnityEngine.Object.Destroy(image);
					image = null;
				}
			}
			rewardList.Clear();
			rewardList = null;
		}
        itemBg = null;
        Bg = null;
		base.dispose();
	}

}
