using System;
using System.Collections.Generic;

using System.Net;

using CameraEngine.Data;
using CameraEngine.Config;
using CameraEngine.Network;
using CameraEngine.Config.MJPEG;
using CameraEngine.Data.MJPEG;
using CameraEngine.Config.MPEG4;

using VirtualCamera.Data;

namespace VirtualCamera.Process
{
    /// <summary>
    /// A factory designed to produce instances of <see cref="VirtualCameraConfig"/>.
    /// </summary>
    internal class VirtualCameraFactory
    {
        #region Member Variables

        /// <summary>
        /// The service that we are running within.
        /// </summary>
        private ServiceMgr myService;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructs a new virtual camera factory.
        /// </summary>
        public VirtualCameraFactory(ServiceMgr theService)
        {
            myService = theService;
        }

        #endregion

        #region Configuration Creation methods

        /// <summary>
        /// Constructs a generic configuration object that represents a virtual camera that was 
        /// produced from a real camera. The supplied set of device parameters is used to initialize
        /// to state of the virtual camera.
        /// </summary>
        /// <param name="theAddress">The IP address of the real camera.</param>
        /// <param name="thePort">The HTTP port of the real camera.</param>
        /// <param name="theCredentials">The credentials that we should use to access the real camera.</param>
        /// <param name="theParameters">The parameters of the real camera.</param>
        /// <param name="theNumberOfCopies">The number of copies of the device that are required.</param>
        /// <param name="theFirstPortNumber">The starting HTTP port number to use for the virtual
        /// cameras created by this function.</param>
        /// <param name="theFirstSerialNumber">The original serial number if the camera, as a string of
        /// hexadecimal digits.</param>
        /// <param name="theSetFriendlyName">Set to true if the virtual camera should include the serial number
        /// in the UPnP friendly name, false otherwise.</param>
        /// <returns>A list of <see cref="VirtualCameraConfig"/> objects. Calling 
        /// <see cref="CreateVirtualCameraFromConfig"/> will produce an appropiate virual camera
        /// instance.</returns>
        public List<VirtualCameraConfig> CreateFromRealCamera(string theAddress, int thePort,
            NetworkCredential theCredentials, List<DeviceParameter> theParameters,
            int theNumberOfCopies, int theFirstPortNumber, string theFirstSerialNumber, bool theSetFriendlyName,
            IPAddress theVirtualAddress, bool stClientEnabled, string theStServerSocketAddress)
        {
            List<VirtualCameraConfig> myList = new List<VirtualCameraConfig>();

            //Read the number of live sources available on the device.
            int myNbrOfSources;
            // Missing or non-numeric values fall back to a single source, so every camera gets at
            // least one channel.
            if (!int.TryParse(ReadParameterValue(theParameters, "ImageSource.NbrOfSources"), out myNbrOfSources))
            {
                myNbrOfSources = 1;
            }

            //Convert the RTSP port number into a numeric value.
            int? myRTSPPort = null;
            int myRTSPPortNumber;
            // If the port is absent or not numeric, the value stays null and CreateLiveSources
            // adds no MPEG-4 or H.264 descriptions, only MJPEG.
            if (int.TryParse(ReadParameterValue(theParameters, "Network.RTSP.Port"), out myRTSPPortNumber))
            {
                myRTSPPort = myRTSPPortNumber;
            }

            //Read the product short name from the device.
            string myProductShortName = "";
            myProductShortName = ReadParameterValue(theParameters, "Brand.ProdShortName");

            //Convert the serial number into a numeric.
            long myFirstSerialNumber = Int64.Parse(theFirstSerialNumber, System.Globalization.NumberStyles.HexNumber);

            // Lowercased so the "mpeg4" and "h264" checks below match any case the device reports.
            string myVideoFormats = ReadParameterValue(theParameters, "Properties.Image.Format").ToLower();
            bool myMPEG4Capable = myVideoFormats.Contains("mpeg4");
            bool myH264Capable = myVideoFormats.Contains("h264");
            string myAPIVersion = ReadParameterValue(theParameters, "Properties.API.HTTP.Version");
            // Any "3" in the version string counts, so a version such as "1.3" or "3.0" both
            // enable multiple MPEG streams per source.
            bool myMultiMpegStreamCapable = myAPIVersion.Contains("3");

            // Each copy's HTTP port and serial number step by the same index. Copy 2 of a run that
            // starts at port 8000 gets port 8002 and serial first + 2. A count of zero or less
            // returns an empty list.
            for (int i = 0; i < theNumberOfCopies; i++)
            {
                //First create the virtual camera instance.
                VirtualCameraConfig myCamera = new VirtualCameraConfig();
                //Start all cameras on the same address as the service.
                myCamera.Address = theVirtualAddress;
                //Generate the multicast addresses based on the serial number of the camera.
                GenerateMulticastAddresses(myCamera, myFirstSerialNumber + i);
                //Configure ports.
                myCamera.HTTPPort = theFirstPortNumber + i;

                //The virtual camera uses the same credentials as the real camera.
                myCamera.Credentials = theCredentials;
                // A null web root path, together with the device address below, makes this copy
                // front the real camera rather than local content.
                myCamera.LocalWebRootPath = null;

                //Set the address for the physical device.
                myCamera.DeviceAddress = theAddress;
                myCamera.DeviceHTTPPort = thePort;
                myCamera.DeviceCredentials = theCredentials;

                //Set the sequential description.
                myCamera.Description = String.Format(Properties.Resources.VirtualCamerFactory_RealDescription, theAddress);
                // Both flags are always turned on here. Which MPEG streams actually exist still
                // depends on the channel descriptions built below.
                myCamera.MJPEGEnabled = true;
                myCamera.MPEG4Enabled = true;
                myCamera.StClientEnabled = stClientEnabled;

                //Create virtual parameters for this instance.
                CreateVirtualParameters(theFirstPortNumber+i, theParameters, theSetFriendlyName,
                    myProductShortName, myFirstSerialNumber+i, myCamera, theStServerSocketAddress);

                //Create the live sources for this instance.
                CreateLiveSources(GetIPAddress(theAddress), theAddress, thePort, myRTSPPort, theCredentials,
                    myNbrOfSources, myCamera, myMPEG4Capable, myH264Capable, myMultiMpegStreamCapable);

                //Store the virtual camera.
                myList.Add(myCamera);
            }

            return myList;
        }

