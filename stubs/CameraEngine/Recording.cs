// Stand-in for the camera engine library, written from the program's callers only.
// Recording: what to record (descriptions and sources), the Recorder that records it, and the
// recorded file.
//
// A recorded file holds no video. It is UTF-8 text:
//   #VIRTUAL-CAMERA-RECORDING 1
//   Format=MJPEG                  (MJPEG, MPEG4 or H264)
//   Resolution=640x480
//   FPS=30                        (0: as fast as the source delivers)
//   Address=... / HTTPPort=... / Channel=...
//   RTSPPort=... / TransportMethod=... / GOVLength=... / VCHI=...   (MPEG4 and H264 only)
//   Description=... / Started=...
//   [Parameters]
//   Name=value                    (the device's parameters, without "root.")
//   [Frames]
//   frame 000001 00:00:01 ...     (one placeholder line per second while recording)
//   [End]
//   Stopped=... / Frames=...      (written when the recording is stopped)
// Values are kept on one line: CR and LF in them are written as spaces. A file is a valid
// recording when it starts with the first line above, names a known format and has its
// [Parameters] section.

using System;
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
    // One recording to make: which device and channel, and into which file.
    public abstract class RecordingDescription
    {
        public const int DEFAULTVAPIXPORT = 80;

        public string Address { get; set; }
        public int VAPIXPort { get; set; } = DEFAULTVAPIXPORT;
        public int Channel { get; set; } = 1;
        public NetworkCredential Credentials { get; set; }
        public string Filename { get; set; }
        public string TextDescription { get; set; }
        public abstract FormatTypes Type { get; }
    }

    public class MJPEGRecordingDescription : RecordingDescription
    {
        public int FPS { get; set; } // 0: as fast as the device delivers
        public string Resolution { get; set; }
        public override FormatTypes Type => FormatTypes.MJPEG;
    }

    public class MPEG4RecordingDescription : RecordingDescription
    {
        public const int DEFAULTRTSPPORT = 554;

        public MPEGContentType ContentType { get; set; } = MPEGContentType.MPEG4;
        public int FPS { get; set; } // 0: the channel's setting
        public string Resolution { get; set; }
        public bool IsExclusive { get; set; }
        public int RTSPPort { get; set; } = DEFAULTRTSPPORT;
        public TransportMethods TransportMethod { get; set; } = TransportMethods.RTPoverRTSP;
        public override FormatTypes Type => ContentType == MPEGContentType.H264 ? FormatTypes.H264 : FormatTypes.MPEG4;
    }

    // The MPEG settings of one device channel, shared by all its MPEG recordings.
    public class MPEG4ChannelSettings
    {
        public int FPS { get; set; }
        public string Resolution { get; set; }
        public int GOVLength { get; set; }
        public int VCHI { get; set; }
        public bool IsExclusive { get; set; }
    }

    // A device channel recorded from, with its MPEG settings.
    public class RecordingSource
    {
        public RecordingSource(string theAddress, int thePort, NetworkCredential theCredentials, int theChannel)
        {
            Address = theAddress;
            Port = thePort;
            Channel = theChannel;
        }

        public MPEG4ChannelSettings MPEG4Settings { get; set; }
        internal string Address { get; }
        internal int Port { get; }
        internal int Channel { get; }

        internal bool Matches(string theAddress, int thePort, int theChannel) =>
            string.Equals(Address, theAddress, StringComparison.OrdinalIgnoreCase) && Port == thePort && Channel == theChannel;
    }

    public class RecordingDescriptionList : List<RecordingDescription>
    {
        public void RemoveRange(RecordingDescription[] theDescriptions)
        {
            foreach (RecordingDescription aDescription in theDescriptions ?? new RecordingDescription[0])
                Remove(aDescription);
        }

        // Puts theNew in the place of theOld; adds it when theOld is not in the list.
        public void Replace(RecordingDescription theOld, RecordingDescription theNew)
        {
            int anIndex = IndexOf(theOld);
            if (anIndex >= 0)
                this[anIndex] = theNew;
            else
                Add(theNew);
        }
    }

    // The device channels recorded from, one per address, port and channel.
    public class RecordingSourceList
    {
        private readonly List<RecordingSource> mySources = new List<RecordingSource>();

        // Adds a source, replacing one already listed for the same address, port and channel.
        public void Add(RecordingSource theSource)
        {
            if (theSource == null)
                return;
            mySources.RemoveAll(s => s.Matches(theSource.Address, theSource.Port, theSource.Channel));
            mySources.Add(theSource);
        }

        public void Clear() => mySources.Clear();

        // The source for this address (ignoring case), port and channel; null when none.
        public RecordingSource Lookup(string theAddress, int thePort, int theChannel) =>
            mySources.Find(s => s.Matches(theAddress, thePort, theChannel));
    }
}

