/*
 * Formats second counts and Unix timestamps as display text through one lazily created shared
 * instance. Duration methods clamp negatives to zero and split the value with integer division and
 * modulo. Every timestamp format goes through transSeconds13, which converts to local time and
 * applies a format string. The static helpers reach the instance methods through getInstance, and
 * unit words come from LanUtil entries.
 */
using System;

/// <summary>
/// 秒数、时间戳转成显示的文字
/// </summary>
public class TimeTransform
{
	private static TimeTransform instance;

	public static TimeTransform getInstance()
	{
		// Created on first call with no locking, and the same instance is returned after that.
		if (instance == null)
			instance = new TimeTransform();
		return instance;
	}

	/// <summary>
	/// 时间戳(秒)转成MM-dd HH:mm
	/// </summary>
	public string transSeconds2(long tick)
	{
		return transSeconds13(tick, "MM-dd HH:mm");
	}

	/// <summary>
	/// 剩余时间:X时Y分(showUnit为假时HH:mm)
	/// </summary>
	public string transSeconds3(long seconds, bool showUnit)
	{
		// Clamping keeps a minus sign out of the text. Example: 3725 gives 3725/3600 = 1 and
		// 3725/60%60 = 2, so the result is "01:02" without units; leftover seconds are dropped.
		seconds = Math.Max(seconds, 0);
		if (showUnit)
			return seconds / 3600 + LanUtil.getValue(110366) + seconds / 60 % 60 + LanUtil.getValue(110367);
		return string.Format("{0:D2}:{1:D2}", seconds / 3600, seconds / 60 % 60);
	}

	/// <summary>
	/// 剩余时间:showUnit 时 X天Y时(不足一天 X时Y分),否则 HH:mm:ss
	/// </summary>
	public string transSeconds1(long seconds, bool showUnit)
	{
		return showUnit ? transTimeLeft(seconds) : transSeconds6(seconds);
	}

	/// <summary>
	/// 剩余时间:X天Y时,不足一天时X时Y分
	/// </summary>
	public string transTimeLeft(long seconds)
	{
		seconds = Math.Max(seconds, 0);
		// Example: 90061 gives 1 day and 90061/3600%24 = 1 hour. Anything under 86400 falls back
		// to the hour and minute form.
		if (seconds >= 86400)
			return seconds / 86400 + LanUtil.getValue(110365) + seconds / 3600 % 24 + LanUtil.getValue(110366);
		return transSeconds3(seconds, true);
	}

	/// <summary>
	/// 不足两位时前面补0
	/// </summary>
	public string secondFill(long n)
	{
		return n.ToString("D2");
	}

	/// <summary>
	/// mm:ss
	/// </summary>
	public string transSeconds5(long seconds)
	{
		seconds = Math.Max(seconds, 0);
		return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
	}

	/// <summary>
	/// HH:mm:ss
	/// </summary>
	public string transSeconds6(long seconds)
	{
		seconds = Math.Max(seconds, 0);
		// Hours do not wrap at 24, so 90000 gives "25:00:00".
		return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
	}

	/// <summary>
	/// 增益倒计时:mm:ss
	/// </summary>
	public string transSeconds12(long seconds)
	{
		return transSeconds5(seconds);
	}

	/// <summary>
	/// 时间戳(秒)转成yyyy-MM-dd HH:mm
	/// </summary>
	public string transSeconds10(long tick)
	{
		return transSeconds13(tick, "yyyy-MM-dd HH:mm");
	}

	/// <summary>
	/// 时间戳(秒)转成MM月dd日HH:mm
	/// </summary>
	public string transSeconds8(long tick)
	{
		return transSeconds13(tick, "MM月dd日HH:mm");
	}

	/// <summary>
	/// 剩余时间:X天HH:mm:ss
	/// </summary>
	public string transSeconds11(int seconds)
	{
		seconds = Math.Max(seconds, 0);
		// Example: 90061 gives "1", the day word, then transSeconds6(3661) = "01:01:01".
		return seconds / 86400 + LanUtil.getValue(110365) + transSeconds6(seconds % 86400);
	}

	/// <summary>
	/// 时间戳(秒)按format转成本地时间
	/// </summary>
	public string transSeconds13(long tick, string format)
	{
		// The tick is read as seconds since the Unix epoch in UTC and shown in the device's local
		// time zone. FromUnixTimeSeconds throws ArgumentOutOfRangeException outside its supported
		// range.
		return DateTimeOffset.FromUnixTimeSeconds(tick).LocalDateTime.ToString(format);
	}

	/// <summary>
	/// 时间戳(秒)转成yyyy年MM月dd日
	/// </summary>
	public static string transSeconds9(long tick)
	{
		return getInstance().transSeconds13(tick, "yyyy年MM月dd日");
	}

	/// <summary>
	/// 时间戳(秒)的文字转成yyyy-MM-dd HH:mm
	/// </summary>
	public static string GetNoralTime(string tick)
	{
		// long.Parse throws on empty or non-numeric text.
		return getInstance().transSeconds10(long.Parse(tick));
	}
}
