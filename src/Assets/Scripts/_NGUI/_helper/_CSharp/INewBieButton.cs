/*
 * Exposes the size and owning object a newbie guide needs to point at a button.
 */
using UnityEngine;

// 新手引导可以指向的按钮
public interface INewBieButton
{
	int width { get; }
	int height { get; }
	GameObject owner { get; }
}
