/*
 * A MonoBehaviour base whose private Start and Update forward to the overridable OnStart and
 * onFrame. Subclasses extend through these hooks, and setData, dispose and getHeight are empty by
 * default.
 */
using UnityEngine;

/// <summary>
/// 面板基类:Start时调用OnStart创建内容,setData刷新数据,dispose释放
/// </summary>
public class BasePanel : MonoBehaviour
{
    public int depth;

    private void Start()
    {
        OnStart();
    }

    protected virtual void OnStart()
    {
    }

    private void Update()
    {
        onFrame();
    }

    // 每帧调用
    public virtual void onFrame()
    {
    }

    public void setLocation(float x, float y, float z)
    {
        transform.localPosition = new Vector3(x, y, z);
    }

    public virtual void setData(object data)
    {
    }

    public virtual void dispose()
    {
    }

    // 面板内容的高度
    public virtual int getHeight()
    {
        return 0;
    }
}
