/*
 * Shows a small rename dialog for the item in data, checks the typed name locally and sends either
 * a role rename or a faction rename. getInstance lazily builds the one live instance on a new
 * GameObject, and destroy clears it again. Start decides whether the dialog may open: for id
 * 204000026 it needs a non-zero faction index and, after sMyFactionInfo is sent,
 * FactionUtil.isLeader; any other id builds the UI at once. initUI lays out the widgets, and one
 * second later delay attaches the character filter.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class ChangeNamePopUp : Popup
{
    /// <summary>
    /// Cleared by destroy, so the next getInstance builds a new dialog.
    /// </summary>
    private static ChangeNamePopUp instance = null;
    private Button btnSure;//确定按钮
    private TextInput nameInput; //输入框
    /// <summary>
    /// Must be set before Unity calls Start, because Start and changeName read its id and index.
    /// </summary>
    public ToolVO data;
    void Start()  
    {
        if (data.id == "204000026")
        {
            if (PlayerData.getInstance().data.factionVo.index == 0)
            {
                OperateAlert.getInstance().show(LanUtil.getValue("102432"));
                // The dialog is removed two seconds later without any widgets having been built.
                Invoke("destroy", 2);
            }
            else
            {
                AppFacade.getInstance().SendNotification("sMyFactionInfo");
                // check reads FactionUtil.isLeader 0.3 s after sMyFactionInfo is sent, not in the
                // same frame.
                Invoke("check", 0.3f);
            }
        }
        else
        {
            initUI();
        }
    }
    private void check()
    {
        if (!FactionUtil.isLeader()) //是否社长
        {
            OperateAlert.getInstance().show(LanUtil.getValue("102433"));
            Invoke("destroy", 1);
            return;
        }
        initUI();
    }
    private void initUI()
    {
        transform.localScale = Vector3.one;
        transform.localPosition = new Vector3(0, 0, -500);
        // The popup gets its own UIPanel at the parent's depth and a render queue starting at
        // 4500.
        this.gameObject.AddComponent<UIPanel>().depth = this.getParentDepth();
        this.gameObject.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
        this.gameObject.GetComponent<UIPanel>().startingRenderQueue = 4500;
        UISprite bg = UICreate.createUISprite(gameObject, "cellbg1", 0, 15);
        bg.depth = -1;
        bg.SetDimensions(350, 290);

        UISprite bg0_0 = UICreate.createUISprite(gameObject, "defaultBoard1", 0, 39);
        bg0_0.SetDimensions(317, 189);

        UISprite bg1_0 = UICreate.createUISprite(gameObject, "titleBg6", 0, 118);
        bg1_0.SetDimensions(320, 33);

        if (data.id == "204000025")
            UICreate.createNormalLabel(gameObject, LanUtil.getValue("102434"), -45, 126, 100, 30, 21).depth = 2; //改名
        else UICreate.createNormalLabel(gameObject, LanUtil.getValue("102435"), -65, 126, 150, 30, 21).depth = 2; //改名

        UICreate.createNormalLabel(gameObject, LanUtil.getValue("102436"), -102, 10, 200, 30, 20).depth = 2; //你想要改成

        nameInput = UICreate.createInput(gameObject, -105, 74, 200, 30);
        nameInput.setText(LanUtil.getValue("102437")); //请输入角色名称
        nameInput.maxLines = 1;
        nameInput.maxBytes = 12;
        nameInput.color1 = new Color32(90, 70, 70, 255);
        btnSure = UICreate.createButton(gameObject, LanUtil.getValue("102438"), 0, -87, 123, 59, 22);
        btnSure.onClick = changeName;

        Button closeBtn = UICreate.createButton(gameObject, "", 165, 148, 73, 73, 22);
        closeBtn.styleName = "closeButton";
        closeBtn.onClick = onClose;
        Invoke("delay", 1);
    }

    void delay()
    {
        nameInput.Value = LanUtil.getValue("102437");
        // The filter is attached only here, one second after initUI, so text set before then is
        // not run through it.
        nameInput.GetComponent<UIInput>().onValidate = this.OnRoleNameValidate;
    }

    char OnRoleNameValidate(string text, int charIndex, char addedChar)
    {
        // Keeps CJK ideographs from U+4E00 to U+9FA5, ASCII letters and digits; any other char
        // returns (char)0, which UIInput takes as a rejected character.
        if (addedChar >= 0x4E00 && addedChar <= 0x9FA5) return addedChar; //添加汉字
        if ((addedChar >= 'A') && (addedChar <= 'Z')) return addedChar;
        if ((addedChar >= 'a') && (addedChar <= 'z')) return addedChar;
        if ((addedChar >= '0') && (addedChar <= '9')) return addedChar;
        return (char)0;
    }

    private void changeName(GameObject go)
    {
        string name = nameInput.getText().Replace(" ", ""); // 名称
        // Spaces are stripped first, so input made only of spaces counts as empty.
        if (name.Length == 0 || name == LanUtil.getValue("102439"))
        {
            OperateAlert.getInstance().show(LanUtil.getValue("102440"));
            return;
        }
        else if (FilterText.GetInstance().IsInvalid(name, true, 0) || name.Contains("\\"))
        {
            OperateAlert.getInstance().show(Lang.getValue("100686"));
            return;
        }

        // Id 204000025 sends a role rename and any other id a faction rename; both bodies carry
        // data.index as a string, then the cleaned name.
        if (data.id == "204000025")
            AppFacade.getInstance().SendNotification("sChangeRoleNameByCard", new List<string>() { data.index + "", name });
        else AppFacade.getInstance().SendNotification("sRenameFaction", new List<string>() { data.index + "", name });
    }

    private void onClose(GameObject go)
    {
        destroy();
    }
    /**
* 关闭面板 销毁
*/
    public override void destroy()
    {
        base.destroy();
        instance = null;
    }
    public static ChangeNamePopUp getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<ChangeNamePopUp>();
        }
        return instance;
    }
}