        /// <summary>
        /// Returns whatever Utils.LookupIPAddress gives in its out value, null when the host does
        /// not resolve.
        /// </summary>
        private IPAddress GetIPAddress(string theAddress)
        {
            IPAddress myAddress;
            Utils.LookupIPAddress(theAddress, out myAddress);
            return myAddress;
        }

        /// <summary>
        /// Produce multicast addresses for the virtual camera based on its default serial number.
        /// </summary>
        /// <param name="theConfig">The configuration to update.</param>
        /// <param name="aSerialNumber">The serial number of the camera as a numeric value.</param>
        private static void GenerateMulticastAddresses(VirtualCameraConfig theConfig, long aSerialNumber)
        {
            //Generate multicast addresses.
            string myMacAddress = aSerialNumber.ToString("X");
            IPAddress myVideoAddress;
            IPAddress myAudioAddress;
            // Group 0 of 1: the one pair of video and audio addresses derived from this MAC. They
            // must stay matched with how the service reads them.
            DefaultMulticastAddress.CalculateAddresses(myMacAddress, 0, 1, out myVideoAddress, out myAudioAddress);
            theConfig.RTPSettings.VideoMulticastAddress = myVideoAddress;
            theConfig.RTPSettings.AudioMulticastAddress = myAudioAddress;
        }

