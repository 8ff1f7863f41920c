/*
 * Shows a popup that offers to teleport the player to a map, with a five-second countdown on its
 * button. The popup confirms automatically when the countdown reaches zero. showWindow stores the
 * map data and the title and calls updateUI. initUI also calls updateUI once the widgets exist.
 * Each updateUI call with a button present resets the counter and starts the repeating count.
 * Confirming, by click or by timeout, stops the player and sends the target scene and position as
 * a sTransferNewBie notification, then destroys the popup.
 */
using UnityEngine;
using AssemblyCSharp;

public class NewBieTransfer : Popup {

    private UISlicedSprite bg;
    private UILabel titlelabel;
    private UILabel desclabel;
    private UILabel mapNamelabel;

    private string titleStr;

    private static NewBieTransfer instance;
    private NewBieMapVo mapVo;

    private UISprite mapBg;
    private Button btn;

    /// <summary>
    /// Countdown length in seconds; the button starts at "(5)" and ticks down once per second.
    /// </summary>
    private int totalCounts = 5;

    private int currentCount =0;
    void Start()
    {
        w = 350;
        h = 288;
        initUI();
        OnLaterStart();
    }

    private void initUI()
    {
        gameObject.name = "NewBieTransfer";
        gameObject.transform.localScale = Vector3.one;

        UISprite mbg = UICreate.createUISprite(gameObject, "cellbg1", 175f, -145f);
        mbg.depth = -1;
        mbg.SetDimensions (w,h);

        UISprite bg2 = UICreate.createUISprite(gameObject, "titleBg4", 175f, -45f);
        bg2.depth = 1;
        bg2.SetDimensions (306,36);

        UISprite all_bg = UICreate.createUISprite(gameObject, "defaultBaseboard5", 175f, -117f);
        all_bg.SetDimensions(300, 192);

        all_bg = UICreate.createUISprite(gameObject, "defaultBaseboard3", 175f, -140f);
        all_bg.SetDimensions(222, 59);

        titlelabel = UICreate.createLabel(gameObject, "", 0,0, 100, 30, 20);
        titlelabel.name = "Titlelabel";
        titlelabel.text = titleStr;
        titlelabel.pivot = UIWidget.Pivot.Center;
        titlelabel.depth = 2;
        titlelabel.fontSize = 22;
        titlelabel.transform.localPosition = new Vector3(172, -45, 0);
        titlelabel.effectStyle = UILabel.Effect.OutlineNoBlackEffect;
        titlelabel.effectColor = new Color(147f / 255, 45f / 255, 205f / 255);

        desclabel = UICreate.createNormalLabel(gameObject, "", 25, 33, 200, 30, 20);
        desclabel.name = "desclabel";
        desclabel.color = new Color32(65, 46, 55, 255);
        desclabel.text = LanUtil.getValue("106007");
        desclabel.pivot = UIWidget.Pivot.Center;
        desclabel.depth = 1;
        desclabel.transform.localPosition = new Vector3(175, -87, 0);

        mapNamelabel = UICreate.createNormalLabel(gameObject, "", 0, 0, 100, 30, 20);
        mapNamelabel.name = "mapNamelabel";
        mapNamelabel.text = "";
        mapNamelabel.pivot = UIWidget.Pivot.Center;
        mapNamelabel.depth = 2;
        mapNamelabel.transform.localPosition = new Vector3(175, -142, 0);

        btn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
        btn.setText(LanUtil.getValue("100407"));
        btn.setLocation(175, -245, -10);
        btn.setSize(125, 54);
        btn.isClickSound = false;
        btn.setDepth(1);
        btn.onClick = onBtnClick;
        

        updateUI();
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        // Shifts the window left by half its width and up by half its height, to (-175, 144), so
        // the 350x288 frame is centered on its parent.
        gameObject.transform.localPosition = new Vector3( -w/2, h/2, 0);
    }

    public void showWindow( NewBieMapVo vo) {
        show ();
        titleStr = LanUtil.getValue("100407");
        mapVo = vo;
        updateUI ();
    }

    private void updateUI()
    {
        if (titlelabel != null) {
            titlelabel.text = titleStr;
        }

        if (mapNamelabel != null) {
            // mapVo must already be set by showWindow whenever this runs with the label present,
            // or reading mapName fails.
            mapNamelabel.text = mapVo.mapName;
        }

        if (btn != null)
        {
            // Restarts at 5, and the first tick comes after 1s. The labels read (5), (4) … (0),
            // and the move is sent automatically about 5s after the call.
            currentCount = totalCounts;
            btn.setText(LanUtil.getValue("100407") + "(" + currentCount + ")");
            InvokeRepeating("count", 1f, 1f);
        }
    }


    private void count(){

        currentCount--;
        btn.setText(LanUtil.getValue("100407") + "(" + currentCount + ")");
        // Clamped at 0, and the repeat is cancelled before the confirm so that it cannot fire
        // again.
        if (currentCount <= 0)
        {
            currentCount = 0;
            CancelInvoke("count");
            onBtnClick(null);
        }

    }


    private void onBtnClick(GameObject gameObject)
    {
        // Walking is stopped before the teleport request whether or not mapVo is set; a null mapVo
        // only closes the popup.
        GlobalVar.player.stopWalking();
        if (mapVo != null)
        {
            BaseVo vo = new BaseVo();
            vo.posX = mapVo.x;
            vo.posY = mapVo.y;
            vo.sceneId = mapVo.mapId;
            AppFacade.getInstance().SendNotification("sTransferNewBie", vo);
        }
        destroy();
    }

    
    public override void destroy()
    {
        // Cancels the countdown so that it cannot fire on a destroyed popup, and clears instance
        // so that getInstance makes a new one next time.
        CancelInvoke("count");
        base.destroy();
        instance = null;
    }

    public static NewBieTransfer getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<NewBieTransfer>();
            go.name = "NewBieTransfer";
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
        }
        return instance;
    }

}
