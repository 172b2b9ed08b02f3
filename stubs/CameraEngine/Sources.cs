// Stand-in for the camera engine library, written from the program's callers only.
// Descriptions of the sources a virtual camera plays: live streams from a device, and files the
// Recorder wrote (see Recording.cs for their format).

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

using CameraEngine.Data;
using CameraEngine.Recording;

namespace CameraEngine.Config.MJPEG
{
    /// <summary>
    /// An MJPEG source of a channel, live or file.
    /// </summary>
    public abstract class MJPEGBaseSourceDescription
    {
        private bool mySharable = true;
        internal string myTextDescription;

        /// <summary>
        /// True when several clients may share one stream from this source.
        /// </summary>
        public bool Sharable
        {
            get { return mySharable; }
            set { mySharable = value; }
        }

        public virtual string TextDescription
        {
            get { return myTextDescription; }
            set { myTextDescription = value; }
        }
    }

    /// <summary>
    /// The resolution and frame rate of a recorded MJPEG file.
    /// </summary>
    public class MediaDescription
    {
        private int myFPS;
        private string myResolutionString;

        internal MediaDescription(int theFPS, string theResolution)
        {
            myFPS = theFPS;
            myResolutionString = theResolution ?? "";
        }

        /// <summary>
        /// Frames per second; 0 means as fast as the source could deliver.
        /// </summary>
        public int FPS
        {
            get { return myFPS; }
        }

        public string ResolutionString
        {
            get { return myResolutionString; }
        }
    }

    /// <summary>
    /// An MJPEG stream from a device's HTTP port.
    /// </summary>
    public class MJPEGLiveSourceDescription : MJPEGBaseSourceDescription
    {
        private string myAddress;
        private int? myPort;
        private int myChannel = 1;
        private NetworkCredential myCredentials;

        public MJPEGLiveSourceDescription()
        {
        }

        public string Address
        {
            get { return myAddress; }
            set { myAddress = value; }
        }

        /// <summary>
        /// The device's HTTP port; null means the default port 80.
        /// </summary>
        public int? Port
        {
            get { return myPort; }
            set { myPort = value; }
        }

        /// <summary>
        /// The device's channel, counted from 1.
        /// </summary>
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

        /// <summary>
        /// The text set, or else "address:port channel N".
        /// </summary>
        public override string TextDescription
        {
            get
            {
                if (!string.IsNullOrEmpty(myTextDescription))
                {
                    return myTextDescription;
                }
                return string.Format("{0}:{1} channel {2}", myAddress, myPort ?? 80, myChannel);
            }
            set { myTextDescription = value; }
        }
    }

    /// <summary>
    /// A recorded MJPEG file. Parse never throws: a file that is missing, unreadable, not a
    /// recording, or a recording of another format gives a description that is not valid.
    /// </summary>
    public class MJPEGFileSourceDescription : MJPEGBaseSourceDescription
    {
        private string myFilename;
        private bool myIsValid;
        private MediaDescription myMediaDescription = new MediaDescription(0, "");
        private List<DeviceParameter> myParameters = new List<DeviceParameter>();

        private MJPEGFileSourceDescription(string theFilename)
        {
            myFilename = theFilename;
        }

        public static MJPEGFileSourceDescription Parse(string theFilename)
        {
            MJPEGFileSourceDescription myDescription = new MJPEGFileSourceDescription(theFilename);
            myDescription.Reload();
            return myDescription;
        }

        /// <summary>
        /// The parameters of the device the file was recorded from; empty when the file is not
        /// a valid MJPEG recording.
        /// </summary>
        public static List<DeviceParameter> GetRecordedParameters(string theFilename)
        {
            return Parse(theFilename).myParameters;
        }

        public string Filename
        {
            get { return myFilename; }
        }

        public bool IsValid
        {
            get { return myIsValid; }
        }

        public MediaDescription MediaDescription
        {
            get { return myMediaDescription; }
        }

        /// <summary>
        /// Reads the file again; the text description becomes the recorded one, or the file name
        /// when the recording has none.
        /// </summary>
        internal void Reload()
        {
            RecordingFile myFile = RecordingFile.Read(myFilename);
            myIsValid = myFile != null && myFile.Format == FormatTypes.MJPEG;
            if (myIsValid)
            {
                myMediaDescription = new MediaDescription(myFile.FPS, myFile.Resolution);
                myParameters = new List<DeviceParameter>(myFile.Parameters);
                myTextDescription = string.IsNullOrEmpty(myFile.Description) ? SafeFileName(myFilename) : myFile.Description;
            }
            else
            {
                myMediaDescription = new MediaDescription(0, "");
                myParameters = new List<DeviceParameter>();
                myTextDescription = SafeFileName(myFilename);
            }
        }

        internal static string SafeFileName(string thePath)
        {
            try
            {
                return Path.GetFileName(thePath);
            }
            catch (ArgumentException)
            {
                return thePath;
            }
        }
    }
}

namespace CameraEngine.Config.MPEG4
{
    using CameraEngine.Config.MJPEG;

    /// <summary>
    /// An MPEG-4 or H.264 source of a channel, live or file.
    /// </summary>
    public abstract class MPEG4Description
    {
        private MPEGContentType myContentType = MPEGContentType.MPEG4;
        private int? myFPS;
        private string myResolution;
        private bool myIsDefault;
        private bool myIsSharable = true;