namespace CameraEngine
{
    // Failed is final, like Stopped.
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

    // Records every description in RecordingDescriptions, each on its own background thread: it
    // reads the device's parameters through param.cgi and writes them, with format, resolution
    // and frame rate, into the description's file, then adds a placeholder line each second until
    // StopRecordingAsync. No video is recorded. RecordingStatusUpdate is raised about once a
    // second. RecordingCompleted is raised, with the final RecordingInformationList as UserState,
    // once every recording has ended: after StopRecordingAsync, or when all of them failed. Both
    // events come on a background thread.
    public static class Recorder
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("CameraEngine.Recorder");
        private static readonly object myLock = new object();
        private static RecordingSourceList mySources = new RecordingSourceList();
        private static ManualResetEvent myStopEvent; // not null while recording

        public static event AsyncCompletedEventHandler RecordingCompleted;
        public static event RecordingInformationUpdateHandler RecordingStatusUpdate;

        public static RecordingDescriptionList RecordingDescriptions { get; set; } = new RecordingDescriptionList();

        public static RecordingSourceList RecordingSources
        {
            set { mySources = value ?? new RecordingSourceList(); }
        }

        // Starts recording every description; does nothing while a recording is running.
        public static void StartRecordingAsync()
        {
            List<RecordingJob> aJobs = new List<RecordingJob>();
            lock (myLock)
            {
                if (myStopEvent != null)
                {
                    log.Warn("StartRecordingAsync: a recording is already running.");
                    return;
                }
                myStopEvent = new ManualResetEvent(false);
                foreach (RecordingDescription aDescription in (RecordingDescriptions ?? new RecordingDescriptionList()).ToArray())
                {
                    RecordingSource aSource = mySources.Lookup(aDescription.Address, aDescription.VAPIXPort,
                        aDescription.Channel);
                    aJobs.Add(new RecordingJob(aDescription, aSource?.MPEG4Settings, myStopEvent));
                }
            }
            log.InfoFormat("Starting {0} recording(s).", aJobs.Count);
            foreach (RecordingJob aJob in aJobs)
                new Thread(aJob.Run) { IsBackground = true, Name = "Recording " + aJob.Description.Filename }.Start();
            new Thread(() => WatchJobs(aJobs)) { IsBackground = true, Name = "Recorder status" }.Start();
        }

        // Asks every running recording to finish its file; RecordingCompleted follows when they have.
        public static void StopRecordingAsync()
        {
            lock (myLock)
                myStopEvent?.Set();
        }

        private static void WatchJobs(List<RecordingJob> theJobs)
        {
            DateTime aNextUpdate = DateTime.MinValue;
            while (!theJobs.TrueForAll(j => j.HasEnded))
            {
                if (DateTime.UtcNow >= aNextUpdate)
                {
                    RaiseStatus(Snapshot(theJobs));
                    aNextUpdate = DateTime.UtcNow.AddSeconds(1);
                }
                Thread.Sleep(100);
            }
            RecordingInformationList aFinal = Snapshot(theJobs);
            lock (myLock)
                myStopEvent = null;
            log.InfoFormat("All recordings have ended, {0} failed.", aFinal.FilterByState(RecordingState.Failed).Count);
            RaiseStatus(aFinal);
            try
            {
                RecordingCompleted?.Invoke(null, new AsyncCompletedEventArgs(null, false, aFinal));
            }
            catch (Exception ex)
            {
                log.Warn("A RecordingCompleted handler failed.", ex);
            }
        }

        private static RecordingInformationList Snapshot(List<RecordingJob> theJobs) =>
            new RecordingInformationList(theJobs.ConvertAll(j => j.GetInformation()));

