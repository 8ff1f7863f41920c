/*
 * Floats short yellow operation messages upward near the top of the screen, stacks them and fades
 * them out after a countdown. show displays a message at once when none is showing; otherwise it
 * queues it, and a timer releases one queued message every ADD_DELAY. Each message is a panel put
 * at the front of txts, with its countdown kept in dic. onMove, run every 2 by a timer, moves,
 * fades and finally destroys each panel, and it stops itself when none remain. Dispose tears
 * everything down and clears the singleton.
 */
using UnityEngine;
using System.Collections.Generic;

public class OperateAlert
{
    private static OperateAlert instance;

    private int startY;
    private int endY = 0;
    private float flySpeed = 0.05f;
    private int space = 60;
    private int DELAY = 30;
    private int MAX_TXT = 3; //正常状态下最多显示3条提示信息
    private int ADD_DELAY = 10; //延迟增加消息的时间(单位：帧)
    private List<UIPanel> txts = new List<UIPanel>();
    private Dictionary<UIPanel, float> dic = new Dictionary<UIPanel, float>();
    private List<string> msgQueen = new List<string>(); //消息队列
    private bool _running;

    public OperateAlert()
    {
        //解决不是1024*720界面的弹出框不是在中央靠上的问题（MainPanel.cs）
        //界面顶部中央点
        Vector3 topmPos = MainPanel.topLeft == null ? new Vector3(0, Screen.height / 2, 0) : MainPanel.topLeft.transform.localPosition;
        // Example: with no topLeft and a 720-high screen, startY = 360 - 555 = -195 and endY =
        // -145.
        startY = (int)topmPos.y - 555;

        endY = startY + 50;
    }

    public void show(string message)
    {
        if (string.IsNullOrEmpty(message)) return;
        //操作提示延迟输出
        if (txts.Count == 0)
            ShowMessage(message);
        else
        {
            // The timer is added only for the first queued message, so a single timer drains the
            // whole queue.
            if (msgQueen.Count == 0)
                FrameTimerManager.getInstance().add(this.ADD_DELAY, 0, this.OnTimerAddMsg);
            msgQueen.Add(message);
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="message"></param>
    private void ShowMessage(string message)
    {
        GameObject go = DataUtils.getAnchorUIGo;
        UIPanel panel = NGUITools.AddChild<UIPanel>(DataUtils.TopCamera);
        panel.name = "OperateAlert";
        // Starts at startY with alpha 0, so onMove both raises it and fades it in.
        panel.transform.localPosition = new Vector3(0, startY, -3000);
        panel.transform.localScale = Vector3.one;
        panel.depth = 600;
        panel.alpha = 0;

        CreateOperateAlert(panel.gameObject, message, false);

        // The countdown is DELAY, 30 onMove ticks.
        dic[panel] = DELAY;
        // The newest message goes to index 0 and takes the lowest slot; older ones shift to higher
        // slots.
        txts.Insert(0, panel);

        if (!_running)
        {
            FrameTimerManager.getInstance().add(2, 0, onMove);
            _running = true;
        }
    }

    /// <summary>
    /// 操作提示通用
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="txtContent"></param>
    /// <returns></returns>
    public static UILabel CreateOperateAlert(GameObject parent, string txtContent, bool isNeedBg = true)
    {
        UILabel txt = UICreate.createLabel(parent, "label", 0, 0);
        txt.effectDistance = FontConfig.stroke_0;
        txt.width = Screen.width;
        txt.pivot = UIWidget.Pivot.Center;
        txt.text = string.Format("[ffee02]{0}[-]", txtContent);
        txt.fontSize = 25;
        txt.effectStyle = UILabel.Effect.Shadow;
        txt.effectDistance = new Vector2(1.6f, 1.5f);
        txt.transform.localPosition = Vector3.zero;
        txt.depth = 2;

        if (isNeedBg)
        {
            UISprite bg = UICreate.createUISprite(parent, "piao_bg", 0, 0);
            bg.pivot = UIWidget.Pivot.Center;
            bg.gameObject.name = "txtBG";
            // The background is 120 wider and 24 taller than the label.
            bg.SetDimensions(txt.width + 120, txt.height + 24);
            bg.depth = 1;
        }

        return txt;
    }

    /// <summary>
    /// 延迟增加消息
    /// </summary>
    private void OnTimerAddMsg()
    {
        string msg = (string)msgQueen[0];
        msgQueen.RemoveAt(0);
        this.ShowMessage(msg);

        if (this.msgQueen.Count == 0)
        {
            FrameTimerManager.getInstance().remove(this.OnTimerAddMsg);
        }
    }

    /// <summary>
    /// 移动
    /// </summary>
    private void onMove()
    {
        Transform obj;
        for (int i = 0; i < txts.Count; i++)
        {
            UIPanel txt = txts[i];
            // A panel destroyed elsewhere compares equal to null and is dropped from the list.
            if (txt == null)
            {
                txts.RemoveAt(i);
                continue;
            }
            obj = txt.transform;
            // The slot for index i is endY + i * space; for example i = 2 gives endY + 120. The
            // panel moves up by flySpeed each tick and is snapped onto its slot once it reaches or
            // passes it.
            if (obj.localPosition.y < endY + i * space)
            {
                obj.Translate(txt.transform.up * flySpeed);
                if (obj.localPosition.y >= endY + i * space)
                {
                    txts[i].transform.localPosition = new Vector3(0, endY + i * space, -300);
                }
            }
            //NGUI增加alpha处理
            if (txt.alpha < 1)
                txt.alpha += 0.2f;

            float delay = dic[txt];
            delay--;

            // In the last 10 ticks this overrides the fade-in: delay 5 gives alpha 0.5.
            if (delay < 10)
            {
                //每帧透明度
                txt.alpha = delay * 0.1f;
            }

            // Messages beyond the first three (index 3 and up) lose 0.5 alpha per tick, so they
            // vanish within a few ticks.
            if (i >= MAX_TXT)
            {
                //消除最超出最大个数变透明消失
                txt.alpha -= 0.5f;
            }

            dic[txt] = delay;
            if (delay <= 0 || txt.alpha <= 0)
            {
                GameObject.Destroy(txt.gameObject);
                dic.Remove(txt);
                txts.RemoveAt(i);
                // Stepping i back keeps the next panel from being skipped after the removal. The
                // move timer stops when the list empties, and the next ShowMessage restarts it.
                i--;

                if (txts.Count == 0)
                {
                    FrameTimerManager.getInstance().remove(onMove);
                    _running = false;
                }
            }


        }
    }


    public static OperateAlert getInstance()
    {
        if (null == instance)
        {
            instance = new OperateAlert();
        }
        return instance;
    }

    public void Dispose()
    {
        if (null != txts)
        {
            for (int i = 0; i < txts.Count; i++)
            {
                if (txts[i] == null)
                {
                    continue;
                }
                GameObject.Destroy(txts[i].gameObject);
            }
            txts.Clear();
        }
        if (null != dic)
        {
            dic.Clear();
        }
        if (null != msgQueen)
        {
            msgQueen.Clear();
        }
        FrameTimerManager.getInstance().remove(this.OnTimerAddMsg);
        FrameTimerManager.getInstance().remove(onMove);
        // Clearing the instance means the next getInstance builds a fresh one and recomputes
        // startY.
        instance = null;
    }
}
