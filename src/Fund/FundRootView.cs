/*
 * Builds the fund window body: title art, a rule panel with decorated corners and a three-line
 * description, then a week card and a month card. Their order in viewList is the contract with
 * SetData, which pairs FundUtil.voList[i] with viewList[i]. So the server's first entry feeds the
 * week card and the second feeds the month card. CreateSubviews must run before SetData or
 * DestroySubviews has anything to work on.
 */
using System.Collections.Generic;
using UnityEngine;

public class FundRootView : MonoBehaviour
{
    private UIAtlasSimpleBg titleSprite, titleBg1,titleBg2;
    private UISprite descSprite;
    private UIAtlasSimpleBg lblTitle;
    private UILabel descLabel, tipsLabel;

    public FundDetailView weekView, monthView;
    /// <summary>
    /// Holds the week card at index 0 and the month card at index 1, matching the voList index used
    /// by SetData.
    /// </summary>
    private List<FundDetailView> viewList;

    public void CreateSubviews()
    {
        viewList = new List<FundDetailView>();
        titleBg1 = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("fund","titlebg","uiatlas"), 0,210,390,50,0);
        titleSprite = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("fund","title","uiatlas"), 0, 210);
        titleSprite.name = "TitleSprite";
        titleSprite.depth = NGUITools.CalculateNextDepth(gameObject);

        descSprite = UICreate.createUISprite(gameObject, "defaultBaseboard7",0,-169);
        descSprite.name = "DescSprite";
        descSprite.SetDimensions(474,202);
        descSprite.depth = NGUITools.CalculateNextDepth(gameObject);

        UISprite decorate = UICreate.createUISprite(descSprite.gameObject, "flowerDecorate1", 0, 0);
        decorate.SetDimensions(32,25);
        // This places the ornament in the panel's top-left corner using integer halves. With a
        // 474x202 panel and a 32x25 sprite that is x = -237 + 16 = -221 and y = 101 - 12 = 89. The
        // scale of (-1,-1) then mirrors it to face inward.
        decorate.transform.localPosition = new Vector2((- descSprite.width / 2 + decorate.width / 2), (descSprite.height / 2 - decorate.height / 2));
        decorate.transform.localScale = new Vector2(-1,-1);
        decorate.depth = descSprite.depth;

        decorate = UICreate.createUISprite(descSprite.gameObject, "flowerDecorate1", 0, 0);
        decorate.SetDimensions(32, 25);
        // This is the mirror position in the bottom-right corner, (221, -89), left unflipped.
        decorate.transform.localPosition = new Vector2((descSprite.width / 2 - decorate.width / 2), (-descSprite.height / 2 + decorate.height / 2));
        decorate.depth = descSprite.depth;

        lblTitle = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("fund", "rule", "uiatlas"),0,-90);
        lblTitle.name = "lblTitle";
        // The fixed depths 5 here and 4 on titleBg2 keep the rule title above its background,
        // which sits at the same (0,-90) position.
        lblTitle.depth = 5;

        string text = string.Format("{0}\n{1}\n{2}", LanUtil.getValue(102507), LanUtil.getValue(102508), LanUtil.getValue(102509));
        descLabel = UICreate.createLabel(gameObject, text,0,0);
        descLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
        descLabel.spacingY = 10;
        descLabel.SetDimensions(452,166);
        descLabel.name = "DescLabel";
        descLabel.transform.localPosition = new Vector3(-230,-194,0);
        descLabel.depth = NGUITools.CalculateNextDepth(gameObject);
        descLabel.effectStyle = UILabel.Effect.None;

        titleBg2 = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("fund", "titlebg", "uiatlas"),0,-90);
        titleBg2.depth = 4;

        weekView = UICreate.create<FundDetailView>(gameObject,-125,116,0);
        weekView.name = "WeekView";
        // baseDepth is assigned before the card's CreateSubviews because every child depth there
        // is offset by it.
        weekView.baseDepth = NGUITools.CalculateNextDepth(gameObject);
        weekView.CreateSubviews();
        // The type is set after CreateSubviews so the setter finds a non-null vo and refreshes the
        // card's background art for its kind.
        weekView.type = FundCardType.Week;
        viewList.Add(weekView);

        monthView = UICreate.create<FundDetailView>(gameObject,117,116,0);
        monthView.name = "MonthView";
        monthView.baseDepth = NGUITools.CalculateNextDepth(gameObject);
        monthView.CreateSubviews();
        monthView.type = FundCardType.Month;
        viewList.Add(monthView);
    }

    private void DestroyList()
    {
        if (viewList != null && viewList.Count != 0)
        {
            int len = viewList.Count;
            for (int i = 0; i < len; i++)
            {
                FundDetailView vo = viewList[i];
                vo.DestroySubiews();
            }
            viewList.Clear();
        }
    }

    public void DestroySubviews()
    {
        // The cards are torn down first, then each atlas background is cleaned and dropped; the
        // null checks make a second call harmless.
        DestroyList();
        if (titleSprite != null)
        {
            titleSprite.Clean();
            titleSprite = null;
        }
        if (titleBg1 != null)
        {
            titleBg1.Clean();
            titleBg1 = null;
        }
        if (titleBg2 != null)
        {
            titleBg2.Clean();
            titleBg2 = null;
        }
        if (lblTitle != null)
        {
            lblTitle.Clean();
            lblTitle = null;
        }
        
        descLabel = null;
    }

    public void SetData()
    {
        int length = FundUtil.voList.Count;
        // This assumes voList holds no more entries than viewList (two). An empty list leaves the
        // cards showing their placeholder state.
        for (int i = 0; i < length; i++)
        {
            FundDetailView detailView = viewList[i];
            detailView.SetData(FundUtil.voList[i]);
        }
    }
}
