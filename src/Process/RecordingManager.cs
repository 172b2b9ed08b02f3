using System;
using System.Collections.Generic;
using System.Linq;
using VirtualCamera.UI;
using CameraEngine.Config.Recording;
using CameraEngine.Config;
using log4net;
using System.IO;
using System.ComponentModel;
using System.Net;

namespace VirtualCamera.Process
{
    /// <summary>
    /// Singleton class that manages global recording status
    /// </summary>
    class RecordingManager
    {
        private static readonly ILog log = LogManager.GetLogger("RecordingManager");

        /// <summary>
        /// Static state lives for the whole process and is shared by every caller of this class.
        /// </summary>
        private static List<FileStream> debugstream = new List<FileStream>();

        private static RecordingDescriptionControl myRecordingControl;


        private static AsyncCompletedEventHandler myEventHandler = new AsyncCompletedEventHandler(HandleRecordingCompletedEvent);

        private static RecordingSourceList mySources = new RecordingSourceList();
        private static RecordingDescriptionList myDescriptions = new RecordingDescriptionList();

        /// <summary>
        /// Event raised when a recording description is changed. Use this so that dependents and forms
        /// get updated appropriately
        /// </summary>
        public static event DescriptionChangedEventHandler DescriptionChanged;

        /// <summary>
        /// Raised when a recording source is changed. Source changes can affect recording descriptions that are based off of that source
        /// </summary>
        public static event SourceChangedEventHandler SourceChanged;


        /// <summary>
        /// Contains a reference to the control
        /// </summary>
        public static RecordingDescriptionControl RecordingControl
        {
            get { return myRecordingControl; }
            set { myRecordingControl = value; }
        }


        /// <summary>
        /// Returns a collection representing the selected descriptions
        /// </summary>
        public static RecordingDescription[] SelectedDescriptions
        {
            // This throws if RecordingControl has not been set yet. The same holds for
            // AddNewDescription, ReplaceDescription, RemoveSelectedDescriptions and
            // ClearRecordingData.
            get { return myRecordingControl.SelectedDescriptions; }
        }

        /// <summary>
        /// Static constructor
        /// </summary>
        static RecordingManager()
        {
            // attach event to recorder to catch recording completed signal
            CameraEngine.Recorder.RecordingCompleted += myEventHandler;
        }


        /// <summary>
        /// Adds (or updates) information about a recording source
        /// </summary>
        /// <param name="theSource"></param>
        public static void SetSourceParameters(RecordingSource theSource)
        {
            if (theSource == null)
                return;
            // A null source is ignored before this point, so listeners never receive null.
            mySources.Add(theSource);
            if (SourceChanged != null)
                SourceChanged(theSource);
        }

        /// <summary>
        /// Adds a description to our current selections
        /// </summary>
        /// <param name="theDescription"></param>
        public static void AddNewDescription(RecordingDescription theDescription)
        {
            // The internal list is updated before the control and the listeners, so handlers that
            // read the manager see the new description.
            myDescriptions.Add(theDescription);

            // give the new description to the form/contorl
            RecordingControl.AddNewDescription(theDescription);

            // raise an events
            if (DescriptionChanged != null)
                DescriptionChanged(theDescription);

        }


        /// <summary>
        /// Replaces a description in our collection
        /// </summary>
        /// <param name="theOldDescription"></param>
        /// <param name="theNewDescription"></param>
        public static void ReplaceDescription(RecordingDescription theOldDescription, RecordingDescription theNewDescription)
        {
            // The DescriptionChanged event carries only the new description, so listeners never
            // see the old one.
            myDescriptions.Replace(theOldDescription, theNewDescription);
            RecordingControl.ReplaceDescription(theOldDescription, theNewDescription);


            // raise an event for dependents
            if (DescriptionChanged != null)
                DescriptionChanged(theNewDescription);
        }


