// Stand-in for the game's SmartFoxServer 1.x server: the console program.
// Usage: dotnet run --project stubs/SmartFoxServer -- [port]   (default 9349, 127.0.0.1 only)
// Each line typed on the console is sent to every logged-in client as a "str" extension answer, e.g. Sh%-1%01%7%bob;
// "@<id> " before it sends it to that user only (the id printed at sign-in), e.g. @2 RmPl%1%...
using System;
using System.Threading;

namespace SmartFoxServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = Server.DefaultPort;
            if (args.Length > 0 && (!int.TryParse(args[0], out port) || port < 0 || port > 65535))
            {
                Console.Error.WriteLine("usage: SmartFoxServer [port]");
                return 2;
            }

            Server server = new Server();
            int bound = server.Start(port);
            Console.WriteLine("SmartFoxServer stand-in listening on 127.0.0.1:" + bound
                + " (rooms: Earth). Type an answer line to send it to every logged-in client, e.g. Sh%-1%01%7%bob,"
                + " or \"@<id> \" before it for that user only, e.g. @2 Sh%-1%01%7%bob");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                server.Send(line);
            }
            // stdin closed (e.g. started in the background): keep serving until killed.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
