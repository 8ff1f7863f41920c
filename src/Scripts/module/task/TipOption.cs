/// <summary>
/// 温馨提示的种类
/// </summary>
public enum TipOption
{
	Walking,		//寻路中
}
