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
    // An emulated network camera. Start opens a listener on Address:HTTPPort (any address when
    // Address is null); clients that connect wait in its backlog until Stop. When that fails the
    // camera still counts as started, and Status tells why. PropertyChanged is raised for
    // "IsStarted" and "Status" on Start and Stop, and for "Address", "Description" and "HTTPPort"
    // when they change.
    public class VirtualCamera : INotifyPropertyChanged
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("CameraEngine.VirtualCamera");
        private static readonly List<VirtualCamera> myStartedCameras = new List<VirtualCamera>();

        private readonly object myLock = new object();
        private readonly bool myVerboseLogging;
        private IPAddress myAddress;
        private int myHTTPPort;
        private string myDescription;
        private TcpListener myListener;

        public event PropertyChangedEventHandler PropertyChanged;

        // theVerboseLogging logs starting and stopping at Info level instead of Debug.
        public VirtualCamera(bool theVerboseLogging)
        {
            myVerboseLogging = theVerboseLogging;
        }

        public IPAddress Address { get => myAddress; set => Set(ref myAddress, value, "Address"); }
        public int HTTPPort { get => myHTTPPort; set => Set(ref myHTTPPort, value, "HTTPPort"); }
        public string Description { get => myDescription; set => Set(ref myDescription, value, "Description"); }
        public NetworkCredential Credentials { get; set; } // what clients must give; null: none
        public IPAddress DeviceAddress { get; set; } // the real device this camera fronts; null: none
        public int DeviceHTTPPort { get; set; }
        public NetworkCredential DeviceCredentials { get; set; }
        public string LocalWebRootPath { get; set; } // web pages served in place of the device's; null: none
        public int CacheTime { get; set; }
        public bool EnableAudio { get; set; } = true;
        public bool MJPEGEnabled { get; set; } = true;
        public bool MPEG4Enabled { get; set; } = true;
        public bool StClientEnabled { get; set; }
        public List<Channel> Channels { get; } = new List<Channel>();
        public ParameterSettings Parameters { get; } = new ParameterSettings();
        public RTPSettings RTP { get; } = new RTPSettings();
        public bool IsStarted { get; private set; }
        public VirtualCameraStatus Status { get; private set; } = VirtualCameraStatus.OK;

        // Starts the camera; does nothing when it is already started.
        public void Start()
        {
            lock (myLock)
            {
                if (IsStarted)
                    return;
                IPAddress anAddress = myAddress ?? IPAddress.Any;
                try
                {
                    myListener = new TcpListener(anAddress, myHTTPPort) { ExclusiveAddressUse = true };
                    myListener.Start();
                    Log("Virtual camera {0}:{1} started.", anAddress, myHTTPPort);
                }
                catch (Exception ex)
                {
                    myListener = null;
                    Status = new VirtualCameraStatus((ex as SocketException)?.SocketErrorCode ?? SocketError.SocketError,
                        ex.Message);
                    log.WarnFormat("Virtual camera {0}:{1} started without its HTTP port: {2}", anAddress, myHTTPPort,
                        ex.Message);
                }
                IsStarted = true;
            }
            lock (myStartedCameras)
                myStartedCameras.Add(this);
            OnPropertyChanged("IsStarted");
            OnPropertyChanged("Status");
        }

        // Stops the camera, freeing its port and clearing its status; does nothing when it is not started.
        public void Stop()
        {
            lock (myLock)
            {
                if (!IsStarted)
                    return;
                myListener?.Stop();
                myListener = null;
                Status = VirtualCameraStatus.OK;
                IsStarted = false;
                Log("Virtual camera {0}:{1} stopped.", myAddress ?? IPAddress.Any, myHTTPPort);
            }
            lock (myStartedCameras)
                myStartedCameras.Remove(this);
            OnPropertyChanged("IsStarted");
            OnPropertyChanged("Status");
        }

        // Reads the recorded files of all channels again, e.g. after they were re-recorded.
        public void ReloadFileDescriptions()
        {
            foreach (Channel aChannel in Channels.ToArray())
            {
                foreach (MJPEGBaseSourceDescription aSource in aChannel.MJPEG.ToArray())
                    (aSource as MJPEGFileSourceDescription)?.Reload();
                foreach (MPEG4Description aSource in aChannel.MPEG4.ToArray())
                    (aSource as MPEG4FileDescription)?.Reload();
            }
        }

        // Writes to the log the SSDP announcement this camera would make on the given interface.
        // Nothing is sent.
        public void SsdpAnnounce(IPAddress theInterface)
        {
            VirtualParameter aName = Parameters.LookupParameter("Network.UPnP.FriendlyName");
            VirtualParameter aSerial = Parameters.LookupParameter("Properties.System.SerialNumber");
            IPAddress aShown = myAddress == null || IPAddress.Any.Equals(myAddress) ? theInterface : myAddress;
            log.InfoFormat("SSDP announcement (not sent): \"{0}\" ({1}), serial {2}, at http://{3}:{4}/ on interface {5}",
                aName?.Value, myDescription, aSerial?.Value, aShown, myHTTPPort, theInterface);
        }

        internal static VirtualCamera[] GetStartedCameras()
        {
            lock (myStartedCameras)
                return myStartedCameras.ToArray();
        }

        private void Log(string theFormat, params object[] theArguments)
        {
            if (myVerboseLogging)
                log.InfoFormat(theFormat, theArguments);
            else
                log.DebugFormat(theFormat, theArguments);
        }

        private void Set<T>(ref T theField, T theValue, string theName)
        {
            if (Equals(theField, theValue))
                return;
            theField = theValue;
            OnPropertyChanged(theName);
        }

        private void OnPropertyChanged(string theName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(theName));
    }

    public static class Misc
    {
        // Lets HTTP responses with slightly malformed headers through, as some devices send them,
        // by setting the framework's internal useUnsafeHeaderParsing switch. False where the
        // framework has no such switch (e.g. on Mono).
        public static bool SetAllowUnsafeHeaderParsing20()
        {
            try
            {
                Type aType = typeof(HttpWebRequest).Assembly.GetType("System.Net.Configuration.SettingsSectionInternal");
                object aSection = aType?.InvokeMember("Section", BindingFlags.Static | BindingFlags.GetProperty
                    | BindingFlags.NonPublic, null, null, new object[0]);
                FieldInfo aField = aType?.GetField("useUnsafeHeaderParsing", BindingFlags.NonPublic | BindingFlags.Instance);
                if (aSection == null || aField == null)
                    return false;
                aField.SetValue(aSection, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    // Tuning of MJPEG recording buffers. Held only; this stand-in records no video.
    public static class Settings
    {
        public static double MJPEGRecordingBufferTime { get; set; } = 5; // seconds
        public static int MJPEGRecordingMaxNumberOfFrames { get; set; } = 1000;
        public static int MJPEGRecordingMaxNumConsecutiveReads { get; set; } = 10;
    }

    // Developer tests; this stand-in only logs them.
    public static class VirtualCameraTest
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("CameraEngine.VirtualCameraTest");

        public static void StartMJPEGPlaybackTest(string theFilename, int thePort) =>
            log.InfoFormat("MJPEG playback test of {0} on port {1} (not run by this stand-in).", theFilename, thePort);

        public static void StopMJPEGPlaybackTest() => log.Info("MJPEG playback test stopped.");
    }
}

namespace CameraEngine.Control
{
    // Whether a virtual camera runs as it should, and if not, why.
    public class VirtualCameraStatus
    {
        internal static readonly VirtualCameraStatus OK = new VirtualCameraStatus(SocketError.Success, null);

        private readonly SocketError myError;
        private readonly string myMessage;

        internal VirtualCameraStatus(SocketError theError, string theMessage)
        {
            myError = theError;
            myMessage = theMessage;
        }

        public bool IsError => myMessage != null;

        // Port: the HTTP port is taken; Network: the address is not on this machine.
        public bool GetStatus(StatusEnum theStatus) =>
            myError == (theStatus == StatusEnum.Port ? SocketError.AddressAlreadyInUse : SocketError.AddressNotAvailable);

        public override string ToString() => myMessage ?? "OK";
    }
}