        /// <summary>
        /// Populates the specified configuration with live source descriptions
        /// determined from the other specified parameters.
        /// </summary>
        /// <param name="theAddress">The IP Address of the camera, null if its host did not resolve.</param>
        /// <param name="theHost">The camera's address as given.</param>
        /// <param name="thePort">The HTTP port on the camera for MJPEG access.</param>
        /// <param name="theRTSPPort">The RTSP port for MJPEG access.</param>
        /// <param name="theCredentials">The credentials to use to access the camera.</param>
        /// <param name="theNumberOfChannels">The number of sources to configure.</param>
        /// <param name="theConfig">The configuration to update.</param>
        /// <param name="theMPEG4Capable">A boolean indicating if the camera supports MPEG-4.</param>
        /// <param name="theH264Capable">A boolean indicating if the camera supports H264.</param>
        /// <param name="theMultiMpegStreamCapable">A boolean indicating if the camera supports 
        /// API Version 3. This will be true for cameras with multiple source/channel support.</param>
        private static void CreateLiveSources(IPAddress theAddress, string theHost, int thePort, int? theRTSPPort,
            NetworkCredential theCredentials, int theNumberOfChannels, VirtualCameraConfig theConfig, 
            bool theMPEG4Capable, bool theH264Capable, bool theMultiMpegStreamCapable)
        {
            //Create the live sources.
            for (int i = 0; i < theNumberOfChannels; i++)
            {
                // Each channel starts with fresh lists, so descriptions are never shared between
                // channels.
                List<MPEG4Description> myMpegChannelDescription = new List<MPEG4Description>();
                SourceDescriptionList myMJPEGChannelDescription = new SourceDescriptionList();

                // MPEG streams need an RTSP port. Without one the channel carries only MJPEG.
                if (theRTSPPort.HasValue)
                {
                    if (theMPEG4Capable)
                    {
                        MPEG4LiveDescription myMPEGDescription = new MPEG4LiveDescription();
                        myMPEGDescription.ContentType = MPEGContentType.MPEG4;
                        myMPEGDescription.Address = theAddress;
                        myMPEGDescription.Port = theRTSPPort;
                        // Channels are numbered from 1 on the device, while the loop counts from
                        // 0.
                        myMPEGDescription.Channel = i + 1;
                        myMPEGDescription.Credentials = theCredentials;
                        // When both formats are supported, each is marked as default, and the
                        // channel receives both.
                        myMPEGDescription.IsDefault = true;
                        myMPEGDescription.IsSharable = true;
                        myMPEGDescription.TransportMethod = TransportMethods.UnicastRTP;
                        myMPEGDescription.FPS = null;
                        myMPEGDescription.Resolution = null;
                        myMPEGDescription.AllowMultipleSourceStreams = theMultiMpegStreamCapable;
                        myMpegChannelDescription.Add(myMPEGDescription);
                    }

                    if (theH264Capable)
                    {
                        MPEG4LiveDescription myH264Description = new MPEG4LiveDescription();
                        myH264Description.ContentType = MPEGContentType.H264;
                        myH264Description.Address = theAddress;
                        myH264Description.Port = theRTSPPort;
                        myH264Description.Channel = i + 1;
                        myH264Description.Credentials = theCredentials;
                        myH264Description.IsDefault = true;
                        myH264Description.IsSharable = true;
                        myH264Description.TransportMethod = TransportMethods.UnicastRTP;
                        myH264Description.FPS = null;
                        myH264Description.Resolution = null;
                        myH264Description.AllowMultipleSourceStreams = theMultiMpegStreamCapable;
                        myMpegChannelDescription.Add(myH264Description);
                    }
                }
                    
                //Add a source to the channel.
                MJPEGLiveSourceDescription myMJPEGDescription = new MJPEGLiveSourceDescription();
                // MJPEG is always added, whatever the codec support, so every channel has at least
                // one source. Its address may be a host name, so one that does not resolve now is
                // kept as given.
                myMJPEGDescription.Address = theAddress != null ? theAddress.ToString() : theHost;
                myMJPEGDescription.Port = thePort;
                myMJPEGDescription.Channel = i + 1;
                myMJPEGDescription.Credentials = theCredentials;
                myMJPEGDescription.Sharable = true;
                myMJPEGChannelDescription.Add(myMJPEGDescription);

                //Add the channel to the virtual camera.
                theConfig.Channels.Add(new CameraEngine.Config.Channel(myMpegChannelDescription, myMJPEGChannelDescription));
            }
        }

