// Stand-in for the camera engine library, written from the program's callers only.
// Data types shared by the other parts: device parameters, formats, transports, status flags
// and the list of MJPEG source descriptions.

using System.Collections.Generic;

using CameraEngine.Config.MJPEG;

namespace CameraEngine.Data
{
    /// <summary>
    /// One parameter as a device reports it, e.g. "Network.RTSP.Port" = "554". A parameter the
    /// device could not report has IsError set; its Value then holds the device's error text.
    /// </summary>
    public class DeviceParameter
    {
        private string myName;
        private string myValue;
        private bool myIsError;

        public DeviceParameter(string theName)
        {
            myName = theName;
        }

        internal DeviceParameter(string theName, string theValue, bool theIsError)
        {
            myName = theName;
            myValue = theValue;
            myIsError = theIsError;
        }

        public string Name
        {
            get { return myName; }
        }

        public string Value
        {
            get { return myValue; }
        }

        public bool IsError
        {
            get { return myIsError; }
        }
    }

    /// <summary>
    /// Video formats. The program's FormatTypeContainer knows exactly these three.
    /// </summary>
    public enum FormatTypes
    {
        MJPEG,
        MPEG4,
        H264
    }

    /// <summary>
    /// How an MPEG-4 or H.264 stream travels. The order and ordinals match the program's
    /// TransportMethodsXml, which is cast to and from this enum.
    /// </summary>
    public enum TransportMethods
    {
        UnicastRTP,
        RTPoverRTSP,
        RTPoverRTSPoverHTTP,
        RTPoverRTSPoverHTTPS,
        MulticastRTP,
        HTTP
    }

    /// <summary>
    /// The kinds of problem a virtual camera reports in its status.
    /// </summary>
    public enum StatusEnum
    {
        /// <summary>The camera's address is not on this machine.</summary>
        Network,
        /// <summary>The camera's HTTP port is already taken on this machine.</summary>
        Port
    }
}

namespace CameraEngine.Data.MJPEG
{
    /// <summary>
    /// The MJPEG sources of one channel, live and file ones.
    /// </summary>
    public class SourceDescriptionList : List<MJPEGBaseSourceDescription>
    {
    }
}
