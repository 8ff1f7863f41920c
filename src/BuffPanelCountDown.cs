/*
 * Per-second timer for buff countdowns: Open starts repeating Refresh after one second, Close
 * cancels it, and Refresh forwards to BuffPanel.Instance.CountTime.
 */
using UnityEngine;

//buff倒计时，每秒刷新一次
internal class BuffPanelCountDown : MonoBehaviour
{
    private void Start()
    {
    }
    //开启倒计时
    public void Open()
    {
        if (!IsInvoking("Refresh"))
            InvokeRepeating("Refresh", 1f, 1f);
    }
    //关闭倒计时
    public void Close()
    {
        if (IsInvoking("Refresh"))
            CancelInvoke("Refresh");
    }
    private void Refresh()
    {
        if (AssemblyCSharp.BuffPanel.Instance != null)
            AssemblyCSharp.BuffPanel.Instance.CountTime();
    }
}
