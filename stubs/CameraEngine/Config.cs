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
    /// <summary>
    /// The content of an MPEG stream. The order matches the program's MPEGContentTypeXml.
    /// </summary>
    public enum MPEGContentType
    {
        MPEG4,
        H264
    }

    /// <summary>
    /// Where the video of an output comes from.
    /// </summary>
    public enum SourceType
    {
        Live,
        File
    }

    /// <summary>
    /// A parameter the virtual camera reports in place of, or in addition to, the device's.
    /// </summary>
    public class VirtualParameter
    {
        private string myName;
        private string myValue;
        private bool myReadOnly;

        public VirtualParameter(string theName, string theValue, bool theReadOnly)
        {
            myName = theName;
            myValue = theValue;
            myReadOnly = theReadOnly;
        }

        public VirtualParameter(string theName, string theValue)
            : this(theName, theValue, false)
        {
        }

        public string Name
        {
            get { return myName; }
        }

        public string Value
        {
            get { return myValue; }
            set { myValue = value; }
        }

        public bool ReadOnly
        {
            get { return myReadOnly; }
            set { myReadOnly = value; }
        }
    }

    /// <summary>
    /// The virtual parameters of a camera and the flags that say how they combine with the
    /// device's own parameters.
    /// </summary>
    public class ParameterSettings
    {
        private List<VirtualParameter> myParameters = new List<VirtualParameter>();
        private bool myAutoAddVirtualParameters;
        private bool myDeviceParametersReadOnly;
        private bool myDisableVirtualParameters;
        private bool myVirtualParametersReadOnly;

        public List<VirtualParameter> Parameters
        {
            get { return myParameters; }
        }

        public bool AutoAddVirtualParameters
        {
            get { return myAutoAddVirtualParameters; }
            set { myAutoAddVirtualParameters = value; }
        }

        public bool DeviceParametersReadOnly
        {
            get { return myDeviceParametersReadOnly; }
            set { myDeviceParametersReadOnly = value; }
        }

        public bool DisableVirtualParameters
        {
            get { return myDisableVirtualParameters; }
            set { myDisableVirtualParameters = value; }
        }

        public bool VirtualParametersReadOnly
        {
            get { return myVirtualParametersReadOnly; }
            set { myVirtualParametersReadOnly = value; }
        }

        /// <summary>
        /// Finds the first parameter with the given name, ignoring case. Null when there is none.
        /// </summary>
        public VirtualParameter LookupParameter(string theName)
        {
            if (theName == null)
            {
                return null;
            }
            lock (myParameters)
            {
                foreach (VirtualParameter myParameter in myParameters)
                {
                    if (string.Compare(myParameter.Name, theName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return myParameter;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// RTP settings of a virtual camera. The default multicast addresses are the ones the
    /// program's DefaultMulticastAddress gives for a serial number ending in 000000; a multicast
    /// port of 0 means a port from the RTP range.
    /// </summary>
    public class RTPSettings
    {
        private IPAddress myVideoMulticastAddress = IPAddress.Parse("239.192.0.0");
        private IPAddress myAudioMulticastAddress = IPAddress.Parse("239.192.0.255");
        private int myRTPMulticastVideoPort;
        private int myRTPMulticastAudioPort;
        private int myRTPMinPort = 50000;
        private int myRTPMaxPort = 60999;

        public IPAddress VideoMulticastAddress
        {
            get { return myVideoMulticastAddress; }
            set { myVideoMulticastAddress = value; }
        }

        public IPAddress AudioMulticastAddress
        {
            get { return myAudioMulticastAddress; }
            set { myAudioMulticastAddress = value; }
        }

        public int RTPMulticastVideoPort
        {
            get { return myRTPMulticastVideoPort; }
            set { myRTPMulticastVideoPort = value; }
        }

        public int RTPMulticastAudioPort
        {
            get { return myRTPMulticastAudioPort; }
            set { myRTPMulticastAudioPort = value; }
        }

        public int RTPMinPort
        {
            get { return myRTPMinPort; }
            set { myRTPMinPort = value; }
        }

        public int RTPMaxPort
        {
            get { return myRTPMaxPort; }
            set { myRTPMaxPort = value; }
        }
    }

    /// <summary>
    /// One video channel of a virtual camera with its MPEG and MJPEG sources. A null list given
    /// to the constructor becomes an empty one, so both lists always exist.
    /// </summary>
    public class Channel
    {
        private List<MPEG4Description> myMPEG4;
        private SourceDescriptionList myMJPEG;

        public Channel()
            : this(null, null)
        {
        }

        public Channel(List<MPEG4Description> theMPEG4, SourceDescriptionList theMJPEG)
        {
            myMPEG4 = theMPEG4 ?? new List<MPEG4Description>();
            myMJPEG = theMJPEG ?? new SourceDescriptionList();
        }

        public List<MPEG4Description> MPEG4
        {
            get { return myMPEG4; }
        }

        public SourceDescriptionList MJPEG
        {
            get { return myMJPEG; }
        }
    }
}
