/*
 * Shows a full-screen guide overlay that presents a newly unlocked feature icon, then flies the
 * overlay into that icon's slot in the HUD. Start builds the layered panels, the tinted backdrop,
 * a screen-sized click collider, the images and the name label, and starts a one-second countdown.
 * show can run before Start, so each side checks what already exists. A click, or the countdown
 * running out, goes to OnAllClick. That method reparents the window under the target icon and
 * tweens it to the icon's origin, with hide as the tween callback. hide tears everything down,
 * runs the static callBack and tells the owning panel to show its newbie marker.
 */
using UnityEngine;
using AssemblyCSharp;
using System;

public class NewBieOpenIconWindow : MonoBehaviour {
    private static NewBieOpenIconWindow instance;

    private UISprite transparentBg;
    private BoxCollider panelCollider;
    public static bool isShow = false;

    /// <summary>
    /// Near-black tint at 30% alpha, so the game stays visible behind the overlay.
    /// </summary>
    public static Color bgColor = new Color(2f/255,2f/255,2f/255,0.3f);

    /// <summary>
    /// Assigned by show; Start reads it when it runs after show, because bgContain does not exist
    /// yet when show sets the depth.
    /// </summary>
    private int uiPanelDepth = 0;
    private UIPanel bgContain;
    private UIPanel iconContain;

    private UIEventListener listener;

    private SimpleBg bg;
    private SimpleBg title;
    private SimpleBg icon;

    private bool isInitFinish = false;

    private GameObject effects;

    private UILabel nameText;
    private float expIconY = -246.0f;

    private bool isUp = false;

    private bool isOnlyTip = false;

    private bool isHasName = false;

    private UICamera uiCamera;

    private string iconName;

    void Start(){
        // Assigned here but not read anywhere in this class.
        expIconY = MainPanel.bottomMiddle.transform.localPosition.y + 64f;
        bgContain = gameObject.AddComponent<UIPanel>();
        bgContain.depth = uiPanelDepth;
        bgContain.renderQueue = UIPanel.RenderQueue.StartAt;
        // The icon panel starts 50 render-queue slots and 50 depth levels above the background
        // panel, so the icon draws over the tinted backdrop and bg.
        bgContain.startingRenderQueue = 3490;

        iconContain = UICreate.createGameObject(gameObject, 0, 0, 0).AddComponent<UIPanel>();
        iconContain.depth = uiPanelDepth+50;
        iconContain.renderQueue = UIPanel.RenderQueue.StartAt;
        iconContain.startingRenderQueue = 3540;

        transparentBg = UICreate.createUISprite(gameObject, "black_bg", 480f, -320f);
        transparentBg.name = "transparentBg";
        transparentBg.atlas = MyUISettings.atlas;
        transparentBg.type = UISprite.Type.Sliced;
        transparentBg.spriteName = "black_bg";
        transparentBg.pivot = UIWidget.Pivot.TopLeft;
        transparentBg.color = bgColor;
        transparentBg.depth = 0;
        transparentBg.SetDimensions((int)MainWinUtil.fullScreenWidth, (int)MainWinUtil.fullScreenHeight);
        transparentBg.transform.localPosition = new Vector3(-MainWinUtil.fullScreenWidth / 2, MainWinUtil.fullScreenHeight / 2, 0);
        transparentBg.gameObject.SetActive(true);

        listener = UIEventListener.Get(gameObject);
        listener.onClick = OnAllClick;

        // The collider covers the whole screen, so a tap anywhere reaches OnAllClick.
        panelCollider = NGUITools.AddWidgetCollider(gameObject);
        panelCollider.center = new Vector3(0f, 0f, 0f);
        panelCollider.size = new Vector3(MainWinUtil.fullScreenWidth, MainWinUtil.fullScreenHeight, 0f);
        panelCollider.enabled = true;

        bg = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("newbie/newBieBgIcon.png"),0,-15,574,307, 0f);
        bg.depth = 1;

