/*
 * Tab button for the task and team panel that creates its background sprite and label in Start and
 * shows a selected or unselected look through the select property.
 */
using UnityEngine;

public class TaskTabButton : MonoBehaviour
{
    private bool _select;
    public int depth;
    public UISprite bg;
    public UILabel label;
    public UIEventListener.VoidDelegate onClick;
    public string text;

    private void onSelect(GameObject g)
    {
        // Passes the button's own object rather than the clicked sprite, so handlers can compare
        // it against the button's gameObject.
        this.onClick(base.gameObject);
    }

    /// <summary>
    /// depth and text must be set before Start runs, because they are only read here.
    /// </summary>
    private void Start()
    {
        this.bg = UICreate.createUISprite(base.gameObject,"task_btn_off",0f,0f, this.onSelect,null);
            this.bg.depth = this.depth;
            this.bg.SetDimensions(80, 38);
        this.label =  UICreate.createLabel(base.gameObject, this.text, 0, 0, 100, 30, 20);
            this.label.depth = this.depth + 1;
            this.label.pivot = UIWidget.Pivot.Center;
            this.label.effectStyle = UILabel.Effect.Outline;
            this.label.effectDistance = new Vector2(2f, 2f);
            this.label.gameObject.transform.localPosition = Vector3.zero;
            this.label.fontSize = 0x15;
            this.label.color = FontConfig.gray;
            // Reapplies a select value stored before Start, when bg did not yet exist; this also
            // drops the outline when unselected.
            this.select = this._select;
            this.label.effectColor = FontConfig.purple1;
    }

    public bool select
    {
        get
        {
            return this._select;
        }
        set
        {
            this._select = value;
            // Before Start, only the flag is stored, and Start applies the look later.
            if (this.bg != null)
            {
                this.bg.spriteName = value ? "task_btn_on" : "task_btn_off";
                this.label.color = value ? Color.white : FontConfig.gray;
                this.label.effectStyle = value ? UILabel.Effect.Outline : UILabel.Effect.None;
            }
        }
    }
}
