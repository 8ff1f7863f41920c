/*
 * Shows three trial-task cards, a remaining-count label and a button that fast-finishes
 * everything. OnStart registers the mediator before InitUI, whose last step sends
 * "sTrialTaskInfo", so the mediator is in place when the reply comes back into setData. setData
 * fills the cells by name and computes the count used to price the fast-finish confirmation.
 * destroy unregisters the mediator.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class ChooseTaskWindow : Window
{

	private UILabel lblLeft;
	private UILabel lblDesc;
	public Button btnFast;
	private ChooseTaskMediator mediator;
	private int leftTimes;

	protected override void OnStart ()
	{
		updateReaderQ (3400);
		mediator = new ChooseTaskMediator (this);
		AppFacade.getInstance ().RegisterMediator (mediator);
		InitUI ();
	}


	/// <summary>
	/// 创建窗体主UI
	/// </summary>
	private void InitUI ()
	{
		setSize (1038, 598);

		UICreate.createUISprite(content,"defaultBoard1", 499, -277).SetDimensions(935,467);
		//今天还可完成6次试炼
		lblLeft = UICreate.createNormalLabel (content, "", 320, -48, 500, 50, 20);
		lblLeft.text = string.Format (LanUtil.getValue (110373), 1, 5);
		//剑魂（个人1VN）
		lblDesc = UICreate.createNormalLabel (content, "", 44, -426, 800, 100, 20);
		lblDesc.text = LanUtil.getValue (110374);
		//一键完成
		btnFast = UICreate.createButton (content, "一键完成高级试炼", 843, -465, 220, 60, 22);
		btnFast.onClick = onFast;


		ChooseTaskCell one;
		one=UICreate.create<ChooseTaskCell> (content, 186, -247);
		// setData finds cells by these names, so it can fill at most cell1 to cell3.
		one.name = "cell1";

		one=UICreate.create<ChooseTaskCell> (content, 498, -247);
		one.name = "cell2";

		one = UICreate.create<ChooseTaskCell>(content, 810, -247);
		one.name="cell3";

		AppFacade.getInstance ().SendNotification ("sTrialTaskInfo");
	}

	public void setData(Proto51400347 data)
	{
		lblLeft.text = string.Format (LanUtil.getValue (110375), data.left_times);
		btnFast.enable = data.left_times > 0;
		leftTimes = data.left_times;

		// leftTimes starts at left_times and drops by one for each of the first two cards not in
		// status 2, and for the third card only in status 4; left_times 3 with statuses 3, 2, 4
		// leaves 1.
		for (int n = 0; n < data.task_list.Count; n++) 
		{
			Transform tran = content.transform.FindChild ("cell" + (n + 1));
			tran.gameObject.SetActive (true);
			tran.GetComponent<ChooseTaskCell> ().setValue (data.task_list [n]);
			tran.GetComponent<ChooseTaskCell> ().setEnable (data.left_times > 0);

			if (n < 2) 
			{
				if (data.task_list [n].status != 2)
					leftTimes--;
			} 
			else 
			{
				if (data.task_list [n].status == 4)
					leftTimes--;
			}
		}
	}

	private void onFast(GameObject g)
	{
		MyAlert.cancelEnable = true;
		// The price is leftTimes times 10, so 1 remaining shows 10.
		MyAlert.getInstance ().showWindow (string.Format ("您确定花费{0}元宝\n一键完成高级试炼吗？", leftTimes * 10),onConfirm,"", null, 0, false, 24, 478, 277);
	}

	private void onConfirm()
	{
		AppFacade.getInstance ().SendNotification ("sTrialFinishAll");
	}


	public override void destroy ()
	{
		base.destroy ();
		// The string matches ChooseTaskMediator.NAME.
		AppFacade.getInstance ().RemoveMediator ("ChooseTaskMediator");
	}
}
