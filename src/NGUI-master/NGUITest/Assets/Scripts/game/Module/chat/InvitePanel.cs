/*
 * Builds a popup panel in which the player types another player's name and sends an invite. Start
 * sets the panel depth and calls InitUI, which lays out the background, a decoration, the name
 * input and the invite button. One second later, delay resets the placeholder and attaches the
 * character filter. changeName either shows an alert or posts "sPeakInvite" with the name.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class InvitePanel:MonoBehaviour, ITabbed
{
	private TextInput nameInput;
	private Button btnSure;
	
	void Start()
	{
		this.transform.localScale = Vector3.one;
		this.gameObject.AddComponent<UIPanel>().depth = PopupUtil.z;
		this.InitUI();
	}
	
	void InitUI()
	{
		UISprite bgs = UICreate.createUISprite (gameObject,
			            "defaultBaseboard1",
			            318, - 168,null,null);
        bgs.depth = -1;
        bgs.SetDimensions(635, 310);

        UISprite dw = UICreate.createUISprite(bgs.gameObject, "flowerDragon", 0, 0,null,null);
        dw.SetDimensions(213, 251);
        dw.transform.localScale = new Vector2(-1, 1);
        dw.depth = bgs.depth + 1;
        // Places the mirrored sprite at the background's lower-left corner: with 635x310 and
        // 213x251, x = -317 + 106 = -211 and y = -155 + 125 = -30.
        dw.transform.localPosition = new Vector2(bgs.width / -2 + dw.width / 2, bgs.height / -2 + dw.height / 2);

        nameInput = UICreate.createInput(gameObject, 217, -114, 205, 30);
        // The placeholder is padded with spaces, and changeName strips all spaces before it
        // compares, so the padding still matches.
        nameInput.setText("        " + LanUtil.getValue("请输入玩家名"));
        nameInput.maxLines = 1;
        nameInput.maxBytes = 12;
        nameInput.color1 = new Color32(90, 70, 70, 255);

        btnSure = UICreate.createButton(gameObject, LanUtil.getValue("邀 请"), 315, -212, 123, 57, 22);
        btnSure.onClick = changeName;
		Invoke("delay",1);
	}
	
	void delay()
	{
		nameInput.Value = "        " + LanUtil.getValue("请输入玩家名");
	    nameInput.GetComponent<UIInput>().onValidate = OnRoleNameValidate;
	}
	
    private char OnRoleNameValidate(string text, int charIndex, char addedChar)
    {
        if (addedChar >= '\u4E00' && addedChar <= '\u9FA5')
            return addedChar;
        if (addedChar >= 'A' && addedChar <= 'Z')
            return addedChar;
        if (addedChar >= 'a' && addedChar <= 'z')
            return addedChar;
        if (addedChar >= '0' && addedChar <= '9')
            return addedChar;

        // A returned '\0' makes UIInput drop the character, so only ideographs, ASCII letters and
        // digits get through.
        return '\x00';
    }
	
	void changeName(GameObject go)
	{
		string str = nameInput.getText().Replace(" ", "");
        // Empty or placeholder text is rejected first, then filtered words or a backslash; only a
        // name that passes both is sent.
        if (str.Length == 0 || str == LanUtil.getValue("请输入玩家名"))
        {
            OperateAlert.getInstance().show(LanUtil.getValue("请输入玩家名"));
        }
        else if (FilterText.GetInstance().IsInvalid(str, true, 0) || str.Contains("\\"))
        {
            OperateAlert.getInstance().show(Lang.getValue("100686"));
        }
        else
            AppFacade.getInstance().SendNotification("sPeakInvite",str);
	}
	
	
	#region ITabbed implementation
	public void init ()
	{
		
	}
	public void dispose ()
	{

	}
	public bool isCreated (){
		return true;
	}
	public string getTitle ()
	{
		return "邀请玩家";
	}
	public string getEnglishTitle ()
	{
		return "";
	}
	#endregion
}
