using UnityEngine;

/// <summary>
/// 剧情副本的一步：exeType 说明做什么（talk 对话、checkWalk 走到点、checkBlood 等怪物掉血、effectMove 放特效、generateMonster 刷怪）
/// </summary>
public class DramaExeVO
{
	public string exeType;
	public string cid;				//怪物、特效或检查血量的怪物名
	public string talk_id;			//对话的剧情 id
	public string sound;			//刷出怪物后放的语音
	public string effectCategory;	//特效资源的类别
	public Vector3 point;			//位置（像素）
	public Vector2 targetPoint;		//特效移到的位置
	public Vector3 rotation;
	public long thingId;
	public int dir;
	public int step;				//特效每帧移动的像素；检查血量时为剩余血量的百分比
	public float delay;				//这一步做完后等的秒数
	public float destroyDelay;		//特效放多少秒后消失
	public bool isShow;				//对话时显示主界面；显示、隐藏怪物
}
