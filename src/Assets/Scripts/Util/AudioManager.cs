/*
 * Keeps one AudioSource per name, all on a single object kept across scene loads and created by
 * get on first need. The two play methods check their setting switch, reuse or add the named
 * source, and set its loop flag and volume. stop forgets the name and destroys only that source
 * component. isPlaying is true only for a registered source set to loop.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 音乐和语音：按名字放、停、查是否在放。每个名字一个常驻的 AudioSource；
	/// 没有音频时长可查，只放一次的声音放出即止，只有循环的声音在停下前都算在放
	/// </summary>
	public class AudioManager
	{
		private static GameObject holder;
		/// <summary>
		/// Shared name-to-source map; an entry lives from the first play of that name until stop.
		/// </summary>
		private static Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();

		/// <summary>
		/// 放一次音乐（语音）name，音量为 level（0~1）乘设置里的音乐音量；音乐关着时不放
		/// </summary>
		public static void playBeginMusic(string name, float level)
		{
			SettingVO setting = SettingData.getInstance().VoData;
			if (!setting.IsMusic || string.IsNullOrEmpty(name)) return;
			AudioSource source = get(name);
			source.loop = false;
			source.volume = level * setting.Volume;
		}

		/// <summary>
		/// 放音效 name（loop 为真时循环到停下），音量为设置里的音效音量；音效关着时不放
		/// </summary>
		public static void play(string name, bool loop = false)
		{
			SettingVO setting = SettingData.getInstance().VoData;
			if (!setting.IsSound_Effect || string.IsNullOrEmpty(name)) return;
			AudioSource source = get(name);
			source.loop = loop;
			source.volume = setting.Effect_Volume;
		}

		public static void stop(string name)
		{
			AudioSource source;
			if (name == null || !sources.TryGetValue(name, out source)) return;
			sources.Remove(name);
			Object.Destroy(source);
		}

		public static bool isPlaying(string name)
		{
			AudioSource source;
			return name != null && sources.TryGetValue(name, out source) && source.loop;
		}

		private static AudioSource get(string name)
		{
			AudioSource source;
			if (sources.TryGetValue(name, out source)) return source;
			if (holder == null)
			{
				holder = new GameObject("AudioManager");
				Object.DontDestroyOnLoad(holder);
			}
			source = holder.AddComponent<AudioSource>();
			sources[name] = source;
			return source;
		}
	}
}
