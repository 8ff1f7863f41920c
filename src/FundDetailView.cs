/*
 * Draws one fund card: background art, price, remaining-times text and one button whose label and
 * action depend on the card's state. Before data arrives, the card shows a placeholder in state 2,
 * which disables the button. SetData swaps in a server entry, and clicks are turned into
 * notifications that FundCommand routes to FundProxy. State codes: 0 opens the pay window, 1
 * claims an award, 2 is inactive.
 */
using AssemblyCSharp;
using UnityEngine;

public class FundDetailView : MonoBehaviour
{
    public int baseDepth;
    private UIAtlasSimpleBg bgSprite;
    private UILabel priceLabel;
    private Button button;
    private UILabel leftTimeLabel;

    private FundCardType _type;
    private FundInfoVO vo;

    public void CreateSubviews()
    {
        // This placeholder state also lets the type setter refresh the art as soon as the parent
        // assigns the card's type.
        vo = new FundInfoVO();
        vo.buttonState = 2;
        vo.leftTimes = 0;
        vo.price = 30;
        bgSprite = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("fund","bg_week","uiatlas"), 0, 0);
        bgSprite.name = "BgSprite";
        // Each child depth is the next free depth plus baseDepth, so the parent must set baseDepth
        // before calling this method.
        bgSprite.depth = NGUITools.CalculateNextDepth(gameObject) + baseDepth;
        priceLabel = UICreate.createLabel(gameObject, LanUtil.getValue(102505),0,0,100,30);
        priceLabel.name = "PriceLabel";
        priceLabel.pivot = UIWidget.Pivot.Center;
        priceLabel.effectStyle = UILabel.Effect.None;
        priceLabel.transform.localPosition = new Vector3(0, -88, 0); ;
        priceLabel.fontSize = 18;
        priceLabel.depth = NGUITools.CalculateNextDepth(gameObject) + baseDepth;
        UICreate.addlabelShadow(priceLabel);
        button = UICreate.createButton(gameObject, LanUtil.getValue(110059), 0, -153,125,54,22);
        button.styleName = "Button_select_y";
        button.effectStyle(UILabel.Effect.Outline, new Color32(168, 68, 00, 255));
        button.name = "Button";
        button.onClick = OnButtonClick;
        button.setDepth(NGUITools.CalculateNextDepth(gameObject) + baseDepth);
        button.setSize(144, 51);
        leftTimeLabel = UICreate.createLabel(gameObject, string.Format(LanUtil.getValue(102503), 0), 0, 0, 100, 30, 20);
        leftTimeLabel.name = "LeftTimeLabel";
        leftTimeLabel.pivot = UIWidget.Pivot.Center;
        leftTimeLabel.effectStyle = UILabel.Effect.None;
        leftTimeLabel.transform.localPosition = new Vector3(0, -112, 0);
        leftTimeLabel.fontSize = 18;
        leftTimeLabel.depth = NGUITools.CalculateNextDepth(gameObject) + baseDepth;
    }

    public void DestroySubiews()
    {
        if (bgSprite != null)
        {
            bgSprite.Clean();
            bgSprite = null;
        }
        priceLabel = null;
        leftTimeLabel = null;
        button = null;
    }

    public void OnButtonClick(GameObject obj)
    {
        // State 2 does nothing here, since ChangeButtonState disables the button in that state.
        if (vo.buttonState == 0)
        {
            if (MainWinUtil.isOpenCharge)
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow", 0, 0, null));
            else
                OperateAlert.getInstance().show(LanUtil.getValue("105709"));
        }
        else if (vo.buttonState == 1)
        {
            // When this is the last remaining claim, the end-of-card window is shown and the claim
            // is still sent.
            if (vo.leftTimes == 1)
                CardEndTip.getInstance().showWindow((int)type);
            AppFacade.getInstance().SendNotification("S_FundGetAward", (int)type);
        }
    }

    private void OnOKButtonClick()
    {
        // S_FundBuy is routed by FundCommand to FundProxy.SBuyFund, using the card type as the
        // request's type.
        AppFacade.getInstance().SendNotification("S_FundBuy", (int)type);
    }

    public void SetData(FundInfoVO vo)
    {
        // The view keeps the very object it is given, so a later change to the type writes its
        // defaults into that same voList entry.
        this.vo = vo;
        bgSprite.Url = UrlManager.ModuleAtlasPath("fund", FundUtil.GetTitleSpriteNameWithType(type), "uiatlas");
        priceLabel.text = string.Format(LanUtil.getValue(102504), vo.price);
        priceLabel.effectStyle = UILabel.Effect.None;
        ChangeButtonState(vo.buttonState);
        // Zero remaining times switches the text to recharge progress. With recharge 10 and price
        // 30, text 102519 is formatted with 10 and 30.
        if (vo.leftTimes == 0)
            leftTimeLabel.text = string.Format(LanUtil.getValue(102519), vo.recharge, vo.price);
        else
            leftTimeLabel.text = string.Format(LanUtil.getValue(102503), vo.leftTimes);
    }

    private void ChangeButtonState(int buttonState)
    {
        // Any state outside 0 to 2 is stored, but the button's text and enabled flag are left as
        // they were.
        vo.buttonState = buttonState;
        switch (buttonState)
        {
            case 0:
                button.setText(LanUtil.getValue(110059));
                button.enable = true;
                break;
            case 1:
                button.setText(LanUtil.getValue(102501));
                button.enable = true;
                break;
            case 2:
                button.setText(LanUtil.getValue(102502));
                button.enable = false;
                break;
        }
    }

    public FundCardType type
    {
        get { return _type; }
        set
        {
            _type = value;
            if (vo != null)
            {
                // Changing the type resets the card to the placeholder values and redraws it, so
                // any server data must be applied again afterwards.
                vo.buttonState = 2;
                vo.leftTimes = 0;
                vo.price = 30;
                SetData(vo);
            }
        }
    }
}
