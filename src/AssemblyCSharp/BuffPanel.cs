/*
 * Shows the player's active buffs as a centered row of clickable 40x40 icons, one per buff id,
 * with optional countdown labels. setData is the entry point: it hides every existing icon, reuses
 * or creates the icon for each incoming buff, and positions it by its index in the new list. In
 * the kill-people mode reported by FuBenUtil, setData also starts or stops the BuffPanelCountDown
 * timer. That timer calls back through the static Instance into CountTime once a second, which
 * ticks haveTime down and rewrites the labels. Clicking an icon builds a tip from the "buff"
 * config and that buff's values.
 */
using UnityEngine;
using System.Collections.Generic;
namespace AssemblyCSharp
{
    public class BuffPanel
    {
        /// <summary>
        /// Set to the most recently constructed panel; BuffPanelCountDown reaches the panel only
        /// through this field.
        /// </summary>
        public static BuffPanel Instance;
        private bool isEnable = true;
        private int px;
        private int py;
        private int pz;
        private GameObject content;
        /// <summary>
        /// Icons keyed by buff id; icons for buffs that leave the list are hidden, not removed, and
        /// are reused if the id comes back.
        /// </summary>
        private Dictionary<int, Image> allImage;
        private Dictionary<string, object> config;
        /// <summary>
        /// The last list passed to setData; it stays null until then, so getVoById, HasBuff,
        /// CountTime and onSec rely on setData having run.
        /// </summary>
        private List<BuffVo> data;
        private Dictionary<int, UILabel> allLabel;   //倒计时数字
        private BuffPanelCountDown buffPanelCountDown;  //倒计时

