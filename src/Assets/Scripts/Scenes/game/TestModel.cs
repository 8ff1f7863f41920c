/*
 * Provides a debug editor for a GameObject's local scale, position and rotation through IMGUI text
 * fields. Start copies the transform into the fields and keeps a snapshot for the reset button.
 * Update parses the fields every frame and writes them back, and holding left Ctrl while dragging
 * with the left mouse button shifts x and y by the mouse movement. get attaches the component
 * disabled, so nothing runs until a caller enables it.
 */
using UnityEngine;
using AssemblyCSharp;

public class TestModel : MonoBehaviour
{

    /// <summary>
    /// Screen origin for every GUI control drawn in OnGUI.
    /// </summary>
    float startX = 700;
    float startY = 180;
    float scale = 1;
    string scale2;
    string x = "";
    string x2;
    string y = "";
    string y2;
    string z = "";
    string z2;
    string rx = "";
    string rx2;
    string ry = "";
    string ry2;
    string rz = "";
    string rz2;
    Vector3 p = Vector3.zero;
    void Start()
    {
        scale = this.transform.localScale.x;
        setPosition(this.transform.localPosition);
        setRotation(this.transform.localEulerAngles);
        scale2 = scale + "";
        // Snapshot restored by the reset button; the scale snapshot is the scale field itself.
        x2 = x;
        y2 = y;
        z2 = z;
        rx2 = rx;
        ry2 = ry;
        rz2 = rz;
    }

    public void setPosition(Vector3 v)
    {
        x = v.x + "";
        y = v.y + "";
        z = v.z + "";
    }

    public void setRotation(Vector3 r)
    {
        rx = r.x + "";
        ry = r.y + "";
        rz = r.z + "";
    }
    void OnGUI()
    {
        GUI.Label(new Rect(startX + 70, startY + 50, 60, 30), "缩放");
        GUI.Label(new Rect(startX + 70, startY + 80 - 2, 200, 30), "ctrl + 鼠标左键移动位置");
        GUI.Label(new Rect(startX + 70, startY + 95, 60, 30), "坐标");
        GUI.Label(new Rect(startX + 70, startY + 140, 60, 30), "旋转");

        scale2 = GUI.TextField(new Rect(startX + 100, startY + 50, 60, 30), scale2);

        x = GUI.TextField(new Rect(startX + 100, startY + 95, 45, 25), x);
        y = GUI.TextField(new Rect(startX + 150, startY + 95, 45, 25), y);
        z = GUI.TextField(new Rect(startX + 200, startY + 95, 45, 25), z);

        rx = GUI.TextField(new Rect(startX + 100, startY + 135, 45, 25), rx);
        ry = GUI.TextField(new Rect(startX + 150, startY + 135, 45, 25), ry);
        rz = GUI.TextField(new Rect(startX + 200, startY + 135, 45, 25), rz);

        if (GUI.Button(new Rect(startX + 100, startY + 180, 60, 30), "重置"))
        {
            scale2 = scale + "";
            x = x2;
            y = y2;
            z = z2;
            rx = rx2;
            ry = ry2;
            rz = rz2;
        }
    }

    public static TestModel get(GameObject g)
    {
        if (g.GetComponent<TestModel>() == null) g.AddComponent<TestModel>();
        // Disables the component even if it was already attached and enabled.
        g.GetComponent<TestModel>().enabled = false;
        return g.GetComponent<TestModel>();
    }

    void Update()
    {

            // Non-numeric text, such as a lone "-" while typing, makes float.Parse throw and skips
            // the rest of this frame's updates.
            gameObject.transform.localScale = Vector3.one * float.Parse(scale2);

            // If any of the three fields is empty, the position is left as it is.
            if(x != "" && y != "" && z != "")    gameObject.transform.localPosition = new Vector3(float.Parse(x), float.Parse(y), float.Parse(z));

            if (rx != "" && ry != "" && rz != "")
            {
                gameObject.transform.localRotation = new Quaternion();
                gameObject.transform.localEulerAngles = new Vector3(float.Parse(rx), float.Parse(ry), float.Parse(rz));
            }

            if (Input.GetMouseButton(0) && Input.GetKey(KeyCode.LeftControl))
            {
                // Vector3.zero means "no drag", so the first frame of a drag records the starting
                // mouse position.
                if (p == Vector3.zero) p = Input.mousePosition;
            }
            else
            {
                p = Vector3.zero;
            }
            if (p != Vector3.zero)
            {
                // With x "10" and the mouse moved 5 pixels right, x becomes "15". Updating p
                // afterwards means each frame adds only the new movement, in screen pixels.
                x = (float.Parse(x) + (Input.mousePosition - p).x).ToString();
                y = (float.Parse(y) + (Input.mousePosition - p).y).ToString();
                p = Input.mousePosition;
            }
    }
}
