// The host: starts the more-games server stand-in, builds the game's scene and plays an input script
// ("controls" runs the package controls' example instead). Every effect prints one line.
using System;
using System.IO;
using System.Net.Sockets;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length != 1)
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- SCRIPT | controls");
			return 2;
		}
		TcpListener server = MoreGamesServer.Start(MoreGamesServer.Port);
		try
		{
			if (args[0] == "controls") Controls.Run();
			else new Runner(Scene.Build()).Run(File.ReadAllLines(args[0]));
		}
		finally { server.Stop(); }
		return 0;
	}
}
