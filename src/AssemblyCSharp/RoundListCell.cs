/*
 * Renders one row of a match list from a string-keyed dictionary. If the "promot_turns" key is
 * present, the row is in knockout mode and shows a round name and a status text. Otherwise it
 * shows a game number and mirrored win/loss results for both sides.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Proto;

namespace AssemblyCSharp
{
    //比赛记录cell
    public class RoundListCell : DragListCell
    {
        private UILabel lblRound;//轮次
        private UILabel lblResult1;//成绩
        private UILabel lblResult2;//成绩

        private UILabel lblState;//状态

        protected override void createChildren()
        {
            base.createChildren();

            UISprite bg = UICreate.createUISprite(this.gameObject, "defaultBaseboard3", 0, 0);
            bg.alpha = 0.8f;
            bg.SetDimensions(618, 38);

            lblRound = UICreate.createNormalLabel(this.gameObject, "", -284, 8, 100, 30, 20);

            lblResult1 = UICreate.createNormalLabel(this.gameObject, "", -167, 8, 100, 30, 20);

            // The status label starts hidden and is shown only by setData, when there is a state
            // to report.
            lblState = UICreate.createNormalLabel(this.gameObject, "比赛中...", -36, 8, 100, 30, 20);
            lblState.gameObject.SetActive(false);

            lblResult2 = UICreate.createNormalLabel(this.gameObject, "", 185, 8, 100, 30, 20);

        }

        private void onInfo(GameObject g)
        {

        }

        protected override void setData(object obj)
        {
            Dictionary<string, object> data = obj as Dictionary<string, object>;

            if (data.ContainsKey("promot_turns"))//淘汰赛数据
            {
                lblState.gameObject.SetActive(true);//状态显示

                // Knockout rows have no per-side results, so both result labels are blanked.
                lblResult1.text = lblResult2.text = "";
                if (Convert.ToInt32(data["promot_turns"]) == 2)
                    lblRound.text = "冠军赛";
                else
                    lblRound.text = string.Format("{0}强", data["promot_turns"]);

                // fight_result values 0 to 3 map to not started, running, finished and awaiting
                // result. Any other value leaves the previous text in place.
                int result = Convert.ToInt32(data["fight_result"]);
                if (result == 0) lblState.text = "未开始";
                if (result == 1) lblState.text = "进行中";
                if (result == 2) lblState.text = "比赛结束";
                if (result == 3) lblState.text = "等待比赛结果";
            }
            else
            {
                
                lblRound.text = string.Format("第{0}局", data["turns"]);

                // leftResult drives both sides: true gives the left side a win and the right a
                // loss, and false gives the reverse.
                lblResult1.text = Convert.ToBoolean(data["leftResult"]) ? "胜" : "负";
                lblResult2.text = Convert.ToBoolean(data["leftResult"]) ? "负" : "胜";

                // Each colour comes from comparing the text just set, so green always goes with
                // the win wording.
                lblResult1.color = lblResult1.text == "胜" ? Color.green : Color.red;
                lblResult2.color = lblResult2.text == "胜" ? Color.green : Color.red;

                // A result of 0 means the game is in progress. The result labels are hidden and
                // the status label shows this instead.
                if (Convert.ToInt64(data["result"]) == 0)//进行中
                {
                    lblResult1.gameObject.SetActive(false);
                    lblResult2.gameObject.SetActive(false);
                    lblState.gameObject.SetActive(true);//状态显示

                    lblState.text = "进行中";
                }
            }
        }
    }

}