        /// <summary>
        /// A copy of this description; lists and credentials it refers to are shared.
        /// </summary>
        public MPEG4Description Clone()
        {
            return (MPEG4Description)MemberwiseClone();
        }

        public MPEGContentType ContentType
        {
            get { return myContentType; }
            set { myContentType = value; }
        }

        /// <summary>
        /// Frames per second; null means the source's own rate.
        /// </summary>
        public int? FPS
        {
            get { return myFPS; }
            set { myFPS = value; }
        }

        /// <summary>
        /// Resolution such as "640x480"; null means the source's own.
        /// </summary>
        public string Resolution
        {
            get { return myResolution; }
            set { myResolution = value; }
        }

        /// <summary>
        /// True when this is the stream served to clients that ask for no particular one.
        /// </summary>
        public bool IsDefault
        {
            get { return myIsDefault; }
            set { myIsDefault = value; }
        }

        public bool IsSharable
        {
            get { return myIsSharable; }
            set { myIsSharable = value; }
        }

        public abstract string TextDescription { get; }
    }

    /// <summary>
    /// An MPEG-4 or H.264 stream from a device's RTSP (or HTTP) port.
    /// </summary>
    public class MPEG4LiveDescription : MPEG4Description
    {
        private IPAddress myAddress;
        private int? myPort;
        private int myChannel = 1;
        private NetworkCredential myCredentials;
        private TransportMethods myTransportMethod = TransportMethods.RTPoverRTSP;
        private bool myAllowMultipleSourceStreams;

        public MPEG4LiveDescription()
        {
        }

        public IPAddress Address
        {
            get { return myAddress; }
            set { myAddress = value; }
        }

        /// <summary>
        /// The device's RTSP port, or its HTTP port for RTP over RTSP over HTTP; null when
        /// unknown.
        /// </summary>
        public int? Port
        {
            get { return myPort; }
            set { myPort = value; }
        }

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

        public TransportMethods TransportMethod
        {
            get { return myTransportMethod; }
            set { myTransportMethod = value; }
        }

        /// <summary>
        /// True when the device can send several streams of one source at once.
        /// </summary>
        public bool AllowMultipleSourceStreams
        {
            get { return myAllowMultipleSourceStreams; }
            set { myAllowMultipleSourceStreams = value; }
        }

        /// <summary>
        /// "address:port channel N", or "address channel N" when the port is unknown.
        /// </summary>
        public override string TextDescription
        {
            get
            {
                if (myPort.HasValue)
                {
                    return string.Format("{0}:{1} channel {2}", myAddress, myPort.Value, myChannel);
                }
                return string.Format("{0} channel {1}", myAddress, myChannel);
            }
        }
    }

    /// <summary>
    /// A recorded MPEG-4 or H.264 file. Setting File reads it: content type, resolution and frame
    /// rate come from the recording. A file that is missing or not a recording gives a
    /// description that is not valid. Setting File to a recording of MJPEG throws
    /// InvalidDataException, so a caller can tell it is an MJPEG file.
    /// </summary>
    public class MPEG4FileDescription : MPEG4Description
    {
        private string myFile;
        private bool myIsValid;
        private string myRecordedDescription;
        private List<DeviceParameter> myParameters = new List<DeviceParameter>();

        public MPEG4FileDescription()
        {
        }

        public string File
        {
            get { return myFile; }
            set
            {
                RecordingFile myRecording = RecordingFile.Read(value);
                if (myRecording != null && myRecording.Format == FormatTypes.MJPEG)
                {
                    throw new InvalidDataException("Not an MPEG-4 or H.264 recording: " + value);
                }
                myFile = value;
                Load(myRecording);
            }
        }

        public bool IsValid
        {
            get { return myIsValid; }
        }

        /// <summary>
        /// The recorded description, or else the file name.
        /// </summary>
        public override string TextDescription
        {
            get
            {
                if (!string.IsNullOrEmpty(myRecordedDescription))
                {
                    return myRecordedDescription;
                }
                return MJPEGFileSourceDescription.SafeFileName(myFile);
            }
        }

        /// <summary>
        /// The parameters of the device the file was recorded from; empty when the file is not
        /// a valid recording.
        /// </summary>
        public List<DeviceParameter> GetRecordedParameters()
        {
            return new List<DeviceParameter>(myParameters);
        }

        /// <summary>
        /// Reads the file again. Unlike setting File this never throws; a file that has become an
        /// MJPEG recording is simply not valid.
        /// </summary>
        internal void Reload()
        {
            Load(RecordingFile.Read(myFile));
        }

        private void Load(RecordingFile theRecording)
        {
            myIsValid = theRecording != null && theRecording.Format != FormatTypes.MJPEG;
            if (myIsValid)
            {
                ContentType = theRecording.Format == FormatTypes.H264 ? MPEGContentType.H264 : MPEGContentType.MPEG4;
                Resolution = theRecording.Resolution;
                FPS = theRecording.FPS;
                myRecordedDescription = theRecording.Description;
                myParameters = new List<DeviceParameter>(theRecording.Parameters);
            }
            else
            {
                myRecordedDescription = null;
                myParameters = new List<DeviceParameter>();
            }
        }
    }
}
