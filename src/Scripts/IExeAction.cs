/// <summary>
/// 剧情副本里正在做的一步，可中途停下
/// </summary>
public interface IExeAction
{
	void dispose();
}
