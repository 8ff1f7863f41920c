/// <summary>
/// 剧情对话的一句:说话人(npcId,"u"是自己)、名字、内容、配音、特效
/// </summary>
public class DramaVO
{
	/// <summary>
	/// Used as the key into the "robot" config when npcName is filled.
	/// </summary>
	public string npcId;
	public string npcName;
	public string speak;
	public string audio;
	public string effectSrc;
}
