/*
 * Shows a modal dialog for using a chosen number of one stack of items. The singleton getInstance
 * creates the window. showWindow stores the ToolVO and fills in the widgets shortly afterwards,
 * and the confirm button sends the use request with the chosen count and then closes the dialog.
 * Every change to the count, whether from the buttons or from typing, goes through
 * clampInputValue, which keeps it between 1 and the stack size.
 */
using UnityEngine;
using AssemblyCSharp;

public class ToolUseWindow : Window
{
    /// <summary>
    /// This is set only by getInstance, and later calls return the same component.
    /// </summary>
    public static ToolUseWindow instance = null;

    private UISprite bgSprite;

    private UISprite bgImage;

    private ToolImage itemImage;

    private UISprite cutoffRule;

    private UILabel desLabel;

    private UILabel itemNameText;

    private NumTextInput numInput;

    /// <summary>
    /// The item being used. setUI, the MAX button and the clamp all read from it.
    /// </summary>
    private ToolVO data;

    private CustomInlayButton add, reduce;
    private Button batchAdd;

    private Button btn;

    protected override void OnStart()
    {
        setBGStyle("cellbg1");
        initUI();
        z = -700;

        updateReaderQ(3410);
    }

    /// <summary>
    /// Builds the fixed layout: a decorated board, the item icon and name, the description, and a
    /// row with the −, number, + and MAX controls above the use button.
    /// </summary>
    private void initUI()
    {
        setSize(367, 406);

        bgSprite = UICreate.createUISprite(content, "defaultBoard1", 183, -155, null, null);
        bgSprite.name = "bgSprite";
        bgSprite.depth = 0;
        bgSprite.SetDimensions(325, 349);

        UISprite flower = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0, 0, null, null);
        flower.SetDimensions(84, 46);
        flower.transform.localScale = new Vector2(-1, -1);
        flower.transform.localEulerAngles = new Vector3(0, 0, 140);
        flower.depth = bgSprite.depth;
        // Each corner decoration is mirrored or rotated and then placed at its half-size inside
        // the board's half-size. For example, with a 325×349 board and an 84×46 sprite, the
        // integer values give x = 162 − 42 + 6 = 126 and y = 174 − 23 + 6 = 157.
        flower.transform.localPosition = new Vector2(bgSprite.width / 2 - flower.width / 2 + 6,
            bgSprite.height / 2 - flower.height / 2 + 6);

