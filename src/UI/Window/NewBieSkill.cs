/*
 * Shows a small popup with a title, a skill cell and a button. The button closes the guide windows
 * and opens the skill menu. showWindow stores the title, the skill id and the close-button choice,
 * then applies them. It can run before Start, so updateUI skips widgets that do not exist yet, and
 * initUI applies the stored values again once they are built. The static isShowWin flag is true
 * from showWindow until destroy, so other windows can tell whether the card is up.
 */
using UnityEngine;
using AssemblyCSharp;

public class NewBieSkill : Popup {
    
    private UISlicedSprite bg;
    private UILabel titlelabel;

    private string titleStr;

    private static NewBieSkill instance;
    private SkillItem skillScript;

    private string skillId;

    private Button btnClose;
    private bool _isShowCloseBtn = false;
    void Start()
    {
        isModel = false;
        initUI();
        OnLaterStart();
    }

    private void initUI()
    {
        gameObject.name = "NewBieSkill";
        gameObject.transform.localScale = Vector3.one;
        
        bg = NGUITools.AddWidget<UISlicedSprite>(gameObject);
        bg.depth = 0;
        bg.pivot = UIWidget.Pivot.TopLeft;
        bg.name = "Background";
        // Uses the first of the three atlases that contains "cellbg1"; if none has it, no atlas is
        // assigned.
        if (MyUISettings.atlas.GetSprite ("cellbg1") != null) {
			bg.atlas = MyUISettings.atlas;
		} else if (MyUISettings.atlas2.GetSprite ("cellbg1") != null) {
			bg.atlas = MyUISettings.atlas2;
		} else if (MyUISettings.atlas3.GetSprite ("cellbg1") != null) {
			bg.atlas = MyUISettings.atlas3;
		}
        bg.spriteName = "cellbg1";
        bg.transform.localScale = new Vector3(150, 192, 1);
        titlelabel = UICreate.createLabel(gameObject, "", 25, 33, 100, 30, 20);
        titlelabel.name = "Titlelabel";
        titlelabel.text = titleStr;
        titlelabel.pivot = UIWidget.Pivot.Center;
        titlelabel.depth = 1;
        titlelabel.transform.localPosition = new Vector3(25, 33, 0);

        Button btn = UICreate.createButton(gameObject,"button", 0, 0, 125, 54, 22);
        btn.setText(LanUtil.getValue(13));
        btn.setLocation(24, -104, -10);
        btn.setSize(125, 54);
        btn.isClickSound = false;
        btn.setDepth(1);
        btn.onClick = onBtnClick;

        btnClose = UICreate.createButton (gameObject, "", 0, 0, 125, 54, 22);
		btnClose.gameObject.name = "closeButton";
        btnClose.setSize(48,48);
        btnClose.isClickSound = false;
        btnClose.styleName = "closeButton";
        btnClose.setDepth(2);
        btnClose.transform.localPosition = new Vector3(95, 42, 0);
        UIEventListener listener = UIEventListener.Get(btnClose.gameObject);
        listener.onClick = onClose;
        skillScript = UICreate.create<SkillItem>(gameObject, 24, -35, 0);

        updateUI();
    }

    private void onClose(GameObject gameobject)
    {
        destroy();
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        gameObject.transform.localPosition = new Vector3(212, -86, 0);
        // If the parent panel's depth is below 2, it is raised to 5 so that the card draws above
        // low-depth UI.
        if (getParentDepth() < 2)
        {
            getParent().GetComponent<UIPanel>().depth=5;
        }
    }

    public static bool isShowWin = false;

    /// <summary>
    /// The close button is hidden unless isShowCloseBtn is passed as true.
    /// </summary>
    public void showWindow(string title, string id, bool isShowCloseBtn=false) {
        show ();
        isShowWin = true;
        titleStr = title;
        skillId = id;
        _isShowCloseBtn=isShowCloseBtn;
        updateUI ();
    }

    private void updateUI()
    {
        if (titlelabel != null) {
            titlelabel.text = titleStr;
        }

        if (skillScript != null) {
            // skillId must hold decimal integer text when this runs; int.Parse throws on null or
            // non-numeric ids.
            skillScript.SetSkillID(int.Parse(skillId));
        }
        if(btnClose != null)
            btnClose.gameObject.SetActive(_isShowCloseBtn);
    }
    
    private void onBtnClick(GameObject gameObject)
    {
        // The card is destroyed first, and then all guide windows are closed before the skill menu
        // is requested.
        destroy();
        NewBieUtil.closeAllWin();
        AppFacade.getInstance().SendNotification ("menuOpen", new ModuleParam("skill", 0, 1, null));
    }

    
    public override void destroy()
    {
        isShowWin = false;
        base.destroy();
    }

    public static NewBieSkill getInstance()
    {
        // The instance is made on a bare GameObject; Start then builds the UI. destroy does not
        // clear instance here.
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<NewBieSkill>();
            go.name = "NewBieSkill";
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
        }
        return instance;
    }

}
