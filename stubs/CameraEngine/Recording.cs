// Stand-in for the camera engine library, written from the program's callers only.
// Recording: what to record (descriptions and sources), the Recorder that records it, and the
// recorded file.
//
// A recorded file holds no video. It is UTF-8 text:
//   #VIRTUAL-CAMERA-RECORDING 1
//   Format=MJPEG                  (MJPEG, MPEG4 or H264)
//   Resolution=640x480
//   FPS=30                        (0: as fast as the source delivers)
//   Address=... / HTTPPort=... / Channel=... / Description=... / Started=...
//   RTSPPort=... / TransportMethod=...     (MPEG4 and H264 only)
//   [Parameters]
//   Name=value                    (the device's parameters, without "root.")
//   [Frames]
//   frame 000001 00:00:01 ...     (one placeholder line per second while recording)
//   [End]
//   Stopped=... / Frames=...      (written when the recording is stopped)
// Header and parameter values escape '\', CR and LF as \\, \r and \n. A file is a valid
// recording when it starts with the first line above, names a known format and has its
// [Parameters] section.

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

using CameraEngine.Config;
using CameraEngine.Config.Recording;
using CameraEngine.Data;
using CameraEngine.Network;
using CameraEngine.Process;
using CameraEngine.Recording;
using CameraEngine.Statistics;
using CameraEngine.Utility;

namespace CameraEngine.Config.Recording
{
    /// <summary>
    /// One recording to make: which device and channel, and into which file.
    /// </summary>
    public abstract class RecordingDescription
    {
        /// <summary>The HTTP port devices use unless told otherwise.</summary>
        public const int DEFAULTVAPIXPORT = 80;

        private string myAddress;
        private int myVAPIXPort = DEFAULTVAPIXPORT;
        private int myChannel = 1;
        private NetworkCredential myCredentials;
        private string myFilename;
        private string myTextDescription;

        /// <summary>The device's host name or IP address.</summary>
        public string Address
        {
            get { return myAddress; }
            set { myAddress = value; }
        }

        /// <summary>The device's HTTP port.</summary>
        public int VAPIXPort
        {
            get { return myVAPIXPort; }
            set { myVAPIXPort = value; }
        }

        /// <summary>The device's channel, counted from 1.</summary>
        public int Channel
        {
            get { return myChannel; }
            set { myChannel = value; }
        }

        public NetworkCredential Credentials
        {
            get { return myCredentials; }
            set { myCredentials = value; }
        }

        public string Filename
        {
            get { return myFilename; }
            set { myFilename = value; }
        }

        public string TextDescription
        {
            get { return myTextDescription; }
            set { myTextDescription = value; }
        }

        /// <summary>The format recorded.</summary>
        public abstract FormatTypes Type { get; }
    }

    /// <summary>
    /// An MJPEG recording.
    /// </summary>
    public class MJPEGRecordingDescription : RecordingDescription
    {
        private int myFPS;
        private string myResolution;

        public MJPEGRecordingDescription()
        {
        }

        /// <summary>Frames per second; 0 means as fast as the device delivers.</summary>
        public int FPS
        {
            get { return myFPS; }
            set { myFPS = value; }
        }

        public string Resolution
        {
            get { return myResolution; }
            set { myResolution = value; }
        }

        public override FormatTypes Type
        {
            get { return FormatTypes.MJPEG; }
        }
    }

    /// <summary>
    /// An MPEG-4 or H.264 recording, as its ContentType says.
    /// </summary>
    public class MPEG4RecordingDescription : RecordingDescription
    {
        /// <summary>The RTSP port devices use unless told otherwise.</summary>
        public const int DEFAULTRTSPPORT = 554;

        private MPEGContentType myContentType = MPEGContentType.MPEG4;
        private int myFPS;
        private string myResolution;
        private bool myIsExclusive;
        private int myRTSPPort = DEFAULTRTSPPORT;
        private TransportMethods myTransportMethod = TransportMethods.RTPoverRTSP;

