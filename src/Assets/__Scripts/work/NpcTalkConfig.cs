/// <summary>
/// NPC对话:当前点中的NPC
/// </summary>
public class NpcTalkConfig
{
	public static int selectNpcId = 0;
}
