/*
 * Lets the user pick a quantity for storing or taking out an item, then sends the chosen
 * notification with a Hashtable of id, index, count and type. Callers can try isSingleItem first,
 * which sends at once for a stack of one. Otherwise getInstance creates the window on demand, and
 * showWindow stores the item, notification and type before showing it. Confirming sends the
 * notification and destroys the window, and destroy clears the instance so the next getInstance
 * builds a fresh one.
 */
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 存入/取出(军团仓库、交易栏)时选数量:只有一个的直接发送;type 1 存入 2 取出 0 申请取出
/// 发送的通知带 id、index(格子)、count(数量)、type
/// </summary>
public class PutInAndTakeOut : Window
{
	private static PutInAndTakeOut instance;
	private ToolVO data;
	private string notification;
	private int type;
	private UILabel nameLabel;
	private NumTextInput numInput;
	private Button okBtn;

	public static PutInAndTakeOut getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<PutInAndTakeOut>();
			go.name = "PutInAndTakeOut";
		}
		return instance;
	}

	/// <summary>
	/// 只有一个时直接发送,返回 true
	/// </summary>
	public static bool isSingleItem(ToolVO data, string notification)
	{
		if (data.counts > 1)
			return false;
		send(notification, data, 1, 1);
		return true;
	}

	private static void send(string notification, ToolVO data, int count, int type)
	{
		Hashtable body = new Hashtable();
		body["id"] = data.id;
		body["index"] = data.index;
		body["count"] = count;
		body["type"] = type;
		AppFacade.getInstance().SendNotification(notification, body);
	}

	public void showWindow(ToolVO data, string notification, int type, bool isTrade)
	{
		this.data = data;
		this.notification = notification;
		this.type = type;
		show();
		// setUI writes to the label and input that OnStart creates, so it runs after a short delay
		// rather than here.
		Invoke("setUI", 0.1f);
	}

	protected override void OnStart()
	{
		setBGStyle("cellbg1");
		setSize(367, 260);
		nameLabel = UICreate.createLabel(content, "", 183, -60, 300, 30, 20);
		nameLabel.name = "nameLabel";
		nameLabel.pivot = UIWidget.Pivot.Center;
		numInput = UICreate.CreateNumTextInput(content, "numInput", 95, 25, 135, -120, clampInputValue);
		okBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
		okBtn.name = "okBtn";
		okBtn.setText(LanUtil.getValue("100203"));
		okBtn.setLocation(183, -200, -10);
		okBtn.onClick = onOkClick;
	}

	private void setUI()
	{
		nameLabel.text = ToolUtil.getItemNameWithColor(data);
		numInput.setMax(data.counts);
		numInput.text = data.counts;
	}

	private void clampInputValue()
	{
		// Keeps the count within 1..counts. With 5 in the stack, 9 becomes 5 and 0 becomes 1.
		numInput.text = Mathf.Clamp(numInput.text, 1, data.counts);
	}

	private void onOkClick(GameObject go)
	{
		send(notification, data, numInput.text, type);
		destroy();
	}

	public override void destroy()
	{
		base.destroy();
		instance = null;
	}
}
