/// <summary>
/// Holds one delivery car's name, type, health and cost settings.
/// </summary>
public class CarVo
{
	public string name;
	public int type;
	public int health;
	public int money;
	public int moneyType;
}
