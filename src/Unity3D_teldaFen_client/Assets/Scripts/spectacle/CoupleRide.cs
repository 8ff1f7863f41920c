/*
 * Shows two kinds of per-user presentation: a model attached to a player's avatar while riding,
 * and a full-screen animation with two role models. getInstance keeps one object per user id in a
 * static dictionary. cruise looks up that player and loads assets asynchronously; for type 2 the
 * mount callback chains the body load. stop re-shows the avatar, removes the mount and drops the
 * cached object. playEffect hides the scene roots, loads the animation and places the two roles
 * under its camera; dispose destroys the animation and re-shows those roots.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using System;
public class CoupleRide {
	private GameObject mount;
	private GameObject model;
	private GameObject husband;
	private GameObject wife;
	private AnimatorControl husAniCon;
	private AnimatorControl wifeAniCon;
	private int type;
	private long userId;
	private GameObject parent;
	int  i = 0;

	private GameObject thing;
	private GameObject map;
	private GameObject mainUI;
	private GameObject effect;
	/// <summary>
	/// Set by playEffect and cleared by dispose; while it is non-null every further playEffect call
	/// returns at once, so only one animation runs at a time across all objects.
	/// </summary>
	static public CoupleRide instance;

	/// <summary>
	/// The id is the key cruise uses to find the player whose avatar becomes the parent.
	/// </summary>
	public CoupleRide(long id) {
		this.userId = id;
	}

	public CoupleRide() {
	}

	public void cruise() {
		cruise(this.type);
	}

	/// <summary>
	/// The type is stored before the early returns, so the parameterless cruise can replay it.
	/// Nothing is reloaded while a mount or model still exists. Type 1 loads only the body, type 2
	/// loads the mount first, and any other value loads nothing.
	/// </summary>
	public void cruise(int type) {
		this.type = type;
		if (mount != null || model != null)
			return;

		ThingPlayer player = ThingUtil.getThingById(userId) as ThingPlayer;
		if (player == null || player.avatar == null)
			return;
		parent = player.avatar;

		if (type == 1)
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("jiehun", "roles"), loadBodyComplete, null, null, null, 2);
		else if (type == 2) {
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("huaxhe", "mounts"), loadMountComplete, null, null, null, 2);

		}
	}

	/// <summary>
	/// Requires parent, which is set only when an earlier cruise found the player and its avatar.
	/// After Remove, the next getInstance for this id builds a fresh object.
	/// </summary>
	public void stop () {
		showBody (true);
		dic.Remove (userId);
	}


	/// <summary>
	/// The mount is parented to the avatar with identity rotation, unit scale and zero offset, so
	/// it sits exactly at the avatar's origin. The bundle is released once the instance exists, and
	/// only then is the body load started.
	/// </summary>
	private void loadMountComplete(LoadParam param) {
		this.mount = GameObject.Instantiate(param.assetbundle.Load("huaxhe", typeof(GameObject))) as GameObject;
		mount.transform.parent = this.parent.transform;
		mount.transform.localRotation = new Quaternion();
		mount.transform.localScale = Vector3.one;
		mount.transform.localPosition = Vector3.zero;
		mount.animation.Play("walk");
		EffectUitl.resetShader(mount.transform, false);
		LoadManager.getInstance().removeResource(param.url);
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("jiehun", "roles"), loadBodyComplete, null, null, null, 2);
	}
	
	private void loadBodyComplete(LoadParam param) {
	}
	
	private void loadNpcComplete(LoadParam param) {
		GameObject citySource = GameObject.Instantiate(param.assetbundle.Load("801040053", typeof(GameObject))) as GameObject;
		citySource.transform.parent = effect.transform.Find("yueLao");
		citySource.transform.localRotation = new Quaternion();
		citySource.transform.localScale = Vector3.one;
		citySource.transform.localPosition = Vector3.zero;

		AnimatorControl ac = new AnimatorControl (husband);
		ac.SetAction(0, 1, false);

		LoadManager.getInstance().removeResource(param.url);
	}

	/// <summary>
	/// The scene roots are stored before being hidden so that dispose can turn them back on. The
	/// animation is created at the scene root, and the listener on its Camera child is destroyed
	/// because Unity expects one active AudioListener. The husband and wife loads start together
	/// and can finish in either order; both need effect to exist already.
	/// </summary>
	private void loadEffectsCompleted(LoadParam param) {
		thing = GameObject.Find ("Thing");
		map = GameObject.Find ("map");
		mainUI = GameObject.Find ("mainUI");

		thing.gameObject.SetActive (false);
		map.gameObject.SetActive (false);
		mainUI.gameObject.SetActive (false);

		this.effect = GameObject.Instantiate(param.assetbundle.Load("jieHunAnimation")) as GameObject;
		effect.transform.parent = null;
		effect.transform.localScale = Vector3.one;
		effect.transform.localPosition = Vector3.zero;
		EffectUitl.resetShader (effect.transform, false);
		
		AudioListener al = effect.transform.FindChild("Camera").GetComponent<AudioListener>();
		if (al != null)
			GameObject.Destroy(al);

		LoadManager.getInstance().removeResource(param.url);

		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(MarryUtil.getHubandSrc(), "roles"), loadHusbandComplete, null, null, null, 2);
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("xianlv2", "roles"), loadwifeComplete, null, null, null, 2);
	}

	/// <summary>
	/// Placed at the local origin of the Camera/cha01 node inside the animation.
	/// </summary>
	private void loadHusbandComplete(LoadParam param) {
		this.husband = GameObject.Instantiate(param.assetbundle.Load(MarryUtil.getHubandSrc(), typeof(GameObject))) as GameObject;
		husband.transform.parent = effect.transform.Find("Camera/cha01");
		husband.transform.localRotation = new Quaternion();
		husband.transform.localScale = Vector3.one;
		husband.transform.localPosition = new Vector3(0.0f, 0.0f);

		LoadManager.getInstance().removeResource(param.url);
	}

	int l1 = 0;
	void rotate1 () {
	}
	void lerp1 () {
		l1 ++;
	}

	int l2 = 0;
	void lerp2 () {
		l2 ++;
	}

	/// <summary>
	/// Placed under Camera/cha00, six units below that node's origin.
	/// </summary>
	private void loadwifeComplete(LoadParam param) {
		this.wife = GameObject.Instantiate(param.assetbundle.Load("xianlv2", typeof(GameObject))) as GameObject;
		wife.transform.parent = effect.transform.Find("Camera/cha00");
		wife.transform.localRotation = new Quaternion();
		wife.transform.localScale = Vector3.one;
		wife.transform.localPosition = new Vector3(0.0f, -6f);
		LoadManager.getInstance().removeResource(param.url);
	}

	/// <summary>
	/// MarryUtil.selfData and instance are set before the load starts, so a second call made during
	/// loading is rejected. A failed load goes to dispose through onLoadError.
	/// </summary>
	public void playEffect (Proto.Proto80101401 msg){
		if (instance != null)
			return;
		MarryUtil.selfData = msg;
		instance = this;
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("jieHunAnimation", "effects"),
		                                           loadEffectsCompleted, null, onLoadError, null, 2);
	}

	private void onLoadError (LoadRequest request) {
		dispose ();
	}

	/// <summary>
	/// Turning the object off and on again re-runs OnDisable and OnEnable on its components before
	/// it is moved to x = -40 and turned 90 degrees.
	/// </summary>
	private void cross1 () {
		husband.SetActive (false);
		husband.SetActive (true);
		husband.transform.localPosition = new Vector3(-40f, 0f);
		husband.transform.localEulerAngles = new Vector3(0f, 90f);
	}

	private void cross2 () {
		wife.SetActive (false);
		wife.SetActive (true);
		wife.transform.localPosition = new Vector3(80f, -10f);
		wife.transform.localEulerAngles = new Vector3(0f, -90f);
	}
	
	void action1 () {
		husAniCon.SetAction(2, 1, false);
	}

	void action2 () {
	}

	/// <summary>
	/// The null checks matter because a load error can reach here before loadEffectsCompleted has
	/// found the scene roots.
	/// </summary>
	public void dispose () {
		instance = null;
		GameObject.Destroy (effect);

		if (thing != null)
			thing.gameObject.SetActive (true);
		if (map != null)
			map.gameObject.SetActive (true);
		if (mainUI != null)
			mainUI.gameObject.SetActive (true);
	}

	/// <summary>
	/// The avatar must have at least two children. Only showing them again destroys the mount;
	/// hiding leaves it in place.
	/// </summary>
	private void showBody (bool s) {
		parent.transform.GetChild (0).gameObject.SetActive (s);
		parent.transform.GetChild (1).gameObject.SetActive (s);

		if (s) {
			if (mount != null)
				GameObject.Destroy(mount);
		}
	}

	static private Dictionary<long, CoupleRide> dic = new Dictionary<long, CoupleRide>();
	/// <summary>
	/// Creates an object on the first request for an id and returns that same object until stop
	/// removes it.
	/// </summary>
	static public CoupleRide getInstance (long id) {
		if (dic.ContainsKey (id))
			return dic[id];
		else {
			dic[id] = new CoupleRide (id);
			return dic[id];
		}
	}
}
class Action : MonoBehaviour {
	void Update () {
		
	}
}
