// Start of the backend server's stand-in: serves a data folder on 127.0.0.1 until stopped.
using System;
using System.Threading;

namespace PlatformServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = args.Length > 0 && !args[0].StartsWith("-") ? args[0] : "stubs/server/data";
            int port = Array.IndexOf(args, "--port") is int at && at >= 0 && at + 1 < args.Length ? int.Parse(args[at + 1]) : 0;
            using var server = new LibraryServer(data, port);
            server.Start();
            Console.WriteLine(server.Url);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