        private static void RaiseStatus(RecordingInformationList theList)
        {
            try
            {
                RecordingStatusUpdate?.Invoke(theList);
            }
            catch (Exception ex)
            {
                log.Warn("A RecordingStatusUpdate handler failed.", ex);
            }
        }
    }

    // One running recording and its state.
    internal class RecordingJob
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("CameraEngine.Recorder");
        private readonly object myLock = new object();
        private readonly MPEG4ChannelSettings mySettings;
        private readonly WaitHandle myStopEvent;
        private RecordingState myState = RecordingState.Initializing;
        private long myFileSize;
        private DateTime? myStartTime;
        private DateTime? myStopTime;

        public RecordingJob(RecordingDescription theDescription, MPEG4ChannelSettings theSettings, WaitHandle theStopEvent)
        {
            Description = theDescription;
            mySettings = theSettings;
            myStopEvent = theStopEvent;
        }

        public RecordingDescription Description { get; }

        public bool HasEnded
        {
            get { lock (myLock) return myState == RecordingState.Stopped || myState == RecordingState.Failed; }
        }

        public RecordingInformation GetInformation()
        {
            lock (myLock)
                return new RecordingInformation
                {
                    ID = Description,
                    State = myState,
                    Filename = Description.Filename,
                    FileSize = myFileSize,
                    ElapsedTime = myStartTime.HasValue ? (myStopTime ?? DateTime.UtcNow) - myStartTime.Value : TimeSpan.Zero,
                    Format = Description.Type,
                    SourceAddress = Description.Address,
                    SourceChannel = Description.Channel,
                    SourceVapixPort = Description.VAPIXPort,
                    OtherPort = (Description as MPEG4RecordingDescription)?.RTSPPort ?? 0
                };
        }

        // Sets the state and, when a file is open, flushes it and takes its size.
        private void Update(RecordingState theState, StreamWriter theWriter)
        {
            theWriter?.Flush();
            lock (myLock)
            {
                if (theWriter != null)
                    myFileSize = theWriter.BaseStream.Length;
                if (theState == RecordingState.Recording && !myStartTime.HasValue)
                    myStartTime = DateTime.UtcNow;
                if ((theState == RecordingState.Stopping || theState == RecordingState.Failed)
                    && myStartTime.HasValue && !myStopTime.HasValue)
                    myStopTime = DateTime.UtcNow;
                myState = theState;
            }
        }

        public void Run()
        {
            try
            {
                Update(RecordingState.Starting, null);
                IPAddress anAddress;
                Utils.LookupIPAddress(Description.Address, out anAddress);
                List<DeviceParameter> aParameters = new ParamCGI().GetParameters(anAddress, Description.VAPIXPort,
                    Description.Credentials, null, false);
                using (StreamWriter aWriter = new StreamWriter(new FileStream(Description.Filename, FileMode.Create,
                    FileAccess.Write, FileShare.Read), new UTF8Encoding(false)))
                {
                    WriteHeader(aWriter, aParameters);
                    Update(RecordingState.Recording, aWriter);
                    log.InfoFormat("Recording {0} from {1}:{2} channel {3}.", Description.Filename, Description.Address,
                        Description.VAPIXPort, Description.Channel);
                    int aFrame = 0;
                    DateTime aStart = DateTime.UtcNow;
                    while (!myStopEvent.WaitOne(1000))
                    {
                        TimeSpan anElapsed = DateTime.UtcNow - aStart;
                        aWriter.Write(string.Format(CultureInfo.InvariantCulture,
                            "frame {0:D6} {1:D2}:{2:D2}:{3:D2} placeholder, no video data\n",
                            ++aFrame, (int)anElapsed.TotalHours, anElapsed.Minutes, anElapsed.Seconds));
                        Update(RecordingState.Recording, aWriter);
                    }
                    Update(RecordingState.Stopping, aWriter);
                    aWriter.Write(RecordingFile.END + "\n");
                    TextHelper.WriteKeyValue(aWriter, "Stopped", DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
                    TextHelper.WriteKeyValue(aWriter, "Frames", aFrame);
                    Update(RecordingState.Finalizing, aWriter);
                }
                Update(RecordingState.Stopped, null);
                log.InfoFormat("Recording {0} stopped.", Description.Filename);
            }
            catch (Exception ex)
            {
                log.WarnFormat("Recording {0} failed: {1}", Description.Filename, ex.Message);
                Update(RecordingState.Failed, null);
            }
        }

        // The resolution and frame rate come from the description, for MPEG from the channel's
        // settings when the description has none, and the resolution at last from the device.
        private void WriteHeader(TextWriter theWriter, List<DeviceParameter> theParameters)
        {
            MJPEGRecordingDescription aMJPEG = Description as MJPEGRecordingDescription;
            MPEG4RecordingDescription aMPEG4 = Description as MPEG4RecordingDescription;
            string aResolution = aMJPEG != null ? aMJPEG.Resolution : aMPEG4.Resolution;
            int aFPS = aMJPEG != null ? aMJPEG.FPS : aMPEG4.FPS;
            if (aMPEG4 != null && mySettings != null)
            {
                if (string.IsNullOrEmpty(aResolution))
                    aResolution = mySettings.Resolution;
                if (aFPS == 0)
                    aFPS = mySettings.FPS;
            }
            if (string.IsNullOrEmpty(aResolution))
                aResolution = new ParameterBrowser(theParameters).LookupParameter(
                    "Image.I" + (Description.Channel - 1) + ".Appearance.Resolution");

            theWriter.Write(RecordingFile.FIRSTLINE + "\n");
            TextHelper.WriteKeyValue(theWriter, "Format", Description.Type);
            TextHelper.WriteKeyValue(theWriter, "Resolution", aResolution);
            TextHelper.WriteKeyValue(theWriter, "FPS", aFPS);
            TextHelper.WriteKeyValue(theWriter, "Address", Description.Address);
            TextHelper.WriteKeyValue(theWriter, "HTTPPort", Description.VAPIXPort);
            TextHelper.WriteKeyValue(theWriter, "Channel", Description.Channel);
            if (aMPEG4 != null)
            {
                TextHelper.WriteKeyValue(theWriter, "RTSPPort", aMPEG4.RTSPPort);
                TextHelper.WriteKeyValue(theWriter, "TransportMethod", aMPEG4.TransportMethod);
                if (mySettings != null)
                {
                    TextHelper.WriteKeyValue(theWriter, "GOVLength", mySettings.GOVLength);
                    TextHelper.WriteKeyValue(theWriter, "VCHI", mySettings.VCHI);
                }
            }
            TextHelper.WriteKeyValue(theWriter, "Description", Description.TextDescription);
            TextHelper.WriteKeyValue(theWriter, "Started", DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
            theWriter.Write(RecordingFile.PARAMETERS + "\n");
            foreach (DeviceParameter aParameter in theParameters)
                if (!aParameter.IsError && !string.IsNullOrEmpty(aParameter.Name))
                    TextHelper.WriteKeyValue(theWriter, aParameter.Name, aParameter.Value);
            theWriter.Write(RecordingFile.FRAMES + "\n");
        }
    }
}

