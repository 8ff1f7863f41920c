/*
 * One pack slot change: pack type, slot index, item id, count and bind flag, all optional
 * constructor arguments, plus equipment data and suit info. toString2 formats the five core fields
 * as bracketed text.
 */
using Proto;

public class PackUpdateVO
{
	public int packType;
	public int index;
	public string id;
	public int count;
	public int bind;
	public PackEquipUpdateVO equipData;
	public ProtoSuit suit;
	public float increaseHrut;					//增加公会伤害
	public float reduceHurt;						//减免公会伤害
	public int new_tag = 1;           //1为新获取的道具 ，0为旧物品
		
	public PackUpdateVO (int packType = 0,int index = 0,string id = null,int count = 0,int bind = 0)
	{
		this.packType = packType;
		this.index = index;
		this.id = id;
		this.count = count;
		this.bind = bind;
	}
		
	public string toString2 ()
	{
			return "[packType:" + packType + ",index:" + index + ",id:" + id + ",count:" + count + ",bind:" + bind + "]";
	}
}
