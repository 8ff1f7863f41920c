/*
 * Lazily created singleton that loads each Resources/config/<name>.json once, parses it with
 * MiniJSON and caches the result by name. It also has a helper that decompresses gzip bytes to
 * UTF-8 text.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using MiniJSON;
using UnityEngine;

/// <summary>
/// 配置表:Resources/config/名字.json,读一次后缓存
/// </summary>
public class ConfigManager
{
	private static ConfigManager instance;
	private Dictionary<string, object> configs = new Dictionary<string, object>();

	public static ConfigManager getInstance()
	{
		if (instance == null)
			instance = new ConfigManager();
		return instance;
	}

	/// <summary>
	/// 配置表的MiniJSON数据,没有这张表时为null
	/// </summary>
	public object getMiniJson(string name)
	{
		object config;
		if (!configs.TryGetValue(name, out config))
		{
			TextAsset asset = Resources.Load<TextAsset>("config/" + name);
			config = asset == null ? null : Json.Deserialize(asset.text);
			// A missing table is cached as null too, so it is not looked up in Resources again.
			configs[name] = config;
		}
		return config;
	}

	/// <summary>
	/// gzip数据解压成文本
	/// </summary>
	public string unGZip(byte[] data)
	{
		// The nested usings dispose the reader, then the gzip stream, which also closes the
		// MemoryStream it wraps.
		using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
		using (StreamReader reader = new StreamReader(zip, Encoding.UTF8))
			return reader.ReadToEnd();
	}
}
