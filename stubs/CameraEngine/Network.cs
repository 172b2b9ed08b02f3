// Stand-in for the camera engine library, written from the program's callers only.
// Talking to devices: reading their parameters over HTTP, and small address helpers.

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

using CameraEngine.Data;

namespace CameraEngine.Network
{
    /// <summary>
    /// Thrown when a device's address could not be resolved.
    /// </summary>
    public class LookupIPException : Exception
    {
        public LookupIPException(string theMessage)
            : base(theMessage)
        {
        }

        public LookupIPException(string theMessage, Exception theInnerException)
            : base(theMessage, theInnerException)
        {
        }
    }

    /// <summary>
    /// Reads a device's parameters through its param.cgi interface.
    /// </summary>
    public class ParamCGI
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("CameraEngine.ParamCGI");

        /// <summary>How long a request may take, in milliseconds.</summary>
        internal const int TIMEOUT = 5000;

        public ParamCGI()
        {
        }

        /// <summary>
        /// Asks the device at theAddress:thePort for its parameters with
        /// GET /param.cgi?action=list, limited to the names of theGroups when that is not null.
        /// theCredentials, when given, are sent as HTTP Basic authentication. Each "root.Name=value"
        /// line becomes a DeviceParameter named "Name" ("root.Name" when theKeepRootPrefix is
        /// true); each "# Error: ..." line becomes a parameter with IsError set, named after the
        /// group the error quotes, with the error text as value.
        /// An HTTP error answer, such as 401 for wrong credentials, a refused connection or a
        /// timeout throws the WebException of the request; a null address throws
        /// LookupIPException.
        /// </summary>
        public List<DeviceParameter> GetParameters(IPAddress theAddress, int thePort, NetworkCredential theCredentials,
            List<DeviceParameter> theGroups, bool theKeepRootPrefix)
        {
            if (theAddress == null)
            {
                throw new LookupIPException("The device address could not be resolved.");
            }

            string myUrl = BuildUrl(theAddress, thePort, theGroups);
            log.DebugFormat("GET {0}", myUrl);

            HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(myUrl);
            myRequest.Method = "GET";
            myRequest.Timeout = TIMEOUT;
            myRequest.ReadWriteTimeout = TIMEOUT;
            myRequest.Proxy = null;
            myRequest.KeepAlive = false;
            if (theCredentials != null)
            {
                string myToken = Convert.ToBase64String(Encoding.UTF8.GetBytes(theCredentials.UserName + ":" + theCredentials.Password));
                myRequest.Headers[HttpRequestHeader.Authorization] = "Basic " + myToken;
            }

            string myBody;
            using (HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse())
            using (StreamReader myReader = new StreamReader(myResponse.GetResponseStream(), Encoding.UTF8))
            {
                myBody = myReader.ReadToEnd();
            }

            return ParseList(myBody, theKeepRootPrefix);
        }

        private static string BuildUrl(IPAddress theAddress, int thePort, List<DeviceParameter> theGroups)
        {
            string myHost = theAddress.AddressFamily == AddressFamily.InterNetworkV6
                ? "[" + theAddress + "]"
                : theAddress.ToString();
            StringBuilder myUrl = new StringBuilder();
            myUrl.Append("http://").Append(myHost).Append(':').Append(thePort).Append("/param.cgi?action=list");
            if (theGroups != null)
            {
                List<string> myNames = new List<string>();
                foreach (DeviceParameter myGroup in theGroups)
                {
                    myNames.Add(Uri.EscapeDataString(myGroup.Name ?? ""));
                }
                myUrl.Append("&group=").Append(string.Join(",", myNames.ToArray()));
            }
            return myUrl.ToString();
        }

        /// <summary>
        /// Turns a param.cgi answer into parameters; other comment lines and lines without '='
        /// are skipped.
        /// </summary>
        internal static List<DeviceParameter> ParseList(string theBody, bool theKeepRootPrefix)
        {
            List<DeviceParameter> myResult = new List<DeviceParameter>();
            using (StringReader myReader = new StringReader(theBody ?? ""))
            {
                string myLine;
                while ((myLine = myReader.ReadLine()) != null)
                {
                    myLine = myLine.TrimEnd('\r');
                    if (myLine.Length == 0)
                    {
                        continue;
                    }
                    if (myLine.StartsWith("#"))
                    {
                        string myText = myLine.TrimStart('#').Trim();
                        if (myText.StartsWith("Error", StringComparison.OrdinalIgnoreCase))
                        {
                            int myColon = myText.IndexOf(':');
                            string myMessage = myColon >= 0 ? myText.Substring(myColon + 1).Trim() : myText;
                            string myName = QuotedName(myMessage) ?? myMessage;
                            myResult.Add(new DeviceParameter(Name(myName, theKeepRootPrefix), myMessage, true));
                        }
                        continue;
                    }
                    int myEquals = myLine.IndexOf('=');
                    if (myEquals <= 0)
                    {
                        continue;
                    }
                    myResult.Add(new DeviceParameter(Name(myLine.Substring(0, myEquals).Trim(), theKeepRootPrefix),
                        myLine.Substring(myEquals + 1), false));
                }
            }
            return myResult;
        }

        private static string Name(string theName, bool theKeepRootPrefix)
        {
            if (!theKeepRootPrefix && theName.StartsWith("root.", StringComparison.OrdinalIgnoreCase))
            {
                return theName.Substring(5);
            }
            return theName;
        }

