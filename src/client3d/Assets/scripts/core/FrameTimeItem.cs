/// <summary>
/// 计时器的一项:每隔delay(帧或秒)回调一次,共count次(count小于等于0为不限),次数满后回调onComplete
/// </summary>
public class FrameTimeItem
{
	public delegate void OnTick0();

	public int delay;
	public int count;
	public OnTick0 onTick;
	public OnTick0 onComplete;
	/// <summary>
	/// Due time of the next tick, a frame number or Time.time depending on the owning manager.
	/// </summary>
	public float next;
	/// <summary>
	/// Ticks fired so far, compared with count to find the last one.
	/// </summary>
	public int times;
	/// <summary>
	/// Set on removal so a tick pass working from a snapshot skips this item.
	/// </summary>
	public bool removed;

	public FrameTimeItem(int delay, int count, OnTick0 onTick, OnTick0 onComplete, float next)
	{
		this.delay = delay;
		this.count = count;
		this.onTick = onTick;
		this.onComplete = onComplete;
		this.next = next;
	}
}
