/*
 * Interface sound helpers that share one AudioSource on a persistent object, which play creates on
 * first use. Every public helper passes a name to play. play returns early when the effect switch
 * is off or the listener volume is zero; otherwise it applies the effect volume and records the
 * name in lastSound.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 界面音效:按设置的音效开关与音量,从一个常驻的AudioSource播放
	/// </summary>
	public class AudioUtil
	{
		public const string CLICK = "btn_click";
		public const string TAB_CLICK = "btn_tab";
		public const string ACCEPT_TASK = "task_accept";
		public const string FINISH_TASK = "task_finish";
		// 窗口、剧情里放的语音音量
		public const float LEVEL_WINDOW = 1f;

		private static AudioSource source;
		// 最后播放的音效
		public static string lastSound;

		public static void playClickBtnSound()
		{
			play(CLICK);
		}

		// 标签页切换的音效
		public static void biaoqianClickBtnSound()
		{
			play(TAB_CLICK);
		}

		// 接受(finish 为 false)或完成任务的音效
		public static void playFinishTask(bool finish)
		{
			play(finish ? FINISH_TASK : ACCEPT_TASK);
		}

		// 宠物灵魄升级的音效
		public static void playPetSoulUp()
		{
			play("pet_soulup");
		}

		// 坐骑进阶成功的音效
		public static void playMountLvlUp()
		{
			play("mount_lvlup");
		}

		// 登录前界面的按钮音效
		public static void playBeginClickBtnSound(string name)
		{
			play(name);
		}

		public static void setAllMute(bool mute)
		{
			// Sets the global listener volume, which play also reads: while muted, play returns
			// before touching the source or lastSound.
			AudioListener.volume = mute ? 0 : 1;
		}

		private static void play(string name)
		{
			SettingVO setting = SettingData.getInstance().VoData;
			if (!setting.IsSound_Effect || AudioListener.volume == 0) return;
			if (source == null)
			{
				GameObject go = new GameObject("AudioUtil");
				Object.DontDestroyOnLoad(go);
				source = go.AddComponent<AudioSource>();
			}
			source.volume = setting.Effect_Volume;
			lastSound = name;
		}
	}
}