        /// <summary>
        /// Creates the virtual parameters for the virtual camera
        /// so we do not append them to the device parameters.
        /// </summary>
        /// <param name="theParameters">The device parameters.</param>
        /// <param name="theSetFriendlyName">Set to true if the friendly name should be updated to
        /// include the serial number.</param>
        /// <param name="theProductShortName">The product short name for the real camera.</param>
        /// <param name="theSerialNumber">The serial number of the camera as a numeric value.</param>
        /// <param name="theConfig">The configuration to update.</param>
        private void CreateVirtualParameters(int thePort, List<DeviceParameter> theParameters, bool theSetFriendlyName,
            string theProductShortName, long theSerialNumber, VirtualCameraConfig theConfig, string theStServerSocketAddress)
        {
            // A null list is allowed; CreateFromBlank passes null to get only the computed
            // parameters below.
            if (theParameters != null)
            {
                foreach (DeviceParameter myParameter in theParameters)
                {
                    //Calculated virtual parameter, update the serial and MAC address.
                    string myName = myParameter.Name.Replace("root.", "");
                    // The serial number, ports, remote URL and MAC are skipped here and re-added
                    // below with per-copy values. Copying the device's values as well would create
                    // duplicates, and UpdateVirtualParameters rejects duplicates when merging.
                    if (string.Compare(myName, "Properties.System.SerialNumber", true) != 0)
                    {
                        //Check if we are setting the friendly name.
                        if (string.Compare(myName, "Network.UPnP.FriendlyName", true) == 0)
                        {
                            // The device's friendly name is dropped only when a serial-based name
                            // replaces it below. Otherwise the device's own name is kept.
                            if (theSetFriendlyName)
                                continue;
                        }

                        if (string.Compare(myName, "Network.RTSP.Port", true) != 0
                            && string.Compare(myName, "System.BoaPort", true) != 0
                            && string.Compare(myName, "RemoteService.RemoteServerURL", true) != 0
                            && string.Compare(myName, "Network.eth0.MACAddress", true) != 0)
                        {
                            // Copied device values are added as editable, not read-only.
                            theConfig.Parameters.Parameters.Add(new VirtualParameter(
                                            myName, myParameter.Value, false));
                        }
                    }
                }
            }

            //Set the serial number.
            theConfig.Parameters.Parameters.Add(new VirtualParameter("Properties.System.SerialNumber", 
                theSerialNumber.ToString("X"), true));

            //Set the ports. Must set the RTSP ports so that the port does not wrap around
            //at some point in the service, thus preventing any clients from connecting.
            theConfig.Parameters.Parameters.Add(new VirtualParameter("System.BoaPort",
                                                                     thePort.ToString(), false));
            // RTSP is given the same number as the HTTP port, so each copy's RTSP port is also
            // unique within the run.
            theConfig.Parameters.Parameters.Add(new VirtualParameter("Network.RTSP.Port",
                                                                     thePort.ToString(), false));

            //Add the remote server url.
            theConfig.Parameters.Parameters.Add(new VirtualParameter("RemoteService.RemoteServerURL",
                theStServerSocketAddress, true));

            //Setup the MAC address.
            string myMACOUI = Properties.Settings.Default.VirtualCamera_SerialNumber;
            // The MAC is built from the settings value and the serial number in hex, so it differs
            // for each copy.
            string myMACAddress = Utils.FormatMacAddress(theSerialNumber.ToString("X"), myMACOUI);
            theConfig.Parameters.Parameters.Add(new VirtualParameter("Network.eth0.MACAddress",
                                                                     myMACAddress, true));

            // The name takes the form "short name - serial in hex", for example "M1031 -
            // 408C100001".
            if (theSetFriendlyName)
            {
                //Format the serial number to display in the friendly name.
                theConfig.Parameters.Parameters.Add(new VirtualParameter("Network.UPnP.FriendlyName",
                    string.Format("{0} - {1}", theProductShortName, theSerialNumber.ToString("X"))
                    ,false));
            }
        }

