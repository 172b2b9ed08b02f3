// Stand-in for the camera engine library, written from the program's callers only.
// Talking to devices: reading their parameters over HTTP, and small address and text helpers.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

using CameraEngine.Data;
using CameraEngine.Utility;

namespace CameraEngine.Network
{
    // Thrown when a device's address could not be resolved.
    public class LookupIPException : Exception
    {
        public LookupIPException(string theMessage) : base(theMessage) { }
    }

    // Reads a device's parameters through its param.cgi interface.
    public class ParamCGI
    {
        // Asks the device for GET /param.cgi?action=list, limited to the names of theGroups when
        // that is not null, sending theCredentials as HTTP Basic authentication. Each
        // "root.Name=value" line becomes a parameter named "Name" ("root.Name" when theKeepRoot is
        // true); each "# Error: ..." line a parameter with IsError set, named after the group the
        // error quotes. An HTTP error (such as 401), a refused connection or a timeout throws the
        // request's WebException; a null address throws LookupIPException.
        public List<DeviceParameter> GetParameters(IPAddress theAddress, int thePort, NetworkCredential theCredentials,
            List<DeviceParameter> theGroups, bool theKeepRoot)
        {
            if (theAddress == null)
                throw new LookupIPException("The device address could not be resolved.");

            string aHost = theAddress.AddressFamily == AddressFamily.InterNetworkV6 ? "[" + theAddress + "]"
                : theAddress.ToString();
            string aUrl = "http://" + aHost + ":" + thePort + "/param.cgi?action=list";
            if (theGroups != null)
                aUrl += "&group=" + string.Join(",", theGroups.Select(g => Uri.EscapeDataString(g.Name ?? "")));

            HttpWebRequest aRequest = (HttpWebRequest)WebRequest.Create(aUrl);
            aRequest.Timeout = 5000;
            aRequest.ReadWriteTimeout = 5000;
            aRequest.Proxy = null;
            aRequest.KeepAlive = false;
            if (theCredentials != null)
                aRequest.Headers[HttpRequestHeader.Authorization] = "Basic "
                    + Convert.ToBase64String(Encoding.UTF8.GetBytes(theCredentials.UserName + ":" + theCredentials.Password));

            List<DeviceParameter> aResult = new List<DeviceParameter>();
            using (WebResponse aResponse = aRequest.GetResponse())
            using (StreamReader aReader = new StreamReader(aResponse.GetResponseStream(), Encoding.UTF8))
            {
                string aLine, aName, aValue;
                while ((aLine = aReader.ReadLine()) != null)
                {
                    if (aLine.StartsWith("#"))
                    {
                        string aText = aLine.TrimStart('#').Trim();
                        if (!aText.StartsWith("Error", StringComparison.OrdinalIgnoreCase))
                            continue;
                        int aColon = aText.IndexOf(':');
                        string aMessage = aColon >= 0 ? aText.Substring(aColon + 1).Trim() : aText;
                        string[] aQuoted = aMessage.Split('\'');
                        aName = aQuoted.Length > 2 && aQuoted[1].Length > 0 ? aQuoted[1] : aMessage;
                        aResult.Add(new DeviceParameter(theKeepRoot ? aName : TextHelper.StripRoot(aName), aMessage, true));
                    }
                    else if (TextHelper.SplitKeyValue(aLine, out aName, out aValue))
                        aResult.Add(new DeviceParameter(theKeepRoot ? aName : TextHelper.StripRoot(aName), aValue, false));
                }
            }
            return aResult;
        }
    }

    public static class Utils
    {
        // The address of a host: the text itself when it is an IP address, else the first IPv4
        // address DNS gives (or its first address). False, with a null address, when it has none.
        public static bool LookupIPAddress(string theHost, out IPAddress theAddress)
        {
            theAddress = null;
            if (string.IsNullOrEmpty(theHost))
                return false;
            string aHost = theHost.Trim().TrimStart('[').TrimEnd(']');
            if (IPAddress.TryParse(aHost, out theAddress))
                return true;
            try
            {
                IPAddress[] anAddresses = Dns.GetHostAddresses(aHost);
                theAddress = anAddresses.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)
                    ?? anAddresses.FirstOrDefault();
            }
            catch (Exception)
            {
                theAddress = null;
            }
            return theAddress != null;
        }

