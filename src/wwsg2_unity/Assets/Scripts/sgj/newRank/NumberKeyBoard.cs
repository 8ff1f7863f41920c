/*
 * A number keyboard that moves itself under the "Anchor/PopUp" object on Start and routes the ten
 * digit buttons, delete, confirm and close through UIEventListener click handlers. Typed digits
 * build Inputstr with a comma after every three digits, tracked by charNum, and each change is
 * copied into showText. Confirm writes the comma-free string into outSideLabel and then raises
 * confirmHandle. Confirm and close only hide the object, so the instance from getInstance is
 * reused and shown again through setLocation.
 */
using UnityEngine;
using System;

public class NumberKeyBoard : MonoBehaviour
{
    private static NumberKeyBoard instance;
    public GameObject thisSelf;
    public GameObject btn0;
    public GameObject btn1;
    public GameObject btn2;
    public GameObject btn3;
    public GameObject btn4;
    public GameObject btn5;
    public GameObject btn6;
    public GameObject btn7;
    public GameObject btn8;
    public GameObject btn9;
    public GameObject deleteBtn;
    public GameObject sureBtn;
    public GameObject closeBtn;
    private GameObject inputWindow;
    public UILabel showText;
    public UILabel outSideLabel;
    /// <summary>
    /// Digits in the current comma group; 0 when nothing has been typed.
    /// </summary>
    private int charNum = 0;
    private float _x = 0;
    private float _y = 0;
    private string Inputstr = "";

    public delegate void ConfirmHandle();
    public ConfirmHandle confirmHandle;

    void Start()
    {
        inputWindow = gameObject;
        GameObject parantPanel = GameObject.Find("Anchor/PopUp");
        inputWindow.transform.parent = parantPanel.transform;
        inputWindow.layer = parantPanel.layer;
        inputWindow.transform.localScale = Vector3.one;
        inputWindow.transform.localPosition = new Vector3(_x, _y, -100);

        UIEventListener.Get(btn0).onClick = numberClick;
        UIEventListener.Get(btn1).onClick = numberClick;
        UIEventListener.Get(btn2).onClick = numberClick;
        UIEventListener.Get(btn3).onClick = numberClick;
        UIEventListener.Get(btn4).onClick = numberClick;
        UIEventListener.Get(btn5).onClick = numberClick;
        UIEventListener.Get(btn6).onClick = numberClick;
        UIEventListener.Get(btn7).onClick = numberClick;
        UIEventListener.Get(btn8).onClick = numberClick;
        UIEventListener.Get(btn9).onClick = numberClick;
        UIEventListener.Get(sureBtn).onClick = sureHandler;
        UIEventListener.Get(deleteBtn).onClick = deleteHandler;
        UIEventListener.Get(closeBtn).onClick = closeHandler;

    }

    /// <summary>
    /// Before Start runs, inputWindow is null, so only _x and _y are stored and Start applies them
    /// later. After Start, this call shows the hidden window again at the new spot.
    /// </summary>
    public void setLocation(float x, float y)
    {
        this._x = x;
        this._y = y;
        if (inputWindow != null)
        {
            inputWindow.SetActive(true);
            inputWindow.transform.localPosition = new Vector3(x, y, PopupUtil.lastGayZ());
        }
    }

    void numberClick(GameObject go)
    {
        // A limit of 12 characters, commas included, caps the input. A 0 typed as the first digit
        // is dropped, so no leading zero is kept.
        if (Inputstr.Length >= 12)
        { return; }
        Int32 chef = System.Convert.ToInt32(go.name);
        if (chef == 0 && Inputstr == "")
        {
            return;
        }
        // On the fourth digit of a group a comma goes first, so 1, 2, 3, 4 gives "123,4".
        charNum += 1;
        if (charNum == 4)
        {
            Inputstr += ",";
            charNum = 1;
        }
        Inputstr += go.name;
        showText.text = Inputstr;
    }

    public void setNum(int num)
    {
        Inputstr = num.ToString();
        showText.text = Inputstr;
    }

    void deleteHandler(GameObject go)
    {
        // Deleting the last remaining digit shows "0", empties the string and resets the group
        // count.
        if (1 == Inputstr.Length || Inputstr == "")
        {
            showText.text = "0";
            Inputstr = "";
            charNum = 0;
        }
        else
        {
            Inputstr = Inputstr.Remove(Inputstr.Length - 1);
            // If the removal leaves a trailing comma, that comma goes too and the previous group
            // counts as full again. For example, "123,4" becomes "123" with charNum 3.
            if (Inputstr.Substring(Inputstr.Length - 1) == ",")
            {
                Inputstr = Inputstr.Remove(Inputstr.Length - 1);
                charNum = 3;
                showText.text = Inputstr;
            }
            else
            {
                charNum -= 1;
                showText.text = Inputstr;
            }
        }
    }

    void sureHandler(GameObject go)
    {
        string tempStr = "";
        tempStr = Inputstr.Replace(",", "");
        // Without an outSideLabel nothing is written and confirmHandle is not raised, but the
        // window still hides.
        if (outSideLabel != null)
        {
            outSideLabel.text = tempStr;
            if (confirmHandle != null)
            {
                confirmHandle();
            }
        }
        inputWindow.SetActive(false);
    }

    void closeHandler(GameObject go)
    {
        inputWindow.SetActive(false);
    }

    public static NumberKeyBoard getInstance()
    {
        // Lazily creates a bare GameObject holding this component and keeps it in the static
        // instance.
        if (instance == null)
        {
            GameObject obj = new GameObject();
            instance = obj.AddComponent<NumberKeyBoard>();
            obj.name = "NumberKeyBoard";
        }
        return instance;
    }
}
