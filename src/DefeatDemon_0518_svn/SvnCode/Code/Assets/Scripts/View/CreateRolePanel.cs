/*
 * Builds a role-naming popup in Start: a background, a name input limited to six letters, digits
 * or CJK characters, a random-name button and a confirm button. Both buttons are routed to OnClick
 * by GameObject name. A random name is requested through the "sGetPlayerRandomName" notification
 * on start and on each random click. SetRoleName fills the input, or asks for another name when
 * the given one fails the text filter. Confirming cleans the name and sends "sChangeRoleName";
 * destroy writes the name into player data and restores the shared transparent background that
 * show darkened.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

public class CreateRolePanel : Popup {
    private static CreateRolePanel instance = null;

	private UISprite transparentBg;

    private UIAtlasSimpleBg createRoleBG;

    private UISprite randomNameBtn;

    private UISprite nameBG;
    private UIInput nameInput;

    private string roleName;
    private int gender;
    private void Start() {
        transform.localPosition = new Vector3(0, 50, 0);
        transform.localScale = Vector3.one;
        createRoleBG = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("taskTrackingAtlas", "createRoleBG", "uiatlas"), 0, 0, 489, 388);
        nameBG = UICreate.createUISprite(gameObject, "select_role_bg", 0, -210);
        randomNameBtn = UICreate.createUISprite(this.gameObject, "random_bg1", 170, -210, OnClick);
		UIButton btn = randomNameBtn.gameObject.AddComponent<UIButton>();
		btn.hoverSprite = "random_bg2";
        // This name must match the "RandoomButton" case in OnClick.
        randomNameBtn.name = "RandoomButton";
        randomNameBtn.depth = MainWinUtil.getMainPanelNextDepth();

        GameObject confirmPan = UICreate.createGameObject(this.gameObject, 0, -280, 0);
        confirmPan.name = "Button";
        UISprite confirmButton = UICreate.createUISprite(confirmPan, "ConfirmButton", 0, 0, OnClick);
        confirmButton.name = "ConfirmButton";
        confirmButton.depth = 1;
        confirmButton.gameObject.AddComponent<UIButtonColor>();
        UILabel confrimTxt = UICreate.createLabel(confirmPan, LanUtil.getValue("22"), 0, 0, 100, 30);
        confrimTxt.pivot = UIWidget.Pivot.Center;
        confrimTxt.transform.localPosition = Vector3.zero;
        confrimTxt.depth = 2;

        //名字输入框
        int width = 200;
        int height = 30;
        nameInput = UICreate.create<UIInput>(gameObject, -70f, -210f, 0);
        nameInput.name = "roleNameInput";
        nameInput.characterLimit = 6;
        UILabel label = UICreate.create<UILabel>(nameInput.gameObject, 0f, 0f, 0f);
        label.name = "label";
        label.transform.localPosition = Vector3.one;
        label.maxLineCount = 1;
        nameInput.label = label;
		BoxCollider box = nameInput.gameObject.AddComponent<BoxCollider>();
        // The label is left-pivoted at the input's origin, so centering the collider at x = width
        // / 2 = 100 makes it cover x 0 to 200, the text area.
        box.center = new Vector3(width / 2, 0, 1);
        box.size = new Vector3(width, height, 1);
        
        label.font = MyUISettings.font;
        label.pivot = UIWidget.Pivot.Left;
        label.SetDimensions(width, height);
        label.transform.localPosition = Vector3.zero;
        label.transform.localScale = Vector3.one;
        label.transform.localEulerAngles = Vector3.zero;
        label.depth = MainWinUtil.getMainPanelNextDepth();

        gender = PlayerData.getInstance().data.gender;
        AppFacade.getInstance().SendNotification("sGetPlayerRandomName");
        nameInput.onValidate = OnRoleNameValidate;
    }

    private char OnRoleNameValidate(string text, int charIndex, char addedChar)
    {
        // Accepts characters from 0x4E00 to 0x9FA5, the CJK Unified Ideographs block, plus ASCII
        // letters and digits; returning '\0' makes UIInput drop the typed character.
        if (addedChar >= 0x4e00 && addedChar <= 0x9fa5)
            return addedChar;
        if (addedChar >= 'A' && addedChar <= 'Z')
            return addedChar;
        if (addedChar >= 'a' && addedChar <= 'z')
            return addedChar;
        if (addedChar >= '0' && addedChar <= '9')
            return addedChar;
        return '\0';
    }
    public void OnClick(GameObject go) {
		string name = go.name;
        switch (name) {
            case "RandoomButton":
                AppFacade.getInstance().SendNotification("sGetPlayerRandomName");
                break;
            case "ConfirmButton":
                // Color markup is filtered out and all spaces are removed before validation; a
                // name the filter rejects, or one containing a backslash, shows alert 100686 and
                // sends nothing.
                roleName = ChatUtil.filterColor(nameInput.label.text);
                roleName = roleName.Replace(" ", "");
                if (FilterText.GetInstance().IsInvalid(roleName) || roleName.Contains("\\"))
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(100686));
                    return;
                }
                AppFacade.getInstance().SendNotification("sChangeRoleName", roleName);
                break;
        }
    }
    public override void destroy()
    {
         // Player data takes roleName from the last confirm click, while the displayed name comes
         // from the input's current text.
         PlayerData.getInstance().data.nickname = roleName;
         AppFacade.getInstance().SendNotification("refreshRoleData");
         GlobalVar.player.updateDisplayName(nameInput.label.text);

		// Returns the shared background to 0.5 alpha, undoing the 0.8 set in show.
		if(transparentBg != null)
			transparentBg.color = new Color (0, 0, 0, 0.5f);
		base.destroy();
    }
    public override void show () {
        // Returning here means base.show and the background darkening run only once while the
        // panel is shown.
        if (isShow)
            return;

		base.show ();
        GameObject transBg = GameObject.Find("transparentBg");
		if (transBg != null)
		{
			transparentBg = transBg.GetComponent<UISprite>();
			transparentBg.color = new Color (0, 0, 0, 0.8f);
		}
	}
    public void SetRoleName(string roleName) {
        if (FilterText.GetInstance().IsInvalid(roleName))
            AppFacade.getInstance().SendNotification("sGetPlayerRandomName");
        else
            nameInput.label.text = roleName;
    }
    public static CreateRolePanel getInstance() {
        // Lazily creates a new GameObject that carries the panel; Unity then calls Start, which
        // builds the UI.
        if (instance == null)
        {
            var gb = new GameObject();
            instance = gb.AddComponent<CreateRolePanel>();
            gb.name = "CreateRolePanel";
        }
        return instance;
    }
}
