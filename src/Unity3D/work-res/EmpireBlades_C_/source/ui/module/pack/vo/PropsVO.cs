/// <summary>
/// Extends ToolVO with a model file name and a random-property flag.
/// </summary>
public class PropsVO:ToolVO
{
	public string model;			//物品模型文件名称，可为空
	public int property;			//是否可使用随机属性（0：否 1：是）
	public int unUse = 0;
	
	public PropsVO ()
	{
	}
}
