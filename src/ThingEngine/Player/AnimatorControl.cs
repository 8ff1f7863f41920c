/*
 * Drives the "type" and "action" integer parameters on the Animator found under a character model,
 * and the "action" parameter on its mount and wing models when they are present. SetAction records
 * the wanted action and group, then pushes them out through apply. SetPlayer, SetMount and SetWing
 * also re-run apply, so a newly swapped model picks up the action that is already playing.
 */
using UnityEngine;

/// <summary>
/// 模型的动作控制：人物、坐骑、翅膀身上 Animator 的动作号（"action"）和动作组（"type"）
/// </summary>
public class AnimatorControl
{
	private GameObject player;
	private GameObject mount;
	private GameObject wing;
	private int curAction = -1;
	private int curType;

	public AnimatorControl(GameObject player)
	{
		this.player = player;
	}

	/// <summary>
	/// 正在播的动作号，没播过为 -1
	/// </summary>
	public int CurAction
	{
		get { return curAction; }
	}

	public void SetPlayer(GameObject go)
	{
		player = go;
		apply();
	}

	public void SetMount(GameObject go)
	{
		mount = go;
		apply();
	}

	public void SetWing(GameObject go)
	{
		wing = go;
		apply();
	}

	public bool IsRideOnMount()
	{
		return mount != null;
	}

	public Animator GetPlayerAnimator()
	{
		return animatorOf(player);
	}

	public Animator GetMountAnimator()
	{
		return animatorOf(mount);
	}

	public Animator GetWingAnimator()
	{
		return animatorOf(wing);
	}

	/// <summary>
	/// 播动作：type 动作组（1 步行 2 骑乘 3 游泳 4 战斗姿态），force 为 false 时同一动作不重播
	/// </summary>
	public void SetAction(int action, int type = 1, bool force = false)
	{
		if (!force && action == curAction && type == curType) return;
		curAction = action;
		curType = type;
		apply();
	}

	private void apply()
	{
		// Until SetAction has run, curAction stays -1, so swapping models writes no parameters.
		if (curAction < 0) return;
		Animator animator = GetPlayerAnimator();
		if (animator != null)
		{
			animator.SetInteger("type", curType);
			animator.SetInteger("action", curAction);
		}
		animator = GetMountAnimator();
		if (animator != null)
			animator.SetInteger("action", curAction);
		animator = GetWingAnimator();
		if (animator != null)
			animator.SetInteger("action", curAction);
	}

	private static Animator animatorOf(GameObject go)
	{
		// GetComponentInChildren also checks the object itself, so the Animator may sit on the
		// root or on any child.
		return go == null ? null : go.GetComponentInChildren<Animator>();
	}
}
