/*
 * Provides a virtual on-screen joystick whose direction is published in the static position field
 * for other code to read. Start builds a knob sprite, a hidden base sprite and a nearly invisible
 * touch sprite whose scaled collider forwards presses to OnPress and to onClick. While a press is
 * latched, Update converts the pointer to local coordinates. On the first frame it places base and
 * knob at the touch point; after that it keeps the knob within reach of the base and sets position
 * to the knob offset divided by halfTouchArea, with a per-axis dead zone. On release,
 * ResetJoystick recenters the sprites, clears isLocation, resumes hooking if active and stops a
 * running player.
 */
using System;
using UnityEngine;

public class Joystick : MonoBehaviour {
  /// <summary>
  /// This matches the (100,100) local position Start gives this object, so subtracting it turns
  /// scaled screen coordinates into local ones.
  /// </summary>
  private const float OFFSET_P = 100f;

  public static Joystick instance;

  /// <summary>
  /// Compared per axis against the normalized position; smaller components become 0.
  /// </summary>
  public Vector2 deadZone = Vector2.zero;

  public bool normalize = false;

  public int radius = 100;

  public UIEventListener.BoolDelegate onClick;

  private int halfTouchArea = 95;

  /// <summary>
  /// Identifies the finger to follow when more than one touch is active.
  /// </summary>
  private int fingerId = 0;

  private bool shouldLatchFinger = false;

  private UnityEngine.Vector2 mousePosition = Vector2.zero;

  private Vector2 pointVec2 = Vector2.zero;

  public UISprite gui;

  public UISprite bg;

  private float scale;

  private Transform bgTrans = null;

  private float bgX = 0;

  private float bgY = 0;

  private Transform guiTrans = null;

  public static Vector2 position;

  private UIEffect newbieEffect;

  private void Start() {
    this.scale = AssemblyCSharp.GlobalVar.scaleRatio;
    this.gameObject.name = "joystick";
    this.gameObject.AddComponent<UIPanel>().depth = 1;
    this.transform.localPosition = new Vector3(100f, 100f, 0f);
    this.gui = UICreate.createUISprite(this.gameObject, "joystick_touch", 70f, 20f, null, null);
    this.gui.gameObject.name = "joystick_touch";
    this.bg = UICreate.createUISprite(this.gameObject, "joystick_dead", 0f, 0f, null, null);
    this.bg.gameObject.SetActive(false);
    UISprite uisprite = UICreate.createUISprite(this.gameObject, "black_bg", 0f, 0f, null, null);
    uisprite.SetDimensions(5, 5);
    uisprite.alpha = 0.01f;
    BoxCollider bc = uisprite.gameObject.AddComponent<BoxCollider>();
    // The touch area is 250 units scaled by the UI ratio, far larger than the 5×5 sprite.
    bc.size = new Vector3(250f * this.scale, 250f * this.scale, 1f);
    UIEventListener uieventListener = UIEventListener.Get(uisprite.gameObject);
    uieventListener.onPress += this.OnPress;
    // This subscribes whatever onClick holds now; assigning onClick after Start does not reach the
    // listener.
    uieventListener.onPress += this.onClick;
    instance = this;
  }

  private void ResetJoystick() {
    if (this.gui != null) {
      position = Vector2.zero;
      this.gui.transform.localPosition = new Vector3(70f, 20f, 0f);
      this.bg.transform.localPosition = Vector3.zero;
      this.bg.gameObject.SetActive(false);
    }

    Joystick.isLocation = false;
    // While hooking, HookControl resumes via the default timer after the joystick is released.
    if (AssemblyCSharp.GlobalVar.hooking) FrameTimerManager.getTimer("default").add(3, 1, AssemblyCSharp.HookControl.Instance.Resume);
  
    if(!AssemblyCSharp.GlobalVar.player.isMove() && AssemblyCSharp.GlobalVar.player.actionState == AssemblyCSharp.ActionState.RUN) AssemblyCSharp.GlobalVar.player.stopMove();
  }

  private static bool _isLocation = false;

  public static bool isLocation {
    get {
      return Joystick._isLocation;
    }

    private set {
      Joystick._isLocation = value;
    }
  }