        // Splits "host:port" (or "[IPv6]:port"). False when the host is empty, the port is missing
        // or not from 1 to 65535, or an IPv6 address is not in brackets.
        public static bool ExtractSocketParts(string theSocket, out string theHost, out int thePort)
        {
            theHost = null;
            thePort = 0;
            string aSocket = (theSocket ?? "").Trim();
            int aColon = aSocket.LastIndexOf(':');
            if (aColon <= 0)
                return false;
            string aHost = aSocket.Substring(0, aColon).Trim();
            if (aHost.StartsWith("[") && aHost.EndsWith("]"))
                aHost = aHost.Substring(1, aHost.Length - 2);
            else if (aHost.Contains(":"))
                return false;
            int aPort;
            string aPortText = aSocket.Substring(aColon + 1).Trim();
            if (aHost.Length == 0 || !int.TryParse(aPortText, NumberStyles.None, CultureInfo.InvariantCulture, out aPort)
                || aPort < 1 || aPort > IPEndPoint.MaxPort)
                return false;
            theHost = aHost;
            thePort = aPort;
            return true;
        }

        // A MAC address such as "00:40:8C:12:AB:34": the vendor part is the first six hex digits of
        // theOUI (zeros when missing), the rest the last six of the serial number, padded with
        // zeros on the left. Characters that are not hex digits are ignored.
        public static string FormatMacAddress(string theSerialNumber, string theOUI)
        {
            string aSerial = HexDigits(theSerialNumber).PadLeft(6, '0');
            string aDigits = HexDigits(theOUI).PadRight(6, '0').Substring(0, 6) + aSerial.Substring(aSerial.Length - 6);
            return string.Join(":", Enumerable.Range(0, 6).Select(i => aDigits.Substring(2 * i, 2)));
        }

        private static string HexDigits(string theText) =>
            new string((theText ?? "").Where(Uri.IsHexDigit).Select(char.ToUpperInvariant).ToArray());
    }
}

namespace CameraEngine.Process
{
    public class ParameterBrowser
    {
        private readonly List<DeviceParameter> myParameters;

        public ParameterBrowser(List<DeviceParameter> theParameters)
        {
            myParameters = theParameters ?? new List<DeviceParameter>();
        }

        // The value of the named parameter, ignoring case and a "root." prefix on either name;
        // null when it is missing or the device reported an error for it.
        public string LookupParameter(string theName)
        {
            if (theName == null)
                return null;
            string aName = TextHelper.StripRoot(theName);
            DeviceParameter aParameter = myParameters.Find(p => !p.IsError && p.Name != null
                && string.Equals(TextHelper.StripRoot(p.Name), aName, StringComparison.OrdinalIgnoreCase));
            return aParameter?.Value;
        }
    }
}

namespace CameraEngine.Utility
{
    // Text helpers shared by the parameter reader and the recorded files.
    internal static class TextHelper
    {
        public static string StripRoot(string theName) =>
            theName.StartsWith("root.", StringComparison.OrdinalIgnoreCase) ? theName.Substring(5) : theName;

        // Splits "key=value" at the first '='; false when there is no key.
        public static bool SplitKeyValue(string theLine, out string theKey, out string theValue)
        {
            int anEquals = theLine.IndexOf('=');
            theKey = anEquals > 0 ? theLine.Substring(0, anEquals).Trim() : null;
            theValue = anEquals > 0 ? theLine.Substring(anEquals + 1) : null;
            return anEquals > 0;
        }

        // Writes "key=value" on one line: CR and LF in the value become spaces.
        public static void WriteKeyValue(TextWriter theWriter, string theKey, object theValue)
        {
            string aValue = Convert.ToString(theValue, CultureInfo.InvariantCulture);
            theWriter.Write(theKey + "=" + aValue.Replace('\r', ' ').Replace('\n', ' ') + "\n");
        }

        // The file name of a path, or the path itself when it is not a valid one.
        public static string FileName(string thePath)
        {
            try
            {
                return Path.GetFileName(thePath);
            }
            catch (ArgumentException)
            {
                return thePath;
            }
        }
    }
}
