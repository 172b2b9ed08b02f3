/*
 * Tracks the live virtual camera instances, each paired in a dictionary with its last saved
 * configuration. That configuration is the baseline that RevertVirtualCamera restores and
 * BackupVirtualCameraConfig replaces. Instances are created through the service's factory, and
 * their PropertyChanged events are forwarded as VirtualCameraChanged events classed as basic or
 * parameter changes. Operations that replace a camera's settings stop a started camera first and
 * restart it afterwards. The engine also hands out the next free HTTP port and serial number by
 * scanning the tracked cameras, and it guards the dictionary by locking on it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.ComponentModel;
using VirtualCamera.Data;
using VirtualCamera.Properties;
using CameraEngine.Config;


namespace VirtualCamera.Process
{
    class Engine
    {

        #region Private Variables
        /// <summary>
        /// The key is the live instance and the value its saved baseline. Edits to an instance
        /// reach the value only when BackupVirtualCameraConfig runs.
        /// </summary>
        private Dictionary<VirtualCameraInstance, VirtualCameraConfig> myVirtualCameras;

        private ConfigChangedHandler myVirtualCameraChangedHandler;
        private PropertyChangedEventHandler myPropertyChangedHandler;

        private ServiceMgr myService;
        #endregion Private Variables

        /// <summary>
        /// Uses the same compare-and-swap subscription loop as BlueprintChanged in BlueprintMgr, so
        /// concurrent adds and removes are not lost.
        /// </summary>
        public event ConfigChangedHandler VirtualCameraChanged
        {
            add
            {
                ConfigChangedHandler compareExchange;
                ConfigChangedHandler oldHandler = myVirtualCameraChangedHandler;
                do
                {
                    compareExchange = oldHandler;
                    ConfigChangedHandler newHandler = (ConfigChangedHandler)Delegate.Combine(compareExchange, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange<ConfigChangedHandler>(ref myVirtualCameraChangedHandler, newHandler, compareExchange);
                }
                while (oldHandler != compareExchange);
            }
            remove
            {
                ConfigChangedHandler compareExchange;
                ConfigChangedHandler oldHandler = myVirtualCameraChangedHandler;
                do
                {
                    compareExchange = oldHandler;
                    ConfigChangedHandler rHandler = (ConfigChangedHandler)Delegate.Remove(compareExchange, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange<ConfigChangedHandler>(ref myVirtualCameraChangedHandler, rHandler, compareExchange);
                }
                while (oldHandler != compareExchange);
            }
        }

        public Engine(ServiceMgr theService)
        {
            myService = theService;
            myVirtualCameras = new Dictionary<VirtualCameraInstance, VirtualCameraConfig>();
            // A single delegate instance is kept so that the same object can be added to and later
            // removed from each camera's PropertyChanged.
            myPropertyChangedHandler = new PropertyChangedEventHandler(VirtualCameraPropertyChanged);
        }

        #region Virtual Cameras

        /// <summary>
        /// Adds the configs in enumeration order, raising Added once for each.
        /// </summary>
        public void AddVirtualCameraRange(IEnumerable<VirtualCameraConfig> theConfigs)
        {
            foreach (VirtualCameraConfig conf in theConfigs)
            {
                AddVirtualCamera(conf);
            }
        }

        /// <summary>
        /// The new instance is stored with the given config as its baseline, and Dictionary.Add
        /// throws if the instance is already a key. Added is raised last, so subscribers hear only
        /// of cameras already tracked and wired to the property handler.
        /// </summary>
        public VirtualCameraInstance AddVirtualCamera(VirtualCameraConfig theConfig)
        {
            VirtualCameraInstance result = myService.VirtualCameraFactory.CreateVirtualCameraFromConfig(theConfig);
            lock (myVirtualCameras)
            {
                myVirtualCameras.Add(result, theConfig);
            }
            result.PropertyChanged += myPropertyChangedHandler;

            if (myVirtualCameraChangedHandler != null)
            {
                myVirtualCameraChangedHandler(this, new ConfigChangedEventArgs(ConfigChangeType.Added, result));
            }
            return result;
        }

        /// <summary>
        /// Copies the keys under the lock first, because RemoveVirtualCamera changes the dictionary
        /// and would break an enumeration over it.
        /// </summary>
        public void RemoveAllVirtualCameras()
        {
            List<VirtualCameraInstance> cameras;
            lock (myVirtualCameras)
            {
                cameras = new List<VirtualCameraInstance>(myVirtualCameras.Keys);
            }
            foreach (VirtualCameraInstance camera in cameras)
            {
                this.RemoveVirtualCamera(camera);
            }
        }

        /// <summary>
        /// Stops a started camera before unlisting it and detaches the property handler, so its
        /// later property changes are not forwarded. Removed is raised even if the camera was not
        /// tracked.
        /// </summary>
        public void RemoveVirtualCamera(VirtualCameraInstance theCamera)
        {
            if (theCamera.VirtualCamera.IsStarted)
            {
                theCamera.VirtualCamera.Stop();
            }

            lock (myVirtualCameras)
            {
                myVirtualCameras.Remove(theCamera);
            }
            theCamera.PropertyChanged -= myPropertyChangedHandler;

            if (myVirtualCameraChangedHandler != null)
            {
                myVirtualCameraChangedHandler(this, new ConfigChangedEventArgs(ConfigChangeType.Removed, theCamera));
            }
        }

        public LinkedList<IGenericVirtualCamera> GetVirtualCameras()
        {
            LinkedList<IGenericVirtualCamera> cameras = new LinkedList<IGenericVirtualCamera>();
            lock (myVirtualCameras)
            {
                foreach (VirtualCameraInstance camera in myVirtualCameras.Keys)
                {
                    cameras.AddLast(camera);
                }
            }
            return cameras;
        }

        /// <summary>
        /// Copies the saved baseline back into the instance, reloads its file descriptions and
        /// restarts it only if it was running. For an untracked camera it returns false, and a
        /// camera that was running stays stopped.
        /// </summary>
        public bool RevertVirtualCamera(VirtualCameraInstance theCamera)
        {
            bool wasRunning = theCamera.VirtualCamera.IsStarted;
            if (wasRunning)
            {
                theCamera.VirtualCamera.Stop();
            }
            lock (myVirtualCameras)
            {
                VirtualCameraConfig orig;
                if (myVirtualCameras.TryGetValue(theCamera, out orig))
                {
                    this.myService.VirtualCameraFactory.CopyGenericVirtualCamera(orig, theCamera);
                    //reset intances load parameters from file
                    theCamera.VirtualCamera.ReloadFileDescriptions();
                    if (wasRunning)
                    {
                        theCamera.VirtualCamera.Start();
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies a blueprint's settings into a live instance while keeping its identity. The HTTP
        /// port and the serial-number and BoaPort parameters, matched case-insensitively, are saved
        /// before the copy and put back after it. The destination must be a VirtualCameraInstance
        /// or the cast throws. The saved baseline is not updated, so a later revert returns to the
        /// settings from before the blueprint.
        /// </summary>
        public void UpdateVirtualCameraFromBlueprint(IGenericVirtualCamera blueprint, IGenericVirtualCamera destinationVirtualCamera)
        {
            VirtualCameraInstance instance = (VirtualCameraInstance)destinationVirtualCamera;
            bool wasRunning = instance.VirtualCamera.IsStarted;
            if (wasRunning)
            {
                instance.VirtualCamera.Stop();
            }

            Predicate<VirtualParameter> ParamPredicate = t => string.Compare(t.Name, "Properties.System.SerialNumber", true) == 0
                || string.Compare(t.Name, "System.BoaPort", true) == 0;


            int httpPort = instance.HTTPPort;

            //backup serial number
            List<VirtualParameter> tempParamList = destinationVirtualCamera.Parameters.Parameters.FindAll(ParamPredicate);

            myService.VirtualCameraFactory.CopyGenericVirtualCamera(blueprint, instance, false);

            instance.HTTPPort = httpPort;

            //reset serial number
            destinationVirtualCamera.Parameters.Parameters.RemoveAll(ParamPredicate);
            destinationVirtualCamera.Parameters.Parameters.AddRange(tempParamList);

            instance.VirtualCamera.ReloadFileDescriptions();
            // Both change kinds are raised because the copy replaces basic settings and parameters
            // together.
            instance.TriggerChange(ConfigChangeType.BasicChanged);
            instance.TriggerChange(ConfigChangeType.ParametersChanged);
            if (wasRunning)
            {
                instance.VirtualCamera.Start();
            }
        }

        /// <summary>
        /// Collects the keys before backing up, and BackupVirtualCameraConfig checks membership
        /// again under the lock, so a camera removed in between is skipped rather than added back.
        /// </summary>
        public void BackupVirtualCameraConfigurations()
        {
            List<VirtualCameraInstance> cameras = new List<VirtualCameraInstance>();
            lock (myVirtualCameras)
            {
                foreach (VirtualCameraInstance camera in myVirtualCameras.Keys)
                {
                    cameras.Add(camera);
                }
            }
            foreach (VirtualCameraInstance camera in cameras)
            {
                BackupVirtualCameraConfig(camera);
            }
        }

        /// <summary>
        /// Replaces the baseline with a fresh config built from the instance's current state.
        /// Untracked cameras are ignored, not added.
        /// </summary>
        public void BackupVirtualCameraConfig(VirtualCameraInstance theCamera)
        {
            lock (myVirtualCameras)
            {
                if (myVirtualCameras.ContainsKey(theCamera))
                {
                    VirtualCameraConfig saveConfig = myService.VirtualCameraFactory.CreateVirtualCameraConfigFromGeneric(theCamera);
                    myVirtualCameras[theCamera] = saveConfig;
                }
            }
        }

        /// <summary>
        /// Writes the range into both the live settings and the saved baseline, so a later revert
        /// keeps the new range.
        /// </summary>
        public void UpdateRTPMinMaxPorts(int theMinPort, int theMaxPort)
        {
            lock (myVirtualCameras)
            {
                foreach (KeyValuePair<VirtualCameraInstance, VirtualCameraConfig> pair in myVirtualCameras)
                {
                    pair.Key.RTPSettings.RTPMinPort = theMinPort;
                    pair.Key.RTPSettings.RTPMaxPort = theMaxPort;

                    //backup overrides to saved value
                    pair.Value.RTPSettings.RTPMinPort = theMinPort;
                    pair.Value.RTPSettings.RTPMaxPort = theMaxPort;
                }
            }
        }
        #endregion Virtual Cameras

        #region HTTP Port Management
        /// <summary>
        /// Returns one above the highest port in use and does not reuse gaps: ports 8080 and 8082
        /// give 8083. When no tracked camera has a port of 0 or more, as with no cameras at all,
        /// the configured default port is returned instead.
        /// </summary>
        public int GetUnusedPortNumber()
        {
            int maxPortNumber = 0;
            lock (myVirtualCameras)
            {
                foreach (VirtualCameraInstance camera in myVirtualCameras.Keys)
                {
                    if (camera.HTTPPort >= maxPortNumber)
                        maxPortNumber = camera.HTTPPort + 1;
                }
            }

            if (maxPortNumber == 0)
                maxPortNumber = Settings.Default.VirtualCamera_PortNumber;
            return maxPortNumber;
        }
        #endregion HTTP Port Management

        #region Serial Management
        /// <summary>
        /// Serials are read as hex, and the result is one above the highest, written in uppercase
        /// hex without leading zeros: "1A" and "2F" give "30". Values that fail to parse are
        /// ignored, and when none parse, the configured default serial is returned.
        /// </summary>
        public string GetUnusedSerialNumber()
        {
            long maxSerialNumber = 0;
            lock (myVirtualCameras)
            {
                foreach (VirtualCameraInstance camera in myVirtualCameras.Keys)
                {
                    VirtualParameter param = camera.Parameters.LookupParameter("Properties.System.SerialNumber");
                    if (param != null)
                    {
                        long serial;
                        if (long.TryParse(param.Value, System.Globalization.NumberStyles.HexNumber, null, out serial) && serial >= maxSerialNumber)
                            maxSerialNumber = serial + 1;
                    }
                }
            }
            if (maxSerialNumber == 0)
                return Settings.Default.VirtualCamera_SerialNumber;
            return maxSerialNumber.ToString("X");
        }
        #endregion Serial Management

        /// <summary>
        /// Forwards only the listed property names, as BasicChanged or, for Parameters, as
        /// ParametersChanged; any other name is dropped. The sender is cast to
        /// IGenericVirtualCamera.
        /// </summary>
        private void VirtualCameraPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (myVirtualCameraChangedHandler != null)
            {
                if (e.PropertyName == "IsStarted" || e.PropertyName == "Address" || e.PropertyName == "Description"
                    || e.PropertyName == "HTTPPort" || e.PropertyName == "Status")
                {
                    myVirtualCameraChangedHandler(this, new ConfigChangedEventArgs(ConfigChangeType.BasicChanged, ((IGenericVirtualCamera)sender)));
                }
                else if (e.PropertyName == "Parameters")
                {
                    myVirtualCameraChangedHandler(this, new ConfigChangedEventArgs(ConfigChangeType.ParametersChanged, ((IGenericVirtualCamera)sender)));
                }
            }
        }

        /// <summary>
        /// Raises VirtualCameraChanged for a change made elsewhere; the dictionary is neither
        /// consulted nor modified.
        /// </summary>
        public void TriggerVirtualCameraChanged(VirtualCameraInstance theCamera, ConfigChangeType theChangeType)
        {
            if (myVirtualCameraChangedHandler != null)
            {
                myVirtualCameraChangedHandler(this, new ConfigChangedEventArgs(theChangeType, theCamera));
            }
        }
    }
}