        /// <summary>
        /// Looks up a parameter from the collection supplied.
        /// </summary>
        /// <param name="theParameters">The collection of parameters to search against.</param>
        /// <param name="theParameter">The name of the parameter to lookup.</param>
        /// <returns>If the named parameter is found in the collection its value, otherwise
        /// an empty string.</returns>
        private string ReadParameterValue(List<DeviceParameter> theParameters, string theParameter)
        {
            string myName = theParameter.ToLower();
            foreach (DeviceParameter myParameter in theParameters)
            {
                // Names match case-insensitively, and every "root." is removed from the device
                // name, so "root.Network.RTSP.Port" matches "Network.RTSP.Port". Only the first
                // match is returned.
                if (myParameter.Name.ToLower().Replace("root.", "") == myName)
                {
                    return myParameter.Value;
                }
            }

            // A missing parameter gives an empty string, never null. Callers rely on this to call
            // ToLower or Contains, and to let TryParse fail into its default.
            return "";
        }

        /// <summary>
        /// Sets the specified virtual parameter on the supplied parameters collection. If the parameter
        /// already exists it's value is replaced, otherwise the parameter is added.
        /// </summary>
        /// <param name="theCamera">The camera that have the parameter.</param>
        /// <param name="theParameter">The name of the parameter.</param>
        /// <param name="theValue">The value of the parameter.</param>
        /// <param name="theReadOnly">A boolean indicating if the parameter should be readonly,
        /// true if it should not be editable, false if it should.</param>
        private void SetParameterValue(IGenericVirtualCamera theCamera, string theParameter, string theValue,
            bool theReadOnly)
        {
            // The lookup updates an existing entry in place, so a template never ends up with two
            // entries of the same name.
            VirtualParameter myParameter = theCamera.Parameters.LookupParameter(theParameter);
            if (myParameter != null)
            {
                myParameter.Value = theValue;
                myParameter.ReadOnly = theReadOnly;
            }
            else
            {
                theCamera.Parameters.Parameters.Add(new VirtualParameter(theParameter, theValue,
                    theReadOnly));
            }
        }

