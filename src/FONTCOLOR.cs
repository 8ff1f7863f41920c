/// <summary>
/// 材料文字的样式(ToolUtil.makeMaterialString 的 type):红为 有的/需要的,不够标红
/// </summary>
public enum FONTCOLOR
{
	HONG = 2
}
