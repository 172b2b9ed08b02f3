// Stand-in camera device for running and testing the program without a real camera.
// Command-line entry point: starts a CameraServer on 127.0.0.1 and keeps it running.
using System;
using System.Globalization;
using System.Net;
using System.Threading;

namespace CameraDevice
{
    public static class Program
    {
        public static int Main(string[] theArgs)
        {
            int myPort;
            if (theArgs.Length < 3 || theArgs.Length > 4
                || !int.TryParse(theArgs[0], NumberStyles.None, CultureInfo.InvariantCulture, out myPort) || myPort > IPEndPoint.MaxPort)
            {
                Console.Error.WriteLine("usage: mono CameraDevice.exe <port> <user> <password> [parameterFile]");
                Console.Error.WriteLine("  port 0-65535, 0 picks a free port; parameterFile defaults to parameters.txt beside the exe.");
                return 2;
            }

            CameraServer myServer = new CameraServer(myPort, theArgs[1], theArgs[2], theArgs.Length == 4 ? theArgs[3] : null);
            myServer.Start();
            Console.WriteLine("Stand-in camera listening on http://127.0.0.1:{0}/param.cgi (user '{1}'); press Enter or Ctrl-C to stop.",
                myServer.Port, theArgs[1]);

            if (Console.IsInputRedirected)
                Thread.Sleep(Timeout.Infinite); // No terminal to read Enter from: serve until killed.
            Console.ReadLine();
            myServer.Stop();
            return 0;
        }
    }
}