        public MPEG4RecordingDescription()
        {
        }

        public MPEGContentType ContentType
        {
            get { return myContentType; }
            set { myContentType = value; }
        }

        /// <summary>Frames per second; 0 means as fast as the device delivers.</summary>
        public int FPS
        {
            get { return myFPS; }
            set { myFPS = value; }
        }

        public string Resolution
        {
            get { return myResolution; }
            set { myResolution = value; }
        }

        /// <summary>True when the device can serve only one stream setting per channel.</summary>
        public bool IsExclusive
        {
            get { return myIsExclusive; }
            set { myIsExclusive = value; }
        }

        public int RTSPPort
        {
            get { return myRTSPPort; }
            set { myRTSPPort = value; }
        }

        public TransportMethods TransportMethod
        {
            get { return myTransportMethod; }
            set { myTransportMethod = value; }
        }

        public override FormatTypes Type
        {
            get { return myContentType == MPEGContentType.H264 ? FormatTypes.H264 : FormatTypes.MPEG4; }
        }
    }

    /// <summary>
    /// The MPEG settings of one device channel, shared by all its MPEG recordings.
    /// </summary>
    public class MPEG4ChannelSettings
    {
        private int myFPS;
        private string myResolution;
        private int myGOVLength;
        private int myVCHI;
        private bool myIsExclusive;

        public MPEG4ChannelSettings()
        {
        }

        public int FPS
        {
            get { return myFPS; }
            set { myFPS = value; }
        }

        public string Resolution
        {
            get { return myResolution; }
            set { myResolution = value; }
        }

        public int GOVLength
        {
            get { return myGOVLength; }
            set { myGOVLength = value; }
        }

        public int VCHI
        {
            get { return myVCHI; }
            set { myVCHI = value; }
        }

        public bool IsExclusive
        {
            get { return myIsExclusive; }
            set { myIsExclusive = value; }
        }
    }

    /// <summary>
    /// A device channel recorded from, with its MPEG settings.
    /// </summary>
    public class RecordingSource
    {
        private string myAddress;
        private int myPort;
        private NetworkCredential myCredentials;
        private int myChannel;
        private MPEG4ChannelSettings myMPEG4Settings;

        public RecordingSource(string theAddress, int thePort, NetworkCredential theCredentials, int theChannel)
        {
            myAddress = theAddress;
            myPort = thePort;
            myCredentials = theCredentials;
            myChannel = theChannel;
        }

        public MPEG4ChannelSettings MPEG4Settings
        {
            get { return myMPEG4Settings; }
            set { myMPEG4Settings = value; }
        }

        internal string Address
        {
            get { return myAddress; }
        }

        internal int Port
        {
            get { return myPort; }
        }

        internal int Channel
        {
            get { return myChannel; }
        }

        internal bool Matches(string theAddress, int thePort, int theChannel)
        {
            return string.Compare(myAddress, theAddress, StringComparison.OrdinalIgnoreCase) == 0
                && myPort == thePort && myChannel == theChannel;
        }
    }

    /// <summary>
    /// The recordings to make. Safe to use from several threads; enumerating gives a snapshot.
    /// </summary>
    public class RecordingDescriptionList : IEnumerable<RecordingDescription>
    {
        private List<RecordingDescription> myDescriptions = new List<RecordingDescription>();

        public RecordingDescriptionList()
        {
        }

        public void Add(RecordingDescription theDescription)
        {
            lock (myDescriptions)
            {
                myDescriptions.Add(theDescription);
            }
        }

        public void Clear()
        {
            lock (myDescriptions)
            {
                myDescriptions.Clear();
            }
        }

        /// <summary>Removes each of the given descriptions that is in the list.</summary>
        public void RemoveRange(RecordingDescription[] theDescriptions)
        {
            if (theDescriptions == null)
            {
                return;
            }
            lock (myDescriptions)
            {
                foreach (RecordingDescription myDescription in theDescriptions)
                {
                    myDescriptions.Remove(myDescription);
                }
            }
        }

