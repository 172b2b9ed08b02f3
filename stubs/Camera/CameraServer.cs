// Stand-in camera device for running and testing the program without a real camera.
// It serves a fixed parameter list over HTTP the way a network camera's param.cgi does,
// on 127.0.0.1 only, behind HTTP Basic authentication.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CameraDevice
{
    /// <summary>Answers GET /param.cgi?action=list[&amp;group=G1,G2,...] with root.Name=value lines.</summary>
    public class CameraServer
    {
        private readonly string myUser;
        private readonly string myPassword;
        private readonly List<KeyValuePair<string, string>> myParameters = new List<KeyValuePair<string, string>>();
        private TcpListener myListener;
        private int myPort;

        /// <summary>Serves the parameters.txt beside this assembly.</summary>
        public CameraServer(int thePort, string theUser, string thePassword)
            : this(thePort, theUser, thePassword, null)
        {
        }

        /// <summary>Serves theParameterFile: root.Name=value or Name=value lines, blank and '#' lines
        /// skipped. thePort 0 picks a free port when started.</summary>
        public CameraServer(int thePort, string theUser, string thePassword, string theParameterFile)
        {
            myPort = thePort;
            myUser = theUser;
            myPassword = thePassword;
            string myFile = theParameterFile ?? Path.Combine(
                Path.GetDirectoryName(typeof(CameraServer).Assembly.Location), "parameters.txt");
            foreach (string myLine in File.ReadAllLines(myFile, Encoding.UTF8))
            {
                if (myLine.Trim().Length == 0 || myLine.Trim().StartsWith("#"))
                    continue;
                int myEquals = myLine.IndexOf('=');
                if (myEquals <= 0)
                    throw new FormatException("Camera parameter line is not Name=value: " + myLine);
                myParameters.Add(new KeyValuePair<string, string>(
                    StripRoot(myLine.Substring(0, myEquals).Trim()), myLine.Substring(myEquals + 1)));
            }
        }

        /// <summary>The port listened on; after Start with port 0, the port that was picked.</summary>
        public int Port { get { return myPort; } }

        public void Start()
        {
            TcpListener myStarted = new TcpListener(IPAddress.Loopback, myPort);
            myStarted.Start();
            myListener = myStarted;
            myPort = ((IPEndPoint)myStarted.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true }.Start(myStarted);
        }

        public void Stop()
        {
            if (myListener != null)
                myListener.Stop();
            myListener = null;
        }

        private void AcceptLoop(object theListener)
        {
            try
            {
                while (true)
                    new Thread(Serve) { IsBackground = true }.Start(((TcpListener)theListener).AcceptTcpClient());
            }
            catch (Exception)
            {
                // Stop() closed the listener.
            }
        }

        /// <summary>Reads one request header and answers it with HTTP/1.0 and Connection: close.</summary>
        private void Serve(object theConnection)
        {
            TcpClient myClient = (TcpClient)theConnection;
            try
            {
                NetworkStream myStream = myClient.GetStream();
                myStream.ReadTimeout = 10000;
                StreamReader myReader = new StreamReader(myStream, Encoding.ASCII);
                string myRequestLine = myReader.ReadLine();
                if (myRequestLine == null)
                    return;
                string myAuthorization = null;
                for (string myLine = myReader.ReadLine(); !string.IsNullOrEmpty(myLine); myLine = myReader.ReadLine())
                {
                    if (myLine.StartsWith("Authorization:", StringComparison.OrdinalIgnoreCase))
                        myAuthorization = myLine.Substring(14).Trim();
                }

                string[] myParts = myRequestLine.Split(' ');
                string myTarget = myParts.Length > 1 ? myParts[1] : "";
                int myQuestion = myTarget.IndexOf('?');
                string myPath = myQuestion >= 0 ? myTarget.Substring(0, myQuestion) : myTarget;
                string myToken = Convert.ToBase64String(Encoding.UTF8.GetBytes(myUser + ":" + myPassword));

                if (myAuthorization == null || !myAuthorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)
                    || myAuthorization.Substring(6).Trim() != myToken)
                    Send(myStream, "401 Unauthorized", "WWW-Authenticate: Basic realm=\"camera\"\r\n",
                        "# Error: authentication required\n");
                else if (myPath != "/param.cgi")
                    Send(myStream, "404 Not Found", "", "# Error: not found: " + myPath + "\n");
                else
                    Send(myStream, "200 OK", "", List(GroupQuery(myQuestion >= 0 ? myTarget.Substring(myQuestion + 1) : "")));
            }
            catch (IOException)
            {
                // The client went away or sent nothing in time.
            }
            finally
            {
                myClient.Close();
            }
        }

        private static void Send(Stream theStream, string theStatus, string theHeaders, string theBody)
        {
            byte[] myBody = Encoding.UTF8.GetBytes(theBody);
            byte[] myHead = Encoding.ASCII.GetBytes("HTTP/1.0 " + theStatus + "\r\nContent-Type: text/plain\r\nContent-Length: "
                + myBody.Length + "\r\nConnection: close\r\n" + theHeaders + "\r\n");
            theStream.Write(myHead, 0, myHead.Length);
            theStream.Write(myBody, 0, myBody.Length);
        }

        private static string GroupQuery(string theQuery)
        {
            foreach (string myPair in theQuery.Split('&'))
            {
                if (myPair.StartsWith("group=", StringComparison.OrdinalIgnoreCase))
                    return WebUtility.UrlDecode(myPair.Substring(6));
            }
            return null;
        }

        /// <summary>
        /// All parameters when theGroups is null; otherwise those in any of the comma-separated
        /// groups, once each in file order, then an error line for each group that matched nothing.
        /// </summary>
        private string List(string theGroups)
        {
            List<string> myGroups = new List<string>();
            foreach (string myGroup in (theGroups ?? "").Split(','))
            {
                if (myGroup.Trim().Length > 0)
                    myGroups.Add(myGroup.Trim());
            }
            bool[] myMatched = new bool[myGroups.Count];
            StringBuilder myBody = new StringBuilder();
            foreach (KeyValuePair<string, string> myParameter in myParameters)
            {
                bool myInclude = theGroups == null;
                for (int i = 0; i < myGroups.Count; i++)
                {
                    string myGroup = StripRoot(myGroups[i]);
                    if (myGroup.Length > 0 && (string.Equals(myParameter.Key, myGroup, StringComparison.OrdinalIgnoreCase)
                        || myParameter.Key.StartsWith(myGroup + ".", StringComparison.OrdinalIgnoreCase)))
                    {
                        myMatched[i] = true;
                        myInclude = true;
                    }
                }
                if (myInclude)
                    myBody.Append("root.").Append(myParameter.Key).Append('=').Append(myParameter.Value).Append('\n');
            }
            for (int i = 0; i < myGroups.Count; i++)
            {
                if (!myMatched[i])
                    myBody.Append("# Error: Error -1 getting param in group '").Append(myGroups[i]).Append("'\n");
            }
            return myBody.ToString();
        }

        private static string StripRoot(string theName)
        {
            return theName.StartsWith("root.", StringComparison.OrdinalIgnoreCase) ? theName.Substring(5) : theName;
        }
    }
}
