// Stand-in camera device for running and testing the program without a real camera.
// It serves a fixed parameter list over HTTP the way a network camera's parameter interface
// does, on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CameraDevice
{
    /// <summary>
    /// A small HTTP server that answers <c>GET /param.cgi?action=list[&amp;group=G1,G2,...]</c>
    /// with <c>root.Name=value</c> lines, behind HTTP Basic authentication.
    /// </summary>
    /// <remarks>
    /// Every request is read as one HTTP/1.0-style request and answered with
    /// <c>Connection: close</c>; each connection is served on its own background thread.
    /// Requests without the right credentials get 401 with a Basic challenge, paths other than
    /// /param.cgi get 404.
    /// </remarks>
    public class CameraServer : IDisposable
    {
        /// <summary>The file name looked for next to this assembly when no file is given.</summary>
        public const string DefaultParameterFileName = "parameters.txt";

        /// <summary>The realm sent in the Basic authentication challenge.</summary>
        public const string Realm = "camera";

        private const int MaxHeaderBytes = 64 * 1024;
        private const int ReadTimeoutMilliseconds = 10000;

        private readonly int myRequestedPort;
        private readonly string myUser;
        private readonly string myPassword;
        private readonly List<KeyValuePair<string, string>> myParameters;
        private readonly object myLock = new object();

        private TcpListener myListener;
        private Thread myAcceptThread;
        private volatile bool myRunning;
        private int myPort;
        private volatile TextWriter myLog;

        /// <summary>
        /// Creates a device that serves the parameters.txt shipped next to this assembly.
        /// </summary>
        public CameraServer(int port, string user, string password)
            : this(port, user, password, (string)null)
        {
        }

        /// <summary>
        /// Creates a device that serves the given parameter file.
        /// </summary>
        /// <param name="port">TCP port on 127.0.0.1; 0 picks a free port (see <see cref="Port"/>).</param>
        /// <param name="user">User name the Basic credentials must carry.</param>
        /// <param name="password">Password the Basic credentials must carry.</param>
        /// <param name="parameterFile">Path of a file of <c>root.Name=value</c> lines; null means
        /// the parameters.txt next to this assembly.</param>
        public CameraServer(int port, string user, string password, string parameterFile)
            : this(port, user, password, ReadParameterFile(parameterFile ?? DefaultParameterFile))
        {
        }

        private CameraServer(int port, string user, string password,
            List<KeyValuePair<string, string>> parameters)
        {
            if (port < 0 || port > 65535)
                throw new ArgumentOutOfRangeException("port", port, "Port must be between 0 and 65535.");
            if (user == null)
                throw new ArgumentNullException("user");
            if (password == null)
                throw new ArgumentNullException("password");

            myRequestedPort = port;
            myPort = port;
            myUser = user;
            myPassword = password;
            myParameters = parameters;
        }

        /// <summary>
        /// Creates a device that serves the given <c>root.Name=value</c> lines instead of a file,
        /// so a test can describe exactly the camera it needs.
        /// </summary>
        public static CameraServer FromParameterLines(int port, string user, string password,
            IEnumerable<string> parameterLines)
        {
            if (parameterLines == null)
                throw new ArgumentNullException("parameterLines");
            return new CameraServer(port, user, password, ParseParameterLines(parameterLines));
        }

        /// <summary>Path of the parameters.txt next to this assembly.</summary>
        public static string DefaultParameterFile
        {
            get
            {
                string location = typeof(CameraServer).Assembly.Location;
                string directory = string.IsNullOrEmpty(location)
                    ? AppDomain.CurrentDomain.BaseDirectory
                    : Path.GetDirectoryName(location);
                return Path.Combine(directory, DefaultParameterFileName);
            }
        }

        /// <summary>
        /// The port being listened on. After <see cref="Start"/> with port 0 this is the port
        /// that was picked; before that it is the port given to the constructor.
        /// </summary>
        public int Port
        {
            get { return myPort; }
        }

        /// <summary>True between <see cref="Start"/> and <see cref="Stop"/>.</summary>
        public bool IsRunning
        {
            get { return myRunning; }
        }

        /// <summary>User name the device accepts.</summary>
        public string User
        {
            get { return myUser; }
        }

        /// <summary>Password the device accepts.</summary>
        public string Password
        {
            get { return myPassword; }
        }

        /// <summary>
        /// The served parameters in order, names without the "root." prefix.
        /// </summary>
        public IList<KeyValuePair<string, string>> Parameters
        {
            get { return myParameters.AsReadOnly(); }
        }

        /// <summary>
        /// When set, one line per request is written here (method, target, status).
        /// </summary>
        public TextWriter Log
        {
            get { return myLog; }
            set { myLog = value == null ? null : TextWriter.Synchronized(value); }
        }

        /// <summary>
        /// Starts listening on 127.0.0.1 and serving requests on background threads.
        /// </summary>
        public void Start()
        {
            lock (myLock)
            {
                if (myRunning)
                    throw new InvalidOperationException("The camera device is already running.");

                TcpListener listener = new TcpListener(IPAddress.Loopback, myRequestedPort);
                listener.Start();
                myListener = listener;
                myPort = ((IPEndPoint)listener.LocalEndpoint).Port;
                myRunning = true;

                myAcceptThread = new Thread(AcceptLoop);
                myAcceptThread.IsBackground = true;
                myAcceptThread.Name = "CameraDevice accept " + myPort;
                myAcceptThread.Start(listener);
            }
        }

        /// <summary>
        /// Stops listening. Connections already being served finish on their own threads.
        /// Calling it when not running does nothing.
        /// </summary>
        public void Stop()
        {
            Thread acceptThread;
            lock (myLock)
            {
                if (!myRunning)
                    return;
                myRunning = false;
                try
                {
                    myListener.Stop();
                }
                catch (SocketException)
                {
                }
                myListener = null;
                acceptThread = myAcceptThread;
                myAcceptThread = null;
            }

            if (acceptThread != null && acceptThread != Thread.CurrentThread)
                acceptThread.Join(5000);
        }

        /// <summary>Same as <see cref="Stop"/>.</summary>
        public void Dispose()
        {
            Stop();
        }

        #region Parameter file

        private static List<KeyValuePair<string, string>> ReadParameterFile(string path)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("Camera parameter file not found: " + path, path);
            return ParseParameterLines(File.ReadAllLines(path, Encoding.UTF8));
        }

        /// <summary>
        /// Blank lines and lines starting with '#' are skipped; every other line must be
        /// Name=value, with or without the "root." prefix. The value is everything after the
        /// first '=' and may be empty.
        /// </summary>
        private static List<KeyValuePair<string, string>> ParseParameterLines(IEnumerable<string> lines)
        {
            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();
            int lineNumber = 0;
            foreach (string rawLine in lines)
            {
                lineNumber++;
                if (rawLine == null)
                    continue;
                string line = rawLine.TrimEnd('\r', '\n');
                string trimmed = line.Trim();
                if (trimmed.Length == 0 || trimmed.StartsWith("#", StringComparison.Ordinal))
                    continue;

                int equals = line.IndexOf('=');
                if (equals <= 0)
                    throw new FormatException(string.Format(
                        "Camera parameter line {0} is not Name=value: {1}", lineNumber, line));

                string name = StripRoot(line.Substring(0, equals).Trim());
                if (name.Length == 0)
                    throw new FormatException(string.Format(
                        "Camera parameter line {0} has no name: {1}", lineNumber, line));

                result.Add(new KeyValuePair<string, string>(name, line.Substring(equals + 1)));
            }
            return result;
        }

        private static string StripRoot(string name)
        {
            if (name.StartsWith("root.", StringComparison.OrdinalIgnoreCase))
                return name.Substring(5);
            return name;
        }

        #endregion Parameter file

        #region Connections

        private void AcceptLoop(object state)
        {
            TcpListener listener = (TcpListener)state;
            while (myRunning)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    if (!myRunning)
                        return;
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (InvalidOperationException)
                {
                    // The listener was stopped.
                    return;
                }

                if (!myRunning)
                {
                    client.Close();
                    return;
                }

                Thread worker = new Thread(ServeConnection);
                worker.IsBackground = true;
                worker.Name = "CameraDevice connection";
                worker.Start(client);
            }
        }

        private void ServeConnection(object state)
        {
            TcpClient client = (TcpClient)state;
            try
            {
                client.NoDelay = true;
                NetworkStream stream = client.GetStream();
                stream.ReadTimeout = ReadTimeoutMilliseconds;
                stream.WriteTimeout = ReadTimeoutMilliseconds;

                Response response;
                string method = "-";
                string target = "-";
                string header = ReadHeader(stream);
                if (header == null)
                {
                    return; // The peer closed before sending a whole request.
                }

                Request request = Request.Parse(header);
                if (request == null)
                {
                    response = Response.Text(400, "Bad Request", "# Error: malformed request\n");
                }
                else
                {
                    method = request.Method;
                    target = request.Target;
                    response = Handle(request);
                }

                bool headOnly = request != null && request.Method == "HEAD";
                byte[] bytes = response.ToBytes(headOnly);
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();

                TextWriter log = Log;
                if (log != null)
                {
                    try
                    {
                        log.WriteLine("{0} {1} -> {2}", method, target, response.Status);
                    }
                    catch (Exception)
                    {
                    }
                }

                // Half-close so the client sees the end of the answer before the socket goes.
                try
                {
                    client.Client.Shutdown(SocketShutdown.Send);
                }
                catch (SocketException)
                {
                }
            }
            catch (IOException)
            {
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                client.Close();
            }
        }

        /// <summary>
        /// Reads up to and including the blank line ending the header. Returns null if the
        /// connection ends first. A body, if any, is not read: only GET is served.
        /// </summary>
        private static string ReadHeader(Stream stream)
        {
            MemoryStream buffer = new MemoryStream();
            byte[] chunk = new byte[4096];
            while (buffer.Length < MaxHeaderBytes)
            {
                int read = stream.Read(chunk, 0, chunk.Length);
                if (read <= 0)
                    return null;
                buffer.Write(chunk, 0, read);

                int end = FindHeaderEnd(buffer.GetBuffer(), (int)buffer.Length);
                if (end >= 0)
                    return Encoding.ASCII.GetString(buffer.GetBuffer(), 0, end);
            }
            // Too large: hand back what we have and let the parser reject or cope with it.
            return Encoding.ASCII.GetString(buffer.GetBuffer(), 0, (int)buffer.Length);
        }

        private static int FindHeaderEnd(byte[] data, int length)
        {
            for (int i = 0; i < length; i++)
            {
                if (data[i] != '\n')
                    continue;
                // "\n\n" or "\n\r\n" ends the header.
                if (i + 1 < length && data[i + 1] == '\n')
                    return i + 2;
                if (i + 2 < length && data[i + 1] == '\r' && data[i + 2] == '\n')
                    return i + 3;
            }
            return -1;
        }

        #endregion Connections

        #region Request handling

        private Response Handle(Request request)
        {
            if (!IsAuthorized(request.GetHeader("Authorization")))
            {
                Response challenge = Response.Text(401, "Unauthorized", "# Error: authentication required\n");
                challenge.Headers.Add("WWW-Authenticate: Basic realm=\"" + Realm + "\"");
                return challenge;
            }

            if (request.Path != "/param.cgi")
                return Response.Text(404, "Not Found", "# Error: not found: " + request.Path + "\n");

            if (request.Method != "GET" && request.Method != "HEAD")
            {
                Response notAllowed = Response.Text(405, "Method Not Allowed",
                    "# Error: method " + request.Method + " not allowed\n");
                notAllowed.Headers.Add("Allow: GET, HEAD");
                return notAllowed;
            }

            string action = request.GetQuery("action");
            if (action == null || !string.Equals(action, "list", StringComparison.OrdinalIgnoreCase))
            {
                return Response.Text(400, "Bad Request",
                    "# Error: unsupported action '" + (action ?? "") + "', only action=list is served\n");
            }

            return Response.Text(200, "OK", ListParameters(request.GetQuery("group")));
        }

        private bool IsAuthorized(string authorization)
        {
            if (authorization == null)
                return false;
            authorization = authorization.Trim();
            if (!authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                return false;

            string decoded;
            try
            {
                byte[] raw = Convert.FromBase64String(authorization.Substring(6).Trim());
                decoded = Encoding.UTF8.GetString(raw);
            }
            catch (FormatException)
            {
                return false;
            }

            int colon = decoded.IndexOf(':');
            if (colon < 0)
                return false;
            return string.Equals(decoded.Substring(0, colon), myUser, StringComparison.Ordinal)
                && string.Equals(decoded.Substring(colon + 1), myPassword, StringComparison.Ordinal);
        }

        /// <summary>
        /// Builds the param.cgi answer. With no group every parameter is listed. Otherwise the
        /// parameters matching any group are listed once each in file order, followed by an error
        /// line for each group that matched nothing, in the order requested.
        /// </summary>
        private string ListParameters(string groupList)
        {
            StringBuilder body = new StringBuilder();

            if (groupList == null)
            {
                foreach (KeyValuePair<string, string> parameter in myParameters)
                    AppendParameter(body, parameter);
                return body.ToString();
            }

            List<string> requested = new List<string>();
            foreach (string entry in groupList.Split(','))
            {
                string group = entry.Trim();
                if (group.Length > 0)
                    requested.Add(group);
            }

            bool[] matched = new bool[requested.Count];
            foreach (KeyValuePair<string, string> parameter in myParameters)
            {
                bool include = false;
                for (int i = 0; i < requested.Count; i++)
                {
                    if (GroupMatches(StripRoot(requested[i]), parameter.Key))
                    {
                        matched[i] = true;
                        include = true;
                    }
                }
                if (include)
                    AppendParameter(body, parameter);
            }

            for (int i = 0; i < requested.Count; i++)
            {
                if (!matched[i])
                {
                    body.Append("# Error: Error -1 getting param in group '")
                        .Append(requested[i]).Append("'\n");
                }
            }
            return body.ToString();
        }

        /// <summary>
        /// A group matches a name equal to it or starting with it and a dot, ignoring case.
        /// </summary>
        private static bool GroupMatches(string group, string name)
        {
            if (group.Length == 0)
                return false;
            if (string.Equals(group, name, StringComparison.OrdinalIgnoreCase))
                return true;
            return name.Length > group.Length
                && name[group.Length] == '.'
                && name.StartsWith(group, StringComparison.OrdinalIgnoreCase);
        }

        private static void AppendParameter(StringBuilder body, KeyValuePair<string, string> parameter)
        {
            body.Append("root.").Append(parameter.Key).Append('=').Append(parameter.Value).Append('\n');
        }

        #endregion Request handling

        #region HTTP messages

        private sealed class Request
        {
            public string Method;
            public string Target;
            public string Path;
            private readonly Dictionary<string, string> myHeaders =
                new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            private readonly Dictionary<string, string> myQuery =
                new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            public string GetHeader(string name)
            {
                string value;
                return myHeaders.TryGetValue(name, out value) ? value : null;
            }

            /// <summary>The first value given for the query key, or null.</summary>
            public string GetQuery(string name)
            {
                string value;
                return myQuery.TryGetValue(name, out value) ? value : null;
            }

            public static Request Parse(string header)
            {
                string[] lines = header.Replace("\r\n", "\n").Split('\n');
                if (lines.Length == 0)
                    return null;

                string[] requestLine = lines[0].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (requestLine.Length < 2 || requestLine.Length > 3)
                    return null;

                Request request = new Request();
                request.Method = requestLine[0].ToUpperInvariant();
                request.Target = requestLine[1];

                for (int i = 1; i < lines.Length; i++)
                {
                    string line = lines[i];
                    if (line.Length == 0)
                        break;
                    int colon = line.IndexOf(':');
                    if (colon <= 0)
                        continue;
                    string name = line.Substring(0, colon).Trim();
                    string value = line.Substring(colon + 1).Trim();
                    if (!request.myHeaders.ContainsKey(name))
                        request.myHeaders[name] = value;
                }

                string target = request.Target;
                // An absolute target (http://host:port/path?query) is reduced to its path.
                int scheme = target.IndexOf("://", StringComparison.Ordinal);
                if (scheme >= 0 && !target.StartsWith("/", StringComparison.Ordinal))
                {
                    int slash = target.IndexOf('/', scheme + 3);
                    target = slash >= 0 ? target.Substring(slash) : "/";
                }

                int fragment = target.IndexOf('#');
                if (fragment >= 0)
                    target = target.Substring(0, fragment);

                int question = target.IndexOf('?');
                string path = question >= 0 ? target.Substring(0, question) : target;
                string query = question >= 0 ? target.Substring(question + 1) : "";
                request.Path = Decode(path);

                foreach (string pair in query.Split('&'))
                {
                    if (pair.Length == 0)
                        continue;
                    int equals = pair.IndexOf('=');
                    string key = Decode(equals >= 0 ? pair.Substring(0, equals) : pair);
                    string value = equals >= 0 ? Decode(pair.Substring(equals + 1)) : "";
                    if (!request.myQuery.ContainsKey(key))
                        request.myQuery[key] = value;
                }
                return request;
            }

            private static string Decode(string text)
            {
                try
                {
                    return Uri.UnescapeDataString(text.Replace('+', ' '));
                }
                catch (UriFormatException)
                {
                    return text;
                }
            }
        }

        private sealed class Response
        {
            public int Status;
            public string Reason;
            public string Body;
            public readonly List<string> Headers = new List<string>();

            public static Response Text(int status, string reason, string body)
            {
                Response response = new Response();
                response.Status = status;
                response.Reason = reason;
                response.Body = body;
                return response;
            }

            public byte[] ToBytes(bool headOnly)
            {
                byte[] body = Encoding.UTF8.GetBytes(Body ?? "");
                StringBuilder head = new StringBuilder();
                head.Append("HTTP/1.0 ").Append(Status).Append(' ').Append(Reason).Append("\r\n");
                head.Append("Content-Type: text/plain\r\n");
                head.Append("Content-Length: ").Append(body.Length).Append("\r\n");
                head.Append("Connection: close\r\n");
                foreach (string header in Headers)
                    head.Append(header).Append("\r\n");
                head.Append("\r\n");

                byte[] headBytes = Encoding.ASCII.GetBytes(head.ToString());
                if (headOnly)
                    return headBytes;

                byte[] all = new byte[headBytes.Length + body.Length];
                Buffer.BlockCopy(headBytes, 0, all, 0, headBytes.Length);
                Buffer.BlockCopy(body, 0, all, headBytes.Length, body.Length);
                return all;
            }
        }

        #endregion HTTP messages
    }
}