  public void OnPress(GameObject g, bool ispressed) {
    // If several touches begin in the same frame, the last one is the one tracked.
    for (int i = 0; i < Input.touchCount; i++) {
      if (Input.GetTouch(i).phase == TouchPhase.Began)
        this.fingerId = Input.GetTouch(i).fingerId;
    }

    // Acts only on press/release transitions, so a repeated event with the same state does
    // nothing.
    if (this.shouldLatchFinger != ispressed) {
      this.shouldLatchFinger = ispressed;
      if (!ispressed) this.ResetJoystick();
    }
  }

	void Update() {
		if(!shouldLatchFinger) return;
		if(this.bgTrans == null) {
			this.bgTrans = this.bg.transform;
		}
		
		if(this.guiTrans == null) {            
            this.guiTrans = this.gui.transform;
		}

        if (Input.touchCount == 0 || Input.touchCount == 1)
        {
            this.mousePosition.x = Input.mousePosition.x;
            this.mousePosition.y = Input.mousePosition.y;
        }
        else 
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).fingerId == this.fingerId)
                {
                    this.mousePosition = Input.GetTouch(i).position;
                    break;
                }
            }
		}

        // With scale 2 and a pointer at (400,300), this gives (200,150), then (100,50) after the
        // offset.
        this.mousePosition /= this.scale;

		this.mousePosition.x = this.mousePosition.x - OFFSET_P;
		this.mousePosition.y = this.mousePosition.y - OFFSET_P;

        // The first frame of a press centers the base under the finger, so the joystick starts
        // wherever the player touches.
        if (!Joystick.isLocation)
        {
            this.guiTrans.localPosition = this.mousePosition;
            this.bgTrans.localPosition = this.guiTrans.localPosition;
            this.bg.gameObject.SetActive(true);
            Joystick.isLocation = true;
            if (newbieEffect != null)
            {
                UnityEngine.Object.Destroy(newbieEffect.gameObject);
                newbieEffect = null;
            }
        }
        else 
        {
            this.guiTrans.localPosition = this.getPoint(this.mousePosition);
        }

        this.mousePosition.x = guiTrans.localPosition.x / halfTouchArea;
        this.mousePosition.y = guiTrans.localPosition.y / halfTouchArea;
        
        // A knob 50 units right of the base gives position (≈0.53, 0).
        position = (this.guiTrans.localPosition - this.bgTrans.localPosition) / halfTouchArea;
        if (absProfile(position.x) < this.deadZone.x) {
            position.x = 0;
        }
        if (absProfile(position.y) < this.deadZone.y) {
            position.y = 0;
        }
    }

    public float absProfile(float value)
    {
        return value > 0 ? value : -value;
    }

    /// <summary>
    /// Points within radius (100) of the base are returned unchanged, so |position| can reach about
    /// 100/95 ≈ 1.05. Points further out are pulled onto a circle of halfTouchArea (95). For
    /// example, with the base at (0,0), (200,0) becomes (95,0).
    /// </summary>
    private Vector2 getPoint(Vector2 p) {
        if (this.bgTrans == null) {
            this.bgTrans = this.bg.transform;
        }

        this.bgX = this.bgTrans.localPosition.x;
        this.bgY = this.bgTrans.localPosition.y;

        double dis = Math.Sqrt(System.Math.Pow((double)(this.bgX - p.x), 2d) + System.Math.Pow((double)(this.bgY - p.y), 2d));
        double angle = Math.Atan2((double)(p.y - this.bgY), (double)(p.x - this.bgX)) * 180d / Math.PI;

        if (dis <= this.radius)
            return p;
        else {
            this.pointVec2.x = this.bgX + float.Parse((Math.Cos(angle * Math.PI / 180) * halfTouchArea).ToString());
            this.pointVec2.y = this.bgY + float.Parse((Math.Sin(angle * Math.PI / 180) * halfTouchArea).ToString());
            return this.pointVec2;
        }
    }

    /// <summary>
    /// ShowNewbie creates the hint effect once per instance. The effect is also removed on the
    /// first touch in Update.
    /// </summary>
    private bool isFirst = true;

    public void ShowNewbie() {
        if (isFirst && newbieEffect == null) {
            newbieEffect = UICreate.createEffect(gameObject, UrlManager.ModelPath("GUI_FXJ", "effects/newbie"), 70f, 150f, 0f);
            isFirst = false;
        }
    }

    public void removeNewbie() {
        if (newbieEffect != null) {
            UnityEngine.Object.Destroy(newbieEffect.gameObject);
            newbieEffect = null;
        }
    }
}
