// Stand-in for the Abacus server, which can't be had: a console program that answers the calls of the
// popup client on 127.0.0.1, from the data folder it is started with.
using System;
using System.IO;
using System.Threading;

namespace AbacusServer
{
    public static class Program
    {
        /// <summary>AbacusServer &lt;port&gt; &lt;data folder&gt;; runs until Ctrl+C.</summary>
        public static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port) || !Directory.Exists(args[1]))
            {
                Console.Error.WriteLine("usage: AbacusServer <port> <data folder>");
                return 2;
            }
            using (StandInServer server = new StandInServer(port, args[1]))
            {
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                server.Start();
                Console.WriteLine("AbacusServer listening on " + server.BaseAddress + " with data from " + Path.GetFullPath(args[1]));
                stop.WaitOne();
            }
            return 0;
        }
    }
}
