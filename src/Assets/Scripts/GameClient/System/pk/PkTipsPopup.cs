/*
 * Guide popup shown above the PK icon, built on Popup and drawn at render queue 3410. getInstance
 * creates it lazily on a new GameObject. Start builds the backgrounds, corner decorations,
 * localized body and title text, and a close button that stays hidden for 3 seconds. Closing goes
 * through the overridden destroy, which clears the static instance and hands off to the next guide
 * step through NewBieUtil.GuideToTab.
 */
using UnityEngine;

/// <summary>
/// 血红图标上面 点击弹出 提醒
/// 一般用于新手引导
/// </summary>
public class PkTipsPopup : Popup
{
    /// <summary>
    /// Cleared in destroy, so the next getInstance builds a fresh popup.
    /// </summary>
    private static PkTipsPopup instance;
    private Button btnClose;
    /// <summary>
    /// 弹窗在没有点击外边情况下强制关闭
    /// </summary>
    private void Start()
    {
        //作为新手引导专用面板
        updateReaderQ(3410);

        transform.localScale = Vector3.one;
        // z = -400 places the popup in front of other UI on the same camera.
        transform.localPosition = new Vector3(0, 0, -400f);

        UISprite firstbg = UICreate.createUISprite(gameObject, "cellbg1", 0, 15);
        // Depth -1 keeps this background behind the other sprites.
        firstbg.depth =  -1;
        firstbg.SetDimensions(653, 277);
        AssemblyCSharp.UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("others/exitTipsBg.png"), -276, 47, 350, 296, 0);
        

        UISprite mainBg = AssemblyCSharp.UICreate.createUISprite(gameObject, "defaultBoard1", 0, 3);
        mainBg.SetDimensions(605,197);
        UISprite cor1 = AssemblyCSharp.UICreate.createUISprite(mainBg.gameObject, "flowerDecorate0", 0, 0);
        cor1.SetDimensions(84, 46);
        cor1.transform.localScale = new Vector2(-1, 1);
        cor1.transform.localEulerAngles = new Vector3(0, 0, -140);
        cor1.depth = mainBg.depth;
        // Corner sprites sit against mainBg's edges using integer division. For 605 × 197 with an
        // 84 × 46 corner: x = 302 - 42 + 6 = 266 and y = -98 + 23 - 6 = -81. The ±6 pushes them
        // slightly past the border.
        cor1.transform.localPosition = new Vector2(mainBg.width / 2 - cor1.width / 2 + 6, mainBg.height / -2 + cor1.height / 2 - 6);

        UISprite cor2 = AssemblyCSharp.UICreate.createUISprite(mainBg.gameObject, "flowerDecorate0", 0, 0);
        cor2.SetDimensions(84, 46);
        cor2.transform.localScale = new Vector2(-1, -1);
        cor2.transform.localEulerAngles = new Vector3(0, 0, 140);
        cor2.depth = mainBg.depth;
        cor2.transform.localPosition = new Vector2(mainBg.width / 2 - cor2.width / 2 + 6, mainBg.height / 2 - cor2.height / 2 + 6);

        UISprite cor3 = AssemblyCSharp.UICreate.createUISprite(mainBg.gameObject, "flowerDecorate0", 0, 0);
        cor3.SetDimensions(84, 46);
        cor3.transform.localEulerAngles = new Vector3(0, 0, 140);
        cor3.depth = mainBg.depth;
        cor3.transform.localPosition = new Vector2(mainBg.width / -2 + cor3.width / 2 - 6, mainBg.height / -2 + cor3.height / 2 - 6);

        UISprite cor4 = AssemblyCSharp.UICreate.createUISprite(mainBg.gameObject, "flowerDecorate1", 0, 0);
        cor4.SetDimensions(32, 25);
        cor4.depth = mainBg.depth;
        // The small corners have no ±6 shift and sit exactly inside the board's corner.
        cor4.transform.localPosition = new Vector2(mainBg.width / 2 - cor4.width / 2 , mainBg.height / -2 + cor4.height / 2);

        UISprite cor5 = AssemblyCSharp.UICreate.createUISprite(mainBg.gameObject, "flowerDecorate1", 0, 0);
        cor5.SetDimensions(32, 25);
        cor5.transform.localScale = new Vector2(-1, -1);
        cor5.depth = mainBg.depth;
        cor5.transform.localPosition = new Vector2(mainBg.width / -2 + cor5.width / 2 , mainBg.height / 2 - cor5.height / 2 );
        
        
        UILabel tips = AssemblyCSharp.UICreate.createNormalLabel(gameObject, LanUtil.getValue(110217), -123, 80, 420, 200, 20);
        tips.spacingY = 3;
      

        UISprite titleBg = AssemblyCSharp.UICreate.createUISprite(gameObject, "titleBg6", 90, 120);
        titleBg.SetDimensions(315, 33);

        UILabel title = AssemblyCSharp.UICreate.createNormalLabel(gameObject, LanUtil.getValue(110218), 90, 120, 180, 30, 20);
        title.pivot = UIWidget.Pivot.Center;
        title.transform.localPosition = new Vector2(90, 120);
        title.depth = 4;
        title.fontSize = 24;
        title.effectStyle = UILabel.Effect.Outline;
        title.effectColor = new Color(147f/255f, 45f/255f, 205f/255f);
        // Size evaluates to 73 × 73.
        btnClose = AssemblyCSharp.UICreate.createButton(gameObject, "", 316, 144, (int)(73f * 1f), (int)(73f * 1f), 22);
        btnClose.styleName = "closeButton";
        btnClose.onClick = onClose;

        // The close button stays hidden until delayShow runs 3 seconds later, so the player must
        // read the tip first.
        btnClose.gameObject.SetActive(false  );
        Invoke("delayShow",3);
    }

    private void delayShow()
    {
        this.btnClose.gameObject.SetActive(true);
    }

    private void onClose(GameObject go)
    {
        destroy();
    }

    /// <summary>
    /// Runs the base teardown, clears the instance and then starts the next guide step toward the
    /// "Pack" tab.
    /// </summary>
    public override void destroy()
    {
        base.destroy();
        instance = null;

        AssemblyCSharp.NewBieUtil.GuideToTab("201201016", "Pack", "201201016", true);
    }

    public static PkTipsPopup getInstance()
    {
        // The new GameObject has no parent here; Start runs on the next frame and builds the
        // content.
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<PkTipsPopup>();
        }
        return instance;
    }

   
}
