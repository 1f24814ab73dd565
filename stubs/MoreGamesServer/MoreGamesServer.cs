// More-games server stand-in: a small HTTP server on 127.0.0.1 that answers the more-games list
// (games.json beside it, less the asking game) and each game's icon (icon.png, a blank placeholder).
// The game's fixed address reaches it through the http_proxy setting, so requests come in absolute form.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

public static class MoreGamesServer
{
	const string listPath = "/a/websites/android/moregames/json.php", iconPath = "/a/websites/android/moregames/icons/";

	/// <summary>The port: the MOREGAMES_PORT setting, else 8642.</summary>
	public static int Port { get { return int.Parse(Environment.GetEnvironmentVariable("MOREGAMES_PORT") ?? "8642"); } }

	/// <summary>Starts answering on 127.0.0.1:port; stop the listener to end it.</summary>
	public static TcpListener Start(int port)
	{
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				TcpClient client;
				try { client = await listener.AcceptTcpClientAsync(); } catch (Exception) { return; }
				_ = Task.Run(() => Answer(client));
			}
		});
		return listener;
	}

	static void Answer(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			var reader = new StreamReader(stream, Encoding.ASCII);
			string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			Uri uri = requestLine.Length > 1 ? new Uri(new Uri("http://moregames.example"), requestLine[1]) : null;
			string folder = AppContext.BaseDirectory;
			byte[] body = null;
			string type = "application/json";
			if (uri != null && uri.AbsolutePath == listPath) body = Encoding.UTF8.GetBytes(List(uri, folder));
			else if (uri != null && uri.AbsolutePath.StartsWith(iconPath)) { body = File.ReadAllBytes(Path.Combine(folder, "icon.png")); type = "image/png"; }
			string head = body == null ? "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"
				: "HTTP/1.1 200 OK\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
			stream.Write(Encoding.ASCII.GetBytes(head));
			if (body != null) stream.Write(body);
		}
	}

	// The games of the data file except the one named by ?game=, each with its icon's address.
	static string List(Uri uri, string folder)
	{
		string asking = System.Web.HttpUtility.ParseQueryString(uri.Query)["game"];
		var games = new JsonArray();
		foreach (JsonNode game in JsonNode.Parse(File.ReadAllText(Path.Combine(folder, "games.json"))).AsArray())
		{
			string package = (string)game["package"];
			if (package == asking) continue;
			JsonNode copy = game.DeepClone();
			copy["icon"] = "http://" + uri.Host + iconPath + package + ".png";
			games.Add(copy);
		}
		return games.ToJsonString();
	}
}
