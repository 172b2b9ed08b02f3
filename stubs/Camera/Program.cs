// Stand-in camera device for running and testing the program without a real camera.
// Command-line entry point: starts a CameraServer on 127.0.0.1 and keeps it running.
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace CameraDevice
{
    public static class Program
    {
        public const string Usage =
            "usage: mono CameraDevice.exe <port> <user> <password> [parameterFile]";

        public static int Main(string[] args)
        {
            if (args.Length < 3 || args.Length > 4)
            {
                Console.Error.WriteLine(Usage);
                Console.Error.WriteLine("  port 0 picks a free port; parameterFile defaults to parameters.txt beside the exe.");
                return 2;
            }

            int port;
            if (!int.TryParse(args[0], NumberStyles.None, CultureInfo.InvariantCulture, out port)
                || port > 65535)
            {
                Console.Error.WriteLine("Invalid port '{0}': expected 0-65535.", args[0]);
                Console.Error.WriteLine(Usage);
                return 2;
            }

            string parameterFile = args.Length == 4 ? args[3] : null;

            CameraServer server;
            try
            {
                server = new CameraServer(port, args[1], args[2], parameterFile);
                server.Log = Console.Out;
                server.Start();
            }
            catch (Exception ex)
            {
                if (ex is FileNotFoundException || ex is FormatException
                    || ex is System.Net.Sockets.SocketException)
                {
                    Console.Error.WriteLine("Cannot start the camera device: " + ex.Message);
                    return 1;
                }
                throw;
            }

            Console.WriteLine("Stand-in camera listening on http://127.0.0.1:{0}/param.cgi (user '{1}'); press Enter or Ctrl-C to stop.",
                server.Port, args[1]);
            Console.Out.Flush();

            bool interactive;
            try
            {
                interactive = !Console.IsInputRedirected;
            }
            catch (Exception)
            {
                interactive = false;
            }

            if (interactive)
            {
                Console.ReadLine();
                server.Stop();
                return 0;
            }

            // No terminal to read Enter from: serve until the process is killed.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
