namespace AssemblyCSharp
{
	/// <summary>
	/// 一次放技能：谁放、打谁、技能和特效
	/// </summary>
	public class AttackVO
	{
		public int skillId;
		public long attackId;				//放技能的角色 id
		public AnimalPlayer attackPlayer;
		public AnimalPlayer targetPlayer;
		public string action_effect;		//技能特效名
		public int attack_step;				//普攻第几段
		public bool isFire;					//有飞向目标的特效
		public float move_speed;			//飞行特效的速度（像素/帧）
		public float effect_scale = 1f;
		public float add_time;				//特效多留的时间（秒）
	}
}
