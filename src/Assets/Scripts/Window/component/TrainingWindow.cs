/*
 * Builds the training window: nine cloud widgets in a 3x3 grid, three labels and four buttons. It
 * then registers TrainingMediator and sends the request for the current state. Buttons only send
 * notifications. The public reply methods refresh the labels and clouds from protocol data. lingqi
 * and xianqi cache the last totals so the exchange button can pass them to ExchangeWindow, and
 * destroy removes the mediator again.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

/// <summary>
/// 飞升(修炼):运功聚起九朵灵气/仙气云,收功吸收;灵气可兑换仙气(ExchangeWindow)
/// </summary>
public class TrainingWindow : Window
{
	private const int CLOUD_NUM = 9;

	private TrainingMediator mediator;
	private List<Cloud> cloudList = new List<Cloud>();
	private UILabel lblLingqi;
	private UILabel lblXianqi;
	private UILabel lblLeftTimes;
	private int lingqi;
	private int xianqi;

	protected override void OnStart()
	{
		setSize(1038, 598);
		gameObject.name = "flyUpWindow";
		GameObject buttonListObj = new GameObject("ButtonList");
		ButtonList buttonList = buttonListObj.AddComponent<ButtonList>();
		buttonListObj.layer = content.layer;
		buttonListObj.transform.parent = content.transform;
		buttonList.gameObject.transform.localPosition = new Vector3(-146, -54, 0);
		buttonList.setType((int)ButtonList.ListType.PLAYER, "flyUpWindow");
		initUI();
		// initUI runs before the mediator is registered and the info request is sent, so the
		// labels and clouds exist before any reply data is applied.
		mediator = new TrainingMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		AppFacade.getInstance().SendNotification("sTrainingInfo");
	}

	private void initUI()
	{
		for (int i = 0; i < CLOUD_NUM; i++)
		{
			// Column is i%3 and row is i/3. Example: i = 4 is column 1, row 1, placed at (480,
			// -240).
			GameObject go = UICreate.createGameObject(content, 300 + (i % 3) * 180, -120 - (i / 3) * 120, 0);
			cloudList.Add(go.AddComponent<Cloud>());
		}
		lblLingqi = UICreate.createLabel(content, "", 60, -300, 200, 30, 20);
		lblLingqi.name = "lblLingqi";
		lblXianqi = UICreate.createLabel(content, "", 60, -333, 200, 30, 20);
		lblXianqi.name = "lblXianqi";
		lblLeftTimes = UICreate.createLabel(content, "", 60, -366, 200, 30, 20);
		lblLeftTimes.name = "lblLeftTimes";

		createBtn("btnYungong", "运功", 350, go => AppFacade.getInstance().SendNotification("sYungong", 0));
		createBtn("btnDirect", "定向运功", 510, go => AppFacade.getInstance().SendNotification("sDirect", 1));
		createBtn("btnShougong", "收功", 670, go => AppFacade.getInstance().SendNotification("sShougong"));
		// Passes the totals cached by the last setQi, which are 0 before any reply arrives.
		createBtn("btnExchange", LanUtil.getValue(108016), 830, go => ExchangeWindow.getInstance().showWindow(lingqi, xianqi));
	}

	private void createBtn(string name, string text, int x, UIEventListener.VoidDelegate onClick)
	{
		Button btn = UICreate.createButton(content, text, x, -520, 140, 54, 22);
		btn.name = name;
		btn.onClick = onClick;
	}

	private void setQi(int _lingqi, int _xianqi)
	{
		lingqi = _lingqi;
		xianqi = _xianqi;
		lblLingqi.text = string.Format(LanUtil.getValue(108010), lingqi);
		lblXianqi.text = string.Format(LanUtil.getValue(108011), xianqi);
	}

	private void setClouds(int leftTimes, List<ProtoPairObj> clouds)
	{
		lblLeftTimes.text = "剩余运功次数：" + leftTimes;
		for (int i = 0; i < cloudList.Count; i++)
		{
			// Clouds past the end of the reply list are reset with the no-argument Refresh, so a
			// shorter list clears leftover clouds.
			if (i < clouds.Count)
				cloudList[i].Refresh(clouds[i].obj_value, clouds[i].obj_id);
			else
				cloudList[i].Refresh();
		}
	}

	public void setData(Proto51402205 data)
	{
		setQi(data.ling_qi, data.xian_qi);
		// A full-state reply sets the totals and the clouds together. yungong below updates only
		// the clouds and the remaining count.
		setClouds(data.left_times, data.cloud_list);
	}

	public void yungong(Proto51402201 data)
	{
		setClouds(data.left_times, data.cloud_list);
	}

	public void shougong(Proto51402203 data)
	{
		foreach (Cloud cloud in cloudList)
		{
			// Only clouds holding something play the absorb effect, and this happens before the
			// new totals are written.
			if (cloud.cloudCount > 0)
				cloud.absorb();
		}
		setQi(data.ling_qi, data.xian_qi);
	}

	public void rXianqiExchange(Proto51402204 data)
	{
		setQi(data.ling_qi, data.xian_qi);
	}

	public override void destroy()
	{
		// Removes, by NAME, the mediator that OnStart registered.
		AppFacade.getInstance().RemoveMediator(TrainingMediator.NAME);
		base.destroy();
	}
}
