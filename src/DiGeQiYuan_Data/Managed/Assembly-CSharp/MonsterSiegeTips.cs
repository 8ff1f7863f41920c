/*
 * Shows a countdown label with the besieged scene names. init builds the label, shows the first
 * value at once and registers onTick with TimeManager. The object destroys itself when the count
 * runs out and unregisters the tick on destroy.
 */
namespace AssemblyCSharp
{
	using UnityEngine;

	/// <summary>
	/// 怪物攻城的倒计时提示：被攻打的场景和剩余时间，到点自己关掉
	/// </summary>
	public class MonsterSiegeTips : MonoBehaviour
	{
		public static MonsterSiegeTips instance;
		public int leftTime;
		public int[] sceneIds;
		private string sceneNames = "";
		private UILabel lblTips;

		public MonsterSiegeTips()
		{
			instance = this;
		}

		public void init(int leftTime, int[] sceneIds)
		{
			this.leftTime = leftTime;
			this.sceneIds = sceneIds;
			for (int i = 0; i < sceneIds.Length; i++)
				sceneNames += JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), sceneIds[i] + ".name") + " ";
			lblTips = UICreate.createLabel(gameObject, "", 0, 0, 300, 30, 20);
			lblTips.pivot = UIWidget.Pivot.Center;
			onTick();
			TimeManager.add(onTick);
		}

		private void onTick()
		{
			// With leftTime 2, the label shows 2 at init and 1 on the next tick; the tick after
			// that finds 0 and destroys the object.
			if (leftTime <= 0)
			{
				Destroy(gameObject);
				return;
			}
			lblTips.text = sceneNames + TimeTransform.getInstance().transSeconds6(leftTime);
			leftTime--;
		}

		void OnDestroy()
		{
			instance = null;
			TimeManager.remove(onTick);
		}
	}
}
