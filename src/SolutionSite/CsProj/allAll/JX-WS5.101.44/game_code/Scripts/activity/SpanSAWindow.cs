/*
 * Singleton window for activity type 3: getInstance builds it on a new GameObject when absent, and
 * OnStart records the instance and sets the type before the base setup.
 */
using UnityEngine;

public class SpanSAWindow : ServingActivityBaseWindow
{
	private static SpanSAWindow instance;

	protected override void OnStart()
	{
		instance = this;
		type = 3;
		base.OnStart();
	}

	public static SpanSAWindow getInstance()
	{
		if (instance == null)
		{
			GameObject gameObject = new GameObject();
			gameObject.name = "spanServerActivity";
			instance = gameObject.AddComponent<SpanSAWindow>();
		}

		return instance;
	}

	public static bool isOpen()
	{
		return instance != null;
	}
}