        public BuffPanel(GameObject parent)
        {
            // Every icon is a child of this object, so setLocation moves them all together.
            this.content = UICreate.createGameObject(parent, 0f, 0f, 0f);
            this.content.name = "buffPanel";
            this.content.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            this.allImage = new Dictionary<int, Image>();
            this.allLabel = new Dictionary<int, UILabel>();
            this.config = (ConfigManager.getInstance().getMiniJson("buff") as Dictionary<string,object>);
            buffPanelCountDown = content.AddComponent<BuffPanelCountDown>();
            Instance = this;
        }
        //得到buff配置文件
        private Dictionary<string, object> getConfig()
        {
            if (this.config == null)
            {
                this.config = (ConfigManager.getInstance().getMiniJson("buff") as Dictionary<string,object>);
            }
            return this.config;
        }
        //创建buff图片
        private Image addImage(string url)
        {
            Image target = UICreate.createImage(this.content, url, 58, -45, 40, 40);
            target.setLocation(0f, 0f, 0f);
            target.onClick = new UIEventListener.VoidDelegate(this.onHeadImageClick);
            target.enable = true;
            return target;
        }
        //倒计时label
        private UILabel AddLabel(GameObject go)
        {
            UILabel retLabel = UICreate.createLabel(go, "label", 0, 0, 100, 30, 20);
            retLabel.pivot = UIWidget.Pivot.TopRight;
            retLabel.transform.localPosition = new Vector3(0f, 34f, 0f);
            retLabel.color = Color.red;
            retLabel.text = "";
            return retLabel;
        }
        //获得下一个buff的坐标
        private Vector2 getNextPos(int index, int count)
        {
            // Spaces icons 45 units apart, centered on x = 0: for count 3, indexes 0, 1 and 2 give
            // (2 * -45 / 2) + index * 45 = -45, 0 and 45.
            return new Vector2(((float)(count - 1) * -45f / 2f + (float)index * 45f), 0);
        }
        private void refreshPos()
        {
            int num = 0;
            // Lays out every icon in the dictionary, hidden ones included, in the dictionary's
            // enumeration order.
            foreach (KeyValuePair<int, Image> current in this.allImage)
            {
                Vector2 nextPos = this.getNextPos(num, this.allImage.Count);
                current.Value.setLocation(nextPos.x, nextPos.y, 0);
                num++;
            }
        }
        //buff图片上的背景框的点击事件
        private void onHeadImageClick(GameObject go)
        {
            foreach (KeyValuePair<int, Image> current in this.allImage)
            {
                if (current.Value.gameObject == go)
                {
                    // The tip template is read from the config key "<buffId>.tip".
                    string text = JsonUtil.getString(this.getConfig(), current.Key + ".tip");
                    BuffVo voById = this.getVoById(current.Key);
                    if (voById == null)
                    {
                        continue;
                    }
                    // Each value is substituted as {0} in its own string.Format pass, in list
                    // order.
                    for (int i = 0; i < voById.valueList.Count; i++)
                    {
                        text = string.Format(text, voById.valueList[i]);
                    }
                    // The localized text 100754 is appended only when endTime is not -1; endTime
                    // is then passed to the window as its seconds.
                    if (voById.endTime != -1L)
                        text += LanUtil.getValue(100754);
                    long seconds = voById.endTime;
                    IntroduceWindow.getInstance(text, seconds).show();
                    break;
                }
            }
        }
        //根据id查找buff数据
        private BuffVo getVoById(int id)
        {
            BuffVo result = null;
            // Linear search that returns the first entry with a matching buffId, or null if there
            // is none.
            for (int i = 0; i < this.data.Count; i++)
            {
                if (this.data[i].buffId == id)
                {
                    result = this.data[i];
                    break;
                }
            }
            return result;
        }
        //设置buff数据
        public void setData(List<BuffVo> datalist)
        {
            // A null list is ignored, and the current icons stay as they are.
            if (datalist == null)
            {
                return;
            }
            // Hides every icon first; only icons for buffs in the new list are shown again below.
            foreach (KeyValuePair<int, Image> current in this.allImage)
            {
                current.Value.gameObject.SetActive(false);
            }
            this.data = datalist;
            for (int i = 0; i < datalist.Count; i++)
            {
                BuffVo buffVo = datalist[i];
                Dictionary<string, object> config = getConfig();
                string str = JsonUtil.getString(config, buffVo.buffId + ".pic") + ".png";

                // A buff counts down only when its config has a "timeOverpic" entry and
                // FuBenUtil.isKillPeople() is true; haveTime becomes endTime minus the current
                // tick, cast to int.
                if (JsonUtil.getString(getConfig(), buffVo.buffId + ".timeOverpic") != null && FuBenUtil.isKillPeople())
                {
                    buffVo.isOverPic = true;
                    buffVo.haveTime = (int)buffVo.endTime - GlobalVar.cur_tick;
                }
                string url = UrlManager.GetImagesPath("buff/" + str);
                Image image = null;
                if (this.allImage.TryGetValue(buffVo.buffId, out image))
                {
                    image.Url = url;
                    // A reused icon gets a label only if it has none yet, so each buff id holds at
                    // most one label.
                    if (buffVo.isOverPic && FuBenUtil.isKillPeople() && !allLabel.ContainsKey(buffVo.buffId))
                    {
                        allLabel.Add(buffVo.buffId, AddLabel(image.gameObject));
                    }
                }
                else
                {
                    image = this.addImage(url);
                    //倒计时添加
                    if (buffVo.isOverPic && FuBenUtil.isKillPeople())
                    {
                        UILabel retLabel = AddLabel(image.gameObject);
                        allLabel.Add(buffVo.buffId, retLabel);
                    }
                    this.allImage.Add(buffVo.buffId, image);
                }
                // Positions use the index in the new list, so the shown icons are centered with no
                // gaps left by hidden ones.
                image.setLocation(this.getNextPos(i, datalist.Count).x, this.getNextPos(i, datalist.Count).y, 0f);
                image.gameObject.SetActive(true);
            }
            if (FuBenUtil.isKillPeople())
            {
                CountDown(datalist);
            }
        }
        /**
         * 启动倒计时
		 */
        void CountDown(List<BuffVo> list)
        {
            // Opens the timer if any buff is counting down with haveTime above 0; otherwise closes
            // it.
            bool flag = false;
            foreach (var vo in list)
            {
                if (!vo.isOverPic || vo.haveTime <= 0) continue;
                flag = true;
            }
            if (flag) buffPanelCountDown.Open();
            else buffPanelCountDown.Close();
        }
        /**
         * 控制倒计时
		 * */
        public void CountTime()
        {
            // Called once a second by BuffPanelCountDown. It decrements each counting buff by one
            // and writes the remaining time into the label that setData created for that id. When
            // no buff had time left, it stops the timer.
            bool flag = false;
            foreach (var vo in data)
            {
                if (!vo.isOverPic) continue;
                if (vo.haveTime <= 0) continue;
                vo.haveTime -= 1;
                allLabel[vo.buffId].text = TimeTransform.getInstance().transSeconds12(vo.haveTime);
                flag = true;
            }
            if (!flag) buffPanelCountDown.Close();
        }
        /**
         * 每秒调用buff信息
		 * */
        private void onSec()
        {
            // Counts each buff's endTime down by one, clamping it at 0.
            for (int i = 0; i < data.Count; i++)
            {
                data[i].endTime--;
                if (data[i].endTime < 0)
                {
                    data[i].endTime = 0;
                }
            }
        }
        //设置位置
        public void setLocation(int x, int y, int z = 0)
        {
            this.px = x;
            this.py = y;
            this.pz = z;
            this.content.gameObject.transform.localPosition = new Vector3((float)x, (float)y, (float)z);
        }
        /// <summary>
        /// 是否拥有某一个BUFF
        /// </summary>
        /// <param name="id">BuffID</param>
        /// <returns>是否拥有</returns>
        public bool HasBuff(int id)
        {
            var voItem = getVoById(id);
            return voItem != null;
        }
    }
}
