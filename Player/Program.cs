using System;
using System.IO;
using System.Linq;

/// <summary>
/// The example that plays Unity's part:
/// Player [--server HOST:PORT] [--platform DRD|IOS|OSX] [--speed N] [--fb-id ID] [--fb-signed-in]
///        [--fb-offline] [--debug] [commands-file]
/// </summary>
public static class Program
{
    public static int Main(string[] pArgs)
    {
        string aFile = null;
        if (pArgs.Length > 0 && !pArgs.Last().StartsWith("--") && File.Exists(pArgs.Last()))
        {
            aFile = pArgs.Last();
            pArgs = pArgs.Take(pArgs.Length - 1).ToArray();
        }
        Game aGame = new Game(pArgs, Console.Out);
        aGame.Run(aFile != null ? new StreamReader(aFile) : Console.In);
        // The game's network thread is a foreground thread; end the process with the run.
        Environment.Exit(0);
        return 0;
    }
}
