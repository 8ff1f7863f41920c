/// <summary>
/// Carries one result's book id, its slot index and whether to play the effect.
/// </summary>
public class GetSkillWindowVO
{
	public string id;

	public int index;

	public bool isEffect = true;
}
