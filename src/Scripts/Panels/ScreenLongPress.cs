using UnityEngine;

/// <summary>
/// 长按:按住超过 pressTime 秒时向物体发 OnLongPress
/// </summary>
public class ScreenLongPress : MonoBehaviour
{
	public float pressTime = 0.8f;

	void OnPress(bool isPressed)
	{
		if (isPressed)
			Invoke("longPress", pressTime);
		else
			CancelInvoke("longPress");
	}

	private void longPress()
	{
		gameObject.SendMessage("OnLongPress", SendMessageOptions.DontRequireReceiver);
	}
}
