/*
 * Pet binds a follower character to a UserPlayer owner, and assigning the owner registers the pet
 * as a follower. When the body loads, the pet releases old mount-effect resources, applies
 * visibility and reads the "<srcCid>.petPoint" config list. It loads each listed effect
 * asynchronously, and loadMountEffect attaches it under the named bone. The name and title come
 * from a PetTitleAndName component built in initTitle and refreshed through a frame-timer
 * callback. PetTitleAndName builds its label in Start and holds data that arrives earlier until
 * then. It colours the nickname by aptitude tier and picks a title sprite from the growth level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
	public class Pet:AnimalPlayer,IFollower
	{		
		/// <summary>
		/// Stays at 0 in this class, so standBy leaves x equal to data.px.
		/// </summary>
		private int distanceFromMaster = 0;
        /// <summary>
        /// Records every effect URL requested, so clearMountEffect can release them from the load
        /// manager later.
        /// </summary>
        private List<string> mountUnloadList = new List<string>();
		protected PetTitleAndName titleAndname;
		private UserPlayer _owner;
        protected GameObject go;
        private UIAtlasSimpleBg effectImage;
		/// <summary>
		/// The empty override replaces the base collider setup, so pets get none.
		/// </summary>
		protected override void initBoxCollider()
		{
		}

		public override void initTitle()
		{
			// Requires _avatar to be loaded with a "root/name" child. The go created here is also
			// used by the direction setter.
			go = UICreate.createGameObject(_avatar.transform.Find("root/name").gameObject, 0, 0, 0);
			go.name = "petNameAndTitle";
			titleAndname = (PetTitleAndName)go.AddComponent<PetTitleAndName>();
			go.transform.localPosition = Vector3.zero;
			go.transform.rotation = Direction2D.TITLE_RATATION; 
		}

		public override void initBody()
		{
			base.initBody();
		}

        public override void loadBodyComplete(LoadParam param)//宠物模型加载完毕
        {
            // Clearing first means a repeated body load releases the previous effect resources
            // instead of adding to the list.
            clearMountEffect();
            base.loadBodyComplete(param);
            setPerformanceVisible(performancePriority);
            //宠物坐骑特效
            List<object> petMountEffectArr = JsonUtil.getMiniObject(MountEvolutionConfig.getPetConfig(), data.srcCid + ".petPoint") as List<object>;
            if (petMountEffectArr != null)
            {
                int length = petMountEffectArr.Count;
                List<object> list;
                string effectName;
                string url;
                for (int i = 0; i < length; i++)
                {
                    list = petMountEffectArr[i] as List<object>;
                    effectName = "CW_" + list[1].ToString();
                    if (effectName != "")
                    {
                        Dictionary<string, string> customParam = new Dictionary<string, string>();
                        customParam["effectName"] = effectName;
                        customParam["effectPoint"] = list[0].ToString();
                        url = UrlManager.ModelPath(effectName, "mounts/effects");
                        // dispose sets the list to null, so it is rebuilt here if a load completes
                        // afterwards.
                        if (mountUnloadList == null) mountUnloadList = new List<string>();
                        mountUnloadList.Add(url);
                        // The effect name and the attach point travel with the request as
                        // customParam, so loadMountEffect can place the result without other
                        // state.
                        LoadManager.getInstance().LoadSceneUnity3d(url, loadMountEffect, customParam, null, null, 2);
                    }
                }
            }
        }

        public void loadMountEffect(LoadParam param)
        {
            // Any missing part of the load result, the parameters, the avatar or the bone makes
            // this return silently without attaching anything.
            if (param == null || param.customParam == null || param.assetbundle == null) return;
            Dictionary<string, string> customParam = param.customParam as Dictionary<string, string>;
            if (customParam == null || !customParam.ContainsKey("effectPoint") || !customParam.ContainsKey("effectName")) return;
            string effectPoint = customParam["effectPoint"];
            string effectName = customParam["effectName"];
            if (effectPoint == null || effectName == null || _avatar == null) return;
            Transform pointT = _avatar.transform.Find("root/root_renwu/" + effectPoint);
            if (pointT == null) return;
            // The asset is loaded from the bundle by the same effect name, then instantiated and
            // parented to the bone with unit scale and zero local position.
            GameObject go = UnityEngine.Object.Instantiate(param.assetbundle.Load(effectName, typeof(GameObject))) as GameObject;
            if (go == null) return;
            go.name = effectName;
            go.transform.parent = pointT;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = new Quaternion(0, 0, 0, 0);
            EffectUitl.resetShader(go.transform);
        }

        /// <summary>
        /// 清除坐骑特效
        /// </summary>
        private void clearMountEffect()
        {
            if (mountUnloadList != null)
            {
                int urlLength = mountUnloadList.Count;
                for (int i = 0; i < urlLength; i++)
                {
                    LoadManager.getInstance().removeResource(mountUnloadList[i]);
                }
                mountUnloadList.Clear();
            }
        }

		public void PlayerEffect(string effectId)
		{
			if (_avatar == null) return;
			// Each call creates a new sprite under the name node and replaces the effectImage
			// reference.
			effectImage = UICreate.create<UIAtlasSimpleBg>(_avatar.transform.Find("root/name").gameObject, 0, 0, 0.5f); 
			effectImage.name = "effectImage";
			effectImage.MakePixelPerfect();
			effectImage.Url =UrlManager.ModuleAtlasPath("petEffects", effectId, "uiatlas");
			effectImage.transform.rotation = Direction2D.TITLE_RATATION; 
			effectImage.gameObject.AddComponent<VipItemFly>();
			// iTween moves the sprite to local z 200 over one second and then calls "SwithOutEnd"
			// by name on the sprite's GameObject.
			iTween.MoveTo(effectImage.gameObject, iTween.Hash("position", new Vector3(0,0,200), "time", 1, "islocal", true, "oncomplete", "SwithOutEnd"));
		}

		public override void updateDisplayName(string value = "")
		{
			// The value argument is ignored; the display is refreshed later through onTimer, which
			// the frame timer runs.
			FrameTimerManager.getInstance().add(10, 1,onTimer);		
		}
		public override void attack(AttackVO vo)
		{
			base.attack(vo);
			// The pet stops walking after the base attack runs.
			stopWalking();
		}

		private void onTimer()
		{		
			// anData is cast with "as", so data that is not PetData passes null, and
			// setTitleAndName ignores null.
			if(titleAndname != null)
				titleAndname.setTitleAndName(anData as PetData);
		}
		public void onTargetDead(AnimalPlayer leader)
		{
		
		}
		
		public void onTargetGone(AnimalPlayer leader)
		{
		}
		
		
		public void onTargetMoved(AnimalPlayer animal)
		{
		}
		
		/// <summary>
		/// Pathfinds from targetTilePoint to endPoint, removes the first path element, and walks
		/// the remaining points.
		/// </summary>
		public void moveTo(Vector2 endPoint)
		{
			changePath();
			ArrayList path = MoveUtil.gotoPoint(targetTilePoint, endPoint);
			if (path != null)
			{
				path.RemoveAt(0);
				moveRoleByPath(path);
			}
		}
		
		public void walkTo(int x, int y)
		{
			// Unlike moveTo, this does no pathfinding and walks straight toward the single given
			// tile.
			changePath();
			ArrayList path = new ArrayList();
			path.Add(new Vector2(x, y));
			moveRoleByPath(path);
			
		}
		
		
		public void moveRoleByPath(ArrayList path)
		{
			// Null or empty paths are ignored, so walking is never called with nothing to do.
			if (path != null && path.Count > 0)
			{
				walking(path);
			}
		}
		
		public void standBy()
		{
			// Drops any queued path, takes the owner's facing, and places the title at the pet's
			// own data coordinates offset by distanceFromMaster.
			walkingPath.Clear();
			direction = owner.direction;
			int x  = data.px - distanceFromMaster ;
			int y = data.py;
            setTitlePoint(x, y);
			updateInView();		
		}
		
		public UserPlayer owner
		{
			get { return _owner; }
			// A non-null owner gets this pet added as a follower. Assigning null only clears the
			// field, and removal from the owner is done in MyPet.dispose.
			set
			{
				_owner = value;
				if (value!=null)
				{
					_owner.addFollower(this);
				}
			}
		}


        public override int direction
        {
            get { return base.direction; }
            set
            {
                // The value is dropped when no avatar exists. When one does, the title object and
                // effect image are reset to the fixed title rotation, so go must already exist.
                if (_avatar)
                {
                    base.direction = value;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.rotation = Direction2D.TITLE_RATATION;
                    if (effectImage != null)
                    {
                        effectImage.transform.rotation = Direction2D.TITLE_RATATION;                        
                    }
                }

            }
        }

        public override ThingData data
        {
            get { return base.data; }
            set { base.data = value; }
        }

        /// <summary>
        /// 设置 显示隐藏
        /// </summary>
        public override void setPerformanceVisible(int visible)
        {
            // With pet shielding on, any priority other than ZERO_PRIORITY leaves the pet
            // unchanged. Otherwise ZERO_PRIORITY hides the avatar and title, and any other value
            // shows them.
            if (SettingData.getInstance().VoData.isShieldPet == true && visible != SettingControl.ZERO_PRIORITY)
            {
            }else
            {
                base.setPerformanceVisible(visible);
                if (visible == SettingControl.ZERO_PRIORITY)
                {
                    if (titleAndname != null)
                    {
                        titleAndname.gameObject.SetActive(false);
                    }
                    if (_avatar != null)
                    {
                        _avatar.SetActive(false);
                    }
                }
                else
                {
                    if (titleAndname != null)
                    {
                        titleAndname.gameObject.SetActive(true);
                    }
                    if (_avatar != null)
                    {
                        _avatar.SetActive(true);
                    }

                }
            }
        }

        public override void SetWatchingStatue()
        {
            base.SetWatchingStatue();
            // While ThingUtil.isWatchStatue is true, the avatar and title are hidden. Otherwise
            // both are shown again.
            if (ThingUtil.isWatchStatue)
            {
                if (titleAndname != null)
                {
                    titleAndname.gameObject.SetActive(false);
                }
                if (_avatar != null)
                {
                    _avatar.SetActive(false);
                }
            }
            else
            {
                if (titleAndname != null)
                {
                    titleAndname.gameObject.SetActive(true);
                }
                if (_avatar != null)
                {
                    _avatar.SetActive(true);
                }

            }

        }


        public override void dispose()
        {
            // The model resource is released only when srcCid and category are non-empty.
            // Mount-effect URLs are released after base disposal, and the list is then nulled.
            if (data != null && data.srcCid != "" && data.category != "")
            {
                LoadManager.getInstance().removeResource(UrlManager.ModelPath(data.srcCid, data.category));
            }
            base.dispose();
            clearMountEffect();
            mountUnloadList = null;
        }
	}
}

    /// <summary>
    /// Built as a component on the pet's title object. It draws the nickname label and an optional
    /// title sprite in front of it.
    /// </summary>
    public class PetTitleAndName : MonoBehaviour
    {
        /***名字标签***/
        private UILabel nameLabel;
        /***那个称号***/
        private UISprite titleSprite;
        /// <summary>
        /// NGUI colour tags indexed by aptitude tier, matching the index into growUpData. setData
        /// closes each tag with "[-]".
        /// </summary>
        private string[] nameColor = new string[]{
            "[ffffff]", "[07ff01]", "[00deff]", "[cc00ff]", "[ffb400]", "[ff0000]",
        };
        /// <summary>
        /// Ascending ability thresholds from the "aptitude" config, read in Start.
        /// </summary>
        private List<object> growUpData;
        /// <summary>
        /// isChange records that data arrived before initUI had built the label; isCreated records
        /// that the label now exists.
        /// </summary>
        private bool isChange = false;
        private bool isCreated = false;
        private PetData currentPetData = null;
        private List<Vector3> titlePosVect3;
        void Start()
        {
            // The thresholds are loaded before initUI because initUI may call setData, which reads
            // them.
            growUpData = JsonUtil.getMiniObject(MountEvolutionConfig.getGrowUpConfig(), "aptitude") as List<object>;
            initUI();
        }

        private void initUI()
        {
            nameLabel = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
            nameLabel.name = "nameText"; 
            nameLabel.depth = 0;
            nameLabel.pivot = UIWidget.Pivot.Center;
            nameLabel.transform.localPosition = Vector3.zero;
            nameLabel.transform.localScale = Vector3.one;
            nameLabel.effectStyle = UILabel.Effect.Shadow;
            nameLabel.effectColor = Color.black;
            nameLabel.applyGradient = true;
            nameLabel.gradientTop = Color.white;
            isCreated = true;
            if (isChange)
            {
                setData();
                isChange = false;
            }
        }

        public void setTitleAndName(PetData data)
        {
            if (data == null) return;
            currentPetData = data;
            if (isCreated)
            {
                setData();
            }
            else
            {
                // Only the latest data is kept; initUI applies it once the label exists.
                isChange = true;
            }
        }

        private void setData()
        {
            int isHaveTitleID = isHaveTitle(currentPetData.growth_lvl);
            // Scans from the highest tier down, and the first threshold the ability reaches sets
            // the colour. For example, with thresholds [0,10,20,30,40,50] an ability of 25 stops
            // at i=2 and gives "[00deff]". If ability is below every threshold, the text is left
            // unchanged.
            for (int i = growUpData.Count - 1; i >= 0; i--)
            {
                if (currentPetData.ability >= Convert.ToInt16(growUpData[i]))
                {
                    nameLabel.text = nameColor[i] + currentPetData.nickname + "[-]";
                    break;
                }
            }
            if (isHaveTitleID >= 0)
            {
                if (titlePosVect3 == null)
                {
                    titlePosVect3 = new List<Vector3>();
                    titlePosVect3.Add(new Vector3(-72f, -5f, 0f));
                    titlePosVect3.Add(new Vector3(-72f, -5f, 0f));
                    titlePosVect3.Add(new Vector3(-72f, -5f, 0f));
                    titlePosVect3.Add(new Vector3(-72f, -5f, 0f));
                }

                if (titleSprite == null)
                {
                    // The sprite is created once and then reused, with only its position and
                    // sprite name updated on later calls.
                    titleSprite = UICreate.createUISprite(this.gameObject, "petTitle" + (isHaveTitleID + 1));
                    titleSprite.name = "titleSprite";
                    titleSprite.pivot = UIWidget.Pivot.Right;
                    // With a right pivot, the sprite's right edge sits 51 units right of the
                    // label's left edge. For a 100-wide label at x 0 that is -50+51 = 1.
                    titleSprite.transform.localPosition = new Vector3(nameLabel.transform.localPosition.x - nameLabel.width / 2 + 51, -5, 0);
                }else
                {
                    titleSprite.transform.localPosition = new Vector3(nameLabel.transform.localPosition.x - nameLabel.width / 2 + 51, -5, 0);
                }
                titleSprite.spriteName = "petTitle" + (isHaveTitleID + 1);
            }
        }

        private int isHaveTitle(int lvl)
        {
            // Checks the "title.3" threshold down to "title.0" and returns the highest index the
            // level reaches, or -1 if none, so the sprites used are petTitle1 to petTitle4.
            for (int i = 3; i >= 0; i--)
            {
                if (lvl >= JsonUtil.getInt(MountEvolutionConfig.getGrowUpConfig(), "title." + i))
                {
                    return i;
                }
            }
            return -1;
        }
    }
