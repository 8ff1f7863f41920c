/*
 * Renders one row of a match record list. createChildren builds a background and four labels once,
 * and setData fills them from a ProtoMilitaryExploits for the row being shown.
 */
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
    //比赛记录cell
    public class RecordListCell:DragListCell
    {
        private UILabel lblRound;//轮次
        private UILabel lblName;//队伍
        private UILabel lblScore;//得分
        private UILabel lblResult;//成绩
        protected override void createChildren ()
        {
            base.createChildren ();
            UISprite bg = UICreate.createUISprite (this.gameObject, "defaultBaseboard3", 0, -5);

            bg.SetDimensions (540, 35);

            // The round and team labels are centred and then moved, so their final x comes from
            // localPosition, not from the creation arguments.
            lblRound = UICreate.createNormalLabel (this.gameObject, "", 0, -8, 150, 30, 20);
            lblRound.pivot = UIWidget.Pivot.Center;
            lblRound.transform.localPosition = new Vector3 (-205, -8f, 0);

            lblName = UICreate.createNormalLabel (this.gameObject, "", 0, 2, 150, 30, 20);
            lblName.pivot = UIWidget.Pivot.Center;
            lblName.transform.localPosition = new Vector3 (-65, -8f, 0);

            lblScore = UICreate.createNormalLabel (this.gameObject, "", 51, 2, 100, 30, 20);
            

            lblResult = UICreate.createNormalLabel (this.gameObject, "", 193, 2, 100, 30, 20);

        }

        protected override void setData (object obj)
        {
            ProtoMilitaryExploits exp = obj as ProtoMilitaryExploits;

            // A type above 10000 holds a knockout round in its last four digits, so 10003 shows
            // round 3. Otherwise 2 is the final, and any other value is shown as a top-N match;
            // for example, 8 gives a top-8 match.
            if (exp.type > 10000)
                lblRound.text = string.Format ("淘汰赛第{0}轮", exp.type % 10000);
            else if (exp.type == 2)
                lblRound.text = "冠军赛";
            else
                lblRound.text = string.Format ("{0}强赛", exp.type);

            lblName.text = exp.team_name;

            lblScore.text = exp.win_times + ":" + exp.loss_times;

            lblResult.text = exp.result == 1?"胜":"负";

            // A result of 0 replaces the win/loss text with an in-progress label.
            if (exp.result == 0)
                lblResult.text = "进行中...";

            //label颜色
            if (exp.result == 1)
                lblResult.color = lblScore.color = Color.green;
            else
                lblResult.color = lblScore.color = Color.red;
        }
    }
}
