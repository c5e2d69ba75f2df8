// Starts the service stand-in (see StandInServer.cs) until the process is ended.
using System;
using System.Threading;

namespace ServiceStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: mono ServiceStandIn.exe CURRENT_VERSION [OUTBOX_FOLDER] [TEMPLATES_FOLDER]");
                return 1;
            }
            StandInServer server = new StandInServer(args[0], args.Length > 1 ? args[1] : "outbox", args.Length > 2 ? args[2] : "templates");
            server.Start();
            Console.WriteLine("Listening on " + StandInServer.Prefix);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
