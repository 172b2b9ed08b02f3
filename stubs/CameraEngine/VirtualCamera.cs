// Stand-in for the camera engine library, written from the program's callers only.
// The virtual camera itself, its status, and the engine-wide helpers and settings. A started
// camera only holds its HTTP port open (it serves nothing) and sends no traffic; SSDP
// announcements are only written to the log.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

using CameraEngine.Config;
using CameraEngine.Config.MJPEG;
using CameraEngine.Config.MPEG4;
using CameraEngine.Control;
using CameraEngine.Data;

namespace CameraEngine
{
    /// <summary>
    /// An emulated network camera. Start opens a listener on Address:HTTPPort (any address when
    /// Address is null or Any). When that fails the camera still counts as started, and Status
    /// tells why: StatusEnum.Port when the port is taken, StatusEnum.Network when the address is
    /// not on this machine, otherwise only IsError. Stop closes the listener and clears the
    /// status. PropertyChanged is raised for "IsStarted" and "Status" on Start and Stop, and for
    /// "Address", "Description" and "HTTPPort" when they change.
    /// </summary>
    public class VirtualCamera : INotifyPropertyChanged
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("CameraEngine.VirtualCamera");

        private static readonly List<VirtualCamera> ourStartedCameras = new List<VirtualCamera>();

        private readonly object myLock = new object();
        private readonly bool myVerboseLogging;

        private IPAddress myAddress;
        private int myHTTPPort;
        private NetworkCredential myCredentials;
        private IPAddress myDeviceAddress;
        private int myDeviceHTTPPort;
        private NetworkCredential myDeviceCredentials;
        private string myLocalWebRootPath;
        private int myCacheTime;
        private string myDescription;
        private bool myEnableAudio = true;
        private bool myMJPEGEnabled = true;
        private bool myMPEG4Enabled = true;
        private bool myStClientEnabled;
        private readonly List<Channel> myChannels = new List<Channel>();
        private readonly ParameterSettings myParameters = new ParameterSettings();
        private readonly RTPSettings myRTP = new RTPSettings();

        private bool myIsStarted;
        private HttpPortListener myListener;
        private VirtualCameraStatus myStatus = VirtualCameraStatus.OK;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// theVerboseLogging logs starting and stopping at Info level instead of Debug.
        /// </summary>
        public VirtualCamera(bool theVerboseLogging)
        {
            myVerboseLogging = theVerboseLogging;
        }

        #region Settings

        /// <summary>The address the camera listens on; null means any address.</summary>
        public IPAddress Address
        {
            get { return myAddress; }
            set
            {
                if (!Equals(myAddress, value))
                {
                    myAddress = value;
                    OnPropertyChanged("Address");
                }
            }
        }

        public int HTTPPort
        {
            get { return myHTTPPort; }
            set
            {
                if (myHTTPPort != value)
                {
                    myHTTPPort = value;
                    OnPropertyChanged("HTTPPort");
                }
            }
        }

        /// <summary>What clients must give to use the camera; null means none.</summary>
        public NetworkCredential Credentials
        {
            get { return myCredentials; }
            set { myCredentials = value; }
        }

        /// <summary>The real device this camera fronts; null when it has none.</summary>
        public IPAddress DeviceAddress
        {
            get { return myDeviceAddress; }
            set { myDeviceAddress = value; }
        }

        public int DeviceHTTPPort
        {
            get { return myDeviceHTTPPort; }
            set { myDeviceHTTPPort = value; }
        }

        public NetworkCredential DeviceCredentials
        {
            get { return myDeviceCredentials; }
            set { myDeviceCredentials = value; }
        }

        /// <summary>A folder of web pages served in place of the device's; null means none.</summary>
        public string LocalWebRootPath
        {
            get { return myLocalWebRootPath; }
            set { myLocalWebRootPath = value; }
        }

        public int CacheTime
        {
            get { return myCacheTime; }
            set { myCacheTime = value; }
        }

