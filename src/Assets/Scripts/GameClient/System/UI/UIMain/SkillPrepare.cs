/*
 * Shows a progress bar for a timed player action and runs a callback when the bar fills. show
 * builds the bar sprite and its background under the target, then registers frameScript on the
 * "default" frame timer. Each tick widens the bar toward 126 pixels, and when the tick count
 * reaches totalSec × 20, stop(true) runs the callback. stop handles both finishing and
 * interruption: it tells the server about an interruption, destroys the sprite, unregisters the
 * tick and, in scene 40003, either restarts auto production or removes its check. One shared
 * instance comes from getInstance.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
    public class SkillPrepare
    {
        /// <summary>
        /// Full bar width; frameScript uses the same value 126 directly.
        /// </summary>
        private const int w = 126;
        public static SkillPrepare instance;

        private UISprite fg = null;
        private GameObject collectEffect;

        private bool isSetThumb = false;

        public delegate void PrepareEnd();

        public PrepareEnd callback;

        private bool isRunning = false;
        private float currFrame = 0f;
        private float totalFrame = 0f;

        public SkillPrepare()
        {
        }

        public void show(ThingPlayer thing, int totalSec, PrepareEnd callBack = null,string tipStr = "",bool isInObj=false)
        {
            if (thing == null || thing.avatar == null)
                return;

            // The sprite is built only when no bar is running. A second show during a run reuses
            // the bar and only restarts the count and the callback below.
            if (!isRunning)
            {
                isSetThumb = false;
                if (isInObj)
                    fg = UICreate.createUISprite(thing.self.transform.Find("root/root_zhixing/name/Label").gameObject, "collect_bg2");
                else
                    fg = UICreate.createUISprite(DataUtils.getThingGo, "collect_bg2");
                fg.pivot = UIWidget.Pivot.Left;
                fg.SetDimensions(1, 10);
                BoxCollider boxCollider = thing.avatar.GetComponent<BoxCollider>();
                if (boxCollider == null)
                {
                    boxCollider = thing.avatar.AddComponent<BoxCollider>();
                }
                // Height of the avatar's collider in its local scale; it sets how far the bar sits
                // from the avatar's position. A collider is added when none exists so that this
                // height can be read.
                float boxHight = boxCollider.size.y * boxCollider.transform.localScale.y;

                fg.transform.localPosition = new Vector3(thing.data.px - 63, -45, thing.data.py - boxHight - 30);
                fg.transform.localEulerAngles = new Vector3(180, 0, 0);
                // Inside the object the bar is reparented under the name label, so the world-style
                // placement above is replaced by a fixed local offset.
                if (isInObj)
                {
                    fg.transform.localPosition = new Vector3(-77f, -25f, 0);
                    fg.transform.localEulerAngles = Vector3.zero;
                    fg.transform.localScale = Vector3.one;
                }
                var underbg = UICreate.createUISprite(fg.gameObject, "collect_bg");
                underbg.pivot = UIWidget.Pivot.Left;
                underbg.name = "Background";
                underbg.SetDimensions(162, 20);
                underbg.transform.localPosition = new Vector3(-19, 0, 0);

                UIPanel panel = fg.gameObject.AddComponent<UIPanel>();
                panel.depth = 20;
            }


            this.callback = callBack;
            currFrame = 0f;
            // Ticks needed to fill the bar: 3 seconds gives 60 ticks. With totalSec at 0 the first
            // tick already meets the end check and stops.
            totalFrame = totalSec * 20;

            if (fg != null)
            {
                fg.type = UISprite.Type.Simple;
                fg.width = 1;
            }

            if (!isRunning)
            {
                // The isRunning guard keeps frameScript from being registered twice.
                FrameTimerManager.getInstance("default").add(1, 0, frameScript);
                isRunning = true;
            }
        }
        void frameScript()
        {
            currFrame++;
            // Width grows with the tick count: tick 30 of 60 gives 30/60 × 126 = 63 pixels. Below
            // 38 pixels the sprite is drawn Simple rather than Sliced.
            fg.SetDimensions( (int)(currFrame / totalFrame * 126), 10);
            if (fg.width < 38)
                fg.type = UISprite.Type.Simple;
            else
                fg.type = UISprite.Type.Sliced;
            if (currFrame >= totalFrame)
            {
                this.stop(true);
            }
        }

        /// <summary>
        /// doCallBack true means the bar completed. False means an interruption, which sends
        /// sCollectInterrupt. positionCancel only matters in scene 40003.
        /// </summary>
        public void stop(bool doCallBack = false,bool positionCancel=false)
        {
            if (isRunning)
            {
                // setBasicSkill runs only together with a non-null callback on completion.
                if (callback != null && doCallBack)
                {
                    GlobalVar.player.fight.setBasicSkill();
                    callback();
                }
                GlobalVar.player.animationControl.SetAction(0, 1, false);
                if (!doCallBack)
                {
                    PlayerConnect.sCollectInterrupt();
                }
                if (fg != null)
                    UnityEngine.Object.Destroy(fg.gameObject);

                FrameTimerManager.getInstance("default").remove(frameScript);
                isRunning = false;

                // In scene 40003 a stop without positionCancel calls autoProduce(5); a positional
                // cancel instead removes the checkProduce tick.
                if (PlayerData.getInstance().data.sceneId == 40003)
                {
                    //手动操作打断自动采集
                    if (!positionCancel)
                        HookControl.Instance.autoProduce(5);
                    else 
                        FrameTimerManager.getInstance("default").remove(HookControl.Instance.checkProduce);//关闭定位武神殿吧

                }
            }
        }

        /// <summary>
        /// Lazily created single instance shared by all callers.
        /// </summary>
        public static SkillPrepare getInstance()
        {
            if (instance == null)
            {
                instance = new SkillPrepare();
            }
            return instance;
        }

        public void setTip(string name)
        {

        }

        public bool ProduceIsRunning()
        {
            return isRunning;
        }

        /// <summary>
        /// Attaches the loaded effect to the current bar. It does nothing if no bar exists. The
        /// effect object is instantiated only once and is reparented onto each new bar.
        /// </summary>
        public void OnLoadComplete(LoadParam param)
    {
            if (fg == null)
                return;

            if (collectEffect == null)
                collectEffect = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_xinshou_lodingPoint", typeof(GameObject))) as GameObject;
            collectEffect.transform.parent = fg.gameObject.transform;
            collectEffect.transform.localPosition = Vector3.zero;
            collectEffect.transform.localScale = Vector3.one;
            EffectUitl.resetShader(collectEffect.transform);
        }
    }
}
