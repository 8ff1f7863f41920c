/*
 * One row of the daily-login reward list. createChildren builds a day label, a claim button, a VIP
 * requirement label and five reward icons once. setData then refills them from a LoginGiftListVO
 * each time a row is shown. The claim button sends "sGetLoginGift" with the row's day. Whether it
 * is enabled depends on LoginGiftDataCenter.loginDays, drawDays and drawVips, and on the player's
 * vipType compared with the fifth reward's vip_type. Took switches the row to its claimed state,
 * and CanGet exposes the button state so the owning window can scroll to the first claimable row.
 */
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class LoginGiftListCell : DragListCell
{
    /// <summary>
    /// Reward slots per row; setData reads giftsData[0] to giftsData[4], so every VO must carry at
    /// least five items.
    /// </summary>
    public const int THING_NUM = 5;
    private LoginGiftListVO vo;
    private UILabel lblDay;
    private UILabel lblVipType;
    private Button btnGet;
    private ToolImage[] tool;
	private UIEffect[] effects;
    /// <summary>
    /// VIP level that gates the fifth slot; reset to 100 at the start of each setData, then
    /// overwritten from giftsData[4].vip_type.
    /// </summary>
    int vipType = 100;
    /// <summary>
    /// Releases every icon and nulls the array, so a second call does nothing because of the null
    /// check.
    /// </summary>
    public override void clean()
    {
        if (tool != null)
        {
            for (int i = 0; i < THING_NUM; i++)
            {
                tool[i].Clean();
                tool[i] = null;
            }
            tool = null;
        }
	}
    #region 客户端base函数
    protected override void createChildren()
    {
        lblDay = UICreate.createLabel(gameObject, "", 16, 0, 100, 30, 20);
		lblDay.fontSize = 25;
		lblDay.effectStyle = UILabel.Effect.None;
		lblDay.color = new Color32((byte)85,(byte)8,(byte)0,(byte)255);
        lblDay.spacingX = 5;
        lblVipType = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblVipType.pivot = UIWidget.Pivot.Center;
        lblVipType.transform.localPosition = new Vector3(800f, 27f);
        btnGet = UICreate.createButton (gameObject, LanUtil.getValue("101187"), 800, -10, 155, 55, 22);
		btnGet.styleName = "Button_select_y";
		btnGet.setDepth(5);
		btnGet.effectStyle(UILabel.Effect.None, Color.white);
		btnGet.gameObject.AddComponent<UIDragPanelContents>();

		// setData assigns this handler again; the lambda reads vo when clicked, so it always sends
		// the day of the row's current data.
		btnGet.onClick = go => {
            AudioUtil.playClickBtnSound();
            AppFacade.getInstance().SendNotification("sGetLoginGift", vo.day);
        };

        int locaX = 170;
        tool = new ToolImage[THING_NUM];
		effects = new UIEffect[THING_NUM];
        for (int i = 0; i < THING_NUM; i++)
        {
            tool[i] = UICreate.create<ToolImage>(gameObject, locaX, 0, 0);
            tool[i].name = i.ToString();
            tool[i].setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			tool[i].gameObject.AddComponent<UIDragPanelContents>();
            tool[i].setPackImageDepth(5);
            // Icons sit 90 apart with a wider gap before the fifth: x = 170, 260, 350, 440, then
            // 440 + 180 = 620 for the VIP-gated slot.
            locaX += (i == 3 ? 180 : 90);
        }
        base.createChildren();
    }
    void ActiveCollider() {
        bgCollider.enabled = true;
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
    protected override void setData(object data)
    {
        // The as-cast yields null for any other type, and the lines below dereference vo, so data
        // must be a LoginGiftListVO.
        vo = data as LoginGiftListVO;
        lblDay.text = string.Format(LanUtil.getValue(14), vo.day);
        vipType = 100;
        btnGet.enable = true;
        btnGet.onClick = go => {
            AudioUtil.playClickBtnSound();
            AppFacade.getInstance().SendNotification("sGetLoginGift", vo.day);
        };
        for (int i = 0; i < THING_NUM; i++)
        {
            TipsItem info = vo.giftsData[i];
            ToolVO tvo;
            //如果是道具
            if (info.id <= 3)
            {
                tvo = new ToolVO();
                tvo.url = UrlManager.ModuleAtlasPath("toolIcon", info.id.ToString(), "uiatlas");
                tvo.color = 4;
            }
            else
            {
                tvo = MoreUtil.PackVo(info.id.ToString());
                tool[i].cellType = 12;
            }

            // Item type comes from the PackConfig JSON under the key "<id>.type"; count and bind
            // come from the server item.
            tvo.type = JsonUtil.getInt(PackConfig.getConfig(), info.id + ".type");
            tvo.counts = info.amount;
            tvo.bind = info.extra_1;
            tool[i].Value = tvo;
            
            // Special items get a gold highlight effect attached to their icon; showEffect later
            // toggles these.
            if (info.is_special == 1)
                effects[i] = UICreate.createEffect(tool[i].gameObject,
                    UrlManager.ModelPath("GUI_qianghua_gold", "effects/equipEffect"), 0, 0, 0);

            // The fifth slot sets the VIP gate. The label shows vipType - 99, so vip_type 101
            // displays 2. It is red while the player's vipType is below the gate and green
            // otherwise.
            if (i == 4)
            {
                vipType = vo.giftsData[i].vip_type;
                string desc = string.Format(LanUtil.getValue("101186"), vipType - 99);
                if (PlayerData.getInstance().data.vipType < vipType)
                    lblVipType.text = HtmlUtil.Color(desc, "ff0000");
                else
                    lblVipType.text = HtmlUtil.Color(desc, "00ff00");
            }
        }
        // Initial text from the VIP gate alone; the claim-state checks below may replace it or
        // call Took.
        if (PlayerData.getInstance().data.vipType < vipType)
            btnGet.setText(LanUtil.getValue(101187));
        else
            btnGet.setText(LanUtil.getValue(101188));

        // If the player has logged in fewer days than vo.day, the button is disabled. Otherwise a
        // day found in both drawDays and drawVips is fully claimed. A day found only in drawDays
        // gets text 101188 and is disabled if the player is below the gate. A day in neither stays
        // enabled.
        if (LoginGiftDataCenter.loginDays >= vo.day)
        {
            int dayCount = LoginGiftDataCenter.drawDays.Count;
            for (int i = 0; i < dayCount; i++)
            {
                if (LoginGiftDataCenter.drawDays[i] == vo.day)
                {
                    for (int j = 0; j < LoginGiftDataCenter.drawVips.Count; j++)
                    {
                        if (LoginGiftDataCenter.drawVips[j] == vo.day)
                        {
                            // Took sets the final claimed state; returning skips the text and
                            // enable changes that follow.
                            Took();
                            return;
                        }
                    }
                    btnGet.setText(LanUtil.getValue(101188));
                    if (PlayerData.getInstance().data.vipType < vipType)
                    {
                        
                        btnGet.enable = false;
                    }

                    // Only the first matching drawDays entry is handled.
                    break;
                }
            }
        }
        else
        { 
            //未达到登录条件
            btnGet.enable = false;
        }
    }

    
    /// <summary>
    /// 已领取
    /// </summary>
    public void Took()
    {
        // Text depends on the VIP gate. Disabling the button and clearing onClick leaves the row
        // inert until the next setData reassigns the handler.
        if (PlayerData.getInstance().data.vipType < vipType)
            btnGet.setText(LanUtil.getValue(101188));
        else
            btnGet.setText(LanUtil.getValue("15"));
        btnGet.enable = false;
        btnGet.onClick = null;
    }

    /// <summary>
    /// Reports the enable state last set by setData or Took; the window's AutoLocation uses this to
    /// find the first claimable row.
    /// </summary>
    public bool CanGet()
    {
        return btnGet.enable;
    }
    #endregion
	/// <summary>
	/// Shows or hides the effects created in setData. Slots without a special item are skipped, and
	/// the method returns early before createChildren has run.
	/// </summary>
	public override void showEffect(bool show)
	{
		if(effects==null)return;
		for (int i = 0; i < THING_NUM; i++)
		{
			if(effects[i] != null)
			{
				effects[i].gameObject.SetActive(show);
			}
		}
	}
}
