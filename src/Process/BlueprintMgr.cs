/*
 * Keeps the library of saved virtual camera blueprints. The blueprints live in an in-memory linked
 * list mirrored by one XML file each, in a Library folder next to the per-version application data
 * folder. The constructor loads every readable file. Adding saves to disk first and only then
 * lists the blueprint; removing deletes the file first and only then unlists it. Each change is
 * announced through BlueprintChanged, whose handler field is swapped without a lock, while the
 * list is guarded by locking on itself.
 */
using System;
using System.IO;
using VirtualCamera.Data;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using System.Diagnostics;
using CameraEngine.Network;

namespace VirtualCamera.Process
{
    class BlueprintMgr
    {
        #region Private Variables
        /// <summary>
        /// Name of the folder, under the application data root, that holds the blueprint files.
        /// </summary>
        private const string LIBRARY_NAME = "Library";

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(
                                            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

        /// <summary>
        /// Shared across threads; every read and write locks on this list itself.
        /// </summary>
        private LinkedList<VirtualCameraConfig> myBlueprints;
        private ConfigChangedHandler myBlueprintChangedHandler;

        private ServiceMgr myService;

        private ProjectConverter myConverter;

        #endregion Private Variables

        /// <summary>
        /// Subscriptions use a compare-and-swap loop instead of a lock. Each pass combines the
        /// handler with the value last read and retries if another thread replaced the field in
        /// between, so no concurrent add or remove is lost.
        /// </summary>
        public event ConfigChangedHandler BlueprintChanged
        {
            add
            {
                ConfigChangedHandler compareExchange;
                ConfigChangedHandler oldHandler = myBlueprintChangedHandler;
                do
                {
                    compareExchange = oldHandler;
                    ConfigChangedHandler newHandler = (ConfigChangedHandler)Delegate.Combine(compareExchange, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange<ConfigChangedHandler>(ref myBlueprintChangedHandler, newHandler, compareExchange);
                }
                while (oldHandler != compareExchange);
            }
            remove
            {
                ConfigChangedHandler compareExchange;
                ConfigChangedHandler oldHandler = myBlueprintChangedHandler;
                do
                {
                    compareExchange = oldHandler;
                    ConfigChangedHandler rHandler = (ConfigChangedHandler)Delegate.Remove(compareExchange, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange<ConfigChangedHandler>(ref myBlueprintChangedHandler, rHandler, compareExchange);
                }
                while (oldHandler != compareExchange);
            }
        }

        public BlueprintMgr(ServiceMgr theService)
        {
            myService = theService;
            myBlueprints = new LinkedList<VirtualCameraConfig>();
            myConverter = new ProjectConverter();

            //find any existing blueprints in library and load them
            LoadBlueprintLibrary();
        }

        #region Blueprint Management
        /// <summary>
        /// Only a successful save puts the blueprint in the list and raises Added. On failure, the
        /// list and subscribers are untouched and false is returned.
        /// </summary>
        public bool AddBlueprint(VirtualCameraConfig theBlueprint)
        {
            if(this.SaveBlueprintInLibrary(theBlueprint))
            {
                lock (myBlueprints)
                {
                    myBlueprints.AddLast(theBlueprint);
                }
                myBlueprintChangedHandler?.Invoke(this, new ConfigChangedEventArgs(ConfigChangeType.Added, theBlueprint));
                return true;
            }
            return false;
        }

        /// <summary>
        /// The file is deleted first; if that throws, the failure is logged, false is returned and
        /// the blueprint stays listed. A blueprint with no file name, or whose file is already
        /// gone, is still unlisted, and Removed is raised even if it was not in the list.
        /// </summary>
        public bool RemoveBlueprint(VirtualCameraConfig theBlueprint)
        {
            try
            {
                if (theBlueprint.FileName != null && File.Exists(theBlueprint.FileName))
                    File.Delete(theBlueprint.FileName);
            }
            catch (Exception e)
            {
                log.WarnFormat("RemoveBlueprint failed with exception: " + e.Message);
                return false;
            }

            lock (myBlueprints)
            {
                myBlueprints.Remove(theBlueprint);
            }

            myBlueprintChangedHandler?.Invoke(this, new ConfigChangedEventArgs(ConfigChangeType.Removed, theBlueprint));
            return true;
        }

        /// <summary>
        /// Copies the entries into a new list under the lock, so callers can enumerate the result
        /// without holding the lock. The entries are the stored config objects themselves, not
        /// copies.
        /// </summary>
        public LinkedList<IGenericVirtualCamera> GetAllBlueprints()
        {
            LinkedList<IGenericVirtualCamera> cameras = new LinkedList<IGenericVirtualCamera>();
            lock (myBlueprints)
            {
                foreach (VirtualCameraConfig camera in myBlueprints)
                {
                    cameras.AddLast(camera);
                }
            }
            return cameras;
        }
        #endregion Blueprint Management

        /// <summary>
        /// Raises BlueprintChanged for a change made outside this class; nothing is saved or listed
        /// here.
        /// </summary>
        public void TriggerVirtualCameraChanged(VirtualCameraConfig theCamera, ConfigChangeType theChangeType)
        {
            myBlueprintChangedHandler?.Invoke(this, new ConfigChangedEventArgs(theChangeType, theCamera));
        }

        #region Blueprint Library Management
        /// <summary>
        /// Appends every XML file in the library folder that ProjectConverter can open, recording
        /// its path as FileName so later saves overwrite that same file. A file that fails to open
        /// is logged and skipped. The list is not cleared first, so a second call adds the same
        /// blueprints again.
        /// </summary>
        public void LoadBlueprintLibrary()
        {
            string[] blueprintArray = Directory.GetFiles(GetLibraryPath(), "*.xml");

            VirtualCameraConfig camera;
            lock (myBlueprints)
            {
                foreach (string blueprintFileName in blueprintArray)
                {
                    try
                    {
                        camera = myConverter.OpenVirtualCamera(blueprintFileName);
                        camera.FileName = blueprintFileName;
                        myBlueprints.AddLast(camera);
                    }
                    catch (Exception e)
                    {
                        log.WarnFormat("LoadBlueprintLibrary failed with exception: " + e.Message);
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// If the camera already has a library path, save to that path
        /// </summary>
        public bool SaveBlueprintInLibrary(VirtualCameraConfig theCamera)
        {
            // Without a FileName, a fresh name comes from GetUniqueFileName, and nothing is saved
            // when it finds none. FileName is set only after the converter reports success, and
            // any exception is logged and turned into false.
            try
            {
                string savePath = theCamera.FileName;
                if (savePath == null)
                    savePath = GetUniqueFileName(theCamera);
                if (savePath != null)
                {
                    if (myConverter.SaveVirtualCamera(savePath, theCamera) == true)
                    {
                        theCamera.FileName = savePath;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                log.WarnFormat("SaveBlueprintInLibrary failed with exception: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Builds the name from the camera's display name, with each invalid file-name character
        /// replaced by '_'. It then tries name.xml, name2.xml and so on up to name99.xml, returning
        /// the first that does not exist. Because the index is appended directly, a name "Cam:1"
        /// already saved gives "Cam_12.xml" next. Returns null when all 99 names are taken.
        /// </summary>
        private string GetUniqueFileName(VirtualCameraConfig theCamera)
        {
            //find a unique filename in the library
            string saveFile = GetLibraryPath();
            string fileName = MiscTools.GetVirtualCameraName(theCamera);
            foreach (Char c in Path.GetInvalidFileNameChars())
            {
                fileName = fileName.Replace(c, '_');
            }
            saveFile = Path.Combine(saveFile, fileName);

            int fileIndex = 1;
            for (; fileIndex < 100; fileIndex++)
            {
                string attempt = saveFile + (fileIndex > 1 ? fileIndex.ToString() : "") + ".xml";
                if (!File.Exists(attempt))
                {
                    return attempt;
                }
            }
            return null;
        }

        private string GetLibraryPath()
        {
            //first, get the application data path
            string path = System.Windows.Forms.Application.UserAppDataPath;
            //remove the $version$ portion, so we go one up
            path = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar));
            //attach the library directory
            path = Path.Combine(path, LIBRARY_NAME);
            // The folder is created on demand, so every caller gets a path it can read and write
            // without checking.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
        #endregion Blueprint Library Management
    }

    /// <summary>
    /// Immutable pair of the change kind and the affected camera, handed to ConfigChangedHandler
    /// subscribers by both BlueprintMgr and Engine.
    /// </summary>
    public class ConfigChangedEventArgs
    {
        private ConfigChangeType myType;
        private IGenericVirtualCamera myVirtualCamera;

        public IGenericVirtualCamera VirtualCamera
        {
            get { return myVirtualCamera; }
        }

        public ConfigChangeType ChangeType
        {
            get { return myType; }
        }

        public ConfigChangedEventArgs(ConfigChangeType theType, IGenericVirtualCamera theCamera)
        {
            myType = theType;
            myVirtualCamera = theCamera;
        }
    }
}
