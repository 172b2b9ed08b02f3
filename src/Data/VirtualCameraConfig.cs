using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;

using CameraEngine.Config;
using CameraEngine.Data;

namespace VirtualCamera.Data
{
    using VirtualCamera.Process;

    #region *** VirtualCameraConfig ***
    /// <summary>
    /// Represents the configuration for a VirtualCamera.
    /// </summary>
    internal class VirtualCameraConfig : IGenericVirtualCamera
    {
        #region *** Attributes ***

        #region *** Private fields ***
        private int myHTTPPort;

        private int myDeviceHTTPPort;

        private IPAddress myAddress;

        private string myDeviceAddress;

        private NetworkCredential myCredentials;

        private NetworkCredential myDeviceCredentials;

        private bool myEnableAudio;

        private bool myMPEG4Enabled;

        private bool myMJPEGEnabled;

        private bool myStClientEnabled;

        private string myLocalWebRootPath;

        private int myCacheTime;

        private RTPSettings myRTPSettings;

        private ParameterSettings myParameterSettings;

        private List<Channel> myChannels;

        private bool myIsEnabled;

        private string myDescription;

        /// <summary>
        /// Not among the XML fields, so it is not written by the project serialization shown here.
        /// </summary>
        private string myFileName;
        #endregion
        #endregion

        #region *** Properties ***
        public string FileName
        {
            get { return myFileName; }
            set { myFileName = value; }
        }

        public string Description
        {
            get { return myDescription; }
            set { myDescription = value; }
        }

        public bool IsEnabled
        {
            get { return myIsEnabled; }
            set { myIsEnabled = value; }
        }

        /// <summary>
        /// IP port for HTTP streaming
        /// </summary>
        public int HTTPPort
        {
            get { return myHTTPPort; }
            set { myHTTPPort = value; }
        }

        /// <summary>
        /// Port to reedirect to device on, if "OverRide" is specified in parameters.
        /// </summary>
        public int DeviceHTTPPort
        {
            get { return myDeviceHTTPPort; }
            set { myDeviceHTTPPort = value; }
        }

        /// <summary>
        /// Held as IPAddress, unlike DeviceAddress which stays a plain string.
        /// </summary>
        public IPAddress Address
        {
            get { return myAddress; }
            set { myAddress = value; }
        }

        public string DeviceAddress
        {
            get { return myDeviceAddress; }
            set { myDeviceAddress = value; }
        }

        /// <summary>
        /// Credentials to use when logging into this VCAMr.
        /// </summary>
        public NetworkCredential Credentials
        {
            get { return myCredentials; }
            set { myCredentials = value; }
        }

        /// <summary>
        /// Credentials to use when relaying requests to device, if "UsePermanent" is specified in 
        /// parameters.
        /// </summary>
        public NetworkCredential DeviceCredentials
        {
            get { return myDeviceCredentials; }
            set { myDeviceCredentials = value; }
        }

        /// <summary>
        /// Enable sending and reciving audio.
        /// </summary>
        public bool EnableAudio
        {
            get { return myEnableAudio; }
            set { myEnableAudio = value; }
        }

        /// <summary>
        /// Enable sending and receiving MPEG4 video.
        /// </summary>
        public bool MPEG4Enabled
        {
            get { return myMPEG4Enabled; }
            set { myMPEG4Enabled = value; }
        }

        /// <summary>
        /// Enable sending and receiving MJPEG video.
        /// </summary>
        public bool MJPEGEnabled
        {
            get { return myMJPEGEnabled; }
            set { myMJPEGEnabled = value; }
        }

        /// <summary>
        /// Enable client-side stream switching.
        /// </summary>
        public bool StClientEnabled
        {
            get { return myStClientEnabled; }
            set { myStClientEnabled = value; }
        }

        /// <summary>
        /// Path to custom-defined HTML content (cgi-bin, pages, etc).
        /// </summary>
        public string LocalWebRootPath
        {
            get { return myLocalWebRootPath; }
            set { myLocalWebRootPath = value; }
        }

        /// <summary>
        /// default cache time to send in HTTP replies (expires).
        /// </summary>
        public int CacheTime
        {
            get { return myCacheTime; }
            set { myCacheTime = value; }
        }

        /// <summary>
        /// RTPSettings, Parameters and Channels have no setters; callers change their contents, and
        /// the instances created in the constructor last for the object's lifetime.
        /// </summary>
        public RTPSettings RTPSettings
        {
            get { return myRTPSettings; }
        }

        public ParameterSettings Parameters
        {
            get { return myParameterSettings; }
        }

        public List<Channel> Channels
        {
            get { return myChannels; }
        }
        #endregion

        #region *** Constructors ***
        /// <summary>
        /// Constructs an empty VirtualCamera configuration.
        /// </summary>
        public VirtualCameraConfig()
        {
            // Created here so these three properties are never null, even for an empty
            // configuration.
            myRTPSettings = new RTPSettings();
            myChannels = new List<Channel>();
            myParameterSettings = new ParameterSettings();
            // Audio is on by default; all other flags start false and the ports and cache time
            // start at 0.
            myEnableAudio = true;
        }
        #endregion

        /// <summary>
        /// Change notifications go through the global ServiceMgr singleton, so it must be set up
        /// before this is called.
        /// </summary>
        public void TriggerChange ( ConfigChangeType theChangeType )
        {
            ServiceMgr.Instance.BlueprintManager.TriggerVirtualCameraChanged(this, theChangeType);
        }
    }
    #endregion
}
