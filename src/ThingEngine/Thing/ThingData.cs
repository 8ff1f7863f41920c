/// <summary>
/// 场景里物件的数据：id、种类、模型资源和所在坐标
/// </summary>
public class ThingData
{
	public long roleId;
	public int kind;			//AnKind
	public string category;		//模型资源的类别，如 effects
	public string srcCid;		//模型资源名
	public int px;
	public int py;
}