        flower = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0, 0, null, null);
        flower.SetDimensions(84, 46);
        flower.transform.localScale = new Vector2(-1, 1);
        flower.transform.localEulerAngles = new Vector3(0, 0, -140);
        flower.depth = bgSprite.depth;
        flower.transform.localPosition = new Vector2(bgSprite.width / 2 - flower.width / 2 + 6,
            bgSprite.height / -2 + flower.height / 2 - 6);

        flower = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0, 0, null, null);
        flower.SetDimensions(84, 46);
        flower.transform.localEulerAngles = new Vector3(0, 0, 140);
        flower.depth = bgSprite.depth;
        flower.transform.localPosition = new Vector2(bgSprite.width / -2 + flower.width / 2 - 6,
            bgSprite.height / -2 + flower.height / 2 - 6);

        flower = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate1", 0, 0, null, null);
        flower.SetDimensions(32, 25);
        flower.depth = bgSprite.depth;
        flower.transform.localPosition = new Vector2(bgSprite.width / 2 - flower.width / 2,
            bgSprite.height / -2 + flower.height / 2);

        flower = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate1", 0, 0, null, null);
        flower.SetDimensions(32, 25);
        flower.transform.localScale = new Vector2(-1, -1);
        flower.depth = bgSprite.depth;
        flower.transform.localPosition = new Vector2(bgSprite.width / -2 + flower.width / 2,
            bgSprite.height / 2 - flower.height / 2);



        GameObject itemImageGameObj = new GameObject();
        itemImage = itemImageGameObj.AddComponent<ToolImage>();
        itemImageGameObj.name = "itemImage";
        itemImageGameObj.layer = content.layer;
        itemImageGameObj.transform.parent = content.transform;
        itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        itemImage.setLocation(72, -30, 0);
        itemImage.setPackImageDepth(2);
        itemImage.showItemCount = false;

        itemNameText = UICreate.createNormalLabel(content, "", 125, 0, 100, 30, 20);
        itemNameText.overflowMethod = UILabel.Overflow.ResizeFreely;
        itemNameText.name = "itemNameText";
        itemNameText.depth = 1;

        cutoffRule = UICreate.createUISprite(content, "cutoffRule", 183, -80, null, null);
        cutoffRule.SetDimensions(270, 3);
        cutoffRule.name = "cutoffRule";
        cutoffRule.depth = 1;

        desLabel = UICreate.createNormalLabel(content, "", 35, -90, 100, 30, 20);
        desLabel.pivot = UIWidget.Pivot.TopLeft;
        // With ResizeHeight the width stays at 275 and longer descriptions grow downward.
        desLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        desLabel.SetDimensions(275, 20);
        desLabel.name = "desLabel";
        desLabel.depth = 1;

        UILabel useLabel = UICreate.createLabel(content, "选择使用数量", 123, -176, 100, 30, 20);
        useLabel.name = "useLabel";
        useLabel.effectStyle = UILabel.Effect.Outline;
        useLabel.effectColor = new Color(51 / 255f, 18 / 255f, 0);
        useLabel.applyGradient = true;
        useLabel.gradientTop = new Color(254 / 255f, 250 / 255f, 148 / 255f);
        useLabel.gradientBottom = new Color(254 / 255f, 174 / 255f, 91 / 255f);
        useLabel.depth = 1;

        bgImage = UICreate.createUISprite(content, "defaultBaseboard5", 183, -210, null, null);
        bgImage.name = "bgImage";
        bgImage.depth = 1;
        bgImage.SetDimensions(306, 102);

        add = UICreate.createCustomInlayButton(content, "add", "add", "add", "", 195, -216, OnNumBtnClick, "mall");
        add.setSize(35, 35);
        add.setDepth(2);


        // clampInputValue is handed to the input as a callback, so typed values are clamped the
        // same way as values set by the buttons.
        numInput = UICreate.CreateNumTextInput(content, "numInput", 95, 25, 77,-216, clampInputValue);
        numInput._depth = 2;
        numInput.setMax(999);

        reduce = UICreate.createCustomInlayButton(content, "reduce", "reduce", "reduce", "", 55, -216, OnNumBtnClick, "mall");
        reduce.setSize(35, 35);
        reduce.setDepth(2);

        batchAdd = UICreate.createButton(content, "MAX", 280, -216, 90, 35, 22);
        // The name is set here because OnNumBtnClick dispatches on the name of the clicked object.
        batchAdd.name = "batchAdd";
        batchAdd.setText("MAX");
        batchAdd.setSize(90, 45);
        batchAdd.setDepth(2);
        batchAdd.onClick = OnNumBtnClick;
        btn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        btn.setText(LanUtil.getValue(LanUtil.getValue(110357)));
        btn.setLocation(183, -298, -10);
        btn.onClick = onBtnClick;
    }

    private void OnNumBtnClick(UnityEngine.GameObject go)
    {
        switch (go.name)
        {
            case "add":
                numInput.text += 1;
                break;
            case "reduce":
                // Decreasing stops at 1, so the button never takes the count below one.
                if (numInput.text > 1)
                    numInput.text -= 1;
                break;
            case "batchAdd":
                // MAX sets the count to the whole stack.
                numInput.text = data.counts;
                break;
        }

        // The count is clamped after every button. With a stack of 3 and the count at 3, pressing
        // + gives 4, which is brought back to 3.
        clampInputValue();
    }

    public void showWindow(ToolVO Value)
    {
        show();
        data = Value;
        // setUI writes to widgets that initUI creates, so it runs on a 0.1 s Invoke instead of
        // straight away.
        Invoke("setUI", 0.1f);
    }

    private void setUI()
    {
        itemImage.Value = data;
        itemNameText.text = ToolUtil.getItemNameWithColor(data);
        // Each opening starts the count at 1, whatever was chosen last time.
        numInput.text = 1;
        numInput.numTxt.effectStyle = UILabel.Effect.None;
        numInput.numTxt.color = new Color(74 / 255f, 0, 39 / 255f);
        desLabel.text = data.des;
    }

    private void onBtnClick(GameObject gameObject)
    {
        if (numInput.text == 0)
        {
            return;
        }
        // The chosen count is sent with the item, and the dialog closes straight away.
        PackUtil.getInstance().useThingSendServer(data, numInput.text);
        destroy();
    }

    private void onCancelBtnClick(GameObject gameObject)
    {
        destroy();
    }

    private void clampInputValue()
    {
        // The count is kept between 1 and the stack size: 0 becomes 1, and 7 with a stack of 5
        // becomes 5.
        numInput.text = Mathf.Clamp(numInput.text, 1, data.counts);
    }

    /// <summary>
    /// The three number buttons are released here, before the base window tears down.
    /// </summary>
    public override void destroy()
    {
        if (add != null)
        {
            add.dispose();
            add = null;
        }
        if (reduce != null)
        {
            reduce.dispose();
            reduce = null;
        }
        if (batchAdd != null)
        {
            batchAdd.Clean();
            batchAdd = null;
        }
        base.destroy();
    }

    public static ToolUseWindow getInstance()
    {
        if (instance == null)
        {
            // The window is created on a new GameObject the first time it is needed.
            GameObject gameObject = new GameObject();
            instance = gameObject.AddComponent<ToolUseWindow>();
            gameObject.name = "ToolUseWindow";
        }
        return instance;
    }
}
