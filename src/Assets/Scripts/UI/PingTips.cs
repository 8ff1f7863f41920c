/*
 * Shows estimated server time and ping in one label. Start schedules refresh every second and hert
 * every 2.5 s. hert stamps lastTime and calls GameLoader.onHeart, and onHert, when called, turns
 * the time since that stamp into diff, which refresh shows in a colour.
 */
using System;
using UnityEngine;

public class PingTips : MonoBehaviour
{
    public  static    PingTips    instance;

	private UILabel lblTips;
    private Vector3 pos;
    private void Start()
    {
        instance = this;

        gameObject.name = "PingTips";
		pos = transform.localPosition;
        lblTips = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30, 20);
        lblTips.fontSize = 18;
        lblTips.effectStyle = UILabel.Effect.None;

        InvokeRepeating("refresh", 1, 1);
        InvokeRepeating("hert", 1, 2.5f);
    }
    long timeDiff = 0;
    private void refresh()
    {
        // The offset is computed once, after server_tick exceeds 10000. The constant is the tick
        // count at the Unix epoch, and dividing by 10^7 gives local Unix seconds, so the offset is
        // local seconds minus server_tick. The shown time is now minus that offset.
        if (timeDiff == 0 && AssemblyCSharp.GlobalVar.server_tick > 10000)
        {
            timeDiff = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L) / 10000000 - AssemblyCSharp.GlobalVar.server_tick;
        }
        // At 300 ms or less the ping is green, below 600 ms it is yellow, and otherwise it is red.
        if (diff <= 300)
        {
            lblTips.text = "[fff100]"+LanUtil.getValue(110338)+":[00ff00]" + DateTime.Now.AddSeconds(-timeDiff).ToString("HH:mm:ss") + "[-] Ping:[00ff00]" + diff + "ms\n[-][-]";
        }
        else if (diff < 600)
        {
            lblTips.text = "[fff100]"+LanUtil.getValue(110338)+":[00ff00]" + DateTime.Now.AddSeconds(-timeDiff).ToString("HH:mm:ss") + "[-] Ping:[fff100]" + diff + "ms\n[-][-]";
        }
        else
        {
            lblTips.text = "[fff100]"+LanUtil.getValue(110338)+":[00ff00]" + DateTime.Now.AddSeconds(-timeDiff).ToString("HH:mm:ss") + "[-] Ping:[ff0000]" + diff + "ms\n[-][-]";
        }
    }
    long lastTime = 0;
    int diff = 0;
    public void onHert()
    {
        diff = DateDiff(DateTime.Now.Ticks, lastTime);
        // 70 ms is subtracted with a floor of 20: 150 becomes 80 and 60 becomes 20.
        diff = Math.Max(diff- 70, 20);
    
    }
    private void hert()
    {
        // While TipDialog is open no beat is sent and lastTime keeps its old value.
        if (TipDialog.IsOpen()) return;
        lastTime = DateTime.Now.Ticks;
        if(GameLoader.Instance!=null) GameLoader.Instance.onHeart();
    }

    private int DateDiff(long ticks1, long ticks2)
    {
        System.TimeSpan t1 = new System.TimeSpan(ticks1);
        System.TimeSpan t2 = new System.TimeSpan(ticks2);
        System.TimeSpan t3 = t1.Subtract(t2).Duration();
        // The absolute difference is capped at int.MaxValue, so a lastTime of 0 gives a clamped
        // huge value.
        return (int)Math.Min(t3.TotalMilliseconds, int.MaxValue);
    }

	public void showEverything(bool s)
	{
        // A zero pos means Start has not stored a position. Hiding moves the object 300 units
        // along each axis instead of deactivating it.
        if (pos == Vector3.zero) return;
		if (s) transform.localPosition = pos;
		else transform.localPosition = pos-Vector3.one*300;
	}
}
