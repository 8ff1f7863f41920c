// Stand-in for the game server the client connects to. It speaks the client's framing (4-byte little-endian length
// of what follows, 8-byte head: type id, error code; then the protobuf body), prints each request, and answers a
// request id with the reply packets a tester left in <data>/game/<requestId>.json:
// [{"id": 50101801, "error": 0, "body": {"1": 5, "2": "text"}}, ...] (body keyed by protobuf field number, see ProtoWire).
// It holds no game rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text.Json;

namespace GameServer
{
	public class GameListener : LoopbackListener
	{
		public GameListener(string dataDir) : base(dataDir) { }

		protected override void Serve(TcpClient client)
		{
			Console.WriteLine("game: client connected");
			using (client)
			{
				try
				{
					NetworkStream stream = client.GetStream();
					byte[] length = new byte[4];
					while (ReadFull(stream, length))
					{
						byte[] packet = new byte[BitConverter.ToInt32(length, 0)];
						if (packet.Length < 8 || !ReadFull(stream, packet)) break;
						int id = BitConverter.ToInt32(packet, 0);
						Console.WriteLine("game: request " + id + " error " + BitConverter.ToInt32(packet, 4) + " body " + (packet.Length - 8) + " bytes");
						foreach (byte[] reply in Replies(id)) stream.Write(reply, 0, reply.Length);
					}
				}
				catch (IOException) { }
			}
			Console.WriteLine("game: client disconnected");
		}

		List<byte[]> Replies(int requestId)
		{
			var replies = new List<byte[]>();
			string file = Path.Combine(dataDir, "game", requestId + ".json");
			if (!File.Exists(file))
			{
				Console.WriteLine("game:   no reply file " + file);
				return replies;
			}
			try
			{
				using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file));
				foreach (JsonElement r in doc.RootElement.EnumerateArray())
				{
					int id = r.GetProperty("id").GetInt32();
					int error = r.TryGetProperty("error", out JsonElement e) ? e.GetInt32() : 0;
					byte[] body = r.TryGetProperty("body", out JsonElement b) ? ProtoWire.Encode(b) : new byte[0];
					replies.Add(Packet(id, error, body));
					Console.WriteLine("game:   reply " + id + " error " + error + " body " + body.Length + " bytes");
				}
			}
			catch (Exception ex) when (ex is JsonException || ex is FormatException || ex is InvalidOperationException || ex is KeyNotFoundException)
			{
				Console.WriteLine("game:   bad reply file " + file + ": " + ex.Message);
				replies.Clear();
			}
			return replies;
		}

		static byte[] Packet(int id, int error, byte[] body)
		{
			byte[] packet = new byte[12 + body.Length];
			BitConverter.GetBytes(8 + body.Length).CopyTo(packet, 0);
			BitConverter.GetBytes(id).CopyTo(packet, 4);
			BitConverter.GetBytes(error).CopyTo(packet, 8);
			body.CopyTo(packet, 12);
			return packet;
		}

		static bool ReadFull(Stream stream, byte[] buffer)
		{
			for (int read = 0, n; read < buffer.Length; read += n)
				if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) return false;
			return true;
		}
	}
}
