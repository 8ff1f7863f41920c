/*
 * Displays one recruitable role as a list row with name, formatted level, career, force and a
 * checkbox. setData reads a ProtoRpmRoleInfo. selected moves the highlight and the checkbox
 * together, so isChecked reports the row's selection.
 */
using UnityEngine;

public class RecruitAvatarCell:ListCell{
	private UISprite bg;
	private UISprite lineBg;
	private UILabel lblName ;
	private UILabel lblLvl ;
	private UILabel lblBattle;
	private CheckBox box;
	private UILabel lblcareer;
	public RecruitAvatarCell ()
	{
	}
	protected override  void createChildren ()
	{
		lblName = UICreate.createLabel (gameObject,LanUtil.getValue("101411"), 26, -25, 100, 30, 20);
		lblName.effectStyle = UILabel.Effect.None;
		lblLvl =  UICreate.createLabel (gameObject,LanUtil.getValue("102601"), 268, -25, 100, 30, 20);
        lblLvl.effectStyle = UILabel.Effect.None;
        lblLvl.pivot = UIWidget.Pivot.Center;
        lblLvl.transform.localPosition = new Vector3(268,-25,0);
		lblcareer =  UICreate.createLabel (gameObject,"", 161, -25,100,30, 20);
        lblcareer.effectStyle = UILabel.Effect.None;
        lblcareer.pivot = UIWidget.Pivot.Center;
        lblcareer.transform.localPosition = new Vector3(161,-25,0);
		lblBattle = UICreate.createLabel (gameObject,LanUtil.getValue("102602"), 0, 0, 100, 30, 20);
		lblBattle.pivot = UIWidget.Pivot.Center;
		lblBattle.effectStyle = UILabel.Effect.None;
		lblBattle.transform.localPosition = new Vector3(398,-25,0);
		lblBattle.color = Color.yellow;
		
		bg = UICreate.createUISprite(gameObject,"itemSelect",0,0);
		bg.SetDimensions(432f,38f,1f);
		bg.transform.localPosition = new Vector3(225,-25,0.5f);
		bg.gameObject.SetActive (false);
		bg.depth = -1;
		
		lineBg = UICreate.createUISprite (gameObject, "cutoffRule", 248, -44);
		lineBg.SetDimensions (460, 3);

		box = UICreate.createCheckBox (gameObject,"",466,-25);

		// After 0.5 s the checkbox collider is turned off, so only selected changes the box and a
		// direct click does not.
		Invoke ("check", 0.5f);
	}

	void check()
	{
		box.GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// Careers 1 to 3 map to localized names, and any other value gives an empty string.
	/// </summary>
	string ShowCareer(int a)
	{
		string str = "";
		switch(a){
			case 1:
				str = LanUtil.getValue(110310);
				break;
			case 2:
				str = LanUtil.getValue(110311);
				break;
			case 3:
				str = LanUtil.getValue(110312);
				break;
		}
		return str;
	}


	protected override void setData (object data)
	{
		Proto.ProtoRpmRoleInfo info = data as Proto.ProtoRpmRoleInfo;
		lblName.text = info.role_name;
		lblLvl.text = Show(info.level);
		lblcareer.text = ShowCareer(info.career);
		lblBattle.text = info.force.ToString();
	}

	/// <summary>
	/// Splits a packed level into thousands and remainder. For example, 2045 gives 2 and 45 and
	/// uses format 110215. A value of 45 has a thousands part of 0, so it uses format 110216 with
	/// 45 alone.
	/// </summary>
	public string Show(int lvl){
		int level = lvl / 1000;
		int circle = lvl % 1000;
		if (level > 0)
			return string.Format (LanUtil.getValue(110215), level, circle);
		else
			return string.Format (LanUtil.getValue(110216), circle);
	}

	public bool isChecked()
	{
		return box.Selected;
	}

	public override void selected (bool b)
	{
		bg.gameObject.SetActive (b);
		box.Selected = b;
	}

	/// <summary>
	/// Changes only the box tint and does not block selection.
	/// </summary>
	public void SetEnable(bool isEnable){
		if (isEnable)
			box.bg.color = Color.white;
		else
			box.bg.color = Color.grey;
	}
}
