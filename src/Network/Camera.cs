/*
 * Wraps one networked device. It holds an address, given as text or as an IPAddress, plus a port
 * and credentials. Load fetches a set of named parameters through ParamCGI and wraps them in a
 * ParameterBrowser. Every derived property and query after that reads a value by its dotted name
 * through Lookup and that browser, so Load must run before any of them. Values come back as
 * strings and are parsed or split per property, and they reflect the device only as of the last
 * Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CameraEngine.Data;
using CameraEngine.Network;
using CameraEngine.Process;
using Utils = CameraEngine.Network.Utils;
using System.Net;
using VirtualCamera.Data;

namespace VirtualCamera.Network
{
    class Camera
    {
        /// <summary>
        /// Set only by the string constructor. While it is non-null, each Load resolves it again
        /// into myAddress.
        /// </summary>
        private string myAddressString;
        private IPAddress myAddress;
        private int myPort;
        private NetworkCredential myCredentials;

        private List<DeviceParameter> myParameterList;
        /// <summary>
        /// Created by Load over the fetched list and null until then; Lookup reads every value
        /// through it.
        /// </summary>
        private ParameterBrowser myBrowser;

        #region Properties
        public IPAddress Address
        {
            get { return myAddress; }
            set { myAddress = value; }
        }

        public int Port
        {
            get { return myPort; }
            set { myPort = value; }
        }

        public NetworkCredential Credentials
        {
            get { return myCredentials; }
            set { myCredentials = value; }
        }

        public int HttpApiVersion
        {
            // int.Parse throws if the looked-up value is not a plain integer, so this property and
            // NumChannels fail on a malformed entry.
            get { return int.Parse(this.Lookup("Properties.API.HTTP.Version")); }
        }

        public List<DeviceParameter> Parameters
        {
            get { return myParameterList; }
        }

        public int NumChannels
        {
            get
            {
                return int.Parse(Lookup("ImageSource.NbrOfSources"));
            }
        }

        public int? RTSPPort
        {
            get
            {
                // Any exception from the lookup or the parse is caught and becomes null, so
                // callers get null both when the port cannot be read and when it is not numeric.
                try
                {
                    return int.Parse(Lookup("Network.RTSP.Port"));
                }
                catch (Exception)
                {

                }
                return null;
            }
        }

        public string[] SupportedResolutions
        {
            get
            {
                string supportedRes = Lookup("Properties.Image.Resolution");
                // Split on commas only, so entries come back exactly as the device lists them,
                // surrounding spaces included.
                return supportedRes.Split(',');
            }
        }

        public FormatTypeContainer[] SupportedFormats
        {
            get
            {
                string supportedFormats = Lookup("Properties.Image.Format");
                // The list is lowercased before matching, so "MJPEG,H264,jpeg" gives [MJPEG,
                // H264]. Names outside the three known formats are dropped, and entries are not
                // trimmed before comparison.
                string[] supportedFormatArray = supportedFormats.ToLower().Split(',');

                List<FormatTypeContainer> newFormats = new List<FormatTypeContainer>();

                foreach (string format in supportedFormatArray)
                {
                    if (format == "mjpeg")
                        newFormats.Add(FormatTypeContainer.MJPEG);
                    else if (format == "mpeg4")
                        newFormats.Add(FormatTypeContainer.MPEG4);
                    else if (format == "h264")
                        newFormats.Add(FormatTypeContainer.H264);
                }

                return newFormats.ToArray();
            }
        }
        #endregion Properties

        #region Construction
        /// <summary>
        /// Private, so instances come only from the two public constructors that set a port and
        /// credentials.
        /// </summary>
        Camera()
        {
            //hidden
        }

        public Camera(string theAddress, int thePort, NetworkCredential theCredentials)
        {
            myAddressString = theAddress;
            myPort = thePort;
            myCredentials = theCredentials;
        }

        public Camera(IPAddress theAddress, int thePort, NetworkCredential theCredentials)
        {
            myAddress = theAddress;
            myPort = thePort;
            myCredentials = theCredentials;
        }

        public enum ParameterSubset
        {
            All,
            AudioVideo,
            Default
        }

        /// <summary>
        /// Resolves a text address, chooses which parameter names to request, fetches them, and
        /// replaces both the list and the browser, so values from an earlier Load are discarded.
        /// </summary>
        public void Load(ParameterSubset theSubset)
        {
            if (myAddressString != null)
            {
                Utils.LookupIPAddress(myAddressString, out myAddress);
            }

            ParamCGI cgi = new ParamCGI();
            List<DeviceParameter> paramList = null;
            // AudioVideo asks for the audio and image groups along with the network and brand
            // entries, while Default asks only for the source counts. For All, paramList stays
            // null and is passed on as null.
            if (theSubset == ParameterSubset.AudioVideo)
            {
                paramList = new List<DeviceParameter>();
                paramList.Add(new DeviceParameter("Network.UPnP.FriendlyName"));
                paramList.Add(new DeviceParameter("Network.RTSP.Port"));
                paramList.Add(new DeviceParameter("Network.HTTP.AuthenticationPolicy"));
                paramList.Add(new DeviceParameter("Network.RTSP.AuthenticateOverHTTP"));
                paramList.Add(new DeviceParameter("brand"));
                paramList.Add(new DeviceParameter("properties"));
                paramList.Add(new DeviceParameter("audio"));
                paramList.Add(new DeviceParameter("audiosource"));
                paramList.Add(new DeviceParameter("image"));
                paramList.Add(new DeviceParameter("imagesource"));
            }
            else if (theSubset == ParameterSubset.Default)
            {
                paramList = new List<DeviceParameter>();
                paramList.Add(new DeviceParameter("Network.UPnP.FriendlyName"));
                paramList.Add(new DeviceParameter("Network.RTSP.Port"));
                paramList.Add(new DeviceParameter("AudioSource.NbrOfSources"));
                paramList.Add(new DeviceParameter("ImageSource.NbrOfSources"));
                paramList.Add(new DeviceParameter("Network.HTTP.AuthenticationPolicy"));
                paramList.Add(new DeviceParameter("Network.RTSP.AuthenticateOverHTTP"));
                paramList.Add(new DeviceParameter("brand"));
                paramList.Add(new DeviceParameter("properties"));
            }
            
            this.myParameterList = cgi.GetParameters(myAddress, myPort, myCredentials, paramList, false);
            // The browser wraps only the list just fetched, so which names Lookup can resolve
            // depends on the subset chosen above.
            this.myBrowser = new ParameterBrowser(this.Parameters);
        }

        #endregion Construction

        #region Dynamic Queries
        public string GetResolution(int theChannel)
        {
            // The channel number goes straight into the name: channel 0 reads
            // "Image.I0.Appearance.Resolution".
            string param = string.Format("Image.I{0}.Appearance.Resolution", theChannel);
            return this.Lookup(param);
        }

        public int GetFPS(int theChannel)
        {
            string param = string.Format("Image.I{0}.Stream.FPS", theChannel);
            // Parsed as an integer, so a non-numeric FPS value throws.
            return int.Parse(this.Lookup(param));
        }
        #endregion Dynamic Queries

        #region Helpers
        /// <summary>
        /// Every read goes through here. It throws NullReferenceException if called before Load has
        /// created the browser.
        /// </summary>
        private string Lookup(string theParameter)
        {
            return myBrowser.LookupParameter(theParameter);
        }

        #endregion Helpers
    }
}
