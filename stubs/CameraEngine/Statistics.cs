// Stand-in for the camera engine library, written from the program's callers only.
// Statistics: what the running virtual cameras take in and send out, and the state of
// recordings. This stand-in serves no clients, so there are never any outputs and no data
// flows (every BPS is 0); the inputs are the sources of the started cameras.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Threading;

using CameraEngine.Config;
using CameraEngine.Config.MJPEG;
using CameraEngine.Config.MPEG4;
using CameraEngine.Config.Recording;
using CameraEngine.Data;

namespace CameraEngine.Statistics
{
    public delegate void CameraEngineStatusUpdateHandler(CameraEngineInformation theInformation);

    public delegate void RecordingInformationUpdateHandler(RecordingInformationList theList);

    /// <summary>
    /// Raises CameraEngineStatus2 about once a second between Start and Stop, on a background
    /// thread.
    /// </summary>
    public static class Information
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("CameraEngine.Statistics");

        private static readonly object myLock = new object();
        private static Timer myTimer;
        private static int myBusy;

        public static event CameraEngineStatusUpdateHandler CameraEngineStatus2;

        public static void Start()
        {
            lock (myLock)
            {
                if (myTimer == null)
                {
                    myTimer = new Timer(Tick, null, 500, 1000);
                }
            }
        }

        public static void Stop()
        {
            lock (myLock)
            {
                if (myTimer != null)
                {
                    myTimer.Dispose();
                    myTimer = null;
                }
            }
        }

