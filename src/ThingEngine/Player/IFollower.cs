/*
 * Lets an object that tracks a leading character react when that leader dies, leaves or moves.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 跟着某个角色走的物件（如宠物）：被跟的角色死了、离开了、动了时收到通知
	/// </summary>
	public interface IFollower
	{
		void onTargetDead(AnimalPlayer leader);
		void onTargetGone(AnimalPlayer leader);
		void onTargetMoved(AnimalPlayer animal);
	}
}
