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

    // Raises CameraEngineStatus2 about once a second between Start and Stop, on a background thread.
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
                if (myTimer == null)
                    myTimer = new Timer(Tick, null, 500, 1000);
        }

        public static void Stop()
        {
            lock (myLock)
            {
                myTimer?.Dispose();
                myTimer = null;
            }
        }

        private static void Tick(object theState)
        {
            // A tick that comes while the previous one is still being handled is skipped.
            if (Interlocked.Exchange(ref myBusy, 1) == 1)
                return;
            try
            {
                CameraEngineStatus2?.Invoke(CameraEngineInformation.Collect());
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

    public class CameraEngineInformation
    {
        internal CameraEngineInformation() { }

        public InputsInformation Inputs { get; private set; }
        public VirtualCamerasInformation VirtualCameras { get; private set; }

        // Counts the distinct sources of the started cameras: a live source is one device stream
        // (format, address, port and channel), a file source one valid recorded file.
        internal static CameraEngineInformation Collect()
        {
            HashSet<string> aLive = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            HashSet<string> aFiles = new HashSet<string>();
            foreach (VirtualCamera aCamera in VirtualCamera.GetStartedCameras())
            {
                foreach (Channel aChannel in aCamera.Channels.ToArray())
                {
                    if (aChannel == null)
                        continue;
                    foreach (MJPEGBaseSourceDescription aSource in aChannel.MJPEG.ToArray())
                    {
                        MJPEGLiveSourceDescription aLiveSource = aSource as MJPEGLiveSourceDescription;
                        MJPEGFileSourceDescription aFileSource = aSource as MJPEGFileSourceDescription;
                        if (aLiveSource != null)
                            aLive.Add(string.Format("MJPEG|{0}|{1}|{2}", aLiveSource.Address, aLiveSource.Port ?? 80,
                                aLiveSource.Channel));
                        else if (aFileSource != null && aFileSource.IsValid)
                            aFiles.Add("MJPEG|" + Path.GetFullPath(aFileSource.Filename));
                    }
                    foreach (MPEG4Description aSource in aChannel.MPEG4.ToArray())
                    {
                        MPEG4LiveDescription aLiveSource = aSource as MPEG4LiveDescription;
                        MPEG4FileDescription aFileSource = aSource as MPEG4FileDescription;
                        if (aLiveSource != null)
                            aLive.Add(string.Format("{0}|{1}|{2}|{3}", aLiveSource.ContentType, aLiveSource.Address,
                                aLiveSource.Port, aLiveSource.Channel));
                        else if (aFileSource != null && aFileSource.IsValid)
                            aFiles.Add("MPEG|" + Path.GetFullPath(aFileSource.File));
                    }
                }
            }
            return new CameraEngineInformation
            {
                Inputs = new InputsInformation
                {
                    LiveInputs = new InputInformationList(aLive.Count),
                    FileInputs = new InputInformationList(aFiles.Count)
                },
                VirtualCameras = new VirtualCamerasInformation(new List<OutputInformation>())
            };
        }
    }

    public class InputsInformation
    {
        internal InputsInformation() { }

        public InputInformationList LiveInputs { get; internal set; }
        public InputInformationList FileInputs { get; internal set; }
    }

    public class InputInformationList
    {
        internal InputInformationList(int theCount)
        {
            Count = theCount;
        }

        public int Count { get; }
        public double TotalBPS { get; } // no data flows in this stand-in
    }

    // The client connections of virtual cameras.
    public class VirtualCamerasInformation
    {
        private readonly List<OutputInformation> myOutputs;

        internal VirtualCamerasInformation(List<OutputInformation> theOutputs)
        {
            myOutputs = theOutputs;
        }

        public OutputInformationList Outputs => new OutputInformationList(myOutputs);

        // The same information limited to the given cameras.
        public VirtualCamerasInformation Select(Collection<VirtualCamera> theCameras) =>
            new VirtualCamerasInformation(myOutputs.FindAll(o => theCameras != null && theCameras.Contains(o.Camera)));
    }

    public class OutputInformationList
    {
        private readonly List<OutputInformation> myOutputs;

        internal OutputInformationList(List<OutputInformation> theOutputs)
        {
            myOutputs = theOutputs;
        }

        public int Count => myOutputs.Count;

        public double TotalBPS
        {
            get
            {
                double aTotal = 0;
                foreach (OutputInformation anOutput in myOutputs)
                    aTotal += anOutput.BPS;
                return aTotal;
            }
        }

        public OutputInformation this[int theIndex] => myOutputs[theIndex];
    }

    // One client connection of a virtual camera: who receives what, from which source.
    public class OutputInformation
    {
        internal OutputInformation() { }

        internal VirtualCamera Camera { get; set; }
        public IPEndPoint Client { get; internal set; }
        public int Channel { get; internal set; }
        public string Resolution { get; internal set; }
        public int FPS { get; internal set; }
        public FormatTypes Format { get; internal set; }
        public SourceType SourceType { get; internal set; }
        public string LiveAddress { get; internal set; }
        public int LivePort { get; internal set; }
        public int LiveChannel { get; internal set; }
        public string FileName { get; internal set; }
        public double BPS { get; internal set; } // bytes per second sent to the client
        public DateTime StartTime { get; internal set; }
        public object Tag { get; internal set; } // the same object for the same connection from one update to the next
    }

    // The state of one recording at one moment.
    public class RecordingInformation
    {
        internal RecordingInformation() { }

        public RecordingDescription ID { get; internal set; } // the description recorded
        public RecordingState State { get; internal set; }
        public string Filename { get; internal set; }
        public long FileSize { get; internal set; } // bytes so far
        public TimeSpan ElapsedTime { get; internal set; }
        public FormatTypes Format { get; internal set; }
        public string SourceAddress { get; internal set; }
        public int SourceChannel { get; internal set; }
        public int SourceVapixPort { get; internal set; }
        public int OtherPort { get; internal set; } // the RTSP port of an MPEG-4 or H.264 recording; 0 for MJPEG
    }

    public class RecordingInformationList : IEnumerable<RecordingInformation>
    {
        private readonly List<RecordingInformation> myList;

        internal RecordingInformationList(List<RecordingInformation> theList)
        {
            myList = theList;
        }

        public int Count => myList.Count;

        public RecordingInformationList FilterByState(RecordingState theState) =>
            new RecordingInformationList(myList.FindAll(i => i.State == theState));

        public IEnumerator<RecordingInformation> GetEnumerator() => myList.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
