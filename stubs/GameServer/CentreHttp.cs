// Stand-in for the game's centre http server (server list / session check, notice, pay notify): answers a request
// for http://host/<path>?r=<r>&... with the bytes of <data>/http/<path>/<r>.txt ("default.txt" when there is no r);
// an unknown request gets 404; a request asking "encoding=zip" gets the bytes gzipped, as the centre sends them then.
// Every request is printed. It holds no game rules.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Web;

namespace GameServer
{
	public class CentreHttp : LoopbackListener
	{
		public CentreHttp(string dataDir) : base(dataDir) { }

		protected override void Serve(TcpClient client)
		{
			using (client)
			{
				try
				{
					NetworkStream stream = client.GetStream();
					var reader = new StreamReader(stream, Encoding.Latin1);
					string[] request = (reader.ReadLine() ?? "").Split(' ');
					if (request.Length < 2) return;
					int bodyLength = 0;
					for (string line; !string.IsNullOrEmpty(line = reader.ReadLine());)
						if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) bodyLength = int.Parse(line.Substring(15).Trim());
					reader.Read(new char[bodyLength], 0, bodyLength);

					Uri uri = new Uri("http://host" + request[1]);
					var query = HttpUtility.ParseQueryString(uri.Query);
					string r = query["r"];
					string file = Path.Combine(dataDir, "http", Uri.UnescapeDataString(uri.AbsolutePath).Trim('/'), (string.IsNullOrEmpty(r) ? "default" : r) + ".txt");
					bool found = File.Exists(file);
					byte[] body = found ? File.ReadAllBytes(file) : Encoding.UTF8.GetBytes("no file " + file);
					if (found && query["encoding"] == "zip") body = Gzip(body);
					Console.WriteLine("http: " + request[0] + " " + request[1] + (found ? " -> " : " -> 404, no file ") + file);
					string head = (found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: "
						+ body.Length + "\r\nConnection: close\r\n\r\n";
					stream.Write(Encoding.ASCII.GetBytes(head));
					stream.Write(body);
				}
				catch (IOException) { }
			}
		}

		static byte[] Gzip(byte[] data)
		{
			var output = new MemoryStream();
			using (var zip = new System.IO.Compression.GZipStream(output, System.IO.Compression.CompressionLevel.Optimal)) zip.Write(data);
			return output.ToArray();
		}
	}
}
