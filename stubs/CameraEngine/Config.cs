// Stand-in for the camera engine library, written from the program's callers only.
// Configuration of a virtual camera: its parameters, RTP settings and channels. These types only
// hold values; projects and templates are saved and loaded through them.

using System;
using System.Collections.Generic;
using System.Net;

using CameraEngine.Config.MPEG4;
using CameraEngine.Data.MJPEG;

namespace CameraEngine.Config
{
    // The order matches the program's MPEGContentTypeXml, which is cast to and from this enum.
    public enum MPEGContentType
    {
        MPEG4,
        H264
    }

    public enum SourceType
    {
        Live,
        File
    }

    // A parameter the virtual camera reports in place of, or in addition to, the device's.
    public class VirtualParameter
    {
        public VirtualParameter(string theName, string theValue, bool theReadOnly)
        {
            Name = theName;
            Value = theValue;
            ReadOnly = theReadOnly;
        }

        public VirtualParameter(string theName, string theValue) : this(theName, theValue, false) { }

        public string Name { get; }
        public string Value { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class ParameterSettings
    {
        public List<VirtualParameter> Parameters { get; } = new List<VirtualParameter>();
        public bool AutoAddVirtualParameters { get; set; }
        public bool DeviceParametersReadOnly { get; set; }
        public bool DisableVirtualParameters { get; set; }
        public bool VirtualParametersReadOnly { get; set; }

        // The first parameter with the given name, ignoring case; null when there is none.
        public VirtualParameter LookupParameter(string theName)
        {
            lock (Parameters)
                return Parameters.Find(p => theName != null
                    && string.Equals(p.Name, theName, StringComparison.OrdinalIgnoreCase));
        }
    }

    // The default multicast addresses are the ones the program's DefaultMulticastAddress gives for
    // a serial number ending in 000000; a multicast port of 0 means a port from the RTP range.
    public class RTPSettings
    {
        public IPAddress VideoMulticastAddress { get; set; } = IPAddress.Parse("239.192.0.0");
        public IPAddress AudioMulticastAddress { get; set; } = IPAddress.Parse("239.192.0.255");
        public int RTPMulticastVideoPort { get; set; }
        public int RTPMulticastAudioPort { get; set; }
        public int RTPMinPort { get; set; } = 50000;
        public int RTPMaxPort { get; set; } = 60999;
    }

    // One video channel with its MPEG and MJPEG sources; a null list given becomes an empty one.
    public class Channel
    {
        public Channel() : this(null, null) { }

        public Channel(List<MPEG4Description> theMPEG4, SourceDescriptionList theMJPEG)
        {
            MPEG4 = theMPEG4 ?? new List<MPEG4Description>();
            MJPEG = theMJPEG ?? new SourceDescriptionList();
        }

        public List<MPEG4Description> MPEG4 { get; }
        public SourceDescriptionList MJPEG { get; }
    }
}
