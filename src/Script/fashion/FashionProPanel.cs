/*
 * Holds two classes. FashionProPanel is a pop-up that lists attribute bonuses; RotationPlayer
 * shows a player model inside the UI and lets the user turn it by dragging. On Start the pop-up
 * adds its own UIPanel and a wide click-catching collider, and any click sends a "disableProPanel"
 * notification with false. setLabel fills the text from a dictionary of attribute id to value.
 * RotationPlayer registers its Update with the "default" frame timer, and the registration lasts
 * until destroy. Update raycasts when a press begins and turns the model 5 degrees per frame of
 * horizontal drag while the press is on it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class FashionProPanel : MonoBehaviour
{
	private Hashtable hashData = null;
    private int count = 0;//属性个数
    private groupSprite proBg;
    private UISprite titleBg;
    private UILabel titleLabel;
    private UILabel proLabel;
    private UIPanel uiPanel;
    /// <summary>
    /// Start runs one frame after AddComponent. FashionPanel calls setLabel before that, so the
    /// labels exist before InitUI adds the background sprites.
    /// </summary>
    void Start()
    {
        this.gameObject.transform.localScale = Vector3.one;
        uiPanel = this.gameObject.AddComponent<UIPanel>();
        // A fresh popup depth and a fixed starting render queue of 3400 keep the pop-up drawn
        // above the fashion screen.
        uiPanel.depth = PopupUtil.getNewDepth();
        uiPanel.renderQueue = UIPanel.RenderQueue.StartAt;
        uiPanel.startingRenderQueue = 3400;
        BoxCollider bc = this.gameObject.AddComponent<BoxCollider>();
        // The 2000x1000 collider, centred 200 units right, covers far more than the board, so a
        // click anywhere on it lands in onAllclick.
        bc.size = new Vector3(2000,1000,0);
        bc.center = new Vector3(200,0,0);
        UIEventListener.Get(gameObject).onClick = onAllclick;
        InitUI();
    }

	/// <summary>
	/// Each sprite is guarded by a null check, so calling this again only creates what is missing.
	/// </summary>
	public void InitUI() {
        if (proBg == null)
        {
            proBg = UICreate.creategroupSprite(gameObject, "defaultBoard5", 0, 0, 314, 262, 1, 4,32,25);
            proBg.name = "proBg";
        }
        if (titleBg == null)
        {
            titleBg = UICreate.createUISprite(gameObject, "titleBg1", 0, 95);
            titleBg.name = "titleBg";
            titleBg.SetDimensions(285, 35);
            titleBg.depth = 1;
        }
    }

    /// <summary>
    /// Reuses the two labels across calls and replaces their text each time. Keys outside 2001–2015
    /// add nothing. Example: {2001:50, 2002:0} gives one line, the text for 100550 followed by ":
    /// 50" and a newline; the zero entry is skipped.
    /// </summary>
    public void setLabel(Dictionary<int, int> data, string title = "")
    {
        // Holds the number of entries, zero-valued and unknown keys included, not the number of
        // lines shown.
        count = data.Count;
        if (titleLabel == null)
        {
            titleLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            titleLabel.alignment = NGUIText.Alignment.Center;
            titleLabel.pivot = UIWidget.Pivot.Center;
            titleLabel.name = "TitleLabel";
            titleLabel.transform.localPosition = new Vector3(0, 95, 0);
            titleLabel.fontSize = 24;
            titleLabel.effectStyle = UILabel.Effect.Outline;
            // Outline colour as RGB 147,45,205 scaled into the 0–1 range.
            titleLabel.effectColor = new Color(147 / 255f, 45 / 255f, 205 / 255f);
        }
        titleLabel.text = title;

        if (proLabel == null)
        {
            proLabel = UICreate.createNormalLabel(gameObject, "", 0, 0, 100, 30, 20);
            proLabel.pivot = UIWidget.Pivot.TopLeft;
            proLabel.SetDimensions(280, 200);
            // Text that does not fit the 280x200 box is cut off.
            proLabel.overflowMethod = UILabel.Overflow.ClampContent;
            proLabel.spacingY = 3;
            proLabel.fontSize = 24;
            proLabel.color = new Color32(55, 35, 24, 255);
            proLabel.effectStyle = UILabel.Effect.None;
            // The top-left pivot at (-140,70) lines the text up under the heading, which sits at y
            // 95.
            proLabel.transform.localPosition = new Vector3(-140, 70, 0);
            proLabel.name = "proLabel";
        }

        string str = "";
        foreach (KeyValuePair<int, int> kv in data)
        {
            // This condition covers the whole switch, so an entry whose value is 0 never makes a
            // line.
            if(kv.Value != 0)
            switch (kv.Key)
            {
                case 2001:
                    str += LanUtil.getValue(100550) + PREFIX_CLONE + kv.Value.ToString() + PREFIX_ENTER;
                    break;
                case 2002:
                    str += LanUtil.getValue(100551) + PREFIX_CLONE + kv.Value.ToString() + PREFIX_ENTER;
                    break;
                case 2003:
                    str += LanUtil.getValue(100515) + PREFIX_CLONE + kv.Value.ToString() + PREFIX_ENTER;
                    break;
                case 2004:
                    str += LanUtil.getValue(100516) + PREFIX_CLONE + kv.Value.ToString() + PREFIX_ENTER;
                    break;
                case 2005:
                    str += LanUtil.getValue(100513) + PREFIX_CLONE + kv.Value.ToString() + PREFIX_ENTER;
                    break;
                case 2006:
                    str += LanUtil.getValue(100514) + PREFIX_CLONE + kv.Value.ToString() + PREFIX_ENTER;
                    break;
                case 2007:
                    str += LanUtil.getValue(100515) + PREFIX_CLONE + kv.Value.ToString() + PREFIX_ENTER;
                    break;
                case 2008:
                    str += LanUtil.getValue(100510) + PREFIX_CLONE + kv.Value.ToString() + PREFIX_ENTER;
                    break;
                case 2009:
                    str += LanUtil.getValue(100511) + PREFIX_CLONE + kv.Value.ToString() + PREFIX_ENTER;
                    break;
                case 2010:
                    str += LanUtil.getValue(101033) + PREFIX_CLONE + kv.Value.ToString() + PREFIX_ENTER;
                    break;
                case 2011:
                    str += LanUtil.getValue(101034) + PREFIX_CLONE + kv.Value.ToString() + PREFIX_ENTER;
                    break;
                case 2012:
                    str += LanUtil.getValue(101035) + PREFIX_CLONE + kv.Value.ToString() + PREFIX_ENTER;
                    break;
                case 2013:
                    str += LanUtil.getValue(101036) + PREFIX_CLONE + kv.Value.ToString() + PREFIX_ENTER;
                    break;
                case 2014:
                    str += LanUtil.getValue(101037) + PREFIX_CLONE + kv.Value.ToString() + PREFIX_ENTER;
                    break;
                case 2015:
                    str += LanUtil.getValue(101038) + PREFIX_CLONE + kv.Value.ToString() + PREFIX_ENTER;
                    break;
            }
        }

        // An empty dictionary, or one with only zero values, leaves the label blank.
        proLabel.text = str;
    }

    /// <summary>
    /// PREFIX_CLONE separates name from value, and PREFIX_ENTER ends each line.
    /// </summary>
    private const string PREFIX_CLONE = ":   ";
    private const string PREFIX_ENTER = "\n";



    public void onAllclick(GameObject go)
    {
        // The false argument reaches FashionPanel-style handlers as a request to hide the pop-up.
        AppFacade.getInstance().SendNotification("disableProPanel", false);
    }

    /// <summary>
    /// Destroys only the background group.
    /// </summary>
    public void dispose()
    {
        if (proBg != null)
        {
            Destroy(proBg);
        }
    }
}

namespace AssemblyCSharp
{
    /// <summary>
    /// Keeps one ModelPlayer inside a "rotationPlayer" container under the given parent, plus a
    /// trigger collider used to detect drags on it.
    /// </summary>
    public class RotationPlayer
    {
        public GameObject content;
        private GameObject _parent;
        /// <summary>
        /// Starting yaw in degrees. The constructor uses it for the model's first rotation, and
        /// Update changes it in steps of 5, kept within 0–360.
        /// </summary>
        private int rotationY = 170;
        private ModelPlayer playerModel = null;
        protected BoxCollider boxCollider;

        private UsData modelData;
        /// <summary>
        /// With no usData, the model data is copied field by field from the current player.
        /// Otherwise the given object is kept and used directly, so later updates write into the
        /// caller's object.
        /// </summary>
        public RotationPlayer(GameObject parent, string url, UsData usData = null, object obj = null, ModelPlayer.LoadCallback loadCallBack = null)
        {
            _parent = parent;

            if (content == null)
            {
                content = UICreate.createGameObject(_parent, 0, 0, 0);
                content.name = "rotationPlayer";
            }
            modelData = usData;
            if (playerModel == null)
            {
                if (usData == null)
                {
                    modelData = new UsData();
                    modelData.career = PlayerData.getInstance().data.career;
                    modelData.cid = PlayerData.getInstance().data.cid;
                    modelData.srcCid = PlayerData.getInstance().data.srcCid;
                    modelData.category = PlayerData.getInstance().data.category;
                    modelData.nickname = "";
                    modelData.hp = 1;
                    modelData.kind = AnKind.USER;
                    modelData.fashionList = PlayerData.getInstance().data.fashionList;
                    modelData.equipList = PlayerData.getInstance().data.equipList;
                    modelData.wingId = PlayerData.getInstance().data.wingId;
                    modelData.wingLvl = PlayerData.getInstance().data.wingLvl;
                    modelData.talismanId = PlayerData.getInstance().data.talismanId;
                    modelData.talismanGrade = PlayerData.getInstance().data.talismanGrade;
                    modelData.allIntensifyLvl = PlayerData.getInstance().data.allIntensifyLvl;
                    modelData.masterpiece = PlayerData.getInstance().data.masterpiece;
                    modelData.IsUI = true;
                    modelData.dir = 0;
                    playerModel = new ModelPlayer();
                    playerModel.init(content, Vector3.zero, new Vector3(0, rotationY, 0), modelData, loadCallBack, 1.5f);
                    // The model is kept inactive here and switched on below, after the collider
                    // and timer are in place.
                    playerModel.setActive(false);
                }
                else
                {
                    playerModel = new ModelPlayer();
                    playerModel.init(content, Vector3.zero, new Vector3(0, rotationY, 0), usData, loadCallBack, 1.5f);
                    playerModel.setActive(false);
                }
            }

            boxCollider = NGUITools.AddWidgetCollider(content);
            boxCollider.center = new Vector3(0, 150, -10);//碰撞盒中心点
            boxCollider.isTrigger = true;
            // Trigger collider on the container, 300x350x300 centred 150 up. FashionPanel moves
            // its centre to (0,110,0) afterwards.
            boxCollider.size = new Vector3(300, 350, 300);

            // Update is called every frame from now on; only destroy removes it.
            FrameTimerManager.getInstance("default").add(0, 0, Update, null, -1);
            playerModel.setAction(0);
            playerModel.setActive(true);
            // The model's own collider is switched off, so raycasts land on the container's
            // collider that RayControl tests for.
            BoxCollider collider = playerModel.Avatar.GetComponent<BoxCollider>();
            if (collider != null)
                collider.enabled = false;
            
        }
        #region 更新模型数据
        /// <summary>
        /// 更新模型数据
        /// </summary>
        /// <param name="data"></param>
        public void updateModel(UsData data)
        {
            modelData.cid = data.cid;
            modelData.srcCid = data.srcCid;
            modelData.category = data.category;
            modelData.nickname = "";
            modelData.hp = 1;
            modelData.kind = AnKind.USER;
            modelData.fashionList = data.fashionList;
            modelData.equipList = data.equipList;
            modelData.wingId = data.wingId;
            modelData.wingLvl = data.wingLvl;
            modelData.IsUI = true;
            modelData.talismanId = data.talismanId;
            modelData.talismanGrade = data.talismanGrade;
            modelData.allIntensifyLvl = data.allIntensifyLvl;
            modelData.masterpiece = PlayerData.getInstance().data.masterpiece;
            playerModel.updateBody(modelData);
        }
        #endregion
        /// <summary>
        /// Rebuilds the model body from the stored model data, including any earlier preview
        /// changes.
        /// </summary>
        public void changeBody()
        {
            if (modelData == null)
            {            
                modelData.cid = PlayerData.getInstance().data.cid;
                modelData.srcCid = PlayerData.getInstance().data.srcCid;
                modelData.category = PlayerData.getInstance().data.category;
                modelData.career = PlayerData.getInstance().data.career;
                modelData.nickname = "";
                modelData.hp = 1;
                modelData.kind = AnKind.USER;
                modelData.fashionList = PlayerData.getInstance().data.fashionList;
                modelData.equipList = PlayerData.getInstance().data.equipList;
                modelData.wingId = PlayerData.getInstance().data.wingId;
                modelData.wingLvl = PlayerData.getInstance().data.wingLvl;
                modelData.talismanId = PlayerData.getInstance().data.talismanId;
                modelData.talismanGrade = PlayerData.getInstance().data.talismanGrade;
                modelData.allIntensifyLvl = PlayerData.getInstance().data.allIntensifyLvl;
                modelData.masterpiece = PlayerData.getInstance().data.masterpiece;
                modelData.IsUI = true;
            }

            playerModel.updateBody(modelData);
        }

        /// <summary>
        /// Only fashionList comes from the argument. Wing, talisman and strengthening fields keep
        /// whatever the model data already held.
        /// </summary>
        public void previewBody(Dictionary<int, EquipVO> fashionList)
        {
            modelData.cid = PlayerData.getInstance().data.cid;
            modelData.srcCid = PlayerData.getInstance().data.srcCid;
            modelData.category = PlayerData.getInstance().data.category;
            modelData.career = PlayerData.getInstance().data.career;
            modelData.nickname = "";
            modelData.hp = 1;
            modelData.kind = AnKind.USER;
            modelData.fashionList = fashionList;
            modelData.equipList = PlayerData.getInstance().data.equipList;
            modelData.IsUI = true;
            playerModel.updateBody(modelData);
        }
        /// <summary>
        /// Wing id and level are set to 0 here, so the masterpiece preview is drawn without a wing.
        /// </summary>
        public void previewMasterpiece(ProtoPairObj mp)
        {
            modelData.cid = PlayerData.getInstance().data.cid;
            modelData.srcCid = PlayerData.getInstance().data.srcCid;
            modelData.category = PlayerData.getInstance().data.category;
            modelData.career = PlayerData.getInstance().data.career;
            modelData.nickname = "";
            modelData.hp = 1;
            modelData.kind = AnKind.USER;
            modelData.equipList = PlayerData.getInstance().data.equipList;
            modelData.masterpiece = mp;
            modelData.IsUI = true;
            modelData.wingId = 0;
            modelData.lvl = 0;

            playerModel.updateBody(modelData);

        }

        #region 射线检测判断是否点到模型
        RaycastHit hit;
        bool hitPlayer;
        /// <summary>
        /// A hit counts when the struck object's parent has the same name as _parent, or when the
        /// struck object is the container. A ray that hits nothing within 100 units leaves
        /// hitPlayer as it was.
        /// </summary>
        private void RayControl()
        {

            if (UICamera.mainCamera != null)
            {
                Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, 100))
                {
                    if (hit.collider != null && ((_parent != null && hit.transform != null && hit.transform.parent != null && hit.transform.parent.name == _parent.name) || hit.collider.gameObject == content.gameObject))
                    {
                        hitPlayer = true;
                    }
                    else
                    {
                        hitPlayer = false;
                    }
                }

            }
        }
        #endregion
        private Touch tTouch;
        private float newx;
        /// <summary>
        /// Only the first touch is read. A press starts a raycast, and while hitPlayer holds, each
        /// moving frame turns the model 5 degrees. Left motion adds and right motion subtracts for
        /// touch and mouse alike. Example: at 360, +5 gives 365, which wraps to 0; at 0, -5 gives
        /// -5, which wraps to 360.
        /// </summary>
        private void Update()
        {
            if (Input.touchCount > 0)
            {
                tTouch = Input.GetTouch(0);
                if (tTouch.phase == TouchPhase.Began)
                {
                    RayControl();
                }
                else if (hitPlayer && tTouch.phase == TouchPhase.Moved)
                {
                    newx = tTouch.deltaPosition.x;
                    if (newx < 0)
                    {
                        rotationY += 5;
                        if (rotationY > 360)
                        {
                            rotationY = 0;
                        }
                    }
                    else if (newx > 0)
                    {
                        rotationY -= 5;
                        if (rotationY < 0)
                        {
                            rotationY = 360;
                        }
                    }
                    // The rotation goes on the model, not the container, so the container keeps
                    // its -10 tilt from setLocation.
                    avatar.transform.localEulerAngles = new Vector3(0, rotationY, 0);
                }
                else if (hitPlayer && tTouch.phase == TouchPhase.Ended)
                {
                    hitPlayer = false;
                }
            }

            // A mouse release does not clear hitPlayer; the next press runs the raycast again
            // instead.
            if (Input.GetMouseButtonDown(0))
                RayControl();
            if (hitPlayer && Input.GetMouseButton(0))
            {
                float x = Input.GetAxis("Mouse X");
                if (x > 0)
                {
                    rotationY -= 5;
                    if (rotationY < 0)
                        rotationY = 360;
                }
                else if (x < 0)
                {
                    rotationY += 5;
                    if (rotationY > 360)
                    {
                        rotationY = 0;
                    }
                }
                avatar.transform.localEulerAngles = new Vector3(0, rotationY, 0);
            }
        }

        /// <summary>
        /// Adds angle to the model's current yaw without touching rotationY, so the next drag turns
        /// from the stored value.
        /// </summary>
        public void rotationRole(int angle)
        {

            avatar.transform.localEulerAngles = new Vector3(0, angle + avatar.transform.localEulerAngles.y, 0);
        }

        /// <summary>
        /// Returns the ModelPlayer's Avatar object; setAvatarSize and the rotation code act on it.
        /// </summary>
        public GameObject avatar
        {
            get
            {
                return playerModel.Avatar;
            }
        }
        public void setAvatarSize(float x, float y, float z)
        {
            if (avatar != null)
            {
                avatar.transform.localScale = new Vector3(x, y, z);
            }
        }
        public void setColliderSize(float w, float h)
        {
            boxCollider.size = new Vector3(w, h, 0);
        }

        public void setColliderCenter(float x, float y,float z = 0)
        {
            boxCollider.center = new Vector3(x, y,z);
        }

        /// <summary>
        /// Besides moving the container, this always tilts it -10 degrees around x.
        /// </summary>
        public void setLocation(float x, float y, float z = 0)
        {
            content.transform.localPosition = new Vector3(x, y, z);
            content.transform.localEulerAngles = new Vector3(-10, 0, 0);
        }
        public void setLocalScale(float x, float y, float z)
        {
            content.transform.localScale = new Vector3(x, y, z);
        }

        public void SetVisible(bool b)
        {
            content.gameObject.SetActive(b);
        }

        /// <summary>
        /// The frame timer is removed first, so Update never runs on a model that has already been
        /// destroyed.
        /// </summary>
        public void destroy()
        {
            FrameTimerManager.getInstance("default").remove(Update);
            if (playerModel != null && playerModel.Avatar != null)
            {
                playerModel.dispose();
                UnityEngine.Object.Destroy(playerModel.Avatar);
            }
            if (content != null)
                UnityEngine.Object.Destroy(content.gameObject);
        }

        public ModelPlayer getPlayerModel()
        {
            return playerModel;
        }
    }
}
