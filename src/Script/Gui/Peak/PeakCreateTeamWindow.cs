/*
 * Builds the team-creation dialog: a row of five selectable team icons, a preview icon, a name
 * field and a create button. Clicking a grid moves the one highlight sprite under it and copies
 * the grid's name into the preview's sprite name, so the preview carries the chosen icon. One
 * second after setup, delay resets the placeholder and installs a character filter on the
 * underlying input. On create, the name is checked locally and, if it passes, the icon number and
 * typed text are posted as "sPeakCreateTeam".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PeakCreateTeamWindow : Window
{
    private Button btnSure;
    private TextInput nameInput;
    private UISprite teamIcon;
    private UISprite selectBg;

    protected override void OnStart()
    {
        initUI();
    }

    private void initUI()
    {
        this.setSize(485, 315);
        this.setBGStyle("cellbg1");
        this.gameObject.AddComponent<UIPanel>().depth = -1;
        //底板
        UICreate.creategroupSprite(content, "defaultBaseboard7", 242, -104, 458, 183, 1, 2);
        //标题
        UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "title_bg", "uiatlas"), 245, 14, 1, 1);
        UISprite tmp = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "creat", "uiatlas"), 256, 16, 1, 1);
        tmp.depth = 2;
        //消耗提示
        UILabel lbl = UICreate.createNormalLabel(content, "[1b241b]创建战队需要消耗[00ff00]10W[-]绑铜[-]", 160, -167, 290, 30, 20);
        lbl.depth = 2;

        nameInput = UICreate.createInput(content, 129, -127, 315, 30);
        nameInput.setText("                   请输入战队名");
        nameInput.maxLines = 1;
        nameInput.maxBytes = 12;
        nameInput.color1 = new Color32(90, 70, 70, 255);

        for (int i = 0; i < 5; ++i)
        {
            // Grids sit 85 units apart from x 76, giving 76, 161, 246, 331 and 416; each is named
            // team_1 to team_5, and that name later becomes the preview's sprite name.
            UISprite grid = UICreate.createUISprite(content, "single_grid", 76 + (i * 85), -63, onSelect);
            grid.name = "team_" + (i + 1);
            grid.SetDimensions(76, 76);
            tmp = UICreate.createUIAtlasSimpleBg(grid.gameObject, UrlManager.ModuleAtlasPath("peakVS", "team_" + (i + 1), "uiatlas"), 0, 0, 1, 1);
            tmp.depth = 2;
            // The highlight is created once, under the first grid; onSelect reparents it instead
            // of creating new ones.
            if (i == 0)
            {
                this.selectBg = UICreate.createUISprite(grid.gameObject, "cellSelect", 0, 0);
                selectBg.depth = 1;
                selectBg.SetDimensions(82, 82);
            }
        }
        UISprite line = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "line", "uiatlas"), 251, -107, 1, 1);
        line.depth = 1;
        line.SetDimensions(439, 2);

        UISprite selectGrid = UICreate.createUISprite(content, "single_grid", 76, -150);
        selectGrid.SetDimensions(76, 76);
        teamIcon = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "team_1", "uiatlas"), 76, -150, 1, 1);
        teamIcon.depth = 2;

        btnSure = UICreate.createButton(content, LanUtil.getValue("创建"), 256, -223, 100, 48, 22);
        btnSure.onClick = changeName;

        // Runs delay after one second; until then typed characters are not filtered.
        this.Invoke("delay", 1);
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        btnClose.gameObject.transform.localPosition = new Vector3(470, 0, 0);
    }

    void delay()
    {
        this.nameInput.Value = "                   请输入战队名";
        nameInput.GetComponent<UIInput>().onValidate = OnRoleNameValidate;
    }

    char OnRoleNameValidate(string text, int charIndex, char addedChar)
    {
        // Accepts 0x4E00 to 0x9FA5 (CJK Unified Ideographs), ASCII letters and digits; anything
        // else, including spaces and punctuation, returns '\0', which NGUI treats as dropping the
        // keystroke.
        if (addedChar >= 0x4E00 && addedChar <= 0x9FA5)
            return addedChar;
        else if (addedChar >= 'A' && addedChar <= 'Z')
            return addedChar;
        else if (addedChar >= 'a' && addedChar <= 'z')
            return addedChar;
        else if (addedChar >= '0' && addedChar <= '9')
            return addedChar;
        else
            return '\0';
    }

    void onSelect(GameObject go)
    {
        this.teamIcon.spriteName = go.name;
        this.selectBg.transform.parent = go.transform;
        this.selectBg.transform.localPosition = Vector3.zero;
    }

    private void changeName(GameObject go)
    {
        // All spaces are stripped, so the space-padded placeholder equals the bare prompt and an
        // input of only spaces counts as empty.
        string str = nameInput.getText().Replace(" ", "");

        if (str.Length == 0 || str == "请输入战队名")
        {
            OperateAlert.getInstance().show(LanUtil.getValue("请先输入战队名称"));
        }
        else if (FilterText.GetInstance().IsInvalid(str, true, 0) || str.Contains("\\"))
        {
            OperateAlert.getInstance().show(Lang.getValue("100686"));
        }
        else
        {
            // Example: with grid team_3 picked, the first element is "3", which the command parses
            // as the icon number; the name sent is the unstripped text.
            AppFacade.getInstance().SendNotification("sPeakCreateTeam", new List<string> { this.teamIcon.spriteName.Replace("team_", ""), nameInput.getText() });
        }
    }
}
