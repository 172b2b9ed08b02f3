using System;
using System.Collections.Generic;
using System.Net;
using VirtualCamera.Data;
using VirtualCamera.Properties;
using System.Web.Configuration;
using VirtualCamera.UI;
using CameraEngine;
using CameraEngine.Config;

namespace VirtualCamera.Process
{
    /// <summary>
    /// Class for miscellaneous support functionality for
    /// UPnP Virtual Camera
    /// 
    /// </summary>
    class MiscTools
    {

        /// <summary>
        /// Determines which virtual cameras are running
        /// </summary>
        /// <param name="theCameras"></param>
        /// <returns></returns>
        public static LinkedList<IGenericVirtualCamera> GetRunningVirtualCameras(LinkedList<IGenericVirtualCamera> theCameras)
        {
            // Cameras keep the order of the input list. Anything that is not a
            // VirtualCameraInstance, such as a modeler, is never counted as running.
            LinkedList<IGenericVirtualCamera> aBuffer = new LinkedList<IGenericVirtualCamera>();

            // pick out the running cameras
            foreach (IGenericVirtualCamera aCamera in theCameras)
            {
                if ((aCamera is VirtualCameraInstance) && ((VirtualCameraInstance)aCamera).VirtualCamera.IsStarted)
                {
                    aBuffer.AddLast(aCamera);
                }
            }

            return aBuffer;

        }

        /// <summary>
        /// Retrieves the list of generic virtual camera that are not running.
        /// This will include modelers and cameras that are just not running
        /// </summary>
        /// <param name="theCameras"></param>
        /// <returns></returns>
        public static LinkedList<IGenericVirtualCamera> GetNonRunningVirtualCameras(LinkedList<IGenericVirtualCamera> theCameras)
        {
            LinkedList<IGenericVirtualCamera> aBuffer = new LinkedList<IGenericVirtualCamera>();
            foreach (IGenericVirtualCamera aCamera in theCameras)
            {
                // Only a VirtualCameraInstance can be started, so every other kind of camera
                // always lands in the non-running list. Together with GetRunningVirtualCameras
                // this splits the input with no camera in both lists.
                if (aCamera is VirtualCameraInstance)
                {
                    if (!((VirtualCameraInstance)aCamera).VirtualCamera.IsStarted)
                    {
                        aBuffer.AddLast(aCamera);
                    }
                }
                else
                {
                    aBuffer.AddLast(aCamera);
                }
            }


            return aBuffer;
        }


        public static string GetVirtualCameraDisplayAddress(IGenericVirtualCamera theCamera)
        {
            string aString;
            if (theCamera.Address.ToString() == "0.0.0.0")
                aString = Resources.IPAddress_Any;
            else
                aString = theCamera.Address.ToString();
            aString = aString + ":" + theCamera.HTTPPort;
            return aString;
        }



        /// <summary>
        /// Only VirtualCameraInstance entries are announced over SSDP on the given interface.
        /// Others are skipped quietly, and stopped instances are not filtered out here.
        /// </summary>
        public static void AnnounceVirtualCameras(LinkedList<IGenericVirtualCamera> theCameras, IPAddress theInterface)
        {

            foreach (IGenericVirtualCamera aBaseCamera in theCameras)
            {
                VirtualCameraInstance aCamera = aBaseCamera as VirtualCameraInstance;
                if (aCamera != null)
                {
                    aCamera.VirtualCamera.SsdpAnnounce(theInterface);
                }
            }
        }


        /// <summary>
        /// Retrieves the name of the virtual camera
        /// </summary>
        /// <param name="theCamera"></param>
        /// <returns></returns>
        public static string GetVirtualCameraName(IGenericVirtualCamera theCamera)
        {

            // When the camera has no UPnP friendly name parameter, the localized blank-model text
            // is returned, so the result is never null from this branch.
            VirtualParameter aParameter = theCamera.Parameters.LookupParameter("Network.UPnP.FriendlyName");
            if (aParameter == null)
            {
                return Resources.VirtualCameraFactory_BlankModel;
            }
            else
            {
                return aParameter.Value;
            }
        }


        public static void BrowseVirtualCamera(IGenericVirtualCamera theCamera)
        {
            string aString = theCamera.Address.ToString();
            if (aString == "0.0.0.0")
                aString = "localhost";

            string aURL = string.Format("http://{0}:{1}", aString, theCamera.HTTPPort);
            OpenDefaultBrowser(aURL);
        }





        private delegate bool OpenDefaultBrowserDelegate(string theURL);
        /// <summary>
        /// Opens the default browser.
        /// 
        /// This has been modified to run asynchronously. Just kick off the async request and forget it
        /// </summary>
        /// <param name="theURL"></param>
        public static void OpenDefaultBrowser(string theURL)
        {
            OpenDefaultBrowserDelegate aDelegate = new OpenDefaultBrowserDelegate(OpenDefaultBrowserAsync);
            // The delegate itself is passed as the async state so the callback can call EndInvoke
            // on it. EndInvoke is needed to finish the BeginInvoke call.
            aDelegate.BeginInvoke(theURL, new AsyncCallback(OpenDefaultBrowserCallback), aDelegate);
        }

        /// <summary>
        /// Callback for OpenDefaultBrowser asynchronous browser launch
        /// </summary>
        /// <param name="theAsync"></param>
        private static void OpenDefaultBrowserCallback(IAsyncResult theAsync)
        {
            OpenDefaultBrowserDelegate aDelegate = (OpenDefaultBrowserDelegate)theAsync.AsyncState;
            // The bool result is dropped, so a failed launch is never reported to the caller.
            aDelegate.EndInvoke(theAsync);
        }


        /// <summary>
        /// Launches the URL through the shell. Returns false if anything fails,
        /// but cannot report why it failed.
        /// </summary>
        /// <param name="theURL"></param>
        /// <returns></returns>
        private static bool OpenDefaultBrowserAsync(string theURL)
        {
            try
            {
                System.Diagnostics.ProcessStartInfo aInfo = new System.Diagnostics.ProcessStartInfo(theURL);
                // With UseShellExecute the shell resolves the URL to the user's default browser.
                // Without it, Process.Start would try to run the URL as an executable.
                aInfo.UseShellExecute = true;
                System.Diagnostics.Process.Start(aInfo);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


       



    }
}
