/*
 * Builds the hunter screen. OnStart sizes the window and registers its mediator, and OnLaterStart
 * builds the layout. InitUI creates the background, the two ribbons and the title images at once,
 * and starts an asynchronous atlas load. The five clickable sprites are created only in InitBtn
 * when that load calls back, so they may not exist yet right after InitUI. Each sprite either
 * sends a notification directly or opens a sub-window through menuOpen. destroy releases the
 * images, removes a module resource and the mediator, then calls the base destroy.
 */
using System;
using UnityEngine;

public class HunterWindow : Window
{
    private Button btnRank;
    private Button btnAward;
    private Button btnRule;
    private Button btnShop;
    private Button btnEnter;
    private SimpleBg centerBg;
    private UIAtlasSimpleBg title;
    private UIAtlasSimpleBg titleBg;
    private UIAtlasSimpleBg satinBg;
    private UIAtlasSimpleBg satinBg2;
    private UISprite rule;
    private UISprite enter;
    private UISprite rank;
    private UISprite award;
    private UISprite shop;
    /// <summary>
    /// Set from the load result in InitBtn; all five button sprites are drawn from this atlas.
    /// </summary>
    private UIAtlas atlas = null;
    protected override void OnStart()
    {
        base.OnStart();
        setSize(1099, 598);
        setBGStyle("cellbg1");
        AssemblyCSharp.AppFacade.getInstance().RegisterMediator(new HunterMediator(this));
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        InitUI();
    }

    private void InitBtn(AssemblyCSharp.LoadParam param)
    {
        atlas = param.uiatlas;
        //规则
        rule = UICreate.createUISprite(content, "rule", 80, -488, (GameObject go) =>
        {
            // Shows a tips panel whose title is a localized string wrapped in an NGUI color tag,
            // with a second localized string as the body.
            TipsPanel.getInstance().ShowWindow("[044d83]" + LanUtil.getValue(111100) + "[-]", LanUtil.getValue(110273), 526, 273, 20);
        }, atlas);
        // Every button sprite gets 108 by 112, depth 1 so it sits above the background at depth 0,
        // and a name matching its sprite. MakePixelPerfect is applied last.
        rule.SetDimensions(108, 112);
        rule.depth = 1;
        rule.name = "rule";
        rule.MakePixelPerfect();
        //进入
        enter = UICreate.createUISprite(content, "enter", 761, -488, (GameObject go) =>
        {
            AssemblyCSharp.AppFacade.getInstance().SendNotification("sEnterHunter");
        }, atlas);
        enter.SetDimensions(108, 112);
        enter.depth = 1;
        enter.name = "enter";
        enter.MakePixelPerfect();
        //排行
        rank = UICreate.createUISprite(content, "rank", 1001, -488, (GameObject go) =>
        {
            // The rank, award and shop sprites differ only in x position and in the module name
            // passed to menuOpen.
            AssemblyCSharp.AppFacade.getInstance().SendNotification("menuOpen", new AssemblyCSharp.ModuleParam("HunterRank"));
        }, atlas);
        rank.SetDimensions(108, 112);
        rank.depth = 1;
        rank.name = "rank";
        rank.MakePixelPerfect();
        //奖励
        award = UICreate.createUISprite(content, "award", 521, -488, (GameObject go) =>
        {
            AssemblyCSharp.AppFacade.getInstance().SendNotification("menuOpen", new AssemblyCSharp.ModuleParam("HunterAward"));
        }, atlas);
        award.SetDimensions(108, 112);
        award.depth = 1;
        award.name = "award";
        award.MakePixelPerfect();
        //兑换
        shop = UICreate.createUISprite(content, "shop", 881, -488, (GameObject go) =>
        {
            AssemblyCSharp.AppFacade.getInstance().SendNotification("menuOpen", new AssemblyCSharp.ModuleParam("HunterShop"));
        }, atlas);
        shop.SetDimensions(108, 112);
        shop.depth = 1;
        shop.name = "shop";
        shop.MakePixelPerfect();
    }
    private void InitUI()
    {
        // The '?' is stripped from the atlas URL before loading. InitBtn runs as the completion
        // callback, so button creation waits on this load while the images below are created
        // immediately.
        AssemblyCSharp.LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("Hunter", "", "uiatlas").Replace("?", ""), InitBtn, null, null, null, 2);
        //中间背景图
        centerBg = UICreate.createSimpleBg(this.gameObject, UrlManager.GetImagesPath("faction/hunterBg.jpg"), -(int)this.gameObject.transform.localPosition.x, -270, 1062, 443);
        centerBg.depth = 0;
        centerBg.name = "centerBg";
        //丝带背景
        satinBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("Hunter", "satin", "uiatlas"), 310, 48, 1, 1);
        satinBg.name = "satin";
        satinBg2 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("Hunter", "satin", "uiatlas"), 786, 48, 1, 1);
        // The second ribbon is the same atlas image mirrored by a -1 x scale, placed at x 786
        // against 310 for the first.
        satinBg2.SetLocScale(-1, 1, 1);
        satinBg2.name = "satin2";
        titleBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("Hunter", "titleBg", "uiatlas"), -(int)this.gameObject.transform.localPosition.x, 42, 1, 1);
        titleBg.name = "titleBg";
        //标题
        title = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("Hunter", "title", "uiatlas"), -(int)this.gameObject.transform.localPosition.x, 42, 1, 1);
        title.name = "title";
        title.depth = 1;
    }

    private void onChargeClick(GameObject go)
    {

    }

    public override void destroy()
    {
        // Each image is released and its field set to null, so a repeated destroy skips anything
        // already released.
        if (centerBg != null)
        {
            centerBg.Unload();
            centerBg = null;
        }
        if (title != null)
        {
            title.Clean();
            title = null;
        }
        if (titleBg != null)
        {
            titleBg.Clean();
            titleBg = null;
        }
        if (satinBg != null)
        {
            satinBg.Clean();
            satinBg = null;
        }
        if (satinBg2 != null)
        {
            satinBg2.Clean();
            satinBg2 = null;
        }
        AssemblyCSharp.LoadManager.getInstance().removeResource(UrlManager.ModelPath("Hunter", "uiatlas"));
        // Removes the mediator registered in OnStart, so it stops handling notifications once the
        // window is gone.
        AssemblyCSharp.AppFacade.getInstance().RemoveMediator(HunterMediator.NAME);
        base.destroy();
    }
}
