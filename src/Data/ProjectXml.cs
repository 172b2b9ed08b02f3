/*
 * Defines the classes XmlSerializer maps a project file onto: a VirtualCameraProject root holding
 * repeated camera configurations, each with RTP settings, parameter settings and channels, and
 * each channel holding lists of live or file stream descriptions. Every class is a set of public
 * fields whose element names come from the attributes, so the attribute strings, not the field
 * names, fix the file format. Plain int and bool fields take 0 or false when their element is
 * absent, while the nullable ports stay null.
 */
namespace VirtualCamera.Data
{
    #region *** Xml ***

    /// <summary>
    /// Represents an XML description of a project (.avc)
    /// Consists of list of VirtualCameraConfiguration XML descriptions.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(
        Namespace = "", IsNullable = false, ElementName = "VirtualCameraProject")]
    [System.Serializable()]
    public class ProjectXml
    {
        /// <summary>
        /// Array of VirtualCamera configurations.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VirtualCameras")]
        public VirtualCameraConfigXml[] VirtualCameras;
    }
    #endregion

    /// <summary>
    /// Represents an VirtualCamera configuration.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "Configuration")]
    [System.Serializable()]
    public class VirtualCameraConfigXml
    {
        /// <summary>
        /// XmlRoot on this class names the element only when a configuration is serialized on its
        /// own; inside a project each one is written as a VirtualCameras element, as set on the
        /// project's array field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("HTTPPort")]
        public int HTTPPort;

        [System.Xml.Serialization.XmlElementAttribute("DeviceHTTPPort")]
        public int DeviceHTTPPort;

        [System.Xml.Serialization.XmlElementAttribute("Address")]
        public string Address;

        [System.Xml.Serialization.XmlElementAttribute("DeviceAddress")]
        public string DeviceAddress;

        [System.Xml.Serialization.XmlElementAttribute("Credentials")]
        public string Credentials;

        [System.Xml.Serialization.XmlElementAttribute("DeviceCredentials")]
        public string DeviceCredentials;

        /// <summary>
        /// An absent EnableAudio element deserializes to false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("EnableAudio")]
        public bool EnableAudio;

        [System.Xml.Serialization.XmlElementAttribute("MPEG4Enabled")]
        public bool MPEG4Enabled;

        [System.Xml.Serialization.XmlElementAttribute("MJPEGEnabled")]
        public bool MJPEGEnabled;

        [System.Xml.Serialization.XmlElementAttribute("LocalWebRootPath")]
        public string LocalWebRootPath;

        [System.Xml.Serialization.XmlElementAttribute("CacheTime")]
        public int CacheTime;

        /// <summary>
        /// Nested objects stay null when their element is missing, so readers must check
        /// RTPSettings and ParameterSettings before use.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RTP")]
        public RTPSettingsXml RTPSettings;

        [System.Xml.Serialization.XmlElementAttribute("Parameters")]
        public ParameterSettingsXml ParameterSettings;

        /// <summary>
        /// XmlElement on an array, with no XmlArray wrapper, writes each channel as its own
        /// repeated Channels element directly inside the configuration.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Channels")]
        public ChannelXml[] Channels;

        [System.Xml.Serialization.XmlElementAttribute("IsEnabled")]
        public bool IsEnabled;

        [System.Xml.Serialization.XmlElementAttribute("Description")]
        public string Description;

        /// <summary>
        /// Uses the short XmlElement spelling, which is the same attribute as XmlElementAttribute.
        /// </summary>
        [System.Xml.Serialization.XmlElement("StClientEnabled")]
        public bool StClientEnabled;
    }

    #region *** Xml classes ***

    /// <summary>
    /// Represents a RTPSettings XML description.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "RTPSettings")]
    [System.Serializable()]
    public class RTPSettingsXml
    {
        [System.Xml.Serialization.XmlElement("VideoMulticastAddress")]
        public string VideoMulticastAddress;

        [System.Xml.Serialization.XmlElement("AudioMulticastAddress")]
        public string AudioMulticastAddress;

        /// <summary>
        /// The XML name leaves out the RTP prefix of the field, so the field can be renamed freely,
        /// but the attribute text must stay as it is for existing files to be read.
        /// </summary>
        [System.Xml.Serialization.XmlElement("MulticastVideoPort")]
        public int RTPMulticastVideoPort;

        [System.Xml.Serialization.XmlElement("MulticastAudioPort")]
        public int RTPMulticastAudioPort;
    }

    /// <summary>
    /// Represents an ParameterSettings XML description.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false, ElementName="ParameterSettings")]
    [System.Serializable()]
    public class ParameterSettingsXml
    {
        /// <summary>
        /// Flattened like Channels, so each parameter is a repeated Parameters element nested
        /// inside the configuration's own Parameters element, giving Parameters within Parameters
        /// in the file.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Parameters")]
        public ParameterXml[] Parameters;

        [System.Xml.Serialization.XmlElement("DisableVirtualParameters")]
        public bool DisableVirtualParameters;

        [System.Xml.Serialization.XmlElement("DeviceParametersReadOnly")]
        public bool DeviceParametersReadOnly;

        [System.Xml.Serialization.XmlElement("VirtualParametersReadOnly")]
        public bool VirtualParametersReadOnly;

        [System.Xml.Serialization.XmlElement("AutoAddVirtualParameters")]
        public bool AutoAddVirtualParameters;
    }

    /// <summary>
    /// Represents an Parameter XML description.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false, ElementName="Parameter")]
    [System.Serializable()]
    public class ParameterXml
    {
        [System.Xml.Serialization.XmlElement("Name")]
        public string Name;

        [System.Xml.Serialization.XmlElement("Value")]
        public string Value;

        [System.Xml.Serialization.XmlElement("ReadOnly")]
        public bool ReadOnly;
    }

    /// <summary>
    /// Represents an ChannelConfigurationXml description 
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "Channel")]
    [System.Serializable()]
    public class ChannelXml
    {
        /// <summary>
        /// Two XmlElement attributes on one object array make it polymorphic. On reading, the
        /// element name decides whether a file or a live description object is created; on writing,
        /// each item's runtime type picks the name. Items of any other type make XmlSerializer
        /// throw when writing, and file and live entries keep their relative order.
        /// </summary>
        [System.Xml.Serialization.XmlElement("MPEG4FileDescription", typeof(MPEG4FileDescriptionXml))]
        [System.Xml.Serialization.XmlElement("MPEG4LiveDescription", typeof(MPEG4LiveDescriptionXml))]
        public object[] MPEG4Sources;

        /// <summary>
        /// Same scheme for MJPEG sources; an MPEG4 description placed in this array is not one of
        /// the listed types and cannot be written.
        /// </summary>
        [System.Xml.Serialization.XmlElement("MJPEGLiveDescription", typeof(MJPEGLiveDescriptionXml))]
        [System.Xml.Serialization.XmlElement("MJPEGFileDescription", typeof(MJPEGFileDescriptionXml))]
        public object[] MJPEGSources;
    }

    /// <summary>
    /// Represents an MJPEGLiveDescription XML description.
    /// </summary> 
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false, ElementName="MJPEGLiveDescription")]
    [System.Serializable()]
    public class MJPEGLiveDescriptionXml
    {
        [System.Xml.Serialization.XmlElement("Address")]
        public string Address;

        /// <summary>
        /// Nullable, so a description without a Port element stays null instead of becoming 0,
        /// which lets a reader tell an omitted port apart from one set to zero.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Port")]
        public int? Port;

        /// <summary>
        /// Channel has no such distinction and reads as 0 when absent.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Channel")]
        public int Channel;

        [System.Xml.Serialization.XmlElement("Credentials")]
        public string Credentials;

        [System.Xml.Serialization.XmlElement("Sharable")]
        public bool Sharable;

        [System.Xml.Serialization.XmlElement("TextDescription")]
        public string TextDescription;
    }

    /// <summary>
    /// Represents an MJPEGFileDescription XML description.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "MJPEGFileDescription")]
    [System.Serializable()]
    public class MJPEGFileDescriptionXml
    {
        [System.Xml.Serialization.XmlElement("FileName")]
        public string FileName;

        [System.Xml.Serialization.XmlElement("Sharable")]
        public bool Sharable;
    }

    /// <summary>
    /// Represents an MPEG4LiveDescriptionXml XML description.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false, ElementName="MPEG4LiveDescription")]
    [System.Serializable()]
    public class MPEG4LiveDescriptionXml
    {
        [System.Xml.Serialization.XmlElement("Address")]
        public string Address;

        [System.Xml.Serialization.XmlElement("Credentials")]
        public string Credentials;

        [System.Xml.Serialization.XmlElement("TransportMethod")]
        public TransportMethodsXml TransportMethod;

        [System.Xml.Serialization.XmlElement("Channel")]
        public int Channel;

        /// <summary>
        /// Nullable for the same reason as the MJPEG live Port.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Port")]
        public int? Port;

        [System.Xml.Serialization.XmlElement("Sharable")]
        public bool Sharable;

        [System.Xml.Serialization.XmlElement("ContentType")]
        public MPEGContentTypeXml ContentType;

        [System.Xml.Serialization.XmlElement("AllowMultipleSourceStreams")]
        public bool AllowMultipleSourceStreams;
    }

    /// <summary>
    /// Represents an MPEG4FileDescription XML description.
    /// </summary> 
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable=false, ElementName="MPEG4FileDescription")]
    [System.Serializable()]
    public class MPEG4FileDescriptionXml
    {
        /// <summary>
        /// File descriptions carry only a file name and the Sharable flag; the address, port and
        /// transport fields belong to the live variants.
        /// </summary>
        [System.Xml.Serialization.XmlElement("FileName")]
        public string FileName;

        [System.Xml.Serialization.XmlElement("Sharable")]
        public bool Sharable;
    }
}
#endregion
