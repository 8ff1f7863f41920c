/*
 * Test harness that builds a list under the GameObject returned by DataUtils.getMainUIGo on its
 * first Update and fills it with five identical string entries using ListCell cells. On later
 * frames it runs a simple timer check and records where left clicks hit a collider. Start
 * initialises Style and releases the cursor lock before any of this runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICreateTest : MonoBehaviour
{
    /// <summary>
    /// Guards the one-time list construction in Update. It is set true right after the first build,
    /// so the list is made only once.
    /// </summary>
    private bool button = false;
    public float exsistTime = 2f;
    private bool exsisted = false;
    private float lastTime;

    private GameObject lineGO;
    private LineRenderer lineRenderer;
    private int lineLength = 2;

    private void Start()
    {
        Style.init();
        Screen.lockCursor = false;
    }

    private delegate string deleMethod(int a, string b);

    private string method(int c, string d)
    {
        return c + d;
    }

    /// <summary>
    /// Calls the delegate with (1, "aaa") and appends str. With method as the delegate, this gives
    /// "1aaa" followed by str.
    /// </summary>
    private string test(deleMethod m, string str)
    {
        return m(1, "aaa") + str;
    }


    private void Update()
    {
        if (!button)
        {
            var p = DataUtils.getMainUIGo;
            List list = UICreate.createList(p);
            list.setCell<ListCell>();
            List<object> list2 = new List<object>();
            for (var i = 0; i < 5; i++)
                list2.Add("List Option ");
            list.setListData(list2);
            list.onSelectionChange = OnSelectionChange;
            button = true;
        }
        // t starts at 0, so this block first runs once more than 5 seconds have passed. It then
        // pushes t 10000 seconds ahead, which keeps the condition false for that span.
        if (Time.realtimeSinceStartup - t > 5)
        {
            var v = (Time.realtimeSinceStartup - t) % 5;
            var vv = (Time.realtimeSinceStartup - t);
            if (vv > 5)
            {
                t = Time.realtimeSinceStartup + 10000f;
            }
        }

        // On a left click, casts a ray from the main camera through the cursor and stores the hit
        // point in v0. A miss leaves v0 unchanged.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                v0 = hit.point;
            }
        }
    }

    private void OnSelectionChange(int index, Component c)
    {
    }

    private void DoRender()
    {
    }

    private Vector3 v0;
    private Vector3 v1;

    private float t;
}
