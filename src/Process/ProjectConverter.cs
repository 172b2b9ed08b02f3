/*
 * Reads and writes virtual camera configurations as XML files, either a whole project holding a
 * list of cameras or a single camera. The open methods deserialize into the Xml data classes with
 * XmlSerializer, then walk them through the private ConvertFrom methods into engine configuration
 * objects. The save methods go the other way: they build Xml objects from live camera interfaces
 * and serialize them indented. Each level of the tree has its own converter pair: camera, RTP
 * settings, parameter settings, parameters, channels, and the MPEG-4 and MJPEG source lists, whose
 * file and live entries share one object array. Any exception during open or save is logged as a
 * warning and reported as null or false instead of being thrown.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using VirtualCamera.Data;
using VirtualCamera.Properties;
using log4net;
using CameraEngine.Config.MJPEG;
using CameraEngine.Config.MPEG4;
using CameraEngine.Data.MJPEG;

namespace VirtualCamera.Process
{
    /// <summary>
    /// Keeps no per-call state, so one instance can serve repeated opens and saves; its only
    /// instance field is the namespace set that every Serialize call reuses.
    /// </summary>
    internal class ProjectConverter
    {
        private static readonly ILog log = LogManager.GetLogger("ProjectConverter");
        /// <summary>
        /// Maps an empty prefix to an empty namespace; passing it to Serialize writes the root
        /// element without the xmlns:xsi and xmlns:xsd declarations that XmlSerializer adds by
        /// default.
        /// </summary>
        private XmlSerializerNamespaces nameSpace;

        public ProjectConverter()
        {
            nameSpace = new XmlSerializerNamespaces();
            nameSpace.Add("", "");
        }

        /// <summary>
        /// Returns one VirtualCameraConfig per camera element, in file order. Returns null when the
        /// file is missing, does not match ProjectXml, or holds a value that fails to convert, such
        /// as an address that IPAddress.Parse rejects.
        /// </summary>
        internal LinkedList<VirtualCameraConfig> OpenProject(string theFileName)
        {
            try
            {
                // The using closes the file also when it does not deserialize.
                using (var reader = new XmlTextReader(new FileStream(theFileName, FileMode.Open)))
                {
                    // With no resolver, the reader does not fetch external DTDs or entities that
                    // the file refers to.
                    reader.XmlResolver = null;
                    var ser = new XmlSerializer(typeof(ProjectXml));
                    var newProject = (ProjectXml)ser.Deserialize(reader);
                    reader.Close();
                    // Conversion runs inside the try, so one bad value in any camera makes the
                    // whole project load return null rather than a partial list.
                    return ConvertFromXmlProject(newProject);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the caller sees just the null result.
                log.WarnFormat("OpenProject failed with exception: " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Reads the running cameras through their IGenericVirtualCamera interface, while
        /// OpenProject hands back plain VirtualCameraConfig objects; the two sides meet only
        /// through the Xml classes. Returns true once the document has been written.
        /// </summary>
        internal bool SaveProject(string theFileName, LinkedList<IGenericVirtualCamera> theVirtualCameras)
        {
            try
            {
                var lXMLproject = ConvertToXmlProject(theVirtualCameras);
                // The writer creates or overwrites the file only here, after the whole tree has
                // been converted, so a conversion failure leaves an existing file untouched.
                var writer = new XmlTextWriter(theFileName, Encoding.Default);
                writer.Formatting = Formatting.Indented;
                var ser = new XmlSerializer(typeof(ProjectXml));
                ser.Serialize(writer, lXMLproject, nameSpace);
                writer.Close();
                return true;
            }
            catch (Exception ex)
            {
                log.WarnFormat("SaveProject failed with exception: " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Follows the same flow as OpenProject for a file whose root is a single
        /// VirtualCameraConfigXml; returns null on any read or conversion failure.
        /// </summary>
        internal VirtualCameraConfig OpenVirtualCamera(string theFileName)
        {
            try
            {
                using (var reader = new XmlTextReader(new FileStream(theFileName, FileMode.Open)))
                {
                    reader.XmlResolver = null;
                    var ser = new XmlSerializer(typeof(VirtualCameraConfigXml));
                    var newVirtualCamera = (VirtualCameraConfigXml)ser.Deserialize(reader);
                    reader.Close();
                    return ConvertFromVirtualCameraXml(newVirtualCamera);
                }
            }
            catch (Exception ex)
            {
                log.WarnFormat("OpenVirtualCamera failed with exception: " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Writes one camera in the same shape as an element of a project file, so
        /// OpenVirtualCamera can read the result back.
        /// </summary>
        internal bool SaveVirtualCamera(string theFileName, IGenericVirtualCamera theVirtualCamera)
        {
            try
            {
                var lXMLvirtualCamera = ConvertVirtualCameraToXml(theVirtualCamera);
                var writer = new XmlTextWriter(theFileName, Encoding.Default);
                writer.Formatting = Formatting.Indented;
                var ser = new XmlSerializer(typeof(VirtualCameraConfigXml));
                ser.Serialize(writer, lXMLvirtualCamera, nameSpace);
                writer.Close();
                return true;
            }
            catch (Exception ex)
            {
                log.WarnFormat("SaveVirtualCamera failed with exception: " + ex.Message);
            }
            return false;
        }

        #region Converter
        /// <summary>
        /// An empty VirtualCameras array yields an empty list; a null array throws, and OpenProject
        /// catches it and returns null.
        /// </summary>
        private LinkedList<VirtualCameraConfig> ConvertFromXmlProject(ProjectXml theProject)
        {
            var lResult = new LinkedList<VirtualCameraConfig>();
            foreach (var lVirtualCamera in theProject.VirtualCameras)
            {
                lResult.AddLast(ConvertFromVirtualCameraXml(lVirtualCamera));
            }
            return lResult;
        }

        /// <summary>
        /// Public so the Xml tree can be built without writing a file; the array keeps the camera
        /// order of the linked list.
        /// </summary>
        public ProjectXml ConvertToXmlProject(LinkedList<IGenericVirtualCamera> theVirtualCameras)
        {
            ProjectXml lResult = new ProjectXml();
            var lVirtualCamerasXml = new List<VirtualCameraConfigXml>();
            foreach (var lVirtualCamera in theVirtualCameras)
            {
                lVirtualCamerasXml.Add(ConvertVirtualCameraToXml(lVirtualCamera));
            }
            lResult.VirtualCameras = lVirtualCamerasXml.ToArray();
            return lResult;
        }

        /// <summary>
        /// Builds a fresh config and copies the scalar fields; the nested settings are filled into
        /// objects the new config already exposes rather than replaced.
        /// </summary>
        private VirtualCameraConfig ConvertFromVirtualCameraXml(VirtualCameraConfigXml theConfig)
        {
            var lResult = new VirtualCameraConfig();
            lResult.HTTPPort = theConfig.HTTPPort;
            lResult.DeviceHTTPPort = theConfig.DeviceHTTPPort;
            // Throws FormatException when the stored text is not an IP address; DeviceAddress is
            // copied as text without any parsing.
            lResult.Address = IPAddress.Parse(theConfig.Address);
            lResult.DeviceAddress = theConfig.DeviceAddress;
            // A missing credentials element arrives as null and stays null, matching
            // ConvertCredentialsToBase64, which writes null when there are no credentials.
            lResult.Credentials = ConvertBase64ToCredentials(theConfig.Credentials);
            lResult.DeviceCredentials = ConvertBase64ToCredentials(theConfig.DeviceCredentials);
            lResult.EnableAudio = theConfig.EnableAudio;
            lResult.MPEG4Enabled = theConfig.MPEG4Enabled;
            lResult.MJPEGEnabled = theConfig.MJPEGEnabled;
            lResult.StClientEnabled = theConfig.StClientEnabled;
            lResult.LocalWebRootPath = theConfig.LocalWebRootPath;
            lResult.CacheTime = theConfig.CacheTime;
            lResult.IsEnabled = theConfig.IsEnabled;
            lResult.Description = theConfig.Description;
            // These steps write into lResult's own RTPSettings, Parameters and Channels objects,
            // so they need lResult to exist first; the parameter and channel steps append to the
            // existing lists.
            ConvertFromRTPSettingsXml(lResult.RTPSettings, theConfig.RTPSettings);
            ConvertFromParameterSettingsXml(lResult.Parameters, theConfig.ParameterSettings);
            ConvertFromChannelsXml(lResult.Channels, theConfig.Channels);
            return lResult;
        }

        public VirtualCameraConfigXml ConvertVirtualCameraToXml(IGenericVirtualCamera theVirtualCamera)
        {
            VirtualCameraConfigXml lResult = new VirtualCameraConfigXml();
            lResult.HTTPPort = theVirtualCamera.HTTPPort;
            // Address is dereferenced unconditionally, while a null DeviceAddress is kept as null.
            lResult.Address = theVirtualCamera.Address.ToString();
            lResult.DeviceAddress = theVirtualCamera.DeviceAddress != null ? theVirtualCamera.DeviceAddress.ToString() : null;
            lResult.DeviceHTTPPort = theVirtualCamera.DeviceHTTPPort;
            lResult.Credentials = ConvertCredentialsToBase64(theVirtualCamera.Credentials);
            lResult.DeviceCredentials = ConvertCredentialsToBase64(theVirtualCamera.DeviceCredentials);
            lResult.EnableAudio = theVirtualCamera.EnableAudio;
            lResult.MPEG4Enabled = theVirtualCamera.MPEG4Enabled;
            lResult.MJPEGEnabled = theVirtualCamera.MJPEGEnabled;
            lResult.StClientEnabled = theVirtualCamera.StClientEnabled;
            lResult.LocalWebRootPath = theVirtualCamera.LocalWebRootPath;
            lResult.CacheTime = theVirtualCamera.CacheTime;
            lResult.IsEnabled = theVirtualCamera.IsEnabled;
            lResult.Description = theVirtualCamera.Description;
            // RTP min and max ports are not part of the saved settings; on load they come from
            // application settings.
            lResult.RTPSettings = ConvertRTPSettingsToXml(theVirtualCamera.RTPSettings);
            lResult.ParameterSettings = ConvertParameterSettingsToXml(theVirtualCamera.Parameters);
            lResult.Channels = ConvertChannelsToXml(theVirtualCamera.Channels);
            return lResult;
        }

        /// <summary>
        /// Copies the four flags, then appends each stored parameter to theResult.Parameters.
        /// </summary>
        private void ConvertFromParameterSettingsXml(CameraEngine.Config.ParameterSettings theResult, ParameterSettingsXml theSettings)
        {
            theResult.AutoAddVirtualParameters = theSettings.AutoAddVirtualParameters;
            theResult.DeviceParametersReadOnly = theSettings.DeviceParametersReadOnly;
            theResult.DisableVirtualParameters = theSettings.DisableVirtualParameters;
            theResult.VirtualParametersReadOnly = theSettings.VirtualParametersReadOnly;
            ConvertFromParametersXml(theResult.Parameters, theSettings.Parameters);
        }

        private ParameterSettingsXml ConvertParameterSettingsToXml(CameraEngine.Config.ParameterSettings theParameters)
        {
            return new ParameterSettingsXml()
            {
                AutoAddVirtualParameters = theParameters.AutoAddVirtualParameters,
                DeviceParametersReadOnly = theParameters.DeviceParametersReadOnly,
                DisableVirtualParameters = theParameters.DisableVirtualParameters,
                VirtualParametersReadOnly = theParameters.VirtualParametersReadOnly,
                Parameters = ConvertParametersToXml(theParameters.Parameters)
            };
        }

        /// <summary>
        /// Appends in file order without merging by name, so a name listed twice yields two
        /// entries.
        /// </summary>
        private void ConvertFromParametersXml(List<CameraEngine.Config.VirtualParameter> theResult, ParameterXml[] theParameters)
        {
            foreach (var lParameter in theParameters)
            {
                var lParameterResult = new CameraEngine.Config.VirtualParameter(lParameter.Name, lParameter.Value, lParameter.ReadOnly);
                theResult.Add(lParameterResult);
            }
        }

        /// <summary>
        /// Keeps list order, so a save followed by a load reproduces the same parameter sequence.
        /// </summary>
        private ParameterXml[] ConvertParametersToXml(List<CameraEngine.Config.VirtualParameter> theParameters)
        {
            var lResult = new List<ParameterXml>();
            foreach (var lParameter in theParameters)
            {
                lResult.Add(ConvertParameterToXml(lParameter));
            }
            return lResult.ToArray();
        }

        private ParameterXml ConvertParameterToXml(CameraEngine.Config.VirtualParameter theParameter)
        {
            var lResult = new ParameterXml();
            lResult.Name = theParameter.Name;
            lResult.ReadOnly = theParameter.ReadOnly;
            lResult.Value = theParameter.Value;
            return lResult;
        }

        private void ConvertFromChannelsXml(List<CameraEngine.Config.Channel> theResult, ChannelXml[] theChannels)
        {
            // Channels may be absent from the file; the config's channel list is then left as it
            // was.
            if (theChannels != null)
            {
                foreach (var lChannel in theChannels)
                {
                    theResult.Add(ConvertFromChannelXml(lChannel));
                }
            }
        }

        private ChannelXml[] ConvertChannelsToXml(List<CameraEngine.Config.Channel> theChannels)
        {
            var lResult = new List<ChannelXml>();
            foreach (var lChannel in theChannels)
            {
                lResult.Add(ConvertChannelToXml(lChannel));
            }
            return lResult.ToArray();
        }

        /// <summary>
        /// Rebuilds each channel from its two source lists; the MPEG-4 list is the first
        /// constructor argument.
        /// </summary>
        private CameraEngine.Config.Channel ConvertFromChannelXml(ChannelXml aChannel)
        {
            var lMPEG4Sources = ConvertFromMPEG4SourceXml(aChannel.MPEG4Sources);
            var lMJPEGSources = ConvertFromMJPEGSourceXml(aChannel.MJPEGSources);
            return new CameraEngine.Config.Channel(lMPEG4Sources, lMJPEGSources);
        }

        private ChannelXml ConvertChannelToXml(CameraEngine.Config.Channel theChannel)
        {
            ChannelXml lResult = new ChannelXml();
            lResult.MPEG4Sources = ConvertMPEG4Sources(theChannel.MPEG4);
            lResult.MJPEGSources = ConvertMJPEGSources(theChannel.MJPEG);
            return lResult;
        }

        /// <summary>
        /// The array mixes file and live entries, told apart by runtime type. An
        /// MJPEGFileDescriptionXml becomes a file source, and anything else is cast to
        /// MJPEGLiveDescriptionXml, which throws InvalidCastException for any other type. A null
        /// array gives an empty list.
        /// </summary>
        private SourceDescriptionList ConvertFromMJPEGSourceXml(object[] theSources)
        {
            var lResult = new SourceDescriptionList();
            if (theSources != null)
            {
                foreach (var lSource in theSources)
                {
                    if (lSource is MJPEGFileDescriptionXml)
                    {
                        // Parse builds the file source from the stored file name; Sharable is then
                        // set on it separately.
                        var lFileDesc = MJPEGFileSourceDescription.Parse(((MJPEGFileDescriptionXml) lSource).FileName);
                        lFileDesc.Sharable = ((MJPEGFileDescriptionXml) lSource).Sharable;
                        lResult.Add(lFileDesc);
                    }
                    else
                    {
                        lResult.Add(ConvertFromMJPEGLiveDescriptionXml((MJPEGLiveDescriptionXml) lSource));
                    }
                }
            }
            return lResult;
        }

        private object[] ConvertMJPEGSources(SourceDescriptionList theSources)
        {
            var lResult = new List<object>();
            // The foreach casts each list item to MJPEGBaseSourceDescription; the branch then
            // picks the file or the live Xml form, mirroring ConvertFromMJPEGSourceXml.
            foreach (MJPEGBaseSourceDescription lSource in theSources)
            {
                if (lSource is MJPEGFileSourceDescription)
                {
                    lResult.Add(ConvertMJPEGFileDescriptionToXml((MJPEGFileSourceDescription) lSource));
                }
                else
                {
                    lResult.Add(ConvertMJPEGLiveDescriptionToXml((MJPEGLiveSourceDescription) lSource));
                }
            }
            return lResult.ToArray();
        }

        /// <summary>
        /// The address is copied as text, while the stored credentials string is decoded back into
        /// a NetworkCredential.
        /// </summary>
        private MJPEGLiveSourceDescription ConvertFromMJPEGLiveDescriptionXml(MJPEGLiveDescriptionXml theDescription)
        {
            var lResult = new MJPEGLiveSourceDescription();
            lResult.Address = theDescription.Address;
            lResult.Channel = theDescription.Channel;
            lResult.Credentials = ConvertBase64ToCredentials(theDescription.Credentials);
            lResult.Port = theDescription.Port;
            lResult.Sharable = theDescription.Sharable;
            lResult.TextDescription = theDescription.TextDescription;
            return lResult;
        }

        /// <summary>
        /// Returns object so the result can sit in the mixed object array next to file entries.
        /// </summary>
        private object ConvertMJPEGLiveDescriptionToXml(MJPEGLiveSourceDescription theDescription)
        {
            MJPEGLiveDescriptionXml lResult = new MJPEGLiveDescriptionXml();
            lResult.Address = theDescription.Address;
            lResult.Channel = theDescription.Channel;
            lResult.Credentials = ConvertCredentialsToBase64(theDescription.Credentials);
            lResult.Port = theDescription.Port;
            lResult.Sharable = theDescription.Sharable;
            lResult.TextDescription = theDescription.TextDescription;
            return lResult;
        }

        private object ConvertMJPEGFileDescriptionToXml(MJPEGFileSourceDescription theDescription)
        {
            MJPEGFileDescriptionXml lResult = new MJPEGFileDescriptionXml();
            lResult.FileName = theDescription.Filename;
            lResult.Sharable = theDescription.Sharable;
            return lResult;
        }

        /// <summary>
        /// Uses the same type dispatch as the MJPEG reader, but builds file entries directly by
        /// setting File and IsSharable.
        /// </summary>
        private List<MPEG4Description> ConvertFromMPEG4SourceXml(object[] theSources)
        {
            var lResult = new List<MPEG4Description>();
            if (theSources != null)
            {
                foreach (var lSource in theSources)
                {
                    if (lSource is MPEG4FileDescriptionXml)
                    {
                        var lFileDesc = new MPEG4FileDescription();
                        lFileDesc.File = ((MPEG4FileDescriptionXml) lSource).FileName;
                        lFileDesc.IsSharable = ((MPEG4FileDescriptionXml) lSource).Sharable;
                        lResult.Add(lFileDesc);
                    }
                    else
                    {
                        lResult.Add(ConvertFromMPEG4LiveDescriptionXml((MPEG4LiveDescriptionXml) lSource));
                    }
                }
            }
            return lResult;
        }

        private object[] ConvertMPEG4Sources(List<MPEG4Description> theSources)
        {
            var lResult = new List<object>();
            foreach (var lSource in theSources)
            {
                if (lSource is MPEG4FileDescription)
                {
                    lResult.Add(ConvertMPEG4FileDescriptionToXml((MPEG4FileDescription) lSource));
                }
                else
                {
                    lResult.Add(ConvertMPEG4LiveDescriptionToXml((MPEG4LiveDescription) lSource));
                }
            }
            return lResult.ToArray();
        }

        /// <summary>
        /// Unlike the MJPEG live source, the address here is parsed into an IPAddress and throws on
        /// malformed text.
        /// </summary>
        private MPEG4Description ConvertFromMPEG4LiveDescriptionXml(MPEG4LiveDescriptionXml theDescription)
        {
            var lResult = new MPEG4LiveDescription();
            lResult.Address = IPAddress.Parse(theDescription.Address);
            lResult.Channel = theDescription.Channel;
            lResult.Credentials = ConvertBase64ToCredentials(theDescription.Credentials);
            // Maps enums by member name, not by number: the Xml value's name is parsed in the
            // engine enum, so a name that enum lacks throws ArgumentException. ContentType follows
            // the same rule.
            lResult.TransportMethod = (CameraEngine.Data.TransportMethods)Enum.Parse(typeof(CameraEngine.Data.TransportMethods), theDescription.TransportMethod.ToString());
            lResult.Port = theDescription.Port;
            lResult.IsSharable = theDescription.Sharable;
            lResult.ContentType = (CameraEngine.Config.MPEGContentType)Enum.Parse(typeof(CameraEngine.Config.MPEGContentType), theDescription.ContentType.ToString());
            lResult.AllowMultipleSourceStreams = theDescription.AllowMultipleSourceStreams;
            return lResult;
        }

        private object ConvertMPEG4LiveDescriptionToXml(MPEG4LiveDescription theDescription)
        {
            MPEG4LiveDescriptionXml lResult = new MPEG4LiveDescriptionXml();
            lResult.Address = theDescription.Address.ToString();
            lResult.Channel = theDescription.Channel;
            lResult.Credentials = ConvertCredentialsToBase64(theDescription.Credentials);
            // Maps back into the Xml enums by name; each enum pair must keep matching member names
            // for save and load to round-trip.
            lResult.TransportMethod = (TransportMethodsXml)Enum.Parse(typeof(TransportMethodsXml), theDescription.TransportMethod.ToString());
            lResult.Port = theDescription.Port;
            lResult.Sharable = theDescription.IsSharable;
            lResult.ContentType = (MPEGContentTypeXml)Enum.Parse(typeof(MPEGContentTypeXml), theDescription.ContentType.ToString());
            lResult.AllowMultipleSourceStreams = theDescription.AllowMultipleSourceStreams;
            return lResult;
        }

        private object ConvertMPEG4FileDescriptionToXml(MPEG4FileDescription theDescription)
        {
            MPEG4FileDescriptionXml lResult = new MPEG4FileDescriptionXml();
            lResult.FileName = theDescription.File;
            lResult.Sharable = theDescription.IsSharable;
            return lResult;
        }

        /// <summary>
        /// Both multicast addresses are parsed and throw on malformed text.
        /// </summary>
        private void ConvertFromRTPSettingsXml(CameraEngine.Config.RTPSettings theResult, RTPSettingsXml theSettings)
        {
            theResult.AudioMulticastAddress = IPAddress.Parse(theSettings.AudioMulticastAddress);
            theResult.RTPMulticastAudioPort = theSettings.RTPMulticastAudioPort;
            theResult.RTPMulticastVideoPort = theSettings.RTPMulticastVideoPort;
            theResult.VideoMulticastAddress = IPAddress.Parse(theSettings.VideoMulticastAddress);
            // The port range is not read from the file; every loaded camera takes the current
            // application settings, whose defaults are 50000 and 60999.
            theResult.RTPMinPort = Settings.Default.RTP_Min_Port;
            theResult.RTPMaxPort = Settings.Default.RTP_Max_Port;
        }

        /// <summary>
        /// Writes only the two multicast addresses and ports; both addresses must be non-null here,
        /// since ToString is called on them.
        /// </summary>
        private RTPSettingsXml ConvertRTPSettingsToXml(CameraEngine.Config.RTPSettings theRTPSettings)
        {
            var lRTPSettingsXml = new RTPSettingsXml();
            lRTPSettingsXml.AudioMulticastAddress = theRTPSettings.AudioMulticastAddress.ToString();
            lRTPSettingsXml.RTPMulticastAudioPort = theRTPSettings.RTPMulticastAudioPort;
            lRTPSettingsXml.RTPMulticastVideoPort = theRTPSettings.RTPMulticastVideoPort;
            lRTPSettingsXml.VideoMulticastAddress = theRTPSettings.VideoMulticastAddress.ToString();
            return lRTPSettingsXml;
        }

        /// <summary>
        /// URL-encodes each part before joining, so a colon inside the user name or password
        /// becomes %3a and cannot be taken for the separator. For example, user "cam" with password
        /// "a:b" gives "cam:a%3ab", whose ASCII bytes are then Base64-encoded.
        /// </summary>
        private string ConvertCredentialsToBase64(NetworkCredential theCredentials)
        {
            if (theCredentials != null)
            {
                string lBase64String;
                string lUserName = HttpUtility.UrlEncode(theCredentials.UserName);
                string lPassword = HttpUtility.UrlEncode(theCredentials.Password);
                String lConcatedCredentials = lUserName + ":" + lPassword;
                // URL-encoding leaves only ASCII characters, so the ASCII encoding loses nothing
                // here.
                lBase64String = Convert.ToBase64String(Encoding.ASCII.GetBytes(lConcatedCredentials));
                return lBase64String;
            }
            return null;
        }

        /// <summary>
        /// Reverses ConvertCredentialsToBase64: it decodes the Base64, splits on the colon, then
        /// URL-decodes both halves. Continuing the example, "cam:a%3ab" splits into "cam" and
        /// "a%3ab", which decode to "cam" and "a:b". Invalid Base64 throws FormatException, and
        /// text with no colon leaves a single token, so the index 1 access throws.
        /// </summary>
        private NetworkCredential ConvertBase64ToCredentials(string theCredentials)
        {
            if (theCredentials != null)
            {
                String lUserToken = Encoding.ASCII.GetString(Convert.FromBase64String(theCredentials));
                string[] lUserTokens = lUserToken.Split(':');
                return new NetworkCredential(HttpUtility.UrlDecode(lUserTokens[0]), HttpUtility.UrlDecode(lUserTokens[1]));
            }
            return null;
        }
        #endregion
    }
}
