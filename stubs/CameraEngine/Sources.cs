// Stand-in for the camera engine library, written from the program's callers only.
// Descriptions of the sources a virtual camera plays: live streams from a device, and files the
// Recorder wrote (see Recording.cs for their format).

using System.Collections.Generic;
using System.IO;
using System.Net;

using CameraEngine.Data;
using CameraEngine.Recording;
using CameraEngine.Utility;

namespace CameraEngine.Config.MJPEG
{
    public abstract class MJPEGBaseSourceDescription
    {
        public bool Sharable { get; set; } = true; // several clients may share one stream
        public virtual string TextDescription { get; set; }
    }

    // The resolution and frame rate (0: as fast as the source could deliver) of a recorded file.
    public class MediaDescription
    {
        internal MediaDescription(int theFPS, string theResolution)
        {
            FPS = theFPS;
            ResolutionString = theResolution ?? "";
        }

        public int FPS { get; }
        public string ResolutionString { get; }
    }

    public class MJPEGLiveSourceDescription : MJPEGBaseSourceDescription
    {
        public string Address { get; set; }
        public int? Port { get; set; } // null: 80
        public int Channel { get; set; } = 1;
        public NetworkCredential Credentials { get; set; }

        // The text set, or else "address:port channel N".
        public override string TextDescription
        {
            get
            {
                return string.IsNullOrEmpty(base.TextDescription)
                    ? string.Format("{0}:{1} channel {2}", Address, Port ?? 80, Channel) : base.TextDescription;
            }
            set { base.TextDescription = value; }
        }
    }

    // A recorded MJPEG file. Parse never throws: a file that is missing, unreadable, not a
    // recording, or a recording of another format gives a description that is not valid.
    public class MJPEGFileSourceDescription : MJPEGBaseSourceDescription
    {
        private List<DeviceParameter> myParameters;

        private MJPEGFileSourceDescription(string theFilename)
        {
            Filename = theFilename;
        }

        public static MJPEGFileSourceDescription Parse(string theFilename)
        {
            MJPEGFileSourceDescription aDescription = new MJPEGFileSourceDescription(theFilename);
            aDescription.Reload();
            return aDescription;
        }

        // The parameters of the device the file was recorded from; empty when it is not valid.
        public static List<DeviceParameter> GetRecordedParameters(string theFilename) => Parse(theFilename).myParameters;

        public string Filename { get; }
        public bool IsValid { get; private set; }
        public MediaDescription MediaDescription { get; private set; }

        // Reads the file again; the text description becomes the recorded one, or the file name.
        internal void Reload()
        {
            RecordingFile aFile = RecordingFile.Read(Filename);
            IsValid = aFile != null && aFile.Format == FormatTypes.MJPEG;
            MediaDescription = IsValid ? new MediaDescription(aFile.FPS, aFile.Resolution) : new MediaDescription(0, "");
            myParameters = IsValid ? new List<DeviceParameter>(aFile.Parameters) : new List<DeviceParameter>();
            TextDescription = IsValid && aFile.Description.Length > 0 ? aFile.Description : TextHelper.FileName(Filename);
        }
    }
}

namespace CameraEngine.Config.MPEG4
{
    public abstract class MPEG4Description
    {
        // A copy of this description; lists and credentials it refers to are shared.
        public MPEG4Description Clone() => (MPEG4Description)MemberwiseClone();

        public MPEGContentType ContentType { get; set; } = MPEGContentType.MPEG4;
        public int? FPS { get; set; } // null: the source's own
        public string Resolution { get; set; } // null: the source's own
        public bool IsDefault { get; set; } // the stream for clients that ask for no particular one
        public bool IsSharable { get; set; } = true;
        public abstract string TextDescription { get; }
    }

    public class MPEG4LiveDescription : MPEG4Description
    {
        public IPAddress Address { get; set; }
        public int? Port { get; set; } // RTSP port, or HTTP port for RTP over RTSP over HTTP
        public int Channel { get; set; } = 1;
        public NetworkCredential Credentials { get; set; }
        public TransportMethods TransportMethod { get; set; } = TransportMethods.RTPoverRTSP;
        public bool AllowMultipleSourceStreams { get; set; }

        // "address:port channel N", or "address channel N" when the port is unknown.
        public override string TextDescription =>
            Port.HasValue ? string.Format("{0}:{1} channel {2}", Address, Port, Channel)
                : string.Format("{0} channel {1}", Address, Channel);
    }

    // A recorded MPEG-4 or H.264 file. Setting File reads it: content type, resolution and frame
    // rate come from the recording; a file that is missing or not a recording is not valid.
    // Setting File to an MJPEG recording throws InvalidDataException, by which the program's
    // RecordingFileBrowserControl tells MJPEG files apart.
    public class MPEG4FileDescription : MPEG4Description
    {
        private string myFile;
        private string myRecordedDescription;
        private List<DeviceParameter> myParameters = new List<DeviceParameter>();

        public string File
        {
            get { return myFile; }
            set
            {
                RecordingFile aRecording = RecordingFile.Read(value);
                if (aRecording != null && aRecording.Format == FormatTypes.MJPEG)
                    throw new InvalidDataException("Not an MPEG-4 or H.264 recording: " + value);
                myFile = value;
                Load(aRecording);
            }
        }

        public bool IsValid { get; private set; }

        // The recorded description, or else the file name.
        public override string TextDescription =>
            string.IsNullOrEmpty(myRecordedDescription) ? TextHelper.FileName(myFile) : myRecordedDescription;

        // The parameters of the device the file was recorded from; empty when it is not valid.
        public List<DeviceParameter> GetRecordedParameters() => new List<DeviceParameter>(myParameters);

        // Reads the file again; unlike setting File this never throws: a file that has become an
        // MJPEG recording is simply not valid.
        internal void Reload() => Load(RecordingFile.Read(myFile));

        private void Load(RecordingFile theRecording)
        {
            IsValid = theRecording != null && theRecording.Format != FormatTypes.MJPEG;
            myRecordedDescription = IsValid ? theRecording.Description : null;
            myParameters = IsValid ? new List<DeviceParameter>(theRecording.Parameters) : new List<DeviceParameter>();
            if (!IsValid)
                return;
            ContentType = theRecording.Format == FormatTypes.H264 ? MPEGContentType.H264 : MPEGContentType.MPEG4;
            Resolution = theRecording.Resolution;
            FPS = theRecording.FPS;
        }
    }
}