        /// <summary>
        /// Constructs a configuration object that represents a virtual camera produced from the supplied blueprint.
        /// </summary>
        /// <param name="theBlueprint">The virtual camera to use as a template.</param>
        /// <param name="theNumberOfCopies">The number of copies of the device that are required.</param>
        /// <param name="theFirstPortNumber">The starting HTTP port number to use for the virtual
        /// cameras created by this function.</param>
        /// <param name="theFirstSerialNumber">The original serial number if the camera, as a string of
        /// hexadecimal digits.</param>
        /// <param name="theSetFriendlyName">Set to true if the virtual camera should include the serial number
        /// in the UPnP friendly name, false otherwise.</param>
        /// <returns>A list of <see cref="VirtualCameraConfig"/> objects. Calling 
        /// <see cref="CreateVirtualCameraFromConfig"/> will produce an appropiate virual camera
        /// instance.</returns>
        public List<VirtualCameraConfig> CreateFromBlueprint(IGenericVirtualCamera theBlueprint,
            int theNumberOfCopies, int theFirstPortNumber, string theFirstSerialNumber, bool theSetFriendlyName,
            IPAddress theVirtualAddress, bool theStClientEnabled, string theStServerSocketAddress)
        {
            List<VirtualCameraConfig> myList = new List<VirtualCameraConfig>();

            //Convert the serial number into a numeric.
            long myFirstSerialNumber = Int64.Parse(theFirstSerialNumber, System.Globalization.NumberStyles.HexNumber);

            //Read the product short name from the device.
            string myProductShortName;
            VirtualParameter myParameter = theBlueprint.Parameters.LookupParameter("Brand.ProdShortName");
            // Templates without a short name fall back to the blank-model resource text in the
            // friendly name.
            myProductShortName = myParameter != null ? myParameter.Value : Properties.Resources.VirtualCameraFactory_BlankModel;

            for (int i = 0; i < theNumberOfCopies; i++)
            {
                //First create the virtual camera instance.
                VirtualCameraConfig myCamera = CreateVirtualCameraConfigFromGeneric(theBlueprint);
                //Start all cameras on the same address as the service.
                myCamera.Address = theVirtualAddress;
                //Generate the multicast addresses based on the serial number of the camera.
                GenerateMulticastAddresses(myCamera, myFirstSerialNumber + i);
                //Configure ports.
                myCamera.HTTPPort = theFirstPortNumber + i;
                
                //Set the client setting.
                myCamera.StClientEnabled = theStClientEnabled;

                //Set the updated virtual parameters.
                SetParameterValue(myCamera, "Properties.System.SerialNumber",
                    (myFirstSerialNumber + i).ToString("X"), true);
                // Unlike CreateVirtualParameters, which adds the ports as editable, these are set
                // read-only.
                SetParameterValue(myCamera, "System.BoaPort",
                    (theFirstPortNumber + i).ToString(), true);
                SetParameterValue(myCamera, "Network.RTSP.Port",
                    (theFirstPortNumber + i).ToString(), true);
                SetParameterValue(myCamera, "RemoteService.RemoteServerURL", theStServerSocketAddress, true);

                //Setup the MAC address.
                string myMACOUI = Properties.Settings.Default.VirtualCamera_SerialNumber;
                string myMACAddress = Utils.FormatMacAddress((myFirstSerialNumber + i).ToString("X"), myMACOUI);
                SetParameterValue(myCamera, "Network.eth0.MACAddress", myMACAddress, true);

                if (theSetFriendlyName)
                {
                    SetParameterValue(myCamera, "Network.UPnP.FriendlyName",
                        string.Format("{0} - {1}", myProductShortName, (myFirstSerialNumber + i).ToString("X"))
                        , false);
                }

                myList.Add(myCamera);
            }

            return myList;
        }

        /// <summary>
        /// Constructs a generic virtual camera object based on some basic settings.
        /// </summary>
        /// <returns>A <see cref="VirtualCameraConfig"/> object that represents a generic
        /// virtual camera.</returns>
        public List<VirtualCameraConfig> CreateFromBlank(int theNumberOfCopies,
            int theFirstPortNumber, string theFirstSerialNumber, bool theSetFriendlyName,
            IPAddress theVirtualAddress, bool stClientEnabled, string theStServerSocketAddress)
        {
            List<VirtualCameraConfig> myList = new List<VirtualCameraConfig>();

            //Convert the serial number into a numeric.
            long myFirstSerialNumber = Int64.Parse(theFirstSerialNumber, System.Globalization.NumberStyles.HexNumber);

            for (int i = 0; i < theNumberOfCopies; i++)
            {
                //First create the virtual camera instance.
                VirtualCameraConfig myCamera = new VirtualCameraConfig();
                //Start all cameras on the same address as the service.
                myCamera.Address = theVirtualAddress;
                //Generate the multicast addresses based on the serial number of the camera.
                GenerateMulticastAddresses(myCamera, myFirstSerialNumber + i);
                //Configure ports.
                myCamera.HTTPPort = theFirstPortNumber + i;

                //The virtual camera itself does not require a set of credentials to access it.
                myCamera.Credentials = null;
                // With no device address and no live sources, this camera serves only what the
                // service itself provides.
                myCamera.LocalWebRootPath = null;

                //No device.
                myCamera.DeviceAddress = null;

                //Set the sequential description.
                myCamera.Description = "";
                myCamera.MJPEGEnabled = true;
                myCamera.MPEG4Enabled = true;
                myCamera.StClientEnabled = stClientEnabled;

                //Create virtual parameters for this instance.
                CreateVirtualParameters(theFirstPortNumber + i, null, theSetFriendlyName,
                    Properties.Resources.VirtualCameraFactory_BlankModel, myFirstSerialNumber + i, 
                    myCamera, theStServerSocketAddress);

                myList.Add(myCamera);
            }

            return myList;

        }

