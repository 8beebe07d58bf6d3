// Stand-in for the receiver of printer discovery progress, the <ProgressUri> that the caller of
// DalvoZa.PrinterDiscoveryLite.Console (not in the repository) hands it: it answers every POST with 200
// and appends the posted body to <output file>, one post a line. Listen on 127.0.0.1 only.
// Usage: DiscoveryProgressReceiver.exe <http prefix, e.g. http://127.0.0.1:8765/discoveryprogress/> <output file>
using System;
using System.IO;
using System.Net;

namespace DiscoveryProgressReceiver
{
    class Program
    {
        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("ready {0}", args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                if (context.Request.HttpMethod == "POST")
                {
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    File.AppendAllText(args[1], body.Replace("\r", " ").Replace("\n", " ") + Environment.NewLine);
                }
                else
                {
                    context.Response.StatusCode = 405;
                }
                context.Response.Close();
            }
        }
    }
}
