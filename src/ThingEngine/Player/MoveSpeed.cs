/*
 * Holds a character's move speed. updateSpeed takes it from anData and falls back to DEFAULT when
 * the data is null or its speed is not positive.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 角色的移动速度（像素/帧），取自角色数据，数据里没有时用默认速度
	/// </summary>
	public class MoveSpeed
	{
		public const float DEFAULT = 6f;

		private AnimalPlayer player;
		public float value = DEFAULT;

		public MoveSpeed(AnimalPlayer player)
		{
			this.player = player;
		}

		public void updateSpeed()
		{
			AnData an = player.anData;
			value = an != null && an.speed > 0 ? an.speed : DEFAULT;
		}
	}
}