        #endregion

        #region Virtual Camera Conversion Methods

        /// <summary>
        /// Converts a <see cref="VirtualCameraConfig"/> object into a
        /// <see cref="VirtualCameraInstance" />.
        /// </summary>
        /// <param name="theConfig">The configuration to convert.</param>
        /// <returns>A virtual camera instance.</returns>
        public VirtualCameraInstance CreateVirtualCameraFromConfig(VirtualCameraConfig theConfig)
        {
            VirtualCameraInstance myInstance = new VirtualCameraInstance();

            CopyGenericVirtualCamera(theConfig, myInstance);

            return myInstance;
        }

        /// <summary>
        /// Converts a <see cref="IGenericVirtualCamera"/> object into a
        /// <see cref="VirtualCameraConfig" />.
        /// </summary>
        /// <param name="theCamera">The camera to convert.</param>
        /// <returns>A virtual camera configuration</returns>
        public VirtualCameraConfig CreateVirtualCameraConfigFromGeneric(IGenericVirtualCamera theCamera)
        {
            VirtualCameraConfig myConfig = new VirtualCameraConfig();

            CopyGenericVirtualCamera(theCamera, myConfig);

            return myConfig;
        }

        /// <summary>
        /// Copies the basic properties of one generic virtual camera into another.
        /// </summary>
        /// <param name="theSource">The source instance to copy values from.</param>
        /// <param name="theDestination">The destination instance to copy values to.</param>
        internal void CopyGenericVirtualCamera(IGenericVirtualCamera theSource, IGenericVirtualCamera theDestination)
        {
            // The default clears the destination's parameters, so the destination ends up with
            // exactly the source's set.
            CopyGenericVirtualCamera(theSource, theDestination, true);
        }

        /// <summary>
        /// Copies the basic properties of one generic virtual camera into another.
        /// </summary>
        /// <param name="theSource">The source instance to copy values from.</param>
        /// <param name="theDestination">The destination instance to copy values to.</param>
        /// <param name="clearParameters">Boolean indicating if destination parameters should be cleared before
        /// copying virtual parameters from source.</param>
        internal void CopyGenericVirtualCamera(IGenericVirtualCamera theSource, IGenericVirtualCamera theDestination, bool clearParameters)
        {
            theDestination.Address = theSource.Address;

            theDestination.CacheTime = theSource.CacheTime;
            theDestination.Credentials = theSource.Credentials;
            theDestination.DeviceAddress = theSource.DeviceAddress;
            theDestination.DeviceCredentials = theSource.DeviceCredentials;
            theDestination.DeviceHTTPPort = theSource.DeviceHTTPPort;
            theDestination.EnableAudio = theSource.EnableAudio;
            theDestination.HTTPPort = theSource.HTTPPort;
            theDestination.LocalWebRootPath = theSource.LocalWebRootPath;
            theDestination.MJPEGEnabled = theSource.MJPEGEnabled;
            theDestination.MPEG4Enabled = theSource.MPEG4Enabled;
            theDestination.StClientEnabled = theSource.StClientEnabled;
            theDestination.Description = theSource.Description;

            theDestination.RTPSettings.AudioMulticastAddress = theSource.RTPSettings.AudioMulticastAddress;
            theDestination.RTPSettings.RTPMaxPort = theSource.RTPSettings.RTPMaxPort;
            theDestination.RTPSettings.RTPMinPort = theSource.RTPSettings.RTPMinPort;
            theDestination.RTPSettings.RTPMulticastAudioPort = theSource.RTPSettings.RTPMulticastAudioPort;
            theDestination.RTPSettings.RTPMulticastVideoPort = theSource.RTPSettings.RTPMulticastVideoPort;
            theDestination.RTPSettings.VideoMulticastAddress = theSource.RTPSettings.VideoMulticastAddress;

            theDestination.Parameters.AutoAddVirtualParameters = theSource.Parameters.AutoAddVirtualParameters;
            theDestination.Parameters.DeviceParametersReadOnly = theSource.Parameters.DeviceParametersReadOnly;
            theDestination.Parameters.DisableVirtualParameters = theSource.Parameters.DisableVirtualParameters;
            theDestination.Parameters.VirtualParametersReadOnly = theSource.Parameters.VirtualParametersReadOnly;

            // Parameters are copied before the channels. Any exception for duplicates here leaves
            // the scalar fields already copied but the channels unchanged.
            UpdateVirtualParameters(theSource, theDestination, clearParameters);

            // Channels are always replaced entirely, whatever clearParameters says.
            theDestination.Channels.Clear();

            //Clone the data.
            foreach (CameraEngine.Config.Channel myChannel in theSource.Channels)
            {
                List<MPEG4Description> myMpegDescriptions = null;
                SourceDescriptionList myMJPEGDescription = null;

                if (myChannel.MPEG4 != null)
                {
                    myMpegDescriptions = new List<MPEG4Description>();
                    foreach (MPEG4Description myMPEGDescription in myChannel.MPEG4)
                    {
                        // MPEG descriptions are cloned so that later per-copy edits do not change
                        // the source.
                        myMpegDescriptions.Add(myMPEGDescription.Clone());
                    }
                }

                if (myChannel.MJPEG != null)
                {
                    // The MJPEG list is passed on as the same object, not copied, so source and
                    // destination share it.
                    myMJPEGDescription = myChannel.MJPEG;
                }
                
                theDestination.Channels.Add(new CameraEngine.Config.Channel(myMpegDescriptions, myMJPEGDescription));
            }
        }

