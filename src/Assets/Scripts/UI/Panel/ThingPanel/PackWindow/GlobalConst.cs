/// <summary>
/// 窗口名
/// </summary>
public class GlobalConst
{
	public const string PACK_WINDOW = "pack";
}
