/*
 * Shows a user's character model under a given parent object. init stores the placement values,
 * builds a UserPlayer from the data and starts loading. updateModel, called when loading ends,
 * reparents and positions the avatar and fires the caller's callback once. Later look changes go
 * through updateBody, and weapon poses go through showWeapon and setActionWithWeapen, whose frame
 * timers dispose removes.
 */
using UnityEngine;
using AssemblyCSharp;

//下载要给Player贴上装备
public class ModelPlayer
{
    public delegate void LoadCallback();

    //参数
    GameObject _parent;
    Vector3 _position;
    Vector3 _angle;
    float _scale;
    int _aciton;

    //状态
    bool isFinishLoad;
    UserPlayer playerModel = null;

    public LoadCallback _loadCallback = null;

    public UsData modelData = null;


	UsData usData;
    /// <summary>
    /// Reads playerModel directly, so it is usable only after init.
    /// </summary>
    public GameObject Avatar{
        get{
            return playerModel.avatar;
        }
    }

    public void init(GameObject parent, Vector3 position, Vector3 angle, UsData data, LoadCallback loadCallBack = null, float scale=1.5f)
    {

        this._parent = parent;
        this._position = position;
        this._angle = angle;
        this._scale = scale;
        this._loadCallback = loadCallBack;




            // The caller's own data object is kept and edited: its space_id is set to the local
            // player's and alpha is turned off.
            modelData = data;
            modelData.space_id = PlayerData.getInstance().data.space_id;
            isFinishLoad = false;

        	modelData.enable_Alpha = false;

        // Running init again destroys the earlier avatar before a new UserPlayer replaces it.
        if (playerModel != null && playerModel.avatar != null)
        {
            GameObject.Destroy(playerModel.avatar);
        }

        playerModel = new UserPlayer();
        playerModel.SetDataByModelPlayer(modelData);
        playerModel.loadCallback = updateModel;
        playerModel.loadBody();
        playerModel.setShadowVisible(false);

    }

    void updateModel()
    {
        // A model whose parent was destroyed before loading finished is thrown away instead of
        // shown.
        if (this._parent == null)
        {
            GameObject.Destroy(Avatar);
        }
        else
        {
            isFinishLoad = true;
            playerModel.modelRemoveAllTimeFrame();
            playerModel.setShadowVisible(false);
            playerModel.setPerformanceVisible(3);
            Avatar.layer = _parent.layer;
            Avatar.transform.parent = _parent.transform;
            Avatar.transform.localScale = Vector3.one * _scale;
            Avatar.transform.localPosition = _position;
            Avatar.transform.localEulerAngles = _angle;
            // The callback is cleared after one call, so a later load completion does not fire it
            // again.
            if (_loadCallback != null)
            {
                _loadCallback();
                _loadCallback = null;
            }
        }
    }
	public void updateBody(UsData data){
		usData = data;
		// Before the first load finishes, the data is only stored.
		if (isFinishLoad) {
			updateBody();
		}
	}

	/// <summary>
	/// Reattaches an avatar that has drifted away from the parent, and destroys one left at the
	/// root or under the shared thing container.
	/// </summary>
	void check(){
		if (Avatar != null && _parent != null && Avatar.transform.parent != _parent.transform) {
			Avatar.transform.parent = _parent.transform;
			Avatar.transform.localScale = new Vector3(100,100,100);
			Avatar.transform.localPosition = _position;
			Avatar.transform.localEulerAngles = _angle;
			playerModel.setShadowVisible(false);


		}
		if (Avatar != null && (Avatar.transform.parent == null || Avatar.transform.parent == DataUtils.getThingGo.transform ) ) {
						
						GameObject.Destroy (Avatar);
				}


	}

	void updateBody(){
		if (usData == null)
			return;
         usData.enable_Alpha = false;
        playerModel.SetDataByModelPlayer(usData);
        playerModel.updateBody();
    }
    public void setActive(bool show)
    {
        if (playerModel != null && playerModel.avatar != null)
        {
            playerModel.avatar.SetActive(show);
        }
    }



	public void setAction(int action){
		if (playerModel != null && playerModel.animationControl != null)
			playerModel.animationControl.SetAction (action);
	}

	public void setActionOnArea(int action){
		if (playerModel != null && playerModel.animationControl != null) {			
			playerModel.animationControl.SetAction (action); 
		}
	}
	public void showWeapon( int action){
		_aciton = action;
		// The frame timer polls checkCanPlayWeapon until the weapon and animation control exist;
		// it then unregisters itself and plays the stored action.
		FrameTimerManager.getInstance().add (3,0,checkCanPlayWeapon);
	}
	private void checkCanPlayWeapon(){
		if (playerModel != null && playerModel.animationControl != null&&playerModel.weapon!=null) {
			FrameTimerManager.getInstance().remove(checkCanPlayWeapon);
			setActionWithWeapen(_aciton);
		}
	}
	public void setActionWithWeapen(int action){
		if (playerModel != null && playerModel.animationControl != null&&playerModel.weapon!=null) {
			// The weapon is moved into the hand point with its local position and scale reset
			// before the action starts. onFrame later runs once from the timer, unregisters itself
			// and shows the avatar.
			playerModel.weapon.transform.parent = playerModel._weapon_hand_p;
			playerModel.weapon.transform.localScale = new Vector3(1,1,1);
			playerModel.weapon.transform.localPosition = Vector3.zero;
			playerModel.weapon.transform.localRotation =new Quaternion (0, 0, 0, 0);
			playerModel.animationControl.SetAction (action);
			FrameTimerManager.getInstance().add (10,0,onFrame);

		}
	}
	public void onFrame(){
		FrameTimerManager.getInstance().remove(onFrame);
		setActive (true);
	}
	private void onDelayToAttack(){
		FrameTimerManager.getInstance ().remove (onDelayToAttack);
		setActionWithWeapen (_aciton);
	
	}
	public GameObject GetWeapen(){
		if (playerModel == null)
			return null;
		else
			return playerModel.weapon;
	}

	
	public void dispose()
	{
		// Both frame timers are unregistered so no callback touches the disposed model.
		FrameTimerManager.getInstance().remove(onFrame);
		FrameTimerManager.getInstance().remove(checkCanPlayWeapon);
		if (playerModel != null) {
			playerModel.dispose();
		}
	}
	

}
