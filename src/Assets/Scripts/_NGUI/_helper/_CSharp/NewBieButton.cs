/*
 * Default guide target: width and height are plain settable virtual properties, and owner is this
 * component's own GameObject.
 */
using UnityEngine;

// 可被新手引导指向的按钮基类
public class NewBieButton : MonoBehaviour, INewBieButton
{
	public virtual int width { get; set; }

	public virtual int height { get; set; }

	public virtual GameObject owner
	{
		get { return gameObject; }
	}
}