        title = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("newbie/newBieTitleIcon.png"),-30,128,353,97, 0f);
        title.depth = 3;

        icon = UICreate.createSimpleBg(iconContain.gameObject, "",2,5,85,85, 0f);
        icon.gameObject.name = "icon";
		icon.depth = 2;

        nameText = UICreate.createLabel(icon.gameObject,"", 0, 0, 100, 30, 20);
        nameText.name = "nameText";
        nameText.applyGradient = true;
        nameText.gradientTop = new Color(1f,0.9f,0.7f);
        nameText.gradientBottom = new Color(1f,0.7f,0f);
        nameText.effectStyle = UILabel.Effect.OutlineNoBlackEffect;
        nameText.effectDistance = new Vector2(1,1);
        nameText.pivot = UIWidget.Pivot.Center;
        nameText.alignment = NGUIText.Alignment.Center;
        nameText.fontSize = 30;
        nameText.depth = 3;
        nameText.transform.localPosition = new Vector3(0,-30,0);

        // Loads asynchronously; the window may already be hidden when loadEffectsCompleted runs.
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("systemguiding", "effects"), loadEffectsCompleted, null, null, null, 2);

        float scale = MainWinUtil.calWinScale(1136, 640, true, MainWinUtil.fullScreenWidth, MainWinUtil.fullScreenHeight);
        // Set before the first updateUI so that any later show call refreshes the content itself.
        isInitFinish = true;

        updateUI();
        // The first tick comes after 1s, then one tick per second; with count starting at 2, the
        // window closes itself about 2s after Start.
        base.InvokeRepeating("countDown", 1, 1f);
    }

    private void loadEffectsCompleted(LoadParam param){
        this.effects = Instantiate(param.assetbundle.Load("systemguiding")) as GameObject;
        // Discards the effect if the window was closed or deactivated while the bundle loaded; the
        // bundle resource is released on both paths.
        if(!isShow||this.gameObject == null || !this.gameObject.activeSelf){
            Destroy(this.effects);
            LoadManager.getInstance().removeResource(param.url);
            return;
        }
        this.effects.transform.parent = this.gameObject.transform;
        this.effects.name = "effects";
        this.effects.transform.localScale = Vector3.one;
        this.effects.transform.localPosition = new Vector3(0, 1.5f, -200);
        LoadManager.getInstance().removeResource(param.url);
    }
    public void show(){
        GameObject uiroot = DataUtils.getUIRootCamera;
        if(uiroot != null)
            uiCamera = uiroot.GetComponent<UICamera>();
        if (NpcTalkPopup.instance != null)
            AppFacade.getInstance().SendNotification ("menuOpen", new ModuleParam("npcTalk", -1, 2, null));
        AppFacade.getInstance().SendNotification("hideTaskTishi", false);
        this.gameObject.SetActive (true);
        isShow = true;
        // The overlay is placed 10 above the newest popup depth so that it covers existing popups.
        uiPanelDepth = PopupUtil.getNewDepth() + 10;
        if (bgContain != null) {
            bgContain.depth = uiPanelDepth;
        }


        if(isInitFinish){
            updateUI();
        }
        // The overlay replaces any open skill card.
        if(NewBieSkill.isShowWin){
            NewBieSkill.getInstance().destroy();
        }
    }

    /// <summary>
    /// The icon name may end in a flag suffix after an underscore: the 1st, 2nd and 3rd characters
    /// after it set isUp, isOnlyTip and isHasName. For example, "skill_101" gives isUp true,
    /// isOnlyTip false, isHasName true and iconName "skill". An underscore at position 0 is not
    /// treated as a suffix.
    /// </summary>
    private void updateUI(){
        iconName = NewBieUtil.GetIconName(NewBieUtil.curGuideFun);
        int index = iconName.IndexOf("_");
        if(index > 0){
            if(index + 1 < iconName.Length)
                isUp = (iconName[index + 1] == '1');
            if(index + 2 < iconName.Length)
                isOnlyTip = (iconName[index + 2] == '1');
            if(index + 3 < iconName.Length)
                isHasName = (iconName[index+3] == '1');
            iconName = iconName.Substring(0,index);
        }
        icon.Url = UrlManager.GetImagesPath("newbie/"+iconName+".png");
        transparentBg.gameObject.SetActive(true);
        bg.gameObject.SetActive(true);
        icon.gameObject.SetActive(true);
        // The label shows the module name only when the flag says the icon has no name of its own.
        if(!isHasName){
            nameText.gameObject.SetActive(true);
            nameText.text = NewBieUtil.GetGuideModuleName();
        }
    }

    private void OnAllClick(GameObject go){
        transparentBg.gameObject.SetActive(false);
        bg.gameObject.SetActive(false);
        nameText.gameObject.SetActive(false);
        // 0.1 while the icon flies; hide sets it back to 0.5.
        MainWinUtil.flashShowTime = 0.1f;
        // Turning off the UI camera blocks further input until hide turns it back on.
        if(uiCamera != null)
            uiCamera.enabled = false;
        if(isUp){
            // Reparenting first makes Vector3.zero in the local-space tween mean the target icon's
            // own position.
            base.transform.parent = GlobalVar.mainPanel.topRightP.GetNewBieIcon(iconName).transform;
        }else{
            base.transform.parent = ExpPanel.getInstance().GetIcon(iconName).transform;
            AppFacade.getInstance().SendNotification("showExpPanel", 10);
            AppFacade.getInstance().SendNotification("hideOrShowBottom", false);
        }
        // The oncomplete callback is the method name "hide", which iTween sends to this
        // GameObject.
        iTween.MoveTo(this.gameObject,iTween.Hash("position",Vector3.zero,"time",moveTime,"islocal",true,"oncomplete","hide"));
    }

    public float moveTime = 0.5f;

    public void hide()
    {
        CancelInvoke("countDown");
        if(uiCamera != null)
            uiCamera.enabled = true;
        MainWinUtil.flashShowTime = 0.5f;
        isShow = false;
        if (icon != null) {
            iTween.Stop(icon.gameObject);
            icon.Unload ();
            Destroy (icon.gameObject);
            icon = null;
        }
        isShow = false;

        if (title != null) {
            title.Unload();
            Destroy(title.gameObject);
            title = null;
        }
        if (bg != null) {
            bg.Unload();
            Destroy(bg.gameObject);
            bg = null;
        }
        this.gameObject.SetActive(false);

        if (callBack != null)
        {
            callBack();
        }
        callBack = null;

        instance = null;
        // Destroy is deferred to the end of the frame, so isUp and isOnlyTip can still be read
        // below. Clearing instance makes the next getInstance build a new window.
        Destroy(gameObject);
        if(isUp)
            TopRightPanel.instance.ShowNewbie(isOnlyTip);
        else
            ExpPanel.getInstance().ShowNewbie(isOnlyTip);
    }

    private int count = 2;
    private void countDown(){
        count--;
        if(count <= 0)
        {
            count = 0;
            OnAllClick(null);
            CancelInvoke("countDown");
        }
    }

    /// <summary>
    /// One-shot: hide calls it once and then clears it, so it must be set again for each display.
    /// </summary>
    public static VoidCallback callBack;


    public static NewBieOpenIconWindow getInstance()
    {
        if (instance == null)
        {
            instance = UICreate.create<NewBieOpenIconWindow>(DataUtils.getAnchorUIGo, 0f, 60f, 0f);
            instance.gameObject.name = "NewBieOpenIconWindow";
        }
        return instance;
    }

}