        /// <summary>Puts theNew in the place of theOld; adds it when theOld is not in the list.</summary>
        public void Replace(RecordingDescription theOld, RecordingDescription theNew)
        {
            lock (myDescriptions)
            {
                int myIndex = myDescriptions.IndexOf(theOld);
                if (myIndex >= 0)
                {
                    myDescriptions[myIndex] = theNew;
                }
                else
                {
                    myDescriptions.Add(theNew);
                }
            }
        }

        public IEnumerator<RecordingDescription> GetEnumerator()
        {
            return ((IEnumerable<RecordingDescription>)ToArray()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal RecordingDescription[] ToArray()
        {
            lock (myDescriptions)
            {
                return myDescriptions.ToArray();
            }
        }
    }

    /// <summary>
    /// The device channels recorded from, one per address, port and channel.
    /// </summary>
    public class RecordingSourceList
    {
        private List<RecordingSource> mySources = new List<RecordingSource>();

        public RecordingSourceList()
        {
        }

        /// <summary>
        /// Adds a source; one already listed for the same address, port and channel is
        /// replaced.
        /// </summary>
        public void Add(RecordingSource theSource)
        {
            if (theSource == null)
            {
                return;
            }
            lock (mySources)
            {
                mySources.RemoveAll(delegate(RecordingSource s)
                {
                    return s == theSource || s.Matches(theSource.Address, theSource.Port, theSource.Channel);
                });
                mySources.Add(theSource);
            }
        }

        public void Clear()
        {
            lock (mySources)
            {
                mySources.Clear();
            }
        }

        /// <summary>
        /// The source for this address (ignoring case), port and channel; null when none.
        /// </summary>
        public RecordingSource Lookup(string theAddress, int thePort, int theChannel)
        {
            lock (mySources)
            {
                foreach (RecordingSource mySource in mySources)
                {
                    if (mySource.Matches(theAddress, thePort, theChannel))
                    {
                        return mySource;
                    }
                }
            }
            return null;
        }
    }
}

namespace CameraEngine
{
    /// <summary>
    /// The states a recording passes through. Failed is final, like Stopped.
    /// </summary>
    public enum RecordingState
    {
        Initializing,
        Starting,
        Recording,
        Stopping,
        Finalizing,
        Stopped,
        Failed
    }

    /// <summary>
    /// Records every description in RecordingDescriptions, each on its own background thread:
    /// it reads the device's parameters through param.cgi and writes them, with format,
    /// resolution and frame rate, into the description's file, then adds a placeholder line each
    /// second until StopRecordingAsync. No video is recorded. RecordingStatusUpdate is raised
    /// about once a second while recording. RecordingCompleted is raised, with the final
    /// RecordingInformationList as UserState, once every recording has ended: after
    /// StopRecordingAsync, or when all of them failed. Both events come on a background thread.
    /// </summary>
    public static class Recorder
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("CameraEngine.Recorder");

        private static readonly object myLock = new object();
        private static RecordingDescriptionList myDescriptions = new RecordingDescriptionList();
        private static RecordingSourceList mySources = new RecordingSourceList();
        private static List<RecordingJob> myJobs;
        private static ManualResetEvent myStopEvent;

        public static event AsyncCompletedEventHandler RecordingCompleted;

        public static event RecordingInformationUpdateHandler RecordingStatusUpdate;

        public static RecordingDescriptionList RecordingDescriptions
        {
            get { return myDescriptions; }
            set { myDescriptions = value ?? new RecordingDescriptionList(); }
        }

        public static RecordingSourceList RecordingSources
        {
            set { mySources = value ?? new RecordingSourceList(); }
        }

