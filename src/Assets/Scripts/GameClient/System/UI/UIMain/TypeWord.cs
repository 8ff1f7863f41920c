/*
 * Shows a line of drama dialogue in a label, either all at once, with "/NN" emoticon codes turned
 * into sprites, or scrolling upward in vertical mode. setType picks the mode and the frame delay,
 * and setData resets the state and starts the line's voice audio. Start builds the label and, in
 * vertical mode, a black backdrop and the scroll length, which it reads from drama.speak, so
 * setData has to come before Start runs. Update picks a routine each frame until isEnd, and each
 * routine calls onOver when it finishes.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Text.RegularExpressions;

public class TypeWord : MonoBehaviour {
    public const string HORIZONTAL = "horizontal";
    public const string VERTICAL = "vertical";

	private  string type = HORIZONTAL; //默认从左边向右边
    public bool isEnd = true;
    private bool isParse = false;
    /// <summary>
    /// Frames per scroll step in vertical mode (3 there, 2 for horizontal).
    /// </summary>
    private int delay = 2;
   
    private int count = 0;
    /// <summary>
    /// Pixels the label rises on each scroll step.
    /// </summary>
    private int step = 4;
   
    private int delayTime = 0;

    private int offset = 0;
	public UIEventListener.VoidDelegate onOver;
    public UILabel label;
    private UISprite bg;
    private UISprite skip;
    private DramaVO drama;
    private GameObject face;

    protected void Start()
    {
        label = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        label.pivot = UIWidget.Pivot.Left;
        label.overflowMethod = UILabel.Overflow.ShrinkContent;
        label.SetDimensions(330,150);
        label.depth = 2;
        label.spacingX = 1;
        label.spacingY = 5;
       
        if (type == VERTICAL)
        {
            UIPanel panel = NGUITools.AddChild<UIPanel>(gameObject);
            panel.depth = 21;

            // The first backdrop is a clickable full-screen cover with a 200-unit margin. The
            // variable is then reused for the panel's own black sprite, whose height places the
            // label.
            bg = UICreate.createUISprite(gameObject, "black_bg", 0, 0, onClick);
            bg.transform.localScale = new Vector3(Screen.width / GlobalVar.scaleRatio + 200f, Screen.height / GlobalVar.scaleRatio + 200f, 1);
            bg = UICreate.createUISprite(panel.gameObject, "black_bg");
            bg.SetDimensions(Screen.width, Screen.height, 1);
            panel.transform.localPosition = new Vector3(0, -360, -1);

            label.pivot = UIWidget.Pivot.Bottom;
            label.text = drama.speak;
            label.alignment = NGUIText.Alignment.Center;
            label.transform.localPosition = new Vector3(0, panel.transform.localPosition.y + bg.height / 2, 0);
            // Number of frames left to scroll. With 3 lines and a label at y = -10: (int)(45 + 10)
            // = 55, × 3 / 4 = 41 frames. word1 then moves the label at counts 39 down to 0, which
            // is 14 moves of 4 pixels, about the 55 pixels needed.
            count = (int)(drama.speak.Split('\n').Length*30/2 - label.transform.localPosition.y) * delay / step;
            label.transform.localScale = new Vector3(1.1f, 1.1f, 1);
        }
        else
        {
            label.transform.localScale = new Vector3(1.1f, 1.1f, 1);
        }
    }

    public void setText(string t)
    {
        // In parse mode, emoticon codes are replaced before the text is shown. This needs the
        // label from Start.
        if (isParse)
        {
            if (drama == null)
                drama = new DramaVO();
            drama.speak = t;
            ParseFace();
            label.text = drama.speak;
        }
        else
        {
            label.text = t;
        }
    }

    public void setData(DramaVO data,bool isParse = true)
    {
        // Stops the previous line's voice before replacing the line.
        if (drama != null && drama.audio != null)
            AudioManager.stop(drama.audio);

        this.drama = data;
        this.isEnd = false;
        this.count = 0;
        this.offset = 0;
        this.delayTime = 0;
        if (label != null)
            label.text = "";
        this.isParse = isParse;
        // Removes the emoticon sprites from the last line so they do not overlay the new text.
        if (face != null)
        {
            UnityEngine.Object.Destroy(face);
            face = null;
        }

        if(data.audio != null)
            AudioManager.playBeginMusic(data.audio, AudioUtil.LEVEL_WINDOW);
    }

    public bool isPlaying()
    {
        if (drama != null && drama.audio != null)
        {
            // Reports only whether the voice audio is playing, not whether the text has finished.
            return AudioManager.isPlaying(drama.audio);
        }
        else
            return false;

    }

    public void setType(string t)
    {
        type = t;
        if (type == HORIZONTAL)
        {
            delay = 2;
        }
        else
        {
            delay = 3;
        }
    }

    void onClick(GameObject g)
    {
		
    }

    void onSkip(GameObject g)
    {
        isEnd = true;
        if(onOver != null)
            onOver(null);
    }

    void Update()
    {
        if (isEnd)
            return;

        // Parse mode takes priority over the horizontal/vertical type.
        if (isParse)
        {
            word3();
        }
        else if (type == HORIZONTAL)
        {
            word2();
        }
        else
        {
            word1();
        }
    }

    void word1()
    {
        // C#'s % keeps the sign, so -1 % 3 is -1. After 0 the next multiple is -3, which ends the
        // scroll three frames after the last move.
        if (count % delay == 0)
        {
            if (count >= 0)
                label.transform.localPosition = new Vector3(0, label.transform.localPosition.y + step, 0);
            else
            {
                isEnd = true;
                if(onOver != null)
                    onOver(gameObject);
            }
        }
        count--;
    }

    void word2()
    {
        // Horizontal mode shows the whole line and finishes on its first frame.
        label.text = drama.speak;
        isEnd = true;
        if(onOver != null)
            onOver(gameObject);
    }

	private void word3() {
        // The branch moves offset at most once. The full text is then set and onOver fires in the
        // same call, so the whole line appears on the first Update.
        if (drama.speak != "" && offset < drama.speak.Length && !CreateFace())
        {
            NGUIText.ParseSymbol(drama.speak, ref offset);
            label.text = drama.speak.Substring(0, ++offset);
        }
        label.text = drama.speak;
        isEnd = true;
        if (onOver != null)
            onOver(gameObject);
	}

    /// <summary>
    /// Turns the code at offset, if any, into an emoticon sprite and returns true when it does. The
    /// face container under the label is created lazily and holds all sprites of the line.
    /// </summary>
    private bool CreateFace()
    {
        if (face == null)
        {
            face = UICreate.createGameObject(label.gameObject,0,0,0);
            face.name = "face";
        }
        // The length check makes sure both digit characters exist: "/12" at offset 0 of a
        // 3-character string passes.
        if (drama.speak[offset] == '/' && offset + 3 <= drama.speak.Length)
        {
            char c1 = drama.speak[offset + 1];
            char c2 = drama.speak[offset + 2];
            // Accepts codes 00 to 37; "/38" and "/40" stay as plain text.
            if (c1 >= '0' && c1 <= '3' && c2 >= '0' && c2 <= '9' && int.Parse(c1.ToString()+c2.ToString()) <= 37)
            {
                Regex regex = new Regex("/" + c1 + c2);
                Vector2 ad = label.lastPrintedSize(drama.speak.Substring(0, offset));
                UISprite bq = UICreate.createUISprite(face, "chatEmoticon" + c1 + c2, 0,0, null, MyUISettings.atlas2);
                bq.SetDimensions(25, 25);
                bq.depth = 2;
                bq.pivot = UIWidget.Pivot.Left;
                // x is the printed width of the text before the code. y is 5 when nothing precedes
                // it, otherwise 23 minus the printed height.
                bq.transform.localPosition = new Vector3(ad.x, ad.y == 0? 5: 23 - ad.y, 0);

                // The first match becomes five spaces that reserve room for the sprite. The string
                // grows by 2, so offset + 3 lands inside the spaces.
                drama.speak = regex.Replace(drama.speak, "     ",1);
                offset += 3;
                return true;
            }
        }
        return false;
    }

    private void ParseFace()
    {
        // Scans from the current offset to the end. After a code, offset + 3 plus the loop's
        // increment reaches offset + 4, still a space; the next original character has moved to
        // offset + 5.
        for (; offset < drama.speak.Length;offset++)
        {
            CreateFace();
        }
    }

    /// <summary>
    /// Keeps the voice from playing on after the dialogue object is gone.
    /// </summary>
    void OnDestroy()
    {
        if (drama != null && drama.audio != null)
            AudioManager.stop(drama.audio);
    }
}