        /// <summary>
        /// Removes selected descriptions from our collection
        /// </summary>
        public static void RemoveSelectedDescriptions()
        {
            // remove from our collection
            myDescriptions.RemoveRange(RecordingControl.SelectedDescriptions);

            // tell form to remove its selected items
            RecordingControl.RemoveSelectedDescriptions_StreamManager();
        }

        /// <summary>
        /// Control, descriptions and sources are all reset together, so a new wizard run starts
        /// with no leftover state.
        /// </summary>
        private static void ClearRecordingData()
        {
            RecordingControl.Clear();
            myDescriptions.Clear();
            mySources.Clear();
        }


        public static bool DetectProblems()
        {
            return false;
        }

        public static List<String> GetExistingFilenames()
        {
            List<String> aList = new List<string>();

            foreach (RecordingDescription aDescription in myDescriptions)
            {
                // This checks files that already exist on disk, for example to warn before they
                // are overwritten. The check is only as current as the moment it is called.
                if (File.Exists(aDescription.Filename))
                {
                    aList.Add(aDescription.Filename);
                }
            }

            return aList;
        }


        public static List<String> GetDuplicateFilenames()
        {
            List<String> aList = new List<string>();
            Dictionary<string, string> aDict = new Dictionary<string, string>();

            foreach (RecordingDescription aDescription in myDescriptions)
            {
                // The first occurrence of a name is remembered and each later one is reported.
                // Three descriptions sharing "a.vcc" yield "a.vcc" twice. The comparison is
                // case-sensitive.
                if (aDict.ContainsKey(aDescription.Filename))
                {
                    aList.Add(aDescription.Filename);
                }
                else
                {
                    aDict.Add(aDescription.Filename, aDescription.Filename);
                }
            }

            return aList;
        }


        /// <summary>
        /// Finds the recording source that corresponds to the address,port and channel
        /// If none exists, then returns null
        /// </summary>
        /// <param name="theAddress"></param>
        /// <param name="thePort"></param>
        /// <param name="theChannel"></param>
        /// <returns></returns>
        public static RecordingSource LookupSource(string theAddress, int thePort, int theChannel)
        {
            return mySources.Lookup(theAddress, thePort, theChannel);
        }

        /// <summary>
        /// Finds (or creates) the recording source for the specified address,port,and channel
        /// </summary>
        /// <param name="theAddress"></param>
        /// <param name="thePort"></param>
        /// <param name="theCredentials"></param>
        /// <param name="theChannel"></param>
        /// <returns></returns>
        public static RecordingSource AcquireSource(string theAddress, int thePort, NetworkCredential theCredentials, int theChannel)
        {
            // A newly created source is not added to mySources. Callers must pass it to
            // SetSourceParameters to make it visible to lookups and to the recorder.
            RecordingSource aSource = mySources.Lookup(theAddress, thePort, theChannel);
            if (aSource == null)
            {
                // create new source and give it default params as best we can
                aSource = new RecordingSource(theAddress, thePort, theCredentials, theChannel);
            }

            return aSource;
        }

        /// <summary>
        /// Starts all recordings. This is an async operation. Use StartRecorderStatus to 
        /// determine if it is safe to start recording.
        /// </summary>
        public static void StartRecording()
        {
            // The recorder is handed the live collections rather than snapshots. They must be
            // assigned before the async start so it records the current set.
            CameraEngine.Recorder.RecordingDescriptions = myDescriptions;
            CameraEngine.Recorder.RecordingSources = mySources;
            CameraEngine.Recorder.StartRecordingAsync();

        }

        /// <summary>
        /// Requests the recorder stop its recording. This is an async operation.
        /// A signler will be dispatched to the RecordingStopped event if this is successful.
        /// </summary>
        public static void StopRecording()
        {
            CameraEngine.Recorder.StopRecordingAsync();
        }

        private static void HandleRecordingCompletedEvent(Object sender, AsyncCompletedEventArgs args)
        {
            log.InfoFormat("All recordings have stopped.");

        }

