// Stand-in for the game server (the real one cannot be had): the console program.
// Usage: GameServer.exe --port N [--version 1.2]. Runs until killed, logging to the console.
using System;
using System.Threading;

namespace GameServer
{
	static class Program
	{
		static int Main(string[] args)
		{
			int port = 0;
			byte major = 1, minor = 1;
			for (int i = 0; i < args.Length; i++)
			{
				string a = args[i];
				string v = i + 1 < args.Length ? args[i + 1] : null;
				if (a == "--port" && v != null && int.TryParse(v, out port)) { i++; continue; }
				if (a == "--version" && v != null)
				{
					string[] parts = v.Split('.');
					if (parts.Length == 2 && byte.TryParse(parts[0], out major) && byte.TryParse(parts[1], out minor)) { i++; continue; }
				}
				Console.Error.WriteLine("usage: GameServer.exe --port N [--version MAJOR.MINOR]");
				return 2;
			}

			Server server = new Server(port) { MajorVersion = major, MinorVersion = minor };
			server.Log = s => Console.WriteLine("[server] " + s);
			server.Start();
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
