/*
 * Asks the user for a whole number and passes it to a static callback. show creates the window
 * once under the main UI GameObject and afterwards only reactivates it. The confirm button parses
 * the input and, on success, calls the callback and hides the window.
 */
using UnityEngine;

public class NumberCountWindow : Window {

    private TextInput input;
    /// <summary>
    /// Replaced on every show and may be null, in which case confirming only hides the window.
    /// </summary>
    public static ConfirmCallback callback;
    private static NumberCountWindow instance;

    public delegate void ConfirmCallback(int num);

    public NumberCountWindow() {
    }

    protected override void OnStart() {
        initUI();
    }


    protected void initUI() {

        setSize(260, 150);

        input = UICreate.createInput(content, 0, 0, 100, 30);
        input.setLocation(5, -10, 0);
        input.setSize(250, 25);


        // 确认按钮
        Button btnConfirm = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        btnConfirm.setText(LanUtil.getValue("100203"));
        btnConfirm.setLocation(100, -50, -10);
        btnConfirm.onClick = onBtnClick;
    }

    public static void show(ConfirmCallback _callback = null) {
        // 没有就重新创建
        if (instance == null) {
            GameObject window = new GameObject();
            GameObject mainUI = DataUtils.getMainUIGo;

            instance = window.AddComponent<NumberCountWindow>();
            //layer设置必须在父子关系设置之前
            window.layer = mainUI.layer;
            window.name = "NumberCountWindow";
            window.transform.parent = mainUI.transform;
        }
        instance.gameObject.SetActive(true);

        callback = _callback;
    }

    private void onBtnClick(GameObject gameObject) {
        string num = input.getText();
        int parsed;
        // Input that int.TryParse rejects, such as an empty box, "1.5" or a value beyond int
        // range, does nothing and leaves the window open.
        if (!int.TryParse(num, out parsed)) {
            return;
        }
        if (callback != null) {
            callback(parsed);
        }
        destroy();
    }

    public override void destroy() {
        // Hides instead of destroying, so instance survives and the next show reuses it; clearing
        // the input makes a reopened window start empty.
        instance.gameObject.SetActive(false);
        input.setText("");
    }
}