        private static void Tick(object theState)
        {
            // A tick that comes while the previous one is still being handled is skipped.
            if (Interlocked.Exchange(ref myBusy, 1) == 1)
            {
                return;
            }
            try
            {
                CameraEngineStatusUpdateHandler myHandler = CameraEngineStatus2;
                if (myHandler != null)
                {
                    myHandler(CameraEngineInformation.Collect());
                }
            }
            catch (Exception ex)
            {
                log.Warn("A CameraEngineStatus2 handler failed.", ex);
            }
            finally
            {
                Interlocked.Exchange(ref myBusy, 0);
            }
        }
    }

    /// <summary>
    /// A snapshot of the inputs and outputs of the started virtual cameras.
    /// </summary>
    public class CameraEngineInformation
    {
        private InputsInformation myInputs;
        private VirtualCamerasInformation myVirtualCameras;

        private CameraEngineInformation(InputsInformation theInputs, VirtualCamerasInformation theVirtualCameras)
        {
            myInputs = theInputs;
            myVirtualCameras = theVirtualCameras;
        }

        public InputsInformation Inputs
        {
            get { return myInputs; }
        }

        public VirtualCamerasInformation VirtualCameras
        {
            get { return myVirtualCameras; }
        }

        /// <summary>
        /// Counts the distinct sources of the started cameras: a live source is one device
        /// stream (format, address, port and channel), a file source one valid recorded file.
        /// </summary>
        internal static CameraEngineInformation Collect()
        {
            Dictionary<string, bool> myLive = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, bool> myFiles = new Dictionary<string, bool>(StringComparer.Ordinal);
            foreach (VirtualCamera myCamera in VirtualCamera.GetStartedCameras())
            {
                foreach (Channel myChannel in Snapshot(myCamera.Channels))
                {
                    if (myChannel == null)
                    {
                        continue;
                    }
                    foreach (MJPEGBaseSourceDescription mySource in Snapshot(myChannel.MJPEG))
                    {
                        MJPEGLiveSourceDescription myLiveSource = mySource as MJPEGLiveSourceDescription;
                        MJPEGFileSourceDescription myFileSource = mySource as MJPEGFileSourceDescription;
                        if (myLiveSource != null)
                        {
                            myLive[string.Format("MJPEG|{0}|{1}|{2}", myLiveSource.Address, myLiveSource.Port ?? 80, myLiveSource.Channel)] = true;
                        }
                        else if (myFileSource != null && myFileSource.IsValid)
                        {
                            myFiles["MJPEG|" + FullPath(myFileSource.Filename)] = true;
                        }
                    }
                    foreach (MPEG4Description mySource in Snapshot(myChannel.MPEG4))
                    {
                        MPEG4LiveDescription myLiveSource = mySource as MPEG4LiveDescription;
                        MPEG4FileDescription myFileSource = mySource as MPEG4FileDescription;
                        if (myLiveSource != null)
                        {
                            myLive[string.Format("{0}|{1}|{2}|{3}", myLiveSource.ContentType, myLiveSource.Address, myLiveSource.Port, myLiveSource.Channel)] = true;
                        }
                        else if (myFileSource != null && myFileSource.IsValid)
                        {
                            myFiles["MPEG|" + FullPath(myFileSource.File)] = true;
                        }
                    }
                }
            }
            return new CameraEngineInformation(
                new InputsInformation(new InputInformationList(myLive.Count, 0), new InputInformationList(myFiles.Count, 0)),
                new VirtualCamerasInformation(new List<OutputInformation>()));
        }

        /// <summary>
        /// A copy of a list that another thread may be changing; empty when the copy fails.
        /// </summary>
        private static List<T> Snapshot<T>(List<T> theList)
        {
            if (theList == null)
            {
                return new List<T>();
            }
            try
            {
                return new List<T>(theList);
            }
            catch (Exception)
            {
                return new List<T>();
            }
        }

        private static string FullPath(string thePath)
        {
            try
            {
                return Path.GetFullPath(thePath);
            }
            catch (Exception)
            {
                return thePath ?? "";
            }
        }
    }

    /// <summary>
    /// The live and file inputs of the started cameras.
    /// </summary>
    public class InputsInformation
    {
        private InputInformationList myLiveInputs;
        private InputInformationList myFileInputs;

        internal InputsInformation(InputInformationList theLiveInputs, InputInformationList theFileInputs)
        {
            myLiveInputs = theLiveInputs;
            myFileInputs = theFileInputs;
        }

        public InputInformationList LiveInputs
        {
            get { return myLiveInputs; }
        }

        public InputInformationList FileInputs
        {
            get { return myFileInputs; }
        }
    }

    /// <summary>
    /// A number of inputs and the bytes per second they take in together.
    /// </summary>
    public class InputInformationList
    {
        private int myCount;
        private double myTotalBPS;

        internal InputInformationList(int theCount, double theTotalBPS)
        {
            myCount = theCount;
            myTotalBPS = theTotalBPS;
        }

        public int Count
        {
            get { return myCount; }
        }

        public double TotalBPS
        {
            get { return myTotalBPS; }
        }
    }

    /// <summary>
    /// The client connections of virtual cameras.
    /// </summary>
    public class VirtualCamerasInformation
    {
        private List<OutputInformation> myOutputs;

        internal VirtualCamerasInformation(List<OutputInformation> theOutputs)
        {
            myOutputs = theOutputs;
        }

        public OutputInformationList Outputs
        {
            get { return new OutputInformationList(myOutputs); }
        }

        /// <summary>
        /// The same information limited to the given cameras.
        /// </summary>
        public VirtualCamerasInformation Select(Collection<VirtualCamera> theCameras)
        {
            List<OutputInformation> mySelected = new List<OutputInformation>();
            if (theCameras != null)
            {
                foreach (OutputInformation myOutput in myOutputs)
                {
                    if (theCameras.Contains(myOutput.Camera))
                    {
                        mySelected.Add(myOutput);
                    }
                }
            }
            return new VirtualCamerasInformation(mySelected);
        }
    }

    /// <summary>
    /// A list of client connections.
    /// </summary>
    public class OutputInformationList
    {
        private List<OutputInformation> myOutputs;

        internal OutputInformationList(List<OutputInformation> theOutputs)
        {
            myOutputs = theOutputs;
        }

        public int Count
        {
            get { return myOutputs.Count; }
        }

        public double TotalBPS
        {
            get
            {
                double myTotal = 0;
                foreach (OutputInformation myOutput in myOutputs)
                {
                    myTotal += myOutput.BPS;
                }
                return myTotal;
            }
        }

        public OutputInformation this[int theIndex]
        {
            get { return myOutputs[theIndex]; }
        }
    }

    /// <summary>
    /// One client connection of a virtual camera: who receives what, from which source.
    /// </summary>
    public class OutputInformation
    {
        private VirtualCamera myCamera;
        private IPEndPoint myClient;
        private int myChannel;
        private string myResolution;
        private int myFPS;
        private FormatTypes myFormat;
        private SourceType mySourceType;
        private string myLiveAddress;
        private int myLivePort;
        private int myLiveChannel;
        private string myFileName;
        private double myBPS;
        private DateTime myStartTime;
        private object myTag;

        internal OutputInformation(VirtualCamera theCamera, IPEndPoint theClient, int theChannel, string theResolution,
            int theFPS, FormatTypes theFormat, SourceType theSourceType, string theLiveAddress, int theLivePort,
            int theLiveChannel, string theFileName, double theBPS, DateTime theStartTime, object theTag)
        {
            myCamera = theCamera;
            myClient = theClient;
            myChannel = theChannel;
            myResolution = theResolution;
            myFPS = theFPS;
            myFormat = theFormat;
            mySourceType = theSourceType;
            myLiveAddress = theLiveAddress;
            myLivePort = theLivePort;
            myLiveChannel = theLiveChannel;
            myFileName = theFileName;
            myBPS = theBPS;
            myStartTime = theStartTime;
            myTag = theTag;
        }

        /// <summary>The virtual camera the client is connected to.</summary>
        internal VirtualCamera Camera
        {
            get { return myCamera; }
        }

        /// <summary>The receiving client.</summary>
        public IPEndPoint Client
        {
            get { return myClient; }
        }

        public int Channel
        {
            get { return myChannel; }
        }

        public string Resolution
        {
            get { return myResolution; }
        }

        public int FPS
        {
            get { return myFPS; }
        }

        public FormatTypes Format
        {
            get { return myFormat; }
        }

        public SourceType SourceType
        {
            get { return mySourceType; }
        }

        public string LiveAddress
        {
            get { return myLiveAddress; }
        }

        public int LivePort
        {
            get { return myLivePort; }
        }

        public int LiveChannel
        {
            get { return myLiveChannel; }
        }

        public string FileName
        {
            get { return myFileName; }
        }

        /// <summary>Bytes per second sent to the client.</summary>
        public double BPS
        {
            get { return myBPS; }
        }

        public DateTime StartTime
        {
            get { return myStartTime; }
        }

        /// <summary>Stays the same object for the same connection from one update to the next.</summary>
        public object Tag
        {
            get { return myTag; }
        }
    }

    /// <summary>
    /// The state of one recording at one moment.
    /// </summary>
    public class RecordingInformation
    {
        private RecordingDescription myID;
        private RecordingState myState;
        private string myFilename;
        private long myFileSize;
        private TimeSpan myElapsedTime;
        private FormatTypes myFormat;
        private string mySourceAddress;
        private int mySourceChannel;
        private int mySourceVapixPort;
        private int myOtherPort;

        internal RecordingInformation(RecordingDescription theID, RecordingState theState, string theFilename,
            long theFileSize, TimeSpan theElapsedTime, FormatTypes theFormat, string theSourceAddress,
            int theSourceChannel, int theSourceVapixPort, int theOtherPort)
        {
            myID = theID;
            myState = theState;
            myFilename = theFilename;
            myFileSize = theFileSize;
            myElapsedTime = theElapsedTime;
            myFormat = theFormat;
            mySourceAddress = theSourceAddress;
            mySourceChannel = theSourceChannel;
            mySourceVapixPort = theSourceVapixPort;
            myOtherPort = theOtherPort;
        }

        /// <summary>The description this recording was made for.</summary>
        public RecordingDescription ID
        {
            get { return myID; }
        }

        public RecordingState State
        {
            get { return myState; }
        }

        public string Filename
        {
            get { return myFilename; }
        }

        /// <summary>The size of the file so far, in bytes.</summary>
        public long FileSize
        {
            get { return myFileSize; }
        }

        /// <summary>How long it has been recording.</summary>
        public TimeSpan ElapsedTime
        {
            get { return myElapsedTime; }
        }

        public FormatTypes Format
        {
            get { return myFormat; }
        }

        public string SourceAddress
        {
            get { return mySourceAddress; }
        }

        public int SourceChannel
        {
            get { return mySourceChannel; }
        }

        public int SourceVapixPort
        {
            get { return mySourceVapixPort; }
        }

        /// <summary>The RTSP port of an MPEG-4 or H.264 recording; 0 for MJPEG.</summary>
        public int OtherPort
        {
            get { return myOtherPort; }
        }
    }

    /// <summary>
    /// The states of a set of recordings.
    /// </summary>
    public class RecordingInformationList : IEnumerable<RecordingInformation>
    {
        private List<RecordingInformation> myList;

        internal RecordingInformationList(List<RecordingInformation> theList)
        {
            myList = theList;
        }

        public int Count
        {
            get { return myList.Count; }
        }

        /// <summary>The recordings in the given state.</summary>
        public RecordingInformationList FilterByState(RecordingState theState)
        {
            return new RecordingInformationList(myList.FindAll(delegate(RecordingInformation i) { return i.State == theState; }));
        }

        public IEnumerator<RecordingInformation> GetEnumerator()
        {
            return myList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
