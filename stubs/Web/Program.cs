// Start of the local stand-in of the app's servers (catalogue, picture hosts, router RPC): Web PORT DATA_DIR [LOGIN PASSWORD].
using System;
using System.Threading;

namespace Web
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Web PORT DATA_DIR [LOGIN PASSWORD]");
                return 2;
            }
            using var server = new WebServer(int.Parse(args[0]), args[1],
                args.Length > 2 ? args[2] : "admin", args.Length > 3 ? args[3] : "admin");
            server.Start();
            Console.WriteLine($"Web: serving {args[1]} on http://127.0.0.1:{args[0]}/");
            var done = new ManualResetEventSlim();
            Console.CancelKeyPress += (_, e) => { e.Cancel = true; done.Set(); };
            new Thread(() => { Console.In.ReadToEnd(); done.Set(); }) { IsBackground = true }.Start();
            done.Wait();
            return 0;
        }
    }
}