        /// <summary>
        /// Starts recording every description; does nothing while a recording is running.
        /// </summary>
        public static void StartRecordingAsync()
        {
            List<RecordingJob> myNewJobs = new List<RecordingJob>();
            ManualResetEvent myNewStopEvent;
            lock (myLock)
            {
                if (myJobs != null)
                {
                    log.Warn("StartRecordingAsync: a recording is already running.");
                    return;
                }
                myNewStopEvent = new ManualResetEvent(false);
                foreach (RecordingDescription myDescription in myDescriptions.ToArray())
                {
                    RecordingSource mySource = mySources.Lookup(myDescription.Address, myDescription.VAPIXPort, myDescription.Channel);
                    myNewJobs.Add(new RecordingJob(myDescription, mySource, myNewStopEvent));
                }
                myJobs = myNewJobs;
                myStopEvent = myNewStopEvent;
            }

            log.InfoFormat("Starting {0} recording(s).", myNewJobs.Count);
            foreach (RecordingJob myJob in myNewJobs)
            {
                myJob.Start();
            }
            Thread myMonitor = new Thread(delegate() { WatchJobs(myNewJobs); });
            myMonitor.IsBackground = true;
            myMonitor.Name = "Recorder status";
            myMonitor.Start();
        }

        /// <summary>
        /// Asks every running recording to finish its file; RecordingCompleted follows when they
        /// have. Does nothing when no recording is running.
        /// </summary>
        public static void StopRecordingAsync()
        {
            lock (myLock)
            {
                if (myJobs == null)
                {
                    log.Info("StopRecordingAsync: no recording is running.");
                    return;
                }
                log.Info("Stopping the recordings.");
                myStopEvent.Set();
            }
        }

        private static void WatchJobs(List<RecordingJob> theJobs)
        {
            DateTime myNextUpdate = DateTime.MinValue;
            while (!AllEnded(theJobs))
            {
                if (DateTime.UtcNow >= myNextUpdate)
                {
                    RaiseStatus(Snapshot(theJobs));
                    myNextUpdate = DateTime.UtcNow.AddSeconds(1);
                }
                Thread.Sleep(100);
            }

            RecordingInformationList myFinal = Snapshot(theJobs);
            lock (myLock)
            {
                myJobs = null;
                myStopEvent = null;
            }
            log.InfoFormat("All recordings have ended, {0} failed.", myFinal.FilterByState(RecordingState.Failed).Count);
            RaiseStatus(myFinal);

            AsyncCompletedEventHandler myHandler = RecordingCompleted;
            if (myHandler != null)
            {
                try
                {
                    myHandler(null, new AsyncCompletedEventArgs(null, false, myFinal));
                }
                catch (Exception ex)
                {
                    log.Warn("A RecordingCompleted handler failed.", ex);
                }
            }
        }

        private static bool AllEnded(List<RecordingJob> theJobs)
        {
            foreach (RecordingJob myJob in theJobs)
            {
                if (!myJob.HasEnded)
                {
                    return false;
                }
            }
            return true;
        }

        private static RecordingInformationList Snapshot(List<RecordingJob> theJobs)
        {
            List<RecordingInformation> myList = new List<RecordingInformation>();
            foreach (RecordingJob myJob in theJobs)
            {
                myList.Add(myJob.GetInformation());
            }
            return new RecordingInformationList(myList);
        }

        private static void RaiseStatus(RecordingInformationList theList)
        {
            RecordingInformationUpdateHandler myHandler = RecordingStatusUpdate;
            if (myHandler != null)
            {
                try
                {
                    myHandler(theList);
                }
                catch (Exception ex)
                {
                    log.Warn("A RecordingStatusUpdate handler failed.", ex);
                }
            }
        }
    }
}

namespace CameraEngine.Recording
{
    /// <summary>
    /// The header and parameters of a recorded file (see the top of this file).
    /// </summary>
    internal class RecordingFile
    {
        internal const string FIRSTLINE = "#VIRTUAL-CAMERA-RECORDING 1";
        internal const string PARAMETERS = "[Parameters]";
        internal const string FRAMES = "[Frames]";
        internal const string END = "[End]";

        private FormatTypes myFormat;
        private string myResolution = "";
        private int myFPS;
        private string myDescription = "";
        private List<DeviceParameter> myParameters = new List<DeviceParameter>();