namespace CameraEngine.Recording
{
    // The header and parameters of a recorded file (see the top of this file).
    internal class RecordingFile
    {
        internal const string FIRSTLINE = "#VIRTUAL-CAMERA-RECORDING 1";
        internal const string PARAMETERS = "[Parameters]";
        internal const string FRAMES = "[Frames]";
        internal const string END = "[End]";

        public FormatTypes Format { get; private set; }
        public string Resolution { get; private set; } = "";
        public int FPS { get; private set; }
        public string Description { get; private set; } = "";
        public List<DeviceParameter> Parameters { get; } = new List<DeviceParameter>();

        // Reads a recording; null when the file is missing, unreadable or not a valid recording.
        public static RecordingFile Read(string thePath)
        {
            try
            {
                using (StreamReader aReader = new StreamReader(new FileStream(thePath, FileMode.Open, FileAccess.Read,
                    FileShare.ReadWrite | FileShare.Delete), new UTF8Encoding(false), true))
                {
                    if (aReader.ReadLine() != FIRSTLINE)
                        return null;
                    RecordingFile aFile = new RecordingFile();
                    bool aHasFormat = false;
                    string aLine, aKey, aValue;
                    while ((aLine = aReader.ReadLine()) != PARAMETERS)
                    {
                        if (aLine == null)
                            return null;
                        if (!TextHelper.SplitKeyValue(aLine, out aKey, out aValue))
                            continue;
                        if (aKey == "Format")
                        {
                            aHasFormat = Enum.IsDefined(typeof(FormatTypes), aValue);
                            aFile.Format = aHasFormat ? (FormatTypes)Enum.Parse(typeof(FormatTypes), aValue) : FormatTypes.MJPEG;
                        }
                        else if (aKey == "Resolution")
                            aFile.Resolution = aValue;
                        else if (aKey == "FPS")
                        {
                            int aFPS;
                            int.TryParse(aValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out aFPS);
                            aFile.FPS = aFPS;
                        }
                        else if (aKey == "Description")
                            aFile.Description = aValue;
                    }
                    if (!aHasFormat)
                        return null;
                    while ((aLine = aReader.ReadLine()) != null && aLine != FRAMES)
                        if (TextHelper.SplitKeyValue(aLine, out aKey, out aValue))
                            aFile.Parameters.Add(new DeviceParameter(aKey, aValue, false));
                    return aFile;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
