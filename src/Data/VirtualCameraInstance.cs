/*
 * Wraps a CameraEngine.VirtualCamera, created with false, behind IGenericVirtualCamera and passes
 * most property reads and writes straight to that engine object. PropertyChanged events raised by
 * the engine camera are re-raised with this wrapper as sender, so listeners only ever see the
 * wrapper. DeviceAddress is the one setting held locally: the text is kept here and resolved to an
 * IPAddress before the engine receives it. TriggerChange reports a configuration change to the
 * engine reached through ServiceMgr.Instance, and nothing in the property setters calls it.
 */
using System;
using VirtualCamera.Process;
using System.Net;
using System.Collections.Generic;
using CameraEngine.Config;
using CameraEngine;
using System.Windows.Forms;

namespace VirtualCamera.Data
{
    class VirtualCameraInstance : IGenericVirtualCamera
    {
        /// <summary>
        /// The wrapped engine camera is created once in the constructor and never replaced, and
        /// every delegating property reads or writes it.
        /// </summary>
        CameraEngine.VirtualCamera myVirtualCamera;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public CameraEngine.VirtualCamera VirtualCamera
        {
            get { return myVirtualCamera; }
        }

        public VirtualCameraInstance()
        {
            myVirtualCamera = new CameraEngine.VirtualCamera(false);
            // This subscription forwards engine-side change notifications for the whole life of
            // the wrapper.
            myVirtualCamera.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(VirtualCamera_PropertyChanged);
        }

        /// <summary>
        /// Re-raises the event with this wrapper as sender but keeps the original event args, so
        /// the property name is unchanged. When no handler is attached, nothing is raised.
        /// </summary>
        void VirtualCamera_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        public string Description
        {
            get
            {
                return myVirtualCamera.Description;
            }
            set
            {
                myVirtualCamera.Description = value;
            }
        }

        /// <summary>
        /// Reports whether the engine camera is started. The setter discards its value, so
        /// assigning true or false has no effect.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return myVirtualCamera.IsStarted;
            }
            set
            {
            }
        }

        public int HTTPPort
        {
            get
            {
                return myVirtualCamera.HTTPPort;
            }
            set
            {
                myVirtualCamera.HTTPPort = value;
            }
        }

        public int DeviceHTTPPort
        {
            get
            {
                return myVirtualCamera.DeviceHTTPPort;
            }
            set
            {
                myVirtualCamera.DeviceHTTPPort = value;
            }
        }

        public IPAddress Address
        {
            get
            {
                return myVirtualCamera.Address;
            }
            set
            {
                myVirtualCamera.Address = value;
            }
        }

        private string myDeviceAddress;
        /// <summary>
        /// Stores the text exactly as given and hands the engine a resolved IPAddress. A literal
        /// IPv4 or IPv6 address parses directly; any other text goes to a DNS lookup.
        /// </summary>
        public string DeviceAddress
        {
            get
            {
                return myDeviceAddress;
            }
            set
            {
                myDeviceAddress = value;
                IPAddress addr = null;
                try
                {
                    if (!IPAddress.TryParse(myDeviceAddress, out addr))
                    {
                        // Blocks the setter until the lookup returns. An empty result makes
                        // addrList[0] throw, and the catch below turns that into a null address.
                        IPAddress[] addrList = System.Net.Dns.GetHostAddresses(myDeviceAddress);
                        addr = addrList[0];
                    }
                }
                catch (Exception)
                {
                    // Any failure, including a null or unresolvable name, clears both the stored
                    // text and the engine address, so DeviceAddress reads back null after a failed
                    // set.
                    addr = null;
                    myDeviceAddress = null;
                }
                // Runs on every path, so the engine's address is always replaced, by null when
                // resolution failed.
                myVirtualCamera.DeviceAddress = addr;
            }
        }

        public System.Net.NetworkCredential Credentials
        {
            get
            {
                return myVirtualCamera.Credentials;
            }
            set
            {
                myVirtualCamera.Credentials = value;
            }
        }

        public System.Net.NetworkCredential DeviceCredentials
        {
            get
            {
                return myVirtualCamera.DeviceCredentials;
            }
            set
            {
                myVirtualCamera.DeviceCredentials = value;
            }
        }

        public bool EnableAudio
        {
            get
            {
                return myVirtualCamera.EnableAudio;
            }
            set
            {
                myVirtualCamera.EnableAudio = value;
            }
        }

        public bool MPEG4Enabled
        {
            get
            {
                return myVirtualCamera.MPEG4Enabled;
            }
            set
            {
                myVirtualCamera.MPEG4Enabled = value;
            }
        }

        public bool MJPEGEnabled
        {
            get
            {
                return myVirtualCamera.MJPEGEnabled;
            }
            set
            {
                myVirtualCamera.MJPEGEnabled = value;
            }
        }

        public bool StClientEnabled
        {
            get
            {
                return myVirtualCamera.StClientEnabled;
            }
            set
            {
                myVirtualCamera.StClientEnabled = value;
            }
        }

        public string LocalWebRootPath
        {
            get
            {
                return myVirtualCamera.LocalWebRootPath;
            }
            set
            {
                myVirtualCamera.LocalWebRootPath = value;
            }
        }

        public int CacheTime
        {
            get
            {
                return myVirtualCamera.CacheTime;
            }
            set
            {
                myVirtualCamera.CacheTime = value;
            }
        }

        public RTPSettings RTPSettings
        {
            get
            {
                return myVirtualCamera.RTP;
            }
        }

        public CameraEngine.Config.ParameterSettings Parameters
        {
            get
            {
                return myVirtualCamera.Parameters;
            }
        }

        /// <summary>
        /// Passes on whatever the engine's Channels returns; this getter makes no copy.
        /// </summary>
        public List<Channel> Channels
        {
            get
            {
                return myVirtualCamera.Channels;
            }
        }

        /// <summary>
        /// Sends this wrapper, not the engine camera, to the engine's change notification together
        /// with the change type.
        /// </summary>
        public void TriggerChange(ConfigChangeType theChangeType)
        {
            ServiceMgr.Instance.Engine.TriggerVirtualCameraChanged(this, theChangeType);
        }
    }
}