        public static void CreateTestSetup()
        {


            // Now add a dummy MJPEG 1

            MJPEGRecordingDescription aDescription1 = new MJPEGRecordingDescription();

            aDescription1.Address = "camhost6.example";
            aDescription1.VAPIXPort = RecordingDescription.DEFAULTVAPIXPORT;
            aDescription1.Channel = 1;
            aDescription1.Credentials = new System.Net.NetworkCredential("root", "<password>");
            aDescription1.Filename = "superfile1.vcc";
            aDescription1.TextDescription = "super file!";
            aDescription1.Resolution = "320x240";
            aDescription1.FPS = 20;

            MPEG4RecordingDescription aDescription2 = new MPEG4RecordingDescription();

            aDescription2.Address = "camhost7.example";
            aDescription2.VAPIXPort = RecordingDescription.DEFAULTVAPIXPORT;
            aDescription2.Credentials = new System.Net.NetworkCredential("root", "<password>");
            aDescription2.Channel = 1;
            aDescription2.Filename = "thempegfile.vcc";
            aDescription2.TextDescription = "edit me!";
            aDescription2.TransportMethod = CameraEngine.Data.TransportMethods.RTPoverRTSP;

            RecordingSource aSource = new RecordingSource(aDescription2.Address, aDescription2.VAPIXPort, aDescription2.Credentials, aDescription2.Channel);
            MPEG4ChannelSettings aSettings = new MPEG4ChannelSettings();
            aSettings.Resolution = "4CIF";
            aSettings.FPS = 20;
            aSettings.GOVLength = 8;
            aSettings.VCHI = 2;
            aSource.MPEG4Settings = aSettings;
            SetSourceParameters(aSource);



            AddNewDescription(aDescription1);
            AddNewDescription(aDescription2);

        }