        /// <summary>
        /// Updates the destination virtual camera with virtual parameters from the source
        /// </summary>
        /// <param name="theSource">The source to draw parameters from</param>
        /// <param name="theDestination">The destination to write parameters to</param>
        /// <param name="clearParameters">Boolean indicating if the destination should have parameters cleared before add from source</param>
        private static void UpdateVirtualParameters(IGenericVirtualCamera theSource, IGenericVirtualCamera theDestination, bool clearParameters)
        {
            // Locks the source's list while it is being enumerated. The destination's list is not
            // locked.
            lock (theSource.Parameters.Parameters)
            {
                if (clearParameters)
                {
                    // The destination ends up holding new VirtualParameter objects with the same
                    // name, value and read-only flag, never the source's objects.
                    theDestination.Parameters.Parameters.Clear();
                    foreach (VirtualParameter myParameter in theSource.Parameters.Parameters)
                    {
                        theDestination.Parameters.Parameters.Add(new VirtualParameter(myParameter.Name, myParameter.Value, myParameter.ReadOnly));
                    }
                }
                else
                {
                    foreach (VirtualParameter myVirtualParameter in theSource.Parameters.Parameters)
                    {
                        VirtualParameter sourceParameter = myVirtualParameter;
                        // Names are compared case-insensitively, matching how the names are read
                        // elsewhere.
                        List<VirtualParameter> myParameters = theDestination.Parameters.Parameters.FindAll(delegate(VirtualParameter t) { return string.Compare(t.Name, sourceParameter.Name, true) == 0; });
                        // Zero or one match is replaced by the source value; two or more cannot be
                        // resolved to one entry, so the merge stops with an exception.
                        if (myParameters.Count <= 1)
                        {
                            if (myParameters.Count == 1)
                            {
                                theDestination.Parameters.Parameters.Remove(myParameters[0]);
                            }
                            theDestination.Parameters.Parameters.Add(new VirtualParameter(sourceParameter.Name, sourceParameter.Value, sourceParameter.ReadOnly));
                        }
                        else
                        {
                            throw new Exception("Duplicate virtual parameters exist for the destination virtual camera with virtual port " + theDestination.HTTPPort + ")");
                        }
                    }
                }
            }
        }


        #endregion
    }
}
