// Stand-in for the cross-promotion feed server: a small HTTP server on 127.0.0.1 that serves the files of
// its feed folder by the request's path, whatever host the request names, so a player pointed at it with
// HTTP_PROXY=http://127.0.0.1:PORT keeps the game's own URLs.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace PromoFeed
{
	public static class Server
	{
		public static TcpListener Start(int port, string root)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Task.Run(async delegate
			{
				while (true)
				{
					TcpClient client;
					try
					{
						client = await listener.AcceptTcpClientAsync();
					}
					catch (Exception)
					{
						return;
					}
					_ = Task.Run(() => Server.Answer(client, root));
				}
			});
			return listener;
		}

		private static void Answer(TcpClient client, string root)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
				while (!string.IsNullOrEmpty(reader.ReadLine()))
				{
				}
				string target = request.Length > 1 ? request[1] : "/";
				string path = target.StartsWith("http://") ? new Uri(target).AbsolutePath : target.Split('?')[0];
				string file = Path.Combine(root, path.TrimStart('/'));
				byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("not found");
				string type = file.EndsWith(".xml") ? "text/xml" : (file.EndsWith(".png") ? "image/png" : "text/plain");
				string head = (File.Exists(file) ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
				stream.Write(Encoding.ASCII.GetBytes(head));
				stream.Write(body);
			}
		}

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
			Server.Start(port, AppContext.BaseDirectory);
			Console.WriteLine("Promo feed on http://127.0.0.1:" + port + "/feed/games.xml (Ctrl+C stops)");
			Task.Delay(-1).Wait();
		}
	}
}
