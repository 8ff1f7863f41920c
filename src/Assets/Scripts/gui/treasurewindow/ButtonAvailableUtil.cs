/*
 * On click, disables the object's BoxCollider and re-enables it interval seconds later via Invoke;
 * without a collider nothing happens.
 */
using UnityEngine;

/// <summary>
/// 防连点:按钮点过后一小段时间内不再响应
/// </summary>
public class ButtonAvailableUtil : MonoBehaviour
{
	public float interval = 0.5f;

	void OnClick()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null)
			return;
		box.enabled = false;
		Invoke("available", interval);
	}

	private void available()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box != null)
			box.enabled = true;
	}
}