        private static string QuotedName(string theMessage)
        {
            int myStart = theMessage.IndexOf('\'');
            int myEnd = myStart >= 0 ? theMessage.IndexOf('\'', myStart + 1) : -1;
            if (myEnd > myStart + 1)
            {
                return theMessage.Substring(myStart + 1, myEnd - myStart - 1);
            }
            return null;
        }
    }

    /// <summary>
    /// Address helpers.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Gives the address of a host: the text itself when it is an IP address, else the first
        /// IPv4 address DNS gives (or the first address when it gives no IPv4 one). False, with a
        /// null address, when the text is empty or cannot be resolved.
        /// </summary>
        public static bool LookupIPAddress(string theHost, out IPAddress theAddress)
        {
            theAddress = null;
            if (string.IsNullOrEmpty(theHost))
            {
                return false;
            }
            string myHost = theHost.Trim();
            if (myHost.StartsWith("[") && myHost.EndsWith("]"))
            {
                myHost = myHost.Substring(1, myHost.Length - 2);
            }
            if (IPAddress.TryParse(myHost, out theAddress))
            {
                return true;
            }
            try
            {
                IPAddress[] myAddresses = Dns.GetHostAddresses(myHost);
                foreach (IPAddress myAddress in myAddresses)
                {
                    if (myAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        theAddress = myAddress;
                        return true;
                    }
                }
                if (myAddresses.Length > 0)
                {
                    theAddress = myAddresses[0];
                    return true;
                }
            }
            catch (SocketException)
            {
            }
            catch (ArgumentException)
            {
            }
            theAddress = null;
            return false;
        }

        /// <summary>
        /// Splits "host:port" (or "[IPv6]:port") into its host and port. False when the host is
        /// empty, the port is missing, or the port is not a number from 1 to 65535.
        /// </summary>
        public static bool ExtractSocketParts(string theSocket, out string theHost, out int thePort)
        {
            theHost = null;
            thePort = 0;
            if (string.IsNullOrEmpty(theSocket))
            {
                return false;
            }
            string mySocket = theSocket.Trim();
            int myColon = mySocket.LastIndexOf(':');
            if (myColon <= 0 || myColon == mySocket.Length - 1)
            {
                return false;
            }
            string myHost = mySocket.Substring(0, myColon).Trim();
            if (myHost.StartsWith("[") && myHost.EndsWith("]"))
            {
                myHost = myHost.Substring(1, myHost.Length - 2);
            }
            else if (myHost.IndexOf(':') >= 0)
            {
                // An IPv6 address with a port must be written in brackets.
                return false;
            }
            int myPort;
            if (myHost.Length == 0
                || !int.TryParse(mySocket.Substring(myColon + 1).Trim(), System.Globalization.NumberStyles.None,
                    System.Globalization.CultureInfo.InvariantCulture, out myPort)
                || myPort < 1 || myPort > 65535)
            {
                return false;
            }
            theHost = myHost;
            thePort = myPort;
            return true;
        }

        /// <summary>
        /// Makes a MAC address such as "FF:40:8C:14:00:05" from a serial number in hex: the first
        /// six hex digits (the vendor part) come from theOUI, the last six from the serial
        /// number, padded with zeros on the left when it is shorter. Characters that are not hex
        /// digits are ignored; a missing vendor part is zeros.
        /// </summary>
        public static string FormatMacAddress(string theSerialNumber, string theOUI)
        {
            string mySerial = HexDigits(theSerialNumber).PadLeft(6, '0');
            string myOUI = HexDigits(theOUI).PadRight(6, '0');
            string myDigits = myOUI.Substring(0, 6) + mySerial.Substring(mySerial.Length - 6);
            StringBuilder myResult = new StringBuilder();
            for (int i = 0; i < 12; i += 2)
            {
                if (i > 0)
                {
                    myResult.Append(':');
                }
                myResult.Append(myDigits, i, 2);
            }
            return myResult.ToString();
        }

        private static string HexDigits(string theText)
        {
            StringBuilder myResult = new StringBuilder();
            if (theText != null)
            {
                foreach (char c in theText)
                {
                    if (Uri.IsHexDigit(c))
                    {
                        myResult.Append(char.ToUpperInvariant(c));
                    }
                }
            }
            return myResult.ToString();
        }
    }
}

namespace CameraEngine.Process
{
    /// <summary>
    /// Looks up values in a list of device parameters.
    /// </summary>
    public class ParameterBrowser
    {
        private List<DeviceParameter> myParameters;

        public ParameterBrowser(List<DeviceParameter> theParameters)
        {
            myParameters = theParameters ?? new List<DeviceParameter>();
        }

        /// <summary>
        /// The value of the named parameter, ignoring case and a "root." prefix on either name;
        /// null when it is missing or the device reported an error for it.
        /// </summary>
        public string LookupParameter(string theName)
        {
            if (theName == null)
            {
                return null;
            }
            string myName = StripRoot(theName);
            foreach (DeviceParameter myParameter in myParameters)
            {
                if (!myParameter.IsError && myParameter.Name != null
                    && string.Compare(StripRoot(myParameter.Name), myName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return myParameter.Value;
                }
            }
            return null;
        }

        private static string StripRoot(string theName)
        {
            return theName.StartsWith("root.", StringComparison.OrdinalIgnoreCase) ? theName.Substring(5) : theName;
        }
    }
}
