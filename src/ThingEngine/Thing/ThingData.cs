using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景里物件的数据：id、种类、模型资源和所在坐标
/// </summary>
public class ThingData
{
	public long roleId;
	public int kind;			//AnKind
	public string cid;			//配置 id
	public string nickname = "";
	public string category;		//模型资源的类别，如 effects
	public string srcCid;		//模型资源名
	public string modelSrc;		//资源包里的模型名，空时同 srcCid
	public string material;		//换用的贴图名
	public string headSrc;		//头像图名(icon/headIcon 下)
	public int px;
	public int py;
	public int dir;				//朝向 Direction2D
	public Vector3 scale = Vector3.one;
	public int flag;			//星辰大海里的标记:1 守擂者(可手动挑战),0 攻擂者
	public List<int> hunterBuffList = new List<int>();	//身上的猎魔 buff id
}
