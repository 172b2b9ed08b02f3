// Stand-in for the camera engine library, written from the program's callers only.
// Data types shared by the other parts: device parameters, formats, transports, status flags
// and the list of MJPEG source descriptions.

using System.Collections.Generic;

using CameraEngine.Config.MJPEG;

namespace CameraEngine.Data
{
    // One parameter as a device reports it, e.g. "Network.RTSP.Port" = "554". A parameter the
    // device could not report has IsError set; its Value then holds the device's error text.
    public class DeviceParameter
    {
        public DeviceParameter(string theName) : this(theName, null, false) { }

        internal DeviceParameter(string theName, string theValue, bool theIsError)
        {
            Name = theName;
            Value = theValue;
            IsError = theIsError;
        }

        public string Name { get; }
        public string Value { get; }
        public bool IsError { get; }
    }

    // The program's FormatTypeContainer knows exactly these three.
    public enum FormatTypes
    {
        MJPEG,
        MPEG4,
        H264
    }

    // The order matches the program's TransportMethodsXml, which is cast to and from this enum.
    public enum TransportMethods
    {
        UnicastRTP,
        RTPoverRTSP,
        RTPoverRTSPoverHTTP,
        RTPoverRTSPoverHTTPS,
        MulticastRTP,
        HTTP
    }

    public enum StatusEnum
    {
        Network, // the camera's address is not on this machine
        Port     // the camera's HTTP port is already taken on this machine
    }
}

namespace CameraEngine.Data.MJPEG
{
    public class SourceDescriptionList : List<MJPEGBaseSourceDescription>
    {
    }
}