        public FormatTypes Format
        {
            get { return myFormat; }
        }

        public string Resolution
        {
            get { return myResolution; }
        }

        public int FPS
        {
            get { return myFPS; }
        }

        public string Description
        {
            get { return myDescription; }
        }

        public List<DeviceParameter> Parameters
        {
            get { return myParameters; }
        }

        /// <summary>
        /// Reads a recording; null when the file is missing, unreadable or not a valid recording.
        /// Never throws.
        /// </summary>
        public static RecordingFile Read(string thePath)
        {
            if (string.IsNullOrEmpty(thePath))
            {
                return null;
            }
            try
            {
                if (!File.Exists(thePath))
                {
                    return null;
                }
                using (FileStream myStream = new FileStream(thePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (StreamReader myReader = new StreamReader(myStream, new UTF8Encoding(false), true))
                {
                    return Read(myReader);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static RecordingFile Read(TextReader theReader)
        {
            if (theReader.ReadLine() != FIRSTLINE)
            {
                return null;
            }
            RecordingFile myFile = new RecordingFile();
            bool myHasFormat = false;
            string myLine;
            while ((myLine = theReader.ReadLine()) != null && myLine != PARAMETERS)
            {
                string myKey, myValue;
                if (!Split(myLine, out myKey, out myValue))
                {
                    continue;
                }
                switch (myKey)
                {
                    case "Format":
                        myHasFormat = TryParseFormat(myValue, out myFile.myFormat);
                        break;
                    case "Resolution":
                        myFile.myResolution = myValue;
                        break;
                    case "FPS":
                        int.TryParse(myValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out myFile.myFPS);
                        break;
                    case "Description":
                        myFile.myDescription = myValue;
                        break;
                }
            }
            if (myLine == null || !myHasFormat)
            {
                return null;
            }
            while ((myLine = theReader.ReadLine()) != null && myLine != FRAMES)
            {
                string myKey, myValue;
                if (Split(myLine, out myKey, out myValue))
                {
                    myFile.myParameters.Add(new DeviceParameter(myKey, myValue, false));
                }
            }
            return myFile;
        }

        private static bool Split(string theLine, out string theKey, out string theValue)
        {
            int myEquals = theLine.IndexOf('=');
            if (myEquals <= 0)
            {
                theKey = null;
                theValue = null;
                return false;
            }
            theKey = theLine.Substring(0, myEquals);
            theValue = TextEscaping.Unescape(theLine.Substring(myEquals + 1));
            return true;
        }

        private static bool TryParseFormat(string theText, out FormatTypes theFormat)
        {
            foreach (FormatTypes myFormat in Enum.GetValues(typeof(FormatTypes)))
            {
                if (myFormat.ToString() == theText)
                {
                    theFormat = myFormat;
                    return true;
                }
            }
            theFormat = FormatTypes.MJPEG;
            return false;
        }

        internal static void WriteLine(TextWriter theWriter, string theKey, object theValue)
        {
            theWriter.Write(theKey);
            theWriter.Write('=');
            theWriter.Write(TextEscaping.Escape(Convert.ToString(theValue, CultureInfo.InvariantCulture)));
            theWriter.Write('\n');
        }
    }

    /// <summary>
    /// One running recording and its state.
    /// </summary>
    internal class RecordingJob
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("CameraEngine.Recorder");

        private readonly object myLock = new object();
        private readonly RecordingDescription myDescription;
        private readonly RecordingSource mySource;
        private readonly WaitHandle myStopEvent;
        private RecordingState myState = RecordingState.Initializing;
        private long myFileSize;
        private DateTime? myStartTime;
        private DateTime? myStopTime;
        private bool myHasEnded;

        public RecordingJob(RecordingDescription theDescription, RecordingSource theSource, WaitHandle theStopEvent)
        {
            myDescription = theDescription;
            mySource = theSource;
            myStopEvent = theStopEvent;
        }

        public bool HasEnded
        {
            get { lock (myLock) { return myHasEnded; } }
        }

        public void Start()
        {
            Thread myThread = new Thread(Run);
            myThread.IsBackground = true;
            myThread.Name = "Recording " + myDescription.Filename;
            myThread.Start();
        }

        public RecordingInformation GetInformation()
        {
            lock (myLock)
            {
                TimeSpan myElapsed = TimeSpan.Zero;
                if (myStartTime.HasValue)
                {
                    myElapsed = (myStopTime ?? DateTime.UtcNow) - myStartTime.Value;
                }
                MPEG4RecordingDescription myMPEG4 = myDescription as MPEG4RecordingDescription;
                return new RecordingInformation(myDescription, myState, myDescription.Filename, myFileSize, myElapsed,
                    myDescription.Type, myDescription.Address, myDescription.Channel, myDescription.VAPIXPort,
                    myMPEG4 != null ? myMPEG4.RTSPPort : 0);
            }
        }

        private void SetState(RecordingState theState)
        {
            lock (myLock)
            {
                myState = theState;
                if (theState == RecordingState.Recording)
                {
                    myStartTime = DateTime.UtcNow;
                }
                else if ((theState == RecordingState.Stopping || theState == RecordingState.Failed) && myStartTime.HasValue && !myStopTime.HasValue)
                {
                    myStopTime = DateTime.UtcNow;
                }
                if (theState == RecordingState.Stopped || theState == RecordingState.Failed)
                {
                    myHasEnded = true;
                }
            }
        }

        private void SetFileSize(long theSize)
        {
            lock (myLock)
            {
                myFileSize = theSize;
            }
        }

        private void Run()
        {
            StreamWriter myWriter = null;
            try
            {
                SetState(RecordingState.Starting);

                IPAddress myAddress;
                if (!Utils.LookupIPAddress(myDescription.Address, out myAddress))
                {
                    throw new LookupIPException("Cannot resolve " + myDescription.Address);
                }
                List<DeviceParameter> myParameters = new ParamCGI().GetParameters(myAddress, myDescription.VAPIXPort,
                    myDescription.Credentials, null, false);

                FileStream myStream = new FileStream(myDescription.Filename, FileMode.Create, FileAccess.Write, FileShare.Read);
                myWriter = new StreamWriter(myStream, new UTF8Encoding(false));
                WriteHeader(myWriter, myParameters);
                myWriter.Flush();
                SetFileSize(myStream.Length);
                SetState(RecordingState.Recording);
                log.InfoFormat("Recording {0} from {1}:{2} channel {3}.", myDescription.Filename,
                    myDescription.Address, myDescription.VAPIXPort, myDescription.Channel);

                int myFrame = 0;
                DateTime myStart = DateTime.UtcNow;
                while (!myStopEvent.WaitOne(1000))
                {
                    myFrame++;
                    TimeSpan myAt = DateTime.UtcNow - myStart;
                    myWriter.Write(string.Format(CultureInfo.InvariantCulture,
                        "frame {0:D6} {1:D2}:{2:D2}:{3:D2} placeholder, no video data\n",
                        myFrame, (int)myAt.TotalHours, myAt.Minutes, myAt.Seconds));
                    myWriter.Flush();
                    SetFileSize(myStream.Length);
                }

                SetState(RecordingState.Stopping);
                SetState(RecordingState.Finalizing);
                myWriter.Write(RecordingFile.END + "\n");
                RecordingFile.WriteLine(myWriter, "Stopped", DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
                RecordingFile.WriteLine(myWriter, "Frames", myFrame);
                myWriter.Flush();
                SetFileSize(myStream.Length);
                myWriter.Close();
                myWriter = null;
                SetState(RecordingState.Stopped);
                log.InfoFormat("Recording {0} stopped.", myDescription.Filename);
            }
            catch (Exception ex)
            {
                log.WarnFormat("Recording {0} failed: {1}", myDescription.Filename, ex.Message);
                if (myWriter != null)
                {
                    try
                    {
                        myWriter.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
                SetState(RecordingState.Failed);
            }
        }

        private void WriteHeader(TextWriter theWriter, List<DeviceParameter> theParameters)
        {
            ParameterBrowser myBrowser = new ParameterBrowser(theParameters);
            string myResolution;
            int myFPS;
            MJPEGRecordingDescription myMJPEG = myDescription as MJPEGRecordingDescription;
            MPEG4RecordingDescription myMPEG4 = myDescription as MPEG4RecordingDescription;
            MPEG4ChannelSettings mySettings = mySource != null ? mySource.MPEG4Settings : null;
            if (myMJPEG != null)
            {
                myResolution = myMJPEG.Resolution;
                myFPS = myMJPEG.FPS;
            }
            else
            {
                myResolution = myMPEG4.Resolution;
                myFPS = myMPEG4.FPS;
                if (string.IsNullOrEmpty(myResolution) && mySettings != null)
                {
                    myResolution = mySettings.Resolution;
                }
                if (myFPS == 0 && mySettings != null)
                {
                    myFPS = mySettings.FPS;
                }
            }
            if (string.IsNullOrEmpty(myResolution))
            {
                myResolution = myBrowser.LookupParameter(string.Format(CultureInfo.InvariantCulture,
                    "Image.I{0}.Appearance.Resolution", myDescription.Channel - 1)) ?? "";
            }

            theWriter.Write(RecordingFile.FIRSTLINE + "\n");
            RecordingFile.WriteLine(theWriter, "Format", myDescription.Type);
            RecordingFile.WriteLine(theWriter, "Resolution", myResolution);
            RecordingFile.WriteLine(theWriter, "FPS", myFPS);
            RecordingFile.WriteLine(theWriter, "Address", myDescription.Address);
            RecordingFile.WriteLine(theWriter, "HTTPPort", myDescription.VAPIXPort);
            RecordingFile.WriteLine(theWriter, "Channel", myDescription.Channel);
            if (myMPEG4 != null)
            {
                RecordingFile.WriteLine(theWriter, "RTSPPort", myMPEG4.RTSPPort);
                RecordingFile.WriteLine(theWriter, "TransportMethod", myMPEG4.TransportMethod);
                if (mySettings != null)
                {
                    RecordingFile.WriteLine(theWriter, "GOVLength", mySettings.GOVLength);
                    RecordingFile.WriteLine(theWriter, "VCHI", mySettings.VCHI);
                }
            }
            RecordingFile.WriteLine(theWriter, "Description", myDescription.TextDescription ?? "");
            RecordingFile.WriteLine(theWriter, "Started", DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
            theWriter.Write(RecordingFile.PARAMETERS + "\n");
            foreach (DeviceParameter myParameter in theParameters)
            {
                if (!myParameter.IsError && !string.IsNullOrEmpty(myParameter.Name))
                {
                    RecordingFile.WriteLine(theWriter, myParameter.Name, myParameter.Value);
                }
            }
            theWriter.Write(RecordingFile.FRAMES + "\n");
        }
    }
}

namespace CameraEngine.Utility
{
    /// <summary>
    /// Keeps a value on one line: '\' becomes \\, CR becomes \r and LF becomes \n.
    /// </summary>
    internal static class TextEscaping
    {
        public static string Escape(string theText)
        {
            if (theText == null)
            {
                return "";
            }
            return theText.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        public static string Unescape(string theText)
        {
            if (theText.IndexOf('\\') < 0)
            {
                return theText;
            }
            StringBuilder myResult = new StringBuilder(theText.Length);
            for (int i = 0; i < theText.Length; i++)
            {
                char c = theText[i];
                if (c == '\\' && i + 1 < theText.Length)
                {
                    char myNext = theText[++i];
                    myResult.Append(myNext == 'r' ? '\r' : myNext == 'n' ? '\n' : myNext);
                }
                else
                {
                    myResult.Append(c);
                }
            }
            return myResult.ToString();
        }
    }
}