        public static void InsertManyDescriptions()
        {

            MJPEGRecordingDescription aDescription1 = new MJPEGRecordingDescription();

            aDescription1.Address = "camhost5.example";
            aDescription1.VAPIXPort = RecordingDescription.DEFAULTVAPIXPORT;
            aDescription1.Channel = 1;
            aDescription1.Credentials = new System.Net.NetworkCredential("root", "<password>");
            aDescription1.Filename = "test1.vcc";
            aDescription1.FPS = 30;
            aDescription1.Resolution = "640x480";

            MJPEGRecordingDescription aDescription2 = new MJPEGRecordingDescription();

            aDescription2.Address = "camhost5.example";
            aDescription2.VAPIXPort = RecordingDescription.DEFAULTVAPIXPORT;
            aDescription2.Channel = 1;
            aDescription2.Credentials = new System.Net.NetworkCredential("root", "<password>");
            aDescription2.Filename = "test2.vcc";
            aDescription2.FPS = 30;
            aDescription2.Resolution = "320x240";

            MJPEGRecordingDescription aDescription3 = new MJPEGRecordingDescription();

            aDescription3.Address = "camhost6.example";
            aDescription3.VAPIXPort = RecordingDescription.DEFAULTVAPIXPORT;
            aDescription3.Channel = 1;
            aDescription3.Credentials = new System.Net.NetworkCredential("root", "<password>");
            aDescription3.Filename = "test3.vcc";
            aDescription3.FPS = 30;
            aDescription3.Resolution = "640x480";


            MPEG4RecordingDescription aDescription4 = new MPEG4RecordingDescription();

            aDescription4.Address = "camhost6.example";
            aDescription4.VAPIXPort = RecordingDescription.DEFAULTVAPIXPORT;
            aDescription4.RTSPPort = 5540;
            aDescription4.Channel = 1;
            aDescription4.Credentials = new System.Net.NetworkCredential("root", "<password>");
            aDescription4.Filename = "test4.vcc";

            RecordingSource aSource1 = new RecordingSource(aDescription4.Address, aDescription4.VAPIXPort, aDescription4.Credentials, aDescription4.Channel);
            MPEG4ChannelSettings aSettings1 = new MPEG4ChannelSettings();
            aSettings1.FPS = 30;
            aSettings1.Resolution = "640x480";
            aSettings1.GOVLength = 8;
            aSettings1.VCHI = 1;
            aSource1.MPEG4Settings = aSettings1;


            MJPEGRecordingDescription aDescription5 = new MJPEGRecordingDescription();

            aDescription5.Address = "camhost7.example";
            aDescription5.VAPIXPort = RecordingDescription.DEFAULTVAPIXPORT;
            aDescription5.Channel = 1;
            aDescription5.Credentials = new System.Net.NetworkCredential("root", "<password>");
            aDescription5.Filename = "test5.vcc";
            aDescription5.FPS = 30;
            aDescription5.Resolution = "4CIF";


            MPEG4RecordingDescription aDescription6 = new MPEG4RecordingDescription();

            aDescription6.Address = "camhost7.example";
            aDescription6.VAPIXPort = RecordingDescription.DEFAULTVAPIXPORT;
            aDescription6.RTSPPort = MPEG4RecordingDescription.DEFAULTRTSPPORT;
            aDescription6.Channel = 1;
            aDescription6.Credentials = new System.Net.NetworkCredential("root", "<password>");
            aDescription6.Filename = "test6.vcc";

            // The channel is taken from aDescription4, not aDescription6. Both are 1 here.
            RecordingSource aSource2 = new RecordingSource(aDescription6.Address, aDescription6.VAPIXPort, aDescription6.Credentials, aDescription4.Channel);
            MPEG4ChannelSettings aSettings2 = new MPEG4ChannelSettings();
            aSettings2.FPS = 30;
            aSettings2.Resolution = "4CIF";
            aSettings2.GOVLength = 8;
            aSettings2.VCHI = 1;
            aSource2.MPEG4Settings = aSettings2;




            AddNewDescription(aDescription1);
            AddNewDescription(aDescription2);
            AddNewDescription(aDescription3);

            // Each source is set before its MPEG4 description is added, so DescriptionChanged
            // listeners can already look up that source.
            SetSourceParameters(aSource1);
            AddNewDescription(aDescription4);

            AddNewDescription(aDescription5);

            SetSourceParameters(aSource2);
            AddNewDescription(aDescription6);
        }


        public static void InsertTestDescription()
        {
            MJPEGRecordingDescription aDescription1 = new MJPEGRecordingDescription();

            aDescription1.Address = "camhost5.example";
            aDescription1.VAPIXPort = RecordingDescription.DEFAULTVAPIXPORT;
            aDescription1.Channel = 1;
            aDescription1.Credentials = new System.Net.NetworkCredential("root", "<password>");
            aDescription1.Filename = "test1.vcc";
            aDescription1.FPS = 30;
            aDescription1.Resolution = "640x480";
            AddNewDescription(aDescription1);
        }


        /// <summary>
        /// Shows a dialog box
        /// </summary>
        /// <param name="theParent"></param>
        public static void LaunchSingleRecordWizard(System.Windows.Forms.IWin32Window theParent)
        {
            using (RecordingSourceWizard aDialog = new RecordingSourceWizard())
            {
                if (aDialog.OpenDialog(theParent) == System.Windows.Forms.DialogResult.OK)
                {

                    // clear out old data
                    ClearRecordingData();


                    // get results
                    RecordingSource aSource = aDialog.ExtractRecordingSource();
                    RecordingDescription aDescription = aDialog.ExtractDescription();



                    // add our results
                    SetSourceParameters(aSource);
                    AddNewDescription(aDescription);

                    // remember for later
                    aDialog.Remember(aDescription);

                    // launch recording status work
                    using (MultiRecordingStatusDialog aStatusForm = new MultiRecordingStatusDialog())
                    {
                        // The status form is disposed when this block exits.
                        aStatusForm.Start(theParent);
                    }
                }
            }
        }




    }
}
