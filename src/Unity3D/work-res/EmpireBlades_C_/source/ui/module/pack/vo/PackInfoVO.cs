/// <summary>
/// Where one stack sits: pack type and slot index, plus its count and bind flag.
/// </summary>
public class PackInfoVO
{
	public int counts = 0;				//物品数量
	public int index = 0;				//物品所在背包序列值
	public int packType = 0;			//背包类型
	public int bind = 0;				//0.未绑定 1.绑定
}
