// The start of the second CAD program's stand-in: `DgnHost.exe [file]` starts a session (see
// SecondCad/Session.cs), opens the file named, then reads typed key-ins until `quit` or the end of
// input (for example `mdl load BranoTra`, then the add-in's key-ins).
using System;
using Bentley.MstnPlatformNET;

namespace DgnHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var session = Session.Start(Console.Out);
            if (args.Length > 0) session.Open(System.IO.Path.GetFullPath(args[0]), false);
            string line;
            while (true)
            {
                Console.Write("Key-in: ");
                if ((line = Console.ReadLine()) == null) break;
                if (Console.IsInputRedirected) Console.WriteLine(line);
                if (line.Trim().Equals("quit", StringComparison.OrdinalIgnoreCase)) break;
                if (line.Trim().Length == 0) continue;
                try { session.Keyin(line); }
                catch (Exception e) { Console.WriteLine("Error: " + (e.InnerException ?? e).Message); }
            }
            session.Quit();
            return 0;
        }
    }
}
