using System;
using System.Collections.Generic;

using System.Net;

using VirtualCamera.Process;

using CameraEngine.Config;

namespace VirtualCamera.Data
{
    /// <summary>
    /// Defines what a virtualcamera needs
    /// </summary>
    public interface IGenericVirtualCamera
    {
        /// <summary>
        /// Description
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Is the camera enabled
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// HTTP Port
        /// </summary>
        int HTTPPort { get; set; }

        /// <summary>
        /// Device HTTP Port
        /// </summary>
        int DeviceHTTPPort { get; set; }

        /// <summary>
        /// IPAddress
        /// </summary>
        IPAddress Address { get; set; }

        /// <summary>
        /// DNS Name or IPAddress
        /// </summary>
        string DeviceAddress { get; set; }

        /// <summary>
        /// Virtual Camera Credentials
        /// </summary>
        NetworkCredential Credentials { get; set; }

        /// <summary>
        /// Device Credentials
        /// </summary>
        NetworkCredential DeviceCredentials { get; set; }

        /// <summary>
        /// Enable Audio
        /// </summary>
        bool EnableAudio { get; set; }

        /// <summary>
        /// MPEG4 enabled
        /// </summary>
        bool MPEG4Enabled { get; set; }

        /// <summary>
        /// MJPEG Enebled
        /// </summary>
        bool MJPEGEnabled { get; set; }

        /// <summary>
        /// StatureClient enabled
        /// </summary>
        bool StClientEnabled { get; set; }

        /// <summary>
        /// Where is the local webroot
        /// </summary>
        string LocalWebRootPath { get; set; }

        /// <summary>
        /// Cachetime 
        /// </summary>
        int CacheTime { get; set; }

        /// <summary>
        /// RTPSettings
        /// </summary>
        RTPSettings RTPSettings { get; }

        /// <summary>
        /// All parameters
        /// </summary>
        ParameterSettings Parameters { get; }

        /// <summary>
        /// Supported  Channels
        /// </summary>
        List<Channel> Channels { get; }

        /// <summary>
        /// Trigger change manually
        /// </summary>
        /// <param name="theChangeType"></param>
        void TriggerChange(ConfigChangeType theChangeType);
    }

    /// <summary>
    /// XML SUPPORT
    /// </summary>
    [Serializable]
    public enum TransportMethodsXml
    {
        /// <summary>
        /// XML serialization writes member names, so renaming a member stops saved settings from
        /// loading. Values follow declaration order, from UnicastRTP at 0 to HTTP at 5.
        /// </summary>
        UnicastRTP,
        RTPoverRTSP,
        RTPoverRTSPoverHTTP,
        RTPoverRTSPoverHTTPS,
        MulticastRTP,
        /// <summary>
        /// New members belong after this one, so that existing members keep their numeric values.
        /// </summary>
        HTTP
    }

    /// <summary>
    /// MPEG Content Types used in the XML
    /// </summary>
    public enum MPEGContentTypeXml
    {
        /// <summary>
        /// MPEG4 is 0, so it is what an unset field holds. H264 is 1. The names appear in the XML
        /// as written.
        /// </summary>
        MPEG4, 
        H264
    }
}
