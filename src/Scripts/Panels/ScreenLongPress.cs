/*
 * A press schedules longPress with Invoke. A release cancels it, so a short tap sends nothing, and
 * isLongPress makes the false message follow only a true that was sent.
 */
using UnityEngine;

/// <summary>
/// 长按:按住超过 time 秒时向物体发 onLongPress(true),长按后松开时发 onLongPress(false)
/// </summary>
public class ScreenLongPress : MonoBehaviour
{
	public float time = 0.8f;
	private bool isLongPress;

	void OnPress(bool isPressed)
	{
		if (isPressed)
			Invoke("longPress", time);
		else
		{
			CancelInvoke("longPress");
			if (isLongPress)
			{
				isLongPress = false;
				gameObject.SendMessage("onLongPress", false, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	private void longPress()
	{
		isLongPress = true;
		gameObject.SendMessage("onLongPress", true, SendMessageOptions.DontRequireReceiver);
	}
}