        public string Description
        {
            get { return myDescription; }
            set
            {
                if (myDescription != value)
                {
                    myDescription = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        public bool EnableAudio
        {
            get { return myEnableAudio; }
            set { myEnableAudio = value; }
        }

        public bool MJPEGEnabled
        {
            get { return myMJPEGEnabled; }
            set { myMJPEGEnabled = value; }
        }

        public bool MPEG4Enabled
        {
            get { return myMPEG4Enabled; }
            set { myMPEG4Enabled = value; }
        }

        public bool StClientEnabled
        {
            get { return myStClientEnabled; }
            set { myStClientEnabled = value; }
        }

        public List<Channel> Channels
        {
            get { return myChannels; }
        }

        public ParameterSettings Parameters
        {
            get { return myParameters; }
        }

        public RTPSettings RTP
        {
            get { return myRTP; }
        }

        #endregion

        #region Running

        public bool IsStarted
        {
            get { lock (myLock) { return myIsStarted; } }
        }

        public VirtualCameraStatus Status
        {
            get { lock (myLock) { return myStatus; } }
        }

        /// <summary>
        /// Starts the camera; does nothing when it is already started.
        /// </summary>
        public void Start()
        {
            lock (myLock)
            {
                if (myIsStarted)
                {
                    return;
                }
                IPAddress myBindAddress = myAddress ?? IPAddress.Any;
                myListener = new HttpPortListener(myBindAddress, myHTTPPort);
                myStatus = myListener.Open();
                if (myStatus.IsError)
                {
                    myListener = null;
                    log.WarnFormat("Virtual camera {0}:{1} started without its HTTP port: {2}", myBindAddress, myHTTPPort, myStatus);
                }
                else
                {
                    Log("Virtual camera {0}:{1} started.", myBindAddress, myHTTPPort);
                }
                myIsStarted = true;
            }
            lock (ourStartedCameras)
            {
                ourStartedCameras.Add(this);
            }
            OnPropertyChanged("IsStarted");
            OnPropertyChanged("Status");
        }

        /// <summary>
        /// Stops the camera, freeing its port and clearing its status; does nothing when it is
        /// not started.
        /// </summary>
        public void Stop()
        {
            lock (myLock)
            {
                if (!myIsStarted)
                {
                    return;
                }
                if (myListener != null)
                {
                    myListener.Close();
                    myListener = null;
                }
                myStatus = VirtualCameraStatus.OK;
                myIsStarted = false;
                Log("Virtual camera {0}:{1} stopped.", myAddress ?? IPAddress.Any, myHTTPPort);
            }
            lock (ourStartedCameras)
            {
                ourStartedCameras.Remove(this);
            }
            OnPropertyChanged("IsStarted");
            OnPropertyChanged("Status");
        }

        /// <summary>
        /// Reads the recorded files of all channels again, e.g. after they were re-recorded.
        /// </summary>
        public void ReloadFileDescriptions()
        {
            foreach (Channel myChannel in myChannels.ToArray())
            {
                foreach (MJPEGBaseSourceDescription mySource in myChannel.MJPEG.ToArray())
                {
                    MJPEGFileSourceDescription myFile = mySource as MJPEGFileSourceDescription;
                    if (myFile != null)
                    {
                        myFile.Reload();
                    }
                }
                foreach (MPEG4Description mySource in myChannel.MPEG4.ToArray())
                {
                    MPEG4FileDescription myFile = mySource as MPEG4FileDescription;
                    if (myFile != null)
                    {
                        myFile.Reload();
                    }
                }
            }
        }

        /// <summary>
        /// Writes to the log the UPnP (SSDP) announcement this camera would make on the given
        /// interface. Nothing is sent.
        /// </summary>
        public void SsdpAnnounce(IPAddress theInterface)
        {
            VirtualParameter myName = myParameters.LookupParameter("Network.UPnP.FriendlyName");
            VirtualParameter mySerial = myParameters.LookupParameter("Properties.System.SerialNumber");
            IPAddress myAddressShown = (myAddress == null || IPAddress.Any.Equals(myAddress)) ? theInterface : myAddress;
            log.InfoFormat("SSDP announcement (not sent): \"{0}\" ({1}), serial {2}, at http://{3}:{4}/ on interface {5}",
                myName != null ? myName.Value : "", myDescription ?? "", mySerial != null ? mySerial.Value : "",
                myAddressShown, myHTTPPort, theInterface);
        }

        #endregion

        /// <summary>The cameras that are started now.</summary>
        internal static VirtualCamera[] GetStartedCameras()
        {
            lock (ourStartedCameras)
            {
                return ourStartedCameras.ToArray();
            }
        }

        private void Log(string theFormat, params object[] theArguments)
        {
            if (myVerboseLogging)
            {
                log.InfoFormat(theFormat, theArguments);
            }
            else
            {
                log.DebugFormat(theFormat, theArguments);
            }
        }

        private void OnPropertyChanged(string theName)
        {
            PropertyChangedEventHandler myHandler = PropertyChanged;
            if (myHandler != null)
            {
                myHandler(this, new PropertyChangedEventArgs(theName));
            }
        }
    }

    /// <summary>
    /// Whether a virtual camera runs as it should, and if not, why.
    /// </summary>
    public class VirtualCameraStatus
    {
        internal static readonly VirtualCameraStatus OK = new VirtualCameraStatus(false, false, null);

        private readonly bool myPortError;
        private readonly bool myNetworkError;
        private readonly string myError;

        internal VirtualCameraStatus(bool thePortError, bool theNetworkError, string theError)
        {
            myPortError = thePortError;
            myNetworkError = theNetworkError;
            myError = theError;
        }

        public bool IsError
        {
            get { return myPortError || myNetworkError || myError != null; }
        }

        /// <summary>True when the camera has the given kind of problem.</summary>
        public bool GetStatus(StatusEnum theStatus)
        {
            switch (theStatus)
            {
                case StatusEnum.Port:
                    return myPortError;
                case StatusEnum.Network:
                    return myNetworkError;
                default:
                    return false;
            }
        }

        public override string ToString()
        {
            return IsError ? myError : "OK";
        }
    }

    /// <summary>
    /// Engine-wide helpers.
    /// </summary>
    public static class Misc
    {
        /// <summary>
        /// Lets HTTP responses with slightly malformed headers through, as some devices send
        /// them, by setting the framework's internal useUnsafeHeaderParsing switch. True when it
        /// was set; false where the framework has no such switch (e.g. on Mono).
        /// </summary>
        public static bool SetAllowUnsafeHeaderParsing20()
        {
            try
            {
                Type myType = typeof(HttpWebRequest).Assembly.GetType("System.Net.Configuration.SettingsSectionInternal");
                if (myType == null)
                {
                    return false;
                }
                object mySection = myType.InvokeMember("Section",
                    BindingFlags.Static | BindingFlags.GetProperty | BindingFlags.NonPublic, null, null, new object[0]);
                FieldInfo myField = myType.GetField("useUnsafeHeaderParsing", BindingFlags.NonPublic | BindingFlags.Instance);
                if (mySection == null || myField == null)
                {
                    return false;
                }
                myField.SetValue(mySection, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Tuning of MJPEG recording buffers. Held only; this stand-in records no video.
    /// </summary>
    public static class Settings
    {
        private static double myMJPEGRecordingBufferTime = 5;
        private static int myMJPEGRecordingMaxNumberOfFrames = 1000;
        private static int myMJPEGRecordingMaxNumConsecutiveReads = 10;

        /// <summary>Seconds of video to buffer.</summary>
        public static double MJPEGRecordingBufferTime
        {
            get { return myMJPEGRecordingBufferTime; }
            set { myMJPEGRecordingBufferTime = value; }
        }

        public static int MJPEGRecordingMaxNumberOfFrames
        {
            get { return myMJPEGRecordingMaxNumberOfFrames; }
            set { myMJPEGRecordingMaxNumberOfFrames = value; }
        }

        public static int MJPEGRecordingMaxNumConsecutiveReads
        {
            get { return myMJPEGRecordingMaxNumConsecutiveReads; }
            set { myMJPEGRecordingMaxNumConsecutiveReads = value; }
        }
    }

    /// <summary>
    /// Developer tests; this stand-in only logs them.
    /// </summary>
    public static class VirtualCameraTest
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("CameraEngine.VirtualCameraTest");

        public static void StartMJPEGPlaybackTest(string theFilename, int thePort)
        {
            log.InfoFormat("MJPEG playback test of {0} on port {1} (not run by this stand-in).", theFilename, thePort);
        }

        public static void StopMJPEGPlaybackTest()
        {
            log.Info("MJPEG playback test stopped.");
        }
    }
}

namespace CameraEngine.Control
{
    /// <summary>
    /// Holds a virtual camera's HTTP port open. It accepts no connections: clients that connect
    /// wait in the backlog until the camera stops.
    /// </summary>
    internal class HttpPortListener
    {
        private readonly IPAddress myAddress;
        private readonly int myPort;
        private TcpListener myListener;

        public HttpPortListener(IPAddress theAddress, int thePort)
        {
            myAddress = theAddress;
            myPort = thePort;
        }

        /// <summary>
        /// Opens the port; the status says whether that worked.
        /// </summary>
        public VirtualCameraStatus Open()
        {
            try
            {
                TcpListener myNewListener = new TcpListener(myAddress, myPort);
                myNewListener.ExclusiveAddressUse = true;
                myNewListener.Start();
                myListener = myNewListener;
                return VirtualCameraStatus.OK;
            }
            catch (SocketException ex)
            {
                switch (ex.SocketErrorCode)
                {
                    case SocketError.AddressAlreadyInUse:
                        return new VirtualCameraStatus(true, false, "Port " + myPort + " is already in use");
                    case SocketError.AddressNotAvailable:
                        return new VirtualCameraStatus(false, true, "Address " + myAddress + " is not on this machine");
                    default:
                        return new VirtualCameraStatus(false, false, ex.Message);
                }
            }
            catch (ArgumentException ex)
            {
                return new VirtualCameraStatus(false, false, ex.Message);
            }
        }

        public void Close()
        {
            if (myListener != null)
            {
                myListener.Stop();
                myListener = null;
            }
        }
    }
}
